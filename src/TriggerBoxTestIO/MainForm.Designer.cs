using System.Drawing;
using System.Windows.Forms;

namespace TriggerBoxTestIO {
    partial class MainForm {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerBoxTestIO.MainForm));
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelConnectionState = new System.Windows.Forms.Label();
            this.checkBoxOut7 = new System.Windows.Forms.CheckBox();
            this.checkBoxOut6 = new System.Windows.Forms.CheckBox();
            this.checkBoxOut5 = new System.Windows.Forms.CheckBox();
            this.checkBoxOut4 = new System.Windows.Forms.CheckBox();
            this.checkBoxOut3 = new System.Windows.Forms.CheckBox();
            this.checkBoxOut2 = new System.Windows.Forms.CheckBox();
            this.checkBoxOut1 = new System.Windows.Forms.CheckBox();
            this.checkBoxOut0 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelOUT = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labelIN = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxInterval = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.labelLPT = new System.Windows.Forms.Label();
            this.labelTBOX = new System.Windows.Forms.Label();
            this.labelBitIn = new System.Windows.Forms.Label();
            this.labelIn8 = new System.Windows.Forms.Label();
            this.labelIn9 = new System.Windows.Forms.Label();
            this.labelIn10 = new System.Windows.Forms.Label();
            this.labelIn11 = new System.Windows.Forms.Label();
            this.labelIn12 = new System.Windows.Forms.Label();
            this.labelIn13 = new System.Windows.Forms.Label();
            this.labelIn14 = new System.Windows.Forms.Label();
            this.labelIn15 = new System.Windows.Forms.Label();
            this.ledBulbIn0 = new Bulb.LedBulb();
            this.ledBulbIn1 = new Bulb.LedBulb();
            this.ledBulbIn2 = new Bulb.LedBulb();
            this.ledBulbIn3 = new Bulb.LedBulb();
            this.ledBulbIn4 = new Bulb.LedBulb();
            this.ledBulbIn5 = new Bulb.LedBulb();
            this.ledBulbIn6 = new Bulb.LedBulb();
            this.ledBulbIn7 = new Bulb.LedBulb();
            this.label22 = new System.Windows.Forms.Label();
            this.checkBoxLSL = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new System.Drawing.Point(15, 11);
            this.labelProductName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(96, 20);
            this.labelProductName.TabIndex = 0;
            this.labelProductName.Text = "TriggerBox:";
            // 
            // labelConnectionState
            // 
            this.labelConnectionState.AutoSize = true;
            this.labelConnectionState.Location = new System.Drawing.Point(159, 11);
            this.labelConnectionState.Name = "labelConnectionState";
            this.labelConnectionState.Size = new System.Drawing.Size(132, 20);
            this.labelConnectionState.TabIndex = 1;
            this.labelConnectionState.Text = "connection state";
            // 
            // checkBoxOut7
            // 
            this.checkBoxOut7.AutoSize = true;
            this.checkBoxOut7.Location = new System.Drawing.Point(118, 105);
            this.checkBoxOut7.Name = "checkBoxOut7";
            this.checkBoxOut7.Size = new System.Drawing.Size(18, 17);
            this.checkBoxOut7.TabIndex = 2;
            this.checkBoxOut7.Tag = "7";
            this.checkBoxOut7.UseVisualStyleBackColor = true;
            this.checkBoxOut7.Click += new System.EventHandler(this.OutCheckbox_Click);
            // 
            // checkBoxOut6
            // 
            this.checkBoxOut6.AutoSize = true;
            this.checkBoxOut6.Location = new System.Drawing.Point(142, 105);
            this.checkBoxOut6.Name = "checkBoxOut6";
            this.checkBoxOut6.Size = new System.Drawing.Size(18, 17);
            this.checkBoxOut6.TabIndex = 2;
            this.checkBoxOut6.Tag = "6";
            this.checkBoxOut6.UseVisualStyleBackColor = true;
            this.checkBoxOut6.Click += new System.EventHandler(this.OutCheckbox_Click);
            // 
            // checkBoxOut5
            // 
            this.checkBoxOut5.AutoSize = true;
            this.checkBoxOut5.Location = new System.Drawing.Point(166, 105);
            this.checkBoxOut5.Name = "checkBoxOut5";
            this.checkBoxOut5.Size = new System.Drawing.Size(18, 17);
            this.checkBoxOut5.TabIndex = 2;
            this.checkBoxOut5.Tag = "5";
            this.checkBoxOut5.UseVisualStyleBackColor = true;
            this.checkBoxOut5.Click += new System.EventHandler(this.OutCheckbox_Click);
            // 
            // checkBoxOut4
            // 
            this.checkBoxOut4.AutoSize = true;
            this.checkBoxOut4.Location = new System.Drawing.Point(190, 105);
            this.checkBoxOut4.Name = "checkBoxOut4";
            this.checkBoxOut4.Size = new System.Drawing.Size(18, 17);
            this.checkBoxOut4.TabIndex = 2;
            this.checkBoxOut4.Tag = "4";
            this.checkBoxOut4.UseVisualStyleBackColor = true;
            this.checkBoxOut4.Click += new System.EventHandler(this.OutCheckbox_Click);
            // 
            // checkBoxOut3
            // 
            this.checkBoxOut3.AutoSize = true;
            this.checkBoxOut3.Location = new System.Drawing.Point(214, 105);
            this.checkBoxOut3.Name = "checkBoxOut3";
            this.checkBoxOut3.Size = new System.Drawing.Size(18, 17);
            this.checkBoxOut3.TabIndex = 2;
            this.checkBoxOut3.Tag = "3";
            this.checkBoxOut3.UseVisualStyleBackColor = true;
            this.checkBoxOut3.Click += new System.EventHandler(this.OutCheckbox_Click);
            // 
            // checkBoxOut2
            // 
            this.checkBoxOut2.AutoSize = true;
            this.checkBoxOut2.Location = new System.Drawing.Point(238, 105);
            this.checkBoxOut2.Name = "checkBoxOut2";
            this.checkBoxOut2.Size = new System.Drawing.Size(18, 17);
            this.checkBoxOut2.TabIndex = 2;
            this.checkBoxOut2.Tag = "2";
            this.checkBoxOut2.UseVisualStyleBackColor = true;
            this.checkBoxOut2.Click += new System.EventHandler(this.OutCheckbox_Click);
            // 
            // checkBoxOut1
            // 
            this.checkBoxOut1.AutoSize = true;
            this.checkBoxOut1.Location = new System.Drawing.Point(262, 105);
            this.checkBoxOut1.Name = "checkBoxOut1";
            this.checkBoxOut1.Size = new System.Drawing.Size(18, 17);
            this.checkBoxOut1.TabIndex = 2;
            this.checkBoxOut1.Tag = "1";
            this.checkBoxOut1.UseVisualStyleBackColor = true;
            this.checkBoxOut1.Click += new System.EventHandler(this.OutCheckbox_Click);
            // 
            // checkBoxOut0
            // 
            this.checkBoxOut0.AutoSize = true;
            this.checkBoxOut0.Location = new System.Drawing.Point(286, 105);
            this.checkBoxOut0.Name = "checkBoxOut0";
            this.checkBoxOut0.Size = new System.Drawing.Size(18, 17);
            this.checkBoxOut0.TabIndex = 2;
            this.checkBoxOut0.Tag = "0";
            this.checkBoxOut0.UseVisualStyleBackColor = true;
            this.checkBoxOut0.Click += new System.EventHandler(this.OutCheckbox_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(118, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "7";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(142, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "6";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(166, 74);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 20);
            this.label5.TabIndex = 3;
            this.label5.Text = "5";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(190, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(18, 20);
            this.label6.TabIndex = 3;
            this.label6.Text = "4";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(214, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 20);
            this.label7.TabIndex = 3;
            this.label7.Text = "3";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(238, 74);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(18, 20);
            this.label8.TabIndex = 3;
            this.label8.Text = "2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(262, 74);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(18, 20);
            this.label9.TabIndex = 3;
            this.label9.Text = "1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(286, 74);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(18, 20);
            this.label10.TabIndex = 3;
            this.label10.Text = "0";
            // 
            // labelOUT
            // 
            this.labelOUT.AutoSize = true;
            this.labelOUT.Location = new System.Drawing.Point(49, 105);
            this.labelOUT.Name = "labelOUT";
            this.labelOUT.Size = new System.Drawing.Size(36, 20);
            this.labelOUT.TabIndex = 4;
            this.labelOUT.Text = "Out";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(49, 74);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(30, 20);
            this.label12.TabIndex = 4;
            this.label12.Text = "Bit";
            // 
            // labelIN
            // 
            this.labelIN.AutoSize = true;
            this.labelIN.Location = new System.Drawing.Point(49, 150);
            this.labelIN.Name = "labelIN";
            this.labelIN.Size = new System.Drawing.Size(22, 20);
            this.labelIN.TabIndex = 4;
            this.labelIN.Text = "In";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(19, 247);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(106, 20);
            this.label14.TabIndex = 5;
            this.label14.Text = "Cyclic output";
            // 
            // textBoxInterval
            // 
            this.textBoxInterval.Location = new System.Drawing.Point(131, 244);
            this.textBoxInterval.Name = "textBoxInterval";
            this.textBoxInterval.Size = new System.Drawing.Size(64, 27);
            this.textBoxInterval.TabIndex = 6;
            this.textBoxInterval.Text = "200";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(201, 247);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(32, 20);
            this.label15.TabIndex = 7;
            this.label15.Text = "ms";
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(239, 243);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(78, 28);
            this.buttonStart.TabIndex = 8;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // labelLPT
            // 
            this.labelLPT.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLPT.Location = new System.Drawing.Point(120, 52);
            this.labelLPT.Name = "labelLPT";
            this.labelLPT.Size = new System.Drawing.Size(88, 17);
            this.labelLPT.TabIndex = 10;
            this.labelLPT.Text = "___LPT___";
            this.labelLPT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelLPT.Visible = false;
            // 
            // labelTBOX
            // 
            this.labelTBOX.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTBOX.Location = new System.Drawing.Point(211, 52);
            this.labelTBOX.Name = "labelTBOX";
            this.labelTBOX.Size = new System.Drawing.Size(88, 17);
            this.labelTBOX.TabIndex = 10;
            this.labelTBOX.Text = "___TBOX___";
            this.labelTBOX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTBOX.Visible = false;
            // 
            // labelBitIn
            // 
            this.labelBitIn.AutoSize = true;
            this.labelBitIn.Location = new System.Drawing.Point(49, 182);
            this.labelBitIn.Name = "labelBitIn";
            this.labelBitIn.Size = new System.Drawing.Size(30, 20);
            this.labelBitIn.TabIndex = 19;
            this.labelBitIn.Text = "Bit";
            // 
            // labelIn8
            // 
            this.labelIn8.AutoSize = true;
            this.labelIn8.Location = new System.Drawing.Point(288, 182);
            this.labelIn8.Name = "labelIn8";
            this.labelIn8.Size = new System.Drawing.Size(18, 20);
            this.labelIn8.TabIndex = 11;
            this.labelIn8.Tag = "0";
            this.labelIn8.Text = "8";
            // 
            // labelIn9
            // 
            this.labelIn9.AutoSize = true;
            this.labelIn9.Location = new System.Drawing.Point(264, 182);
            this.labelIn9.Name = "labelIn9";
            this.labelIn9.Size = new System.Drawing.Size(18, 20);
            this.labelIn9.TabIndex = 12;
            this.labelIn9.Tag = "1";
            this.labelIn9.Text = "9";
            // 
            // labelIn10
            // 
            this.labelIn10.AutoSize = true;
            this.labelIn10.Location = new System.Drawing.Point(235, 182);
            this.labelIn10.Name = "labelIn10";
            this.labelIn10.Size = new System.Drawing.Size(27, 20);
            this.labelIn10.TabIndex = 13;
            this.labelIn10.Tag = "2";
            this.labelIn10.Text = "10";
            // 
            // labelIn11
            // 
            this.labelIn11.AutoSize = true;
            this.labelIn11.Location = new System.Drawing.Point(211, 182);
            this.labelIn11.Name = "labelIn11";
            this.labelIn11.Size = new System.Drawing.Size(27, 20);
            this.labelIn11.TabIndex = 14;
            this.labelIn11.Tag = "3";
            this.labelIn11.Text = "11";
            // 
            // labelIn12
            // 
            this.labelIn12.AutoSize = true;
            this.labelIn12.Location = new System.Drawing.Point(186, 182);
            this.labelIn12.Name = "labelIn12";
            this.labelIn12.Size = new System.Drawing.Size(27, 20);
            this.labelIn12.TabIndex = 15;
            this.labelIn12.Tag = "4";
            this.labelIn12.Text = "12";
            // 
            // labelIn13
            // 
            this.labelIn13.AutoSize = true;
            this.labelIn13.Location = new System.Drawing.Point(162, 182);
            this.labelIn13.Name = "labelIn13";
            this.labelIn13.Size = new System.Drawing.Size(27, 20);
            this.labelIn13.TabIndex = 16;
            this.labelIn13.Tag = "5";
            this.labelIn13.Text = "13";
            // 
            // labelIn14
            // 
            this.labelIn14.AutoSize = true;
            this.labelIn14.Location = new System.Drawing.Point(138, 182);
            this.labelIn14.Name = "labelIn14";
            this.labelIn14.Size = new System.Drawing.Size(27, 20);
            this.labelIn14.TabIndex = 17;
            this.labelIn14.Tag = "6";
            this.labelIn14.Text = "14";
            // 
            // labelIn15
            // 
            this.labelIn15.AutoSize = true;
            this.labelIn15.Location = new System.Drawing.Point(113, 182);
            this.labelIn15.Name = "labelIn15";
            this.labelIn15.Size = new System.Drawing.Size(27, 20);
            this.labelIn15.TabIndex = 18;
            this.labelIn15.Tag = "7";
            this.labelIn15.Text = "15";
            // 
            // ledBulbIn0
            // 
            this.ledBulbIn0.Location = new System.Drawing.Point(283, 150);
            this.ledBulbIn0.Name = "ledBulbIn0";
            this.ledBulbIn0.On = false;
            this.ledBulbIn0.Size = new System.Drawing.Size(21, 23);
            this.ledBulbIn0.TabIndex = 9;
            this.ledBulbIn0.Tag = "0";
            this.ledBulbIn0.Text = "ledBulb1";
            // 
            // ledBulbIn1
            // 
            this.ledBulbIn1.Location = new System.Drawing.Point(259, 150);
            this.ledBulbIn1.Name = "ledBulbIn1";
            this.ledBulbIn1.On = false;
            this.ledBulbIn1.Size = new System.Drawing.Size(21, 23);
            this.ledBulbIn1.TabIndex = 9;
            this.ledBulbIn1.Tag = "1";
            this.ledBulbIn1.Text = "ledBulb1";
            // 
            // ledBulbIn2
            // 
            this.ledBulbIn2.Location = new System.Drawing.Point(235, 150);
            this.ledBulbIn2.Name = "ledBulbIn2";
            this.ledBulbIn2.On = false;
            this.ledBulbIn2.Size = new System.Drawing.Size(21, 23);
            this.ledBulbIn2.TabIndex = 9;
            this.ledBulbIn2.Tag = "2";
            this.ledBulbIn2.Text = "ledBulb1";
            // 
            // ledBulbIn3
            // 
            this.ledBulbIn3.Location = new System.Drawing.Point(211, 150);
            this.ledBulbIn3.Name = "ledBulbIn3";
            this.ledBulbIn3.On = false;
            this.ledBulbIn3.Size = new System.Drawing.Size(21, 23);
            this.ledBulbIn3.TabIndex = 9;
            this.ledBulbIn3.Tag = "3";
            this.ledBulbIn3.Text = "ledBulb1";
            // 
            // ledBulbIn4
            // 
            this.ledBulbIn4.Location = new System.Drawing.Point(187, 150);
            this.ledBulbIn4.Name = "ledBulbIn4";
            this.ledBulbIn4.On = false;
            this.ledBulbIn4.Size = new System.Drawing.Size(21, 23);
            this.ledBulbIn4.TabIndex = 9;
            this.ledBulbIn4.Tag = "4";
            this.ledBulbIn4.Text = "ledBulb1";
            // 
            // ledBulbIn5
            // 
            this.ledBulbIn5.Location = new System.Drawing.Point(163, 150);
            this.ledBulbIn5.Name = "ledBulbIn5";
            this.ledBulbIn5.On = false;
            this.ledBulbIn5.Size = new System.Drawing.Size(21, 23);
            this.ledBulbIn5.TabIndex = 9;
            this.ledBulbIn5.Tag = "5";
            this.ledBulbIn5.Text = "ledBulb1";
            // 
            // ledBulbIn6
            // 
            this.ledBulbIn6.Location = new System.Drawing.Point(139, 150);
            this.ledBulbIn6.Name = "ledBulbIn6";
            this.ledBulbIn6.On = false;
            this.ledBulbIn6.Size = new System.Drawing.Size(21, 23);
            this.ledBulbIn6.TabIndex = 9;
            this.ledBulbIn6.Tag = "6";
            this.ledBulbIn6.Text = "ledBulb1";
            // 
            // ledBulbIn7
            // 
            this.ledBulbIn7.Location = new System.Drawing.Point(115, 150);
            this.ledBulbIn7.Name = "ledBulbIn7";
            this.ledBulbIn7.On = false;
            this.ledBulbIn7.Size = new System.Drawing.Size(21, 23);
            this.ledBulbIn7.TabIndex = 9;
            this.ledBulbIn7.Tag = "7";
            this.ledBulbIn7.Text = "ledBulb1";
            // 
            // label22
            // 
            this.label22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label22.Location = new System.Drawing.Point(120, 134);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(177, 2);
            this.label22.TabIndex = 20;
            // 
            // checkBoxLSL
            // 
            this.checkBoxLSL.AutoSize = true;
            this.checkBoxLSL.Location = new System.Drawing.Point(23, 293);
            this.checkBoxLSL.Name = "checkBoxLSL";
            this.checkBoxLSL.Size = new System.Drawing.Size(170, 24);
            this.checkBoxLSL.TabIndex = 21;
            this.checkBoxLSL.Text = "LSL marker output";
            this.checkBoxLSL.UseVisualStyleBackColor = true;
            this.checkBoxLSL.CheckedChanged += new System.EventHandler(this.checkBoxLSL_CheckedChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 341);
            this.Controls.Add(this.checkBoxLSL);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.labelBitIn);
            this.Controls.Add(this.labelIn8);
            this.Controls.Add(this.labelIn9);
            this.Controls.Add(this.labelIn10);
            this.Controls.Add(this.labelIn11);
            this.Controls.Add(this.labelIn12);
            this.Controls.Add(this.labelIn13);
            this.Controls.Add(this.labelIn14);
            this.Controls.Add(this.labelIn15);
            this.Controls.Add(this.labelTBOX);
            this.Controls.Add(this.labelLPT);
            this.Controls.Add(this.ledBulbIn0);
            this.Controls.Add(this.ledBulbIn1);
            this.Controls.Add(this.ledBulbIn2);
            this.Controls.Add(this.ledBulbIn3);
            this.Controls.Add(this.ledBulbIn4);
            this.Controls.Add(this.ledBulbIn5);
            this.Controls.Add(this.ledBulbIn6);
            this.Controls.Add(this.ledBulbIn7);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.textBoxInterval);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.labelIN);
            this.Controls.Add(this.labelOUT);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBoxOut0);
            this.Controls.Add(this.checkBoxOut1);
            this.Controls.Add(this.checkBoxOut2);
            this.Controls.Add(this.checkBoxOut3);
            this.Controls.Add(this.checkBoxOut4);
            this.Controls.Add(this.checkBoxOut5);
            this.Controls.Add(this.checkBoxOut6);
            this.Controls.Add(this.checkBoxOut7);
            this.Controls.Add(this.labelConnectionState);
            this.Controls.Add(this.labelProductName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "TriggerBox Test IO";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label labelProductName;
        private Label labelConnectionState;
        private CheckBox checkBoxOut7;
        private CheckBox checkBoxOut6;
        private CheckBox checkBoxOut5;
        private CheckBox checkBoxOut4;
        private CheckBox checkBoxOut3;
        private CheckBox checkBoxOut2;
        private CheckBox checkBoxOut1;
        private CheckBox checkBoxOut0;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label labelOUT;
        private Label label12;
        private Label labelIN;
        private Label label14;
        private TextBox textBoxInterval;
        private Label label15;
        private Button buttonStart;
        private Bulb.LedBulb ledBulbIn7;
        private Bulb.LedBulb ledBulbIn6;
        private Bulb.LedBulb ledBulbIn5;
        private Bulb.LedBulb ledBulbIn4;
        private Bulb.LedBulb ledBulbIn3;
        private Bulb.LedBulb ledBulbIn2;
        private Bulb.LedBulb ledBulbIn1;
        private Bulb.LedBulb ledBulbIn0;
        private ErrorProvider errorProvider;
        private Label labelLPT;
        private Label labelTBOX;
        private Label labelBitIn;
        private Label labelIn8;
        private Label labelIn9;
        private Label labelIn10;
        private Label labelIn11;
        private Label labelIn12;
        private Label labelIn13;
        private Label labelIn14;
        private Label labelIn15;
        private Label label22;
        private CheckBox checkBoxLSL;
    }
}
