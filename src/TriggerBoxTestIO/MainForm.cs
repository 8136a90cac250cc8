using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using WinIoLibrary;
using PortLibrary;

namespace TriggerBoxTestIO {
    public partial class MainForm : Form {
        private SerialPort TriggerBox;          // serial port connecting to the triggerbox device             
        private WinIo m_WinIo;                  // port input/output access via direct manipulation of the LPT hardware
        private ushort m_ParPortAddress;        // address of parallel port supplied to the WinIo driver (0 = none)
        private string m_ParPortName;           // name of parallel port
        bool m_TriggerBoxHasInput;              // is there an input stream to check?
        bool m_TriggerBoxIsConnected;           // is trigger box connected, that we can talk to ?

        uint m_InputLines;                      // last read input lines, used for storing read event and select display update
        /// <summary>
        /// Only the low 8 bits are ever sent to the box.
        /// </summary>
        uint m_OutputLines;                     // representing the state of the parallel port output lines (0..255 = 00000000..11111111)

        private readonly MicroLibrary.MicroTimer m_microTimer;
        private Timer m_SearchTimer = new Timer();

        // command line variables
        string m_LPT_Option;                    // LPT port address

        // appearance of port read indicator bullets
        private Color m_LedColorActive = Color.FromArgb(255, 0x99, 0xFF, 0x36);
        private Color m_LedColorDisabled = Color.FromArgb(255, 230, 230, 230);

        // cross-references between LEDs and labels and the bit index they control
        private CheckBox[] m_OutCheckBoxes = new CheckBox[8];
        private Bulb.LedBulb[] m_InLEDs = new Bulb.LedBulb[8];
        private Label[] m_InBitLabel = new Label[8];


        // validation/conversion of user supplied data
        int m_cyclic_interval_ms = 100;

        // lab streaming layer LSL 
        LSL.liblsl.StreamOutlet m_LslOutlet;
        int[] m_LslSample;

        public MainForm() {
            InitializeComponent();

            m_microTimer = new MicroLibrary.MicroTimer();  
            m_microTimer.MicroTimerElapsed += OnTimedEvent;

            // command line arguments
            CommandLine cmd = new CommandLine(Environment.GetCommandLineArgs());
            m_LPT_Option = cmd["lpt"];

            // One sample buffer is reused for every push and always holds the last output byte.
            m_LslSample = new int[1];
        }

        protected override void WndProc(ref Message m) {
            if (m.Msg == NativeMethods.WM_SHOWME)
                ShowMe();
            base.WndProc(ref m);
        }

        private void ShowMe() {
            // Restoring a minimized window comes first, since raising a minimized window would
            // leave it invisible.
            if (WindowState == FormWindowState.Minimized) {
                WindowState = FormWindowState.Normal;
            }

            // get our current "TopMost" value (ours will always be false though)
            bool top = TopMost;
            // make our form jump to the top of everything
            TopMost = true;
            // set it back to whatever it was
            TopMost = top;
        }

        private void MainForm_Load(object sender, EventArgs e) {
            // inspect all of our controls in this form to find the generic rows of check boxes/labels
            foreach (Control ctl in this.Controls) {
                // Controls are found by name fragment, and the Tag gives the array slot. The
                // labelIn8..labelIn15 labels carry Tags 0..7.
                if (ctl is CheckBox && ctl.Name.Contains("checkBoxOut")) {
                    CheckBox check = (CheckBox)ctl;
                    int idx = Convert.ToInt32(check.Tag);
                    m_OutCheckBoxes[idx] = check;
                }
                if (ctl is Bulb.LedBulb && ctl.Name.Contains("ledBulbIn")) {
                    Bulb.LedBulb led = (Bulb.LedBulb)ctl;
                    int idx = Convert.ToInt32(led.Tag);
                    m_InLEDs[idx] = led;
                }
                if (ctl is Label && ctl.Name.Contains("labelIn")) {
                    Label label = (Label)ctl;
                    int idx = Convert.ToInt32(label.Tag);
                    m_InBitLabel[idx] = label;
                }
            }

            // setup timer for triggerbox auto-detection
            m_SearchTimer.Tick += onSearchTimer;
            // The search repeats every 500 ms while no box is connected.
            m_SearchTimer.Interval = 500;

            // The LSL check box stays hidden until a non-Plus device is found.
            checkBoxLSL.Hide();
        }

