/*
 * Drives MainForm through FormHost against a Box made per test, checking what the form shows and
 * which bytes the box has seen. Private controls and fields are fetched by name with host.Get, and
 * most reads and changes go through host.On. Each test first waits, with TestRegistry.Until, for
 * the state text to name the box path as connected, and the first three box bytes come from
 * connecting, so tests skip them. Where the form is disposed before the box, the bytes sent on
 * closing can still be checked.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TriggerBoxTestIO.Tests {
    // talking to the box, with the box stand-in beside MainForm
    public class BoxTests {
        static bool Connected(FormHost host, Box box) {
            return TestRegistry.Until(() => host.State == box.Path + " connected.");
        }

        /// <summary>
        /// tb2 is expected to look like plus, with the same product name and bit labels, and only
        /// classic to show labelIn8 and checkBoxLSL.
        /// </summary>
        [Theory]
        [InlineData("classic", "TriggerBox:", "15")]
        [InlineData("plus", "TriggerBox Plus:", "15..8 or 7..0")]
        [InlineData("tb2", "TriggerBox Plus:", "15..8 or 7..0")]
        public void ConnectsEachVariant(string variant, string product, string label15) {
            using (Box box = new Box(variant))
            using (FormHost host = new FormHost()) {
                Assert.True(Connected(host, box), host.State);
                Assert.True(TestRegistry.Until(() => host.On(() => host.Get<Label>("labelProductName").Text) == product));
                // Connecting alone must send 0xFF, 0xFF, 0x00, before any output is touched.
                Assert.Equal(new byte[] { 0xFF, 0xFF, 0x00 }, box.Bytes);
                Assert.Equal(label15, host.On(() => host.Get<Label>("labelIn15").Text));
                Assert.Equal(variant == "classic", host.On(() => host.Get<Label>("labelIn8").Visible && host.Get<CheckBox>("checkBoxLSL").Visible));
                Assert.All(host.Get<CheckBox[]>("m_OutCheckBoxes"), check => Assert.True(host.On(() => check.Enabled)));
            }
        }

        /// <summary>
        /// Each click sends the whole output byte: bit 0 gives 0x01, then bit 2 added gives 0x01 |
        /// 0x04 = 0x05, so 3 + 2 = 5 bytes.
        /// </summary>
        [Fact]
        public void OutCheckBoxesSendTheByte() {
            using (Box box = new Box("classic"))
            using (FormHost host = new FormHost()) {
                Assert.True(Connected(host, box));
                CheckBox[] outputs = host.Get<CheckBox[]>("m_OutCheckBoxes");
                host.Click(outputs[0]);
                host.Click(outputs[2]);
                Assert.True(TestRegistry.Until(() => box.Bytes.Length == 5));
                Assert.Equal(new byte[] { 0x01, 0x05 }, box.Bytes.Skip(3));
            }
        }

        [Fact]
        public void CyclicOutputCountsUpUntilStopped() {
            using (Box box = new Box("classic"))
            using (FormHost host = new FormHost()) {
                Assert.True(Connected(host, box));
                TextBox interval = host.Get<TextBox>("textBoxInterval");
                Button start = host.Get<Button>("buttonStart");
                ErrorProvider error = host.Get<ErrorProvider>("errorProvider");
                // 49 and an empty text are both refused: an error is set on the text box and the
                // button stays Start.
                foreach (string text in new[] { "49", "" }) {
                    host.On(() => { interval.Text = text; start.PerformClick(); });
                    Assert.NotEqual("", host.On(() => error.GetError(interval)));
                    Assert.Equal("Start", host.On(() => start.Text));
                }
                // 100 is taken with no error, and cycling must bring at least three bytes past the
                // first three.
                host.On(() => { interval.Text = "100"; start.PerformClick(); });
                Assert.Equal("", host.On(() => error.GetError(interval)));
                Assert.True(TestRegistry.Until(() => box.Bytes.Length >= 6));
                host.On(() => start.PerformClick());
                Assert.Equal("Start", host.On(() => start.Text));
                byte[] sent = box.Bytes;
                Assert.Equal(new byte[] { 1, 2, 3 }, sent.Skip(3).Take(3));
                // Every cycled byte is one more than the last, starting at 1, up to the moment
                // Stop was clicked.
                Assert.Equal(Enumerable.Range(1, sent.Length - 3).Select(i => (byte)i), sent.Skip(3));
                // 300 ms later the count must be unchanged, so Stop has ended the cycling.
                System.Threading.Thread.Sleep(300);
                Assert.Equal(sent.Length, box.Bytes.Length);
            }
        }

        [Fact]
        public void InputLinesLightTheLeds() {
            using (Box box = new Box("classic"))
            using (FormHost host = new FormHost()) {
                Assert.True(Connected(host, box));
                Bulb.LedBulb[] leds = host.Get<Bulb.LedBulb[]>("m_InLEDs");
                // 5 is binary 00000101, so LEDs 0 and 2 light and the other six stay off: leds run
                // from bit 0 upward.
                box.Send("5");
                Assert.True(TestRegistry.Until(() => host.On(() => leds[0].On)));
                Assert.Equal(new[] { true, false, true, false, false, false, false, false }, host.On(() => leds.Select(led => led.On).ToArray()));
                // Every LED, lit or not, keeps m_LedColorActive, so lit and unlit differ by On
                // alone.
                Assert.All(leds, led => Assert.Equal(host.Get<System.Drawing.Color>("m_LedColorActive"), host.On(() => led.Color)));
            }
        }

        [Fact]
        public void LostBoxStopsAndIsFoundAgain() {
            using (FormHost host = new FormHost()) {
                Button start = host.Get<Button>("buttonStart");
                using (Box box = new Box("classic")) {
                    Assert.True(Connected(host, box));
                    host.On(() => start.PerformClick());
                    Assert.Equal("Stop", host.On(() => start.Text));
                }
                // Disposing the box must bring the form back to searching and stop the running
                // cycle: Start shown, the button disabled, each output box disabled and unchecked.
                Assert.True(TestRegistry.Until(() => host.State == "searching ..."));
                Assert.Equal("Start", host.On(() => start.Text));
                Assert.False(host.On(() => start.Enabled || host.Get<CheckBox[]>("m_OutCheckBoxes").Any(check => check.Enabled || check.Checked)));
                using (Box box = new Box("classic")) {
                    Assert.True(Connected(host, box));

                    // a read that fails in DataReceived, on the port's own thread: the form is reset on its UI thread
                    Label state = host.Get<Label>("labelConnectionState");
                    // Turns true if the state label's text ever changes while InvokeRequired, that
                    // is from a thread other than the label's own.
                    bool offThread = false;
                    host.On(() => state.TextChanged += (s, e) => offThread |= state.InvokeRequired);
                    // An object of the TriggerBox field's type, built on the box path and never
                    // opened, passed as sender to TriggerBox_DataReceived on a thread of its own.
                    object port = Activator.CreateInstance(typeof(MainForm).GetField("TriggerBox", BindingFlags.NonPublic | BindingFlags.Instance).FieldType, box.Path);
                    MethodInfo received = typeof(MainForm).GetMethod("TriggerBox_DataReceived", BindingFlags.NonPublic | BindingFlags.Instance);
                    Thread reader = new Thread(() => received.Invoke(host.Form, new object[] { port, null }));
                    reader.Start();
                    Assert.True(reader.Join(5000));
                    Assert.True(TestRegistry.Until(() => host.State == "searching ..."));
                    Assert.False(offThread);
                }
            }
        }

        [Fact]
        public void LslMarkerForEachByte() {
            string printed = TestRegistry.Printed(output => {
                using (Box box = new Box("classic"))
                using (FormHost host = new FormHost()) {
                    Assert.True(Connected(host, box));
                    CheckBox lsl = host.Get<CheckBox>("checkBoxLSL");
                    Assert.True(TestRegistry.Until(() => host.On(() => lsl.Visible)));
                    // Drops what was printed so far, so the StartsWith check below sees only
                    // output from switching LSL on.
                    output.GetStringBuilder().Clear();
                    host.On(() => lsl.Checked = true);
                    // Bit 7 alone is 0x80 = 128, the marker value expected; the box then holds 3 +
                    // 1 = 4 bytes.
                    host.Click(host.Get<CheckBox[]>("m_OutCheckBoxes")[7]);
                    Assert.True(TestRegistry.Until(() => box.Bytes.Length == 4));
                }
            });
            Assert.StartsWith("LSL TriggerBoxTest Markers: 128" + Environment.NewLine, printed);
        }

        [Fact]
        public void ClosingSendsAllOnes() {
            using (Box box = new Box("classic")) {
                using (FormHost host = new FormHost()) {
                    Assert.True(Connected(host, box));
                    host.Click(host.Get<CheckBox[]>("m_OutCheckBoxes")[1]);
                }
                // Disposing the form with the box still open must send 0xFF after the 0x02 of bit
                // 1.
                Assert.True(TestRegistry.Until(() => box.Bytes.Length == 5));
                Assert.Equal(new byte[] { 0x02, 0xFF }, box.Bytes.Skip(3));
            }
        }

        [Fact]
        public void LptModeSplitsTheNibbles() {
            string printed = TestRegistry.Printed(output => {
                using (Box box = new Box("classic", "-lpt 378"))
                using (FormHost host = new FormHost("378")) {
                    Assert.True(TestRegistry.Until(() => host.State == box.Path + " connected + LPT1 0x378."), host.State);
                    Assert.True(host.On(() => host.Get<Label>("labelLPT").Visible && host.Get<Label>("labelTBOX").Visible));
                    CheckBox[] outputs = host.Get<CheckBox[]>("m_OutCheckBoxes");
                    // Bits 0, 2, 4 and 5 give 0x35: the box gets its low nibble under ones, 0xF5,
                    // and the port its high nibble over ones, 0x3F, after 3 + 4 = 7 box bytes.
                    foreach (int bit in new[] { 0, 2, 4, 5 })
                        host.Click(outputs[bit]);
                    Assert.True(TestRegistry.Until(() => box.Bytes.Length == 7));
                    Assert.Equal(0xF5, box.Bytes.Last());
                    Assert.EndsWith("WinIo 0x378 <- 0x3F", output.ToString().Trim());

                    // the low nibble counts, copied high: 0x66, 0x77, ...
                    Button start = host.Get<Button>("buttonStart");
                    host.On(() => { host.Get<TextBox>("textBoxInterval").Text = "50"; start.PerformClick(); });
                    Assert.True(TestRegistry.Until(() => box.Bytes.Length >= 9));
                    host.On(() => start.PerformClick());
                    // Counting continues from the low nibble 5, so the box gets 0xF6, 0xF7 and the
                    // port the same values over ones, 0x6F, 0x7F.
                    Assert.Equal(new byte[] { 0xF6, 0xF7 }, box.Bytes.Skip(7).Take(2));
                    Assert.Contains("WinIo 0x378 <- 0x6F" + Environment.NewLine + "WinIo 0x378 <- 0x7F", output.ToString());
                }
            });
            // Closing the form must write 0xFF to the port as the last value before WinIo is
            // closed.
            Assert.EndsWith("WinIo 0x378 <- 0xFF" + Environment.NewLine + "WinIo closed", printed.Trim());
        }
    }
}