        private void MainForm_Shown(object sender, EventArgs e) {
            // some checks of command line arguments
            if ( m_LPT_Option != null ) {
                List<PortInfo> lptPorts = new PortEnumerator().GetAvailablePorts(PortType.LPT);
                try {
                    m_ParPortAddress = ushort.Parse(m_LPT_Option, System.Globalization.NumberStyles.HexNumber);
                    // the name of the available LPT port at that address
                    PortInfo lpt = lptPorts.FirstOrDefault(port => port.Address == m_ParPortAddress);
                    m_ParPortName = (lpt != null) ? lpt.PortName : "LPT";
                }
                catch (System.Exception) {
                    MessageBox.Show(String.Format("The specified LPT port address ({0}) is not a valid hexadecimal number.\nThe first available LPT port will be used instead.", m_LPT_Option),
                                    "TriggerBox Test IO",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    if (lptPorts.Count > 0) {
                        m_ParPortAddress = lptPorts[0].Address;
                        m_ParPortName = lptPorts[0].PortName;
                    }
                }
                // LPT direct connection mode for developers
                if (m_ParPortAddress > 0) {
                    m_WinIo = new WinIo();
                    labelLPT.Show();
                    labelTBOX.Show();
                }
            }

            // The searching state is shown before the timer starts. The first search runs one
            // interval later.
            this.UpdateConnectionLabel();
            UpdateInputLEDs();
            m_SearchTimer.Start();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            m_SearchTimer.Stop();
            // The timer thread gets up to 1000 ms to finish before it is aborted, so it no longer
            // BeginInvokes onto the closing form.
            if (!m_microTimer.StopAndWait(1000))
                m_microTimer.Abort();

            // On exit the outputs are driven to 0xFF, the same byte the connection test writes.
            // The setter skips the write if the lines already hold 0xFF.
            OutputLines = 0xFF;

            if (m_WinIo != null)
                m_WinIo.QuitDll();
        }

        private void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent) {
        }

        private bool CyclicTest {
            get { return m_microTimer.Enabled; }
            set {
                if (value) {
                    buttonStart.Text = "Stop";
                    textBoxInterval.Enabled = false;
                    // The micro timer interval is in microseconds. For example 200 ms becomes
                    // 200000.
                    m_microTimer.Interval = m_cyclic_interval_ms * 1000;
                    m_microTimer.Start();
                }
                else {
                    m_microTimer.StopAndWait(100);
                    buttonStart.Text = "Start";
                    textBoxInterval.Enabled = true;
                }
            }
        }

        // triggerbox auto-detection timer routine
        private void onSearchTimer(object sender, EventArgs e) {
            SearchTriggerBox();     
        }

        // signal generator timer routine for direct-address mode
        private void OnTimedEvent(object sender, MicroLibrary.MicroTimerEventArgs timerEventArgs) {


            // beware: this timer event handler is running in an extra thread, thus we need a BeginInvoke here
            this.BeginInvoke(new MethodInvoker(() => {
                if (m_ParPortAddress > 0) {
                    // In direct-address mode only the lower nibble counts, from 0 to 15, and it is
                    // copied into the upper nibble. For example 0x37 gives 7+1=8 and then 0x88,
                    // and 0x0F wraps round to 0x00.
                    uint value = ((OutputLines & 0x0F) + 1) % 16;
                    value = value + (value << 4);
                    OutputLines = value;
                }
                else {  // for TBOX support: use 8 bits (positive logic) 
                    // All eight bits count upward, wrapping from 255 to 0. Each step is one write,
                    // because the value always differs from the last one.
                    this.OutputLines = (this.OutputLines + 1) % 256;
                }
            }));
        }

         private void buttonStart_Click(object sender, EventArgs e) {
            if (ValidateUserInput())
                CyclicTest = !CyclicTest;
        }

        /// <summary>
        /// The designer wires this handler to Click and not CheckedChanged. Setting Checked from
        /// UpdateOutputCheckBoxes therefore does not call back here.
        /// </summary>
        private void OutCheckbox_Click(object sender, EventArgs e) {
            CheckBox check = (CheckBox)sender;
            int idx = Convert.ToInt32(check.Tag);
            // The check box Tag is the bit index. For example Tag 3 gives mask 0x08.
            uint flip = 1U << idx;
            if (check.Checked)
                OutputLines = OutputLines | flip;
            else
                OutputLines = OutputLines & ~flip;
        }

        private bool ValidateUserInput() {
            int interval = 0;

            errorProvider.Clear();

            // interval
            try {
                interval = int.Parse(textBoxInterval.Text);
                // Values below 50 ms are rejected in the same catch as empty, non-numeric or
                // overflowing text.
                if (interval < 50) 
                    throw new ArgumentException();
            }
            catch (System.Exception) {
                errorProvider.SetError(textBoxInterval, "Enter valid (greater or equal 50) value of interval in [ms]");
                return false;
            }

            // all ok
            m_cyclic_interval_ms = interval;

            return true;
        }

        private void UpdateOutputCheckBoxes() {
            for (int i=0; i < 8; i++)
            {
                // Bit i maps to the check box whose Tag is i. For example 0x05 checks boxes 0 and
                // 2.
                bool bit_is_on = (OutputLines & (1U << i)) != 0;
                m_OutCheckBoxes[i].Checked = bit_is_on;
            }
        }

        private void UpdateInputLEDs() {
            // With no input or no connection, all LEDs are lit in grey, so they read as disabled
            // rather than as input bits that are off.
            if (!m_TriggerBoxHasInput || !TriggerBoxIsConnected) {
                foreach (var led in m_InLEDs) {
                    led.On = true;
                    led.Color = m_LedColorDisabled;
                }
            }
            else {
                for (int i = 0; i < 8; i++) {
                    bool bit_is_on = (InputLines & (1U << i)) != 0;
                    m_InLEDs[i].Color = m_LedColorActive;
                    m_InLEDs[i].On = bit_is_on;
                }
            }
        }

        private void UpdateDeviceDependentLabels(bool isPlusDevice ) {
            if ( isPlusDevice ) {  // Plus
                // Plus devices keep only the label with Tag 7 and give it a combined range text.
                // The other seven labels are hidden.
                for (int i = 0; i < 7; i++) {
                    m_InBitLabel[i].Visible = false;
                }
                m_InBitLabel[7].Text = "15..8 or 7..0";
                labelProductName.Text = "TriggerBox Plus:";

                checkBoxLSL.Hide();
                EnableLSL(false);
            }
            else {
                for (int i = 0; i < 7; i++) {
                    m_InBitLabel[i].Visible = true;
                }
                m_InBitLabel[7].Text = "15";
                labelProductName.Text = "TriggerBox:";

                // The LSL option is shown only in a 64-bit process. In a 32-bit process no outlet
                // is created from here.
                if (Environment.Is64BitProcess) {
                    checkBoxLSL.Show();
                    EnableLSL(checkBoxLSL.Checked);
                }
            }
        }

        private void UpdateConnectionLabel() {
            if (!TriggerBoxIsConnected)
                labelConnectionState.Text = "searching ...";
            else {
                if (m_ParPortAddress > 0)
                    // this is the LPT direct connection mode for developers only
                    labelConnectionState.Text = String.Format("{0} connected + {1} 0x{2:X}.", TriggerBox.PortName, m_ParPortName, m_ParPortAddress);
                else
                    // infrared out via USB serial port emulation 
                    labelConnectionState.Text = TriggerBox.PortName + " connected.";
            }

            foreach (var check in m_OutCheckBoxes)
                check.Enabled = m_TriggerBoxIsConnected;
            buttonStart.Enabled = m_TriggerBoxIsConnected;
            textBoxInterval.Enabled = m_TriggerBoxIsConnected;
        }

        // access functions for output & input lines

        private uint OutputLines {
            get { return m_OutputLines; }
            set {
                // The write and the check box refresh happen only when the value changes.
                // Assigning the value the lines already hold sends nothing to the box.
                bool write = (value != m_OutputLines);
                m_OutputLines = value;
                if (write) {
                    WriteOutput();
                    UpdateOutputCheckBoxes();
                }
            }
        }

        private void WriteOutput() {
            byte outByteAbove = (byte)m_OutputLines;                 // may use preset upper nibble (for TBOX support)
            byte outByteBelow = (byte)m_OutputLines;
            // The marker takes the byte before any nibble preset, so it always equals the low 8
            // bits of the output lines.
            m_LslSample[0] = outByteAbove;                        // LSL markers encode the output byte

            if ((m_ParPortAddress > 0) && (m_WinIo != null)) {

                // Only in LPT mode are the two bytes split. For 0x35 the serial port gets 0xF5 and
                // the LPT port gets 0x3F, while LSL still receives 0x35.
                outByteAbove |= 0xF0;    // preset upper nibble (for TBOX support)
                outByteBelow |=  0x0F;

                m_WinIo.WriteValue(m_ParPortAddress, outByteBelow);
            }

            try {
                byte[] aByteArray = new byte[] { outByteAbove };
                // TriggerBox is null while searching, and the serial write is then skipped.
                if (TriggerBox != null)
                    TriggerBox.Write(aByteArray, 0, 1);
            }
            catch (System.Exception) {
                // Any write failure marks the box disconnected, which closes and drops the port.
                TriggerBoxIsConnected = false;
            }


            // lab streaming layer still experimental
            if (m_LslOutlet != null)
                m_LslOutlet.push_sample(m_LslSample);
        }

        // take input from the trigger box serial port
        private void ReadInput() {   // called only if trigger box is connected
            if (m_TriggerBoxHasInput)    // see if the connected triggerbox device is able to detect inputs
                try {
                    if (TriggerBox.BytesToRead > 0) {   // check if we have read an input value of the trigger box's read buffer
                        byte[] buf = new byte[200];                 // allocate a buffer
                        int bytes = TriggerBox.Read(buf, 0, buf.Length); // read the buffered data
                        if (bytes > 0)                              // if the buffer contains any bytes (there might be data pileup due to delayed processing)..
                            InputLines = buf[bytes - 1];               // take only the last read byte that represents the current input pin state
                    }
                }
                catch (System.Exception) {
                    this.TriggerBoxIsConnected = false;
                }
        }

        // searching the triggerbox device: check all serial ports that are connected via the USB bus
        private void SearchTriggerBox() {
            bool isPlus;

            if (TriggerBox == null) {      // if the device is not connected currently...

                isPlus = false;

                // search USB bus for serial ports of the connected triggerbox device
                List<Win32DeviceMgmt.DeviceInfo> devices = Win32DeviceMgmt.GetAllCOMPorts();
                List<string> triggerBoxComPort = new List<string>();
                int baudRate = 2000000;
                foreach (var dev in devices) {
                    if (dev.bus_description == "TriggerBox2 LSL" ) {     // for TriggerBox 2.x with fake BT descriptor (TentacleFSK)
                        triggerBoxComPort.Add(dev.name);
                        isPlus = true;
                    }
                    if (dev.bus_description == "TriggerBox2s LSL" ) {    // for TriggerBox 2.x with fake BT descriptor (TentacleFSK)
                        triggerBoxComPort.Add(dev.name);
                        baudRate = 921600;
                        isPlus = true;
                    }
                 }

                // search using PortLibrary (currently only working for the Plus variant)
                PortEnumerator portEnumerator = new PortEnumerator();
                var ports = portEnumerator.GetAvailablePorts(usb_vendor_id: "1103", usb_product_id: "0022");         // usb-vid = "1103" && usb-pid = "0022"
                foreach (var port in ports) {
                    triggerBoxComPort.Add(port.PortName);
                    isPlus = true;
                }

                // The VirtualSerial search runs only when neither earlier search found a port. A
                // match sets 115200 baud and the non-Plus layout.
                if (triggerBoxComPort.Count() == 0) {
                    // search using PortLibrary
                    var ports2 = portEnumerator.GetAvailablePorts(description: "TriggerBox VirtualSerial");                             // description = "TriggerBox VirtualSerial"
                    foreach (var port in ports2) {
                        triggerBoxComPort.Add(port.PortName);
                        baudRate = 115200;              // TB2 VCP version
                        isPlus = false;
                    }
                }

                // found a TentacleFSK or TriggerBox
                if (triggerBoxComPort.Count() > 0) {
                    // Only the first collected port name is opened, and any further matches are
                    // ignored.
                    TriggerBox = new SerialPort(triggerBoxComPort[0]);
                    TriggerBox.BaudRate = baudRate;
                    TriggerBox.DataBits = 8;
                    TriggerBox.StopBits = StopBits.One;
                    TriggerBox.Parity = Parity.None;
                    TriggerBox.Handshake = Handshake.None;
                    TriggerBox.ReadTimeout = 500;
                    TriggerBox.WriteTimeout = 500;
                    // The DataReceived event is raised as soon as a single byte arrives.
                    TriggerBox.ReceivedBytesThreshold = 1;
                    TriggerBox.DataReceived += new SerialDataReceivedEventHandler(TriggerBox_DataReceived);
                }

                // test communication with the triggerbox device
                bool tboxIsConnected = false;
                bool tboxHasReceiveData = false;
                if (TriggerBox != null) {
                    try {
                        // Opening the port and writing one byte without an exception counts as
                        // both connected and able to report input.
                        TriggerBox.Open();      // open port to the TriggerBox device
                        // write a test byte that will alter all triggerbox output lines
                        byte[] aByteArray = new byte[] { 0xFF };
                        TriggerBox.Write(aByteArray, 0, 1);
                        tboxIsConnected = true;
                        tboxHasReceiveData = true;
                    }
                    catch (System.Exception) {   // if something goes wrong during communication with the triggerbox device
                        tboxHasReceiveData = false;
                        tboxIsConnected = false;
                    }
                }
                m_TriggerBoxHasInput = tboxHasReceiveData;
                // If the open or the test write failed, this setter closes the port and nulls it,
                // so the next timer tick searches from scratch.
                TriggerBoxIsConnected = tboxIsConnected;
                if (tboxIsConnected) {
                    // The label update is deferred until after this timer tick finishes. isPlus is
                    // captured by value at this point.
                    this.BeginInvoke(new MethodInvoker(() => { UpdateDeviceDependentLabels(isPlus); } ));
                }
                UpdateConnectionLabel();
            }

            if ((TriggerBox != null) && (TriggerBoxIsConnected)) {      // verify communication and connectivity
                try {
                    // The value is not used. Reading it throws once the port is no longer usable,
                    // which ends the connection.
                    int bytesToRead = TriggerBox.BytesToRead;
                }
                catch (System.Exception) {
                    TriggerBoxIsConnected = false;
                }
            }
        }

        // invoked when some input data was send to the triggerbox device
        private void TriggerBox_DataReceived(object sender, SerialDataReceivedEventArgs e) {
            SerialPort sp = (SerialPort)sender;
            try {
                if (sp.BytesToRead > 0) {                                   // check if triggerbox device has outputted an input value
                    // Each event allocates its own buffer. The deferred UI lambda therefore keeps
                    // its bytes even if another event arrives before it runs.
                    byte[] buf = new byte[200];                             // due to unlikely data pileup we employ a buffer for up to 200 received bytes
                    int bytes = sp.Read(buf, 0, buf.Length);                // actually read the buffered data (of unknown length)
                    if (bytes > 0) {                                        // handle input data?
                        // SerialPort raises DataReceived on a worker thread, so the LED update is
                        // marshalled to the UI thread.
                        this.BeginInvoke(new MethodInvoker(() => {
                            InputLines = buf[bytes - 1];                    // write only last received buffered byte into property that refreshes GUI as needed
                        }));
                    }
                }
            }
            catch (System.Exception) {
                // the port is closed and the form reset on the UI thread, not on the port's own
                this.BeginInvoke(new MethodInvoker(() => { TriggerBoxIsConnected = false; }));
            }
        }

        // property encapsulating last read state of input lines (to visualize input bits)
        private uint InputLines {
            get { return m_InputLines; }
            set {
                // The LEDs are redrawn only when the input byte changes.
                bool diff = (value != m_InputLines);         // see if the stream of input lines has changed?
                m_InputLines = value;
                if (diff) {
                    UpdateInputLEDs();      // BeginInvoked already by TriggerBox_DataReceived()
                }
            }
        }

        private bool TriggerBoxIsConnected {
            get { return m_TriggerBoxIsConnected; }
            set {
                m_TriggerBoxIsConnected = value;

                // search timer operating modes
                if (TriggerBox == null)
                    m_SearchTimer.Interval = 500;       // still searching: repeat the search every 500ms
                else if ( !m_TriggerBoxIsConnected) {   // not connected: 
                    TriggerBox.Close();
                    TriggerBox.DataReceived -= new SerialDataReceivedEventHandler(TriggerBox_DataReceived);
                    TriggerBox = null;
                    m_SearchTimer.Interval = 500 ;
                    // TriggerBox is already null here, so this reset only clears the check boxes
                    // and updates the LSL marker. No byte goes to the closed port.
                    OutputLines = 0x00 ;                 // TBOX support: clear data lines
                    InputLines = 0x00;
                }
                else {       // connected: 
                    // Setting 0xFF first makes the following 0x00 differ from the cached value, so
                    // 0x00 is really written. If the cache already held 0, assigning 0x00 alone
                    // would send nothing.
                    OutputLines = 0xFF;                  // TBOX support: trickle all triggerbox data lines
                    OutputLines = 0x00;                 
                    m_SearchTimer.Interval = 500 ;
                }

                UpdateConnectionLabel();
                UpdateInputLEDs();
                // When the connection is lost, the cyclic test is stopped and the Start button and
                // interval box are reset.
                if (!m_TriggerBoxIsConnected && CyclicTest)
                    CyclicTest = false;
            }
        }

        private void checkBoxLSL_CheckedChanged(object sender, EventArgs e) {
            EnableLSL(checkBoxLSL.Checked);
        }

        private void EnableLSL(bool enable) {
            // The old outlet is dropped and its finalizer forced to run before any new outlet is
            // created. The second Collect reclaims what the finalizers released.
            m_LslOutlet = null;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();

            if (enable) {
                try {       
                    // This is one int16 channel with nominal rate 0, which LSL treats as an
                    // irregular marker stream. Output values 0..255 fit the format.
                    LSL.liblsl.StreamInfo info = new LSL.liblsl.StreamInfo("TriggerBoxTest", "Markers", 1, 0, LSL.liblsl.channel_format_t.cf_int16, "TriggerBoxTestIO");
                    m_LslOutlet = new LSL.liblsl.StreamOutlet(info);
                }
                catch (System.Exception) {
                    // If creation fails, the outlet stays null and WriteOutput then skips pushing
                    // samples.
                    m_LslOutlet = null;
                }
            }
        }
     }
}
