namespace ControlSiteForms
{
    partial class K3Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(K3Form));
            this.checkBoxSplit = new System.Windows.Forms.CheckBox();
            this.radioButtonRTTY = new System.Windows.Forms.RadioButton();
            this.radioButtonCW = new System.Windows.Forms.RadioButton();
            this.radioButtonSSB = new System.Windows.Forms.RadioButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnMenu = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.labelVFOA = new System.Windows.Forms.Label();
            this.labelVFOB = new System.Windows.Forms.Label();
            this.btnVOX = new System.Windows.Forms.Button();
            this.btnBandDown = new System.Windows.Forms.Button();
            this.btnBandUP = new System.Windows.Forms.Button();
            this.btnModeUP = new System.Windows.Forms.Button();
            this.btnModeDown = new System.Windows.Forms.Button();
            this.btnTUNE = new System.Windows.Forms.Button();
            this.btnXMIT = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnQSK = new System.Windows.Forms.Button();
            this.btnTEST = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnANT = new System.Windows.Forms.Button();
            this.btnRXANT = new System.Windows.Forms.Button();
            this.btnVFOAUp = new System.Windows.Forms.Button();
            this.btnVFOAdwn = new System.Windows.Forms.Button();
            this.btnVFOBup = new System.Windows.Forms.Button();
            this.btnVFOBdwn = new System.Windows.Forms.Button();
            this.btnNB = new System.Windows.Forms.Button();
            this.btnATT = new System.Windows.Forms.Button();
            this.btnPRE = new System.Windows.Forms.Button();
            this.btnBset = new System.Windows.Forms.Button();
            this.btnAB = new System.Windows.Forms.Button();
            this.btnSPOT = new System.Windows.Forms.Button();
            this.btnLEVEL = new System.Windows.Forms.Button();
            this.btnPITCH = new System.Windows.Forms.Button();
            this.btnTEXT = new System.Windows.Forms.Button();
            this.btnCWT = new System.Windows.Forms.Button();
            this.btnNRADJ = new System.Windows.Forms.Button();
            this.btnNR = new System.Windows.Forms.Button();
            this.btnAGCOFF = new System.Windows.Forms.Button();
            this.btnAGC = new System.Windows.Forms.Button();
            this.btnREV = new System.Windows.Forms.Button();
            this.btnDataMd = new System.Windows.Forms.Button();
            this.btnAFX = new System.Windows.Forms.Button();
            this.btnMANUAL = new System.Windows.Forms.Button();
            this.btnNTCH = new System.Windows.Forms.Button();
            this.btnAPF = new System.Windows.Forms.Button();
            this.btnXFIL = new System.Windows.Forms.Button();
            this.btnSPLIT = new System.Windows.Forms.Button();
            this.btnAtoB = new System.Windows.Forms.Button();
            this.btnPF1 = new System.Windows.Forms.Button();
            this.btnRIT = new System.Windows.Forms.Button();
            this.btnPF2 = new System.Windows.Forms.Button();
            this.btnXIT = new System.Windows.Forms.Button();
            this.btnXITCLR = new System.Windows.Forms.Button();
            this.btnSUB = new System.Windows.Forms.Button();
            this.groupBoxRch = new System.Windows.Forms.GroupBox();
            this.btnATU = new System.Windows.Forms.Button();
            this.btnATUtune = new System.Windows.Forms.Button();
            this.btnMeter = new System.Windows.Forms.Button();
            this.btnDisp = new System.Windows.Forms.Button();
            this.numericUpDownPWR = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownRF = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownCMP = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownMIC = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownAF = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSHIFT = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWIDTH = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMON = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBoxRch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPWR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCMP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMIC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSHIFT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWIDTH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMON)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxSplit
            // 
            this.checkBoxSplit.AutoSize = true;
            this.checkBoxSplit.Location = new System.Drawing.Point(75, 20);
            this.checkBoxSplit.Name = "checkBoxSplit";
            this.checkBoxSplit.Size = new System.Drawing.Size(46, 17);
            this.checkBoxSplit.TabIndex = 3;
            this.checkBoxSplit.Text = "Split";
            this.checkBoxSplit.UseVisualStyleBackColor = true;
            // 
            // radioButtonRTTY
            // 
            this.radioButtonRTTY.AutoSize = true;
            this.radioButtonRTTY.Location = new System.Drawing.Point(13, 65);
            this.radioButtonRTTY.Name = "radioButtonRTTY";
            this.radioButtonRTTY.Size = new System.Drawing.Size(54, 17);
            this.radioButtonRTTY.TabIndex = 2;
            this.radioButtonRTTY.TabStop = true;
            this.radioButtonRTTY.Text = "RTTY";
            this.radioButtonRTTY.UseVisualStyleBackColor = true;
            // 
            // radioButtonCW
            // 
            this.radioButtonCW.AutoSize = true;
            this.radioButtonCW.Location = new System.Drawing.Point(13, 42);
            this.radioButtonCW.Name = "radioButtonCW";
            this.radioButtonCW.Size = new System.Drawing.Size(43, 17);
            this.radioButtonCW.TabIndex = 1;
            this.radioButtonCW.TabStop = true;
            this.radioButtonCW.Text = "CW";
            this.radioButtonCW.UseVisualStyleBackColor = true;
            // 
            // radioButtonSSB
            // 
            this.radioButtonSSB.AutoSize = true;
            this.radioButtonSSB.Location = new System.Drawing.Point(13, 19);
            this.radioButtonSSB.Name = "radioButtonSSB";
            this.radioButtonSSB.Size = new System.Drawing.Size(46, 17);
            this.radioButtonSSB.TabIndex = 0;
            this.radioButtonSSB.TabStop = true;
            this.radioButtonSSB.Text = "SSB";
            this.radioButtonSSB.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.Color.Gray;
            this.btnMenu.ForeColor = System.Drawing.Color.White;
            this.btnMenu.Location = new System.Drawing.Point(109, 3);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(62, 23);
            this.btnMenu.TabIndex = 5;
            this.btnMenu.Text = "MENU";
            this.btnMenu.UseVisualStyleBackColor = false;
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.BackColor = System.Drawing.Color.Gray;
            this.btnConfig.ForeColor = System.Drawing.Color.Yellow;
            this.btnConfig.Location = new System.Drawing.Point(109, 32);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(62, 23);
            this.btnConfig.TabIndex = 6;
            this.btnConfig.Text = "CONFIG";
            this.btnConfig.UseVisualStyleBackColor = false;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // labelVFOA
            // 
            this.labelVFOA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVFOA.Location = new System.Drawing.Point(251, 9);
            this.labelVFOA.Name = "labelVFOA";
            this.labelVFOA.Size = new System.Drawing.Size(194, 29);
            this.labelVFOA.TabIndex = 27;
            this.labelVFOA.Text = "VFO A";
            // 
            // labelVFOB
            // 
            this.labelVFOB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVFOB.Location = new System.Drawing.Point(265, 92);
            this.labelVFOB.Name = "labelVFOB";
            this.labelVFOB.Size = new System.Drawing.Size(180, 19);
            this.labelVFOB.TabIndex = 30;
            this.labelVFOB.Text = "VFO B";
            // 
            // btnVOX
            // 
            this.btnVOX.BackColor = System.Drawing.Color.Gray;
            this.btnVOX.ForeColor = System.Drawing.Color.Yellow;
            this.btnVOX.Location = new System.Drawing.Point(3, 32);
            this.btnVOX.Name = "btnVOX";
            this.btnVOX.Size = new System.Drawing.Size(40, 23);
            this.btnVOX.TabIndex = 1;
            this.btnVOX.Text = "VOX";
            this.btnVOX.UseVisualStyleBackColor = false;
            this.btnVOX.Click += new System.EventHandler(this.btnVOX_Click);
            // 
            // btnBandDown
            // 
            this.btnBandDown.BackColor = System.Drawing.Color.Gray;
            this.btnBandDown.ForeColor = System.Drawing.Color.White;
            this.btnBandDown.Image = ((System.Drawing.Image)(resources.GetObject("btnBandDown.Image")));
            this.btnBandDown.Location = new System.Drawing.Point(3, 3);
            this.btnBandDown.Name = "btnBandDown";
            this.btnBandDown.Size = new System.Drawing.Size(29, 23);
            this.btnBandDown.TabIndex = 0;
            this.btnBandDown.UseVisualStyleBackColor = false;
            this.btnBandDown.Click += new System.EventHandler(this.btnBandDown_Click);
            // 
            // btnBandUP
            // 
            this.btnBandUP.BackColor = System.Drawing.Color.Gray;
            this.btnBandUP.ForeColor = System.Drawing.Color.White;
            this.btnBandUP.Image = ((System.Drawing.Image)(resources.GetObject("btnBandUP.Image")));
            this.btnBandUP.Location = new System.Drawing.Point(74, 3);
            this.btnBandUP.Name = "btnBandUP";
            this.btnBandUP.Size = new System.Drawing.Size(29, 23);
            this.btnBandUP.TabIndex = 3;
            this.btnBandUP.UseVisualStyleBackColor = false;
            this.btnBandUP.Click += new System.EventHandler(this.btnBandUP_Click);
            // 
            // btnModeUP
            // 
            this.btnModeUP.BackColor = System.Drawing.Color.Gray;
            this.btnModeUP.ForeColor = System.Drawing.Color.White;
            this.btnModeUP.Image = ((System.Drawing.Image)(resources.GetObject("btnModeUP.Image")));
            this.btnModeUP.Location = new System.Drawing.Point(74, 61);
            this.btnModeUP.Name = "btnModeUP";
            this.btnModeUP.Size = new System.Drawing.Size(29, 23);
            this.btnModeUP.TabIndex = 12;
            this.btnModeUP.UseVisualStyleBackColor = false;
            this.btnModeUP.Click += new System.EventHandler(this.btnModeUP_Click);
            // 
            // btnModeDown
            // 
            this.btnModeDown.BackColor = System.Drawing.Color.Gray;
            this.btnModeDown.ForeColor = System.Drawing.Color.White;
            this.btnModeDown.Image = ((System.Drawing.Image)(resources.GetObject("btnModeDown.Image")));
            this.btnModeDown.Location = new System.Drawing.Point(3, 61);
            this.btnModeDown.Name = "btnModeDown";
            this.btnModeDown.Size = new System.Drawing.Size(29, 23);
            this.btnModeDown.TabIndex = 9;
            this.btnModeDown.UseVisualStyleBackColor = false;
            this.btnModeDown.Click += new System.EventHandler(this.btnModeDown_Click);
            // 
            // btnTUNE
            // 
            this.btnTUNE.BackColor = System.Drawing.Color.Gray;
            this.btnTUNE.ForeColor = System.Drawing.Color.Yellow;
            this.btnTUNE.Location = new System.Drawing.Point(109, 90);
            this.btnTUNE.Name = "btnTUNE";
            this.btnTUNE.Size = new System.Drawing.Size(62, 23);
            this.btnTUNE.TabIndex = 15;
            this.btnTUNE.Text = "TUNE";
            this.btnTUNE.UseVisualStyleBackColor = false;
            this.btnTUNE.Click += new System.EventHandler(this.btnTUNE_Click);
            // 
            // btnXMIT
            // 
            this.btnXMIT.BackColor = System.Drawing.Color.Gray;
            this.btnXMIT.ForeColor = System.Drawing.Color.White;
            this.btnXMIT.Location = new System.Drawing.Point(109, 61);
            this.btnXMIT.Name = "btnXMIT";
            this.btnXMIT.Size = new System.Drawing.Size(62, 23);
            this.btnXMIT.TabIndex = 14;
            this.btnXMIT.Text = "XMIT";
            this.btnXMIT.UseVisualStyleBackColor = false;
            this.btnXMIT.Click += new System.EventHandler(this.btnXMIT_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "BAND";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnQSK
            // 
            this.btnQSK.BackColor = System.Drawing.Color.Gray;
            this.btnQSK.ForeColor = System.Drawing.Color.Yellow;
            this.btnQSK.Location = new System.Drawing.Point(63, 32);
            this.btnQSK.Name = "btnQSK";
            this.btnQSK.Size = new System.Drawing.Size(40, 23);
            this.btnQSK.TabIndex = 4;
            this.btnQSK.Text = "QSK";
            this.btnQSK.UseVisualStyleBackColor = false;
            this.btnQSK.Click += new System.EventHandler(this.btnQSK_Click);
            // 
            // btnTEST
            // 
            this.btnTEST.BackColor = System.Drawing.Color.Gray;
            this.btnTEST.ForeColor = System.Drawing.Color.Yellow;
            this.btnTEST.Location = new System.Drawing.Point(53, 90);
            this.btnTEST.Name = "btnTEST";
            this.btnTEST.Size = new System.Drawing.Size(50, 23);
            this.btnTEST.TabIndex = 13;
            this.btnTEST.Text = "TEST";
            this.btnTEST.UseVisualStyleBackColor = false;
            this.btnTEST.Click += new System.EventHandler(this.btnTEST_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.Gray;
            this.button7.ForeColor = System.Drawing.Color.Yellow;
            this.button7.Location = new System.Drawing.Point(3, 90);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(40, 23);
            this.button7.TabIndex = 11;
            this.button7.Text = "ALT";
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "MODE";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnANT
            // 
            this.btnANT.BackColor = System.Drawing.Color.Gray;
            this.btnANT.ForeColor = System.Drawing.Color.White;
            this.btnANT.Location = new System.Drawing.Point(176, 119);
            this.btnANT.Name = "btnANT";
            this.btnANT.Size = new System.Drawing.Size(62, 23);
            this.btnANT.TabIndex = 19;
            this.btnANT.Text = "ANT";
            this.btnANT.UseVisualStyleBackColor = false;
            this.btnANT.Click += new System.EventHandler(this.btnANT_Click);
            // 
            // btnRXANT
            // 
            this.btnRXANT.BackColor = System.Drawing.Color.Gray;
            this.btnRXANT.ForeColor = System.Drawing.Color.White;
            this.btnRXANT.Location = new System.Drawing.Point(108, 119);
            this.btnRXANT.Name = "btnRXANT";
            this.btnRXANT.Size = new System.Drawing.Size(62, 23);
            this.btnRXANT.TabIndex = 18;
            this.btnRXANT.Text = "RX ANT";
            this.btnRXANT.UseVisualStyleBackColor = false;
            this.btnRXANT.Click += new System.EventHandler(this.btnRXANT_Click);
            // 
            // btnVFOAUp
            // 
            this.btnVFOAUp.BackColor = System.Drawing.Color.Gray;
            this.btnVFOAUp.ForeColor = System.Drawing.Color.White;
            this.btnVFOAUp.Image = ((System.Drawing.Image)(resources.GetObject("btnVFOAUp.Image")));
            this.btnVFOAUp.Location = new System.Drawing.Point(295, 46);
            this.btnVFOAUp.Name = "btnVFOAUp";
            this.btnVFOAUp.Size = new System.Drawing.Size(39, 34);
            this.btnVFOAUp.TabIndex = 29;
            this.btnVFOAUp.UseVisualStyleBackColor = false;
            this.btnVFOAUp.Click += new System.EventHandler(this.btnVFOAUp_Click);
            // 
            // btnVFOAdwn
            // 
            this.btnVFOAdwn.BackColor = System.Drawing.Color.Gray;
            this.btnVFOAdwn.ForeColor = System.Drawing.Color.White;
            this.btnVFOAdwn.Image = ((System.Drawing.Image)(resources.GetObject("btnVFOAdwn.Image")));
            this.btnVFOAdwn.Location = new System.Drawing.Point(250, 46);
            this.btnVFOAdwn.Name = "btnVFOAdwn";
            this.btnVFOAdwn.Size = new System.Drawing.Size(39, 34);
            this.btnVFOAdwn.TabIndex = 28;
            this.btnVFOAdwn.UseVisualStyleBackColor = false;
            this.btnVFOAdwn.Click += new System.EventHandler(this.btnVFOAdwn_Click);
            // 
            // btnVFOBup
            // 
            this.btnVFOBup.BackColor = System.Drawing.Color.Gray;
            this.btnVFOBup.ForeColor = System.Drawing.Color.White;
            this.btnVFOBup.Image = ((System.Drawing.Image)(resources.GetObject("btnVFOBup.Image")));
            this.btnVFOBup.Location = new System.Drawing.Point(293, 117);
            this.btnVFOBup.Name = "btnVFOBup";
            this.btnVFOBup.Size = new System.Drawing.Size(29, 23);
            this.btnVFOBup.TabIndex = 32;
            this.btnVFOBup.UseVisualStyleBackColor = false;
            this.btnVFOBup.Click += new System.EventHandler(this.btnVFOBup_Click);
            // 
            // btnVFOBdwn
            // 
            this.btnVFOBdwn.BackColor = System.Drawing.Color.Gray;
            this.btnVFOBdwn.ForeColor = System.Drawing.Color.White;
            this.btnVFOBdwn.Image = ((System.Drawing.Image)(resources.GetObject("btnVFOBdwn.Image")));
            this.btnVFOBdwn.Location = new System.Drawing.Point(258, 117);
            this.btnVFOBdwn.Name = "btnVFOBdwn";
            this.btnVFOBdwn.Size = new System.Drawing.Size(29, 23);
            this.btnVFOBdwn.TabIndex = 31;
            this.btnVFOBdwn.UseVisualStyleBackColor = false;
            this.btnVFOBdwn.Click += new System.EventHandler(this.btnVFOBdwn_Click);
            // 
            // btnNB
            // 
            this.btnNB.BackColor = System.Drawing.Color.Gray;
            this.btnNB.ForeColor = System.Drawing.Color.White;
            this.btnNB.Location = new System.Drawing.Point(443, 117);
            this.btnNB.Name = "btnNB";
            this.btnNB.Size = new System.Drawing.Size(62, 23);
            this.btnNB.TabIndex = 55;
            this.btnNB.Text = "NB";
            this.btnNB.UseVisualStyleBackColor = false;
            this.btnNB.Click += new System.EventHandler(this.btnNB_Click);
            // 
            // btnATT
            // 
            this.btnATT.BackColor = System.Drawing.Color.Gray;
            this.btnATT.ForeColor = System.Drawing.Color.Yellow;
            this.btnATT.Location = new System.Drawing.Point(443, 88);
            this.btnATT.Name = "btnATT";
            this.btnATT.Size = new System.Drawing.Size(62, 23);
            this.btnATT.TabIndex = 50;
            this.btnATT.Text = "ATT";
            this.btnATT.UseVisualStyleBackColor = false;
            this.btnATT.Click += new System.EventHandler(this.btnATT_Click);
            // 
            // btnPRE
            // 
            this.btnPRE.BackColor = System.Drawing.Color.Gray;
            this.btnPRE.ForeColor = System.Drawing.Color.White;
            this.btnPRE.Location = new System.Drawing.Point(443, 59);
            this.btnPRE.Name = "btnPRE";
            this.btnPRE.Size = new System.Drawing.Size(62, 23);
            this.btnPRE.TabIndex = 49;
            this.btnPRE.Text = "PRE";
            this.btnPRE.UseVisualStyleBackColor = false;
            this.btnPRE.Click += new System.EventHandler(this.btnPRE_Click);
            // 
            // btnBset
            // 
            this.btnBset.BackColor = System.Drawing.Color.Gray;
            this.btnBset.ForeColor = System.Drawing.Color.Yellow;
            this.btnBset.Location = new System.Drawing.Point(443, 30);
            this.btnBset.Name = "btnBset";
            this.btnBset.Size = new System.Drawing.Size(62, 23);
            this.btnBset.TabIndex = 45;
            this.btnBset.Text = "B SET";
            this.btnBset.UseVisualStyleBackColor = false;
            this.btnBset.Click += new System.EventHandler(this.btnBset_Click);
            // 
            // btnAB
            // 
            this.btnAB.BackColor = System.Drawing.Color.Gray;
            this.btnAB.ForeColor = System.Drawing.Color.White;
            this.btnAB.Location = new System.Drawing.Point(443, 1);
            this.btnAB.Name = "btnAB";
            this.btnAB.Size = new System.Drawing.Size(62, 23);
            this.btnAB.TabIndex = 44;
            this.btnAB.Text = "A/B";
            this.btnAB.UseVisualStyleBackColor = false;
            this.btnAB.Click += new System.EventHandler(this.btnAB_Click);
            // 
            // btnSPOT
            // 
            this.btnSPOT.BackColor = System.Drawing.Color.Gray;
            this.btnSPOT.ForeColor = System.Drawing.Color.White;
            this.btnSPOT.Location = new System.Drawing.Point(443, 175);
            this.btnSPOT.Name = "btnSPOT";
            this.btnSPOT.Size = new System.Drawing.Size(62, 23);
            this.btnSPOT.TabIndex = 61;
            this.btnSPOT.Text = "SPOT";
            this.btnSPOT.UseVisualStyleBackColor = false;
            this.btnSPOT.Click += new System.EventHandler(this.btnSPOT_Click);
            // 
            // btnLEVEL
            // 
            this.btnLEVEL.BackColor = System.Drawing.Color.Gray;
            this.btnLEVEL.ForeColor = System.Drawing.Color.Yellow;
            this.btnLEVEL.Location = new System.Drawing.Point(443, 146);
            this.btnLEVEL.Name = "btnLEVEL";
            this.btnLEVEL.Size = new System.Drawing.Size(62, 23);
            this.btnLEVEL.TabIndex = 56;
            this.btnLEVEL.Text = "LEVEL";
            this.btnLEVEL.UseVisualStyleBackColor = false;
            this.btnLEVEL.Click += new System.EventHandler(this.btnLEVEL_Click);
            // 
            // btnPITCH
            // 
            this.btnPITCH.BackColor = System.Drawing.Color.Gray;
            this.btnPITCH.ForeColor = System.Drawing.Color.Yellow;
            this.btnPITCH.Location = new System.Drawing.Point(443, 204);
            this.btnPITCH.Name = "btnPITCH";
            this.btnPITCH.Size = new System.Drawing.Size(62, 23);
            this.btnPITCH.TabIndex = 62;
            this.btnPITCH.Text = "PITCH";
            this.btnPITCH.UseVisualStyleBackColor = false;
            this.btnPITCH.Click += new System.EventHandler(this.btnPITCH_Click);
            // 
            // btnTEXT
            // 
            this.btnTEXT.BackColor = System.Drawing.Color.Gray;
            this.btnTEXT.ForeColor = System.Drawing.Color.Yellow;
            this.btnTEXT.Location = new System.Drawing.Point(511, 204);
            this.btnTEXT.Name = "btnTEXT";
            this.btnTEXT.Size = new System.Drawing.Size(62, 23);
            this.btnTEXT.TabIndex = 64;
            this.btnTEXT.Text = "TEXT";
            this.btnTEXT.UseVisualStyleBackColor = false;
            this.btnTEXT.Click += new System.EventHandler(this.btnTEXT_Click);
            // 
            // btnCWT
            // 
            this.btnCWT.BackColor = System.Drawing.Color.Gray;
            this.btnCWT.ForeColor = System.Drawing.Color.White;
            this.btnCWT.Location = new System.Drawing.Point(511, 175);
            this.btnCWT.Name = "btnCWT";
            this.btnCWT.Size = new System.Drawing.Size(62, 23);
            this.btnCWT.TabIndex = 63;
            this.btnCWT.Text = "CWT";
            this.btnCWT.UseVisualStyleBackColor = false;
            this.btnCWT.Click += new System.EventHandler(this.btnCWT_Click);
            // 
            // btnNRADJ
            // 
            this.btnNRADJ.BackColor = System.Drawing.Color.Gray;
            this.btnNRADJ.ForeColor = System.Drawing.Color.Yellow;
            this.btnNRADJ.Location = new System.Drawing.Point(511, 146);
            this.btnNRADJ.Name = "btnNRADJ";
            this.btnNRADJ.Size = new System.Drawing.Size(62, 23);
            this.btnNRADJ.TabIndex = 58;
            this.btnNRADJ.Text = "ADJ";
            this.btnNRADJ.UseVisualStyleBackColor = false;
            this.btnNRADJ.Click += new System.EventHandler(this.btnNRADJ_Click);
            // 
            // btnNR
            // 
            this.btnNR.BackColor = System.Drawing.Color.Gray;
            this.btnNR.ForeColor = System.Drawing.Color.White;
            this.btnNR.Location = new System.Drawing.Point(511, 117);
            this.btnNR.Name = "btnNR";
            this.btnNR.Size = new System.Drawing.Size(62, 23);
            this.btnNR.TabIndex = 57;
            this.btnNR.Text = "NR";
            this.btnNR.UseVisualStyleBackColor = false;
            this.btnNR.Click += new System.EventHandler(this.btnNR_Click);
            // 
            // btnAGCOFF
            // 
            this.btnAGCOFF.BackColor = System.Drawing.Color.Gray;
            this.btnAGCOFF.ForeColor = System.Drawing.Color.Yellow;
            this.btnAGCOFF.Location = new System.Drawing.Point(511, 88);
            this.btnAGCOFF.Name = "btnAGCOFF";
            this.btnAGCOFF.Size = new System.Drawing.Size(62, 23);
            this.btnAGCOFF.TabIndex = 52;
            this.btnAGCOFF.Text = "OFF";
            this.btnAGCOFF.UseVisualStyleBackColor = false;
            this.btnAGCOFF.Click += new System.EventHandler(this.btnAGCOFF_Click);
            // 
            // btnAGC
            // 
            this.btnAGC.BackColor = System.Drawing.Color.Gray;
            this.btnAGC.ForeColor = System.Drawing.Color.White;
            this.btnAGC.Location = new System.Drawing.Point(511, 59);
            this.btnAGC.Name = "btnAGC";
            this.btnAGC.Size = new System.Drawing.Size(62, 23);
            this.btnAGC.TabIndex = 51;
            this.btnAGC.Text = "AGC";
            this.btnAGC.UseVisualStyleBackColor = false;
            this.btnAGC.Click += new System.EventHandler(this.btnAGC_Click);
            // 
            // btnREV
            // 
            this.btnREV.BackColor = System.Drawing.Color.Gray;
            this.btnREV.ForeColor = System.Drawing.Color.White;
            this.btnREV.Location = new System.Drawing.Point(511, 1);
            this.btnREV.Name = "btnREV";
            this.btnREV.Size = new System.Drawing.Size(62, 23);
            this.btnREV.TabIndex = 46;
            this.btnREV.Text = "REV";
            this.btnREV.UseVisualStyleBackColor = false;
            this.btnREV.Click += new System.EventHandler(this.btnREV_Click);
            // 
            // btnDataMd
            // 
            this.btnDataMd.BackColor = System.Drawing.Color.Gray;
            this.btnDataMd.ForeColor = System.Drawing.Color.Yellow;
            this.btnDataMd.Location = new System.Drawing.Point(579, 204);
            this.btnDataMd.Name = "btnDataMd";
            this.btnDataMd.Size = new System.Drawing.Size(62, 23);
            this.btnDataMd.TabIndex = 66;
            this.btnDataMd.Text = "Data MD";
            this.btnDataMd.UseVisualStyleBackColor = false;
            this.btnDataMd.Click += new System.EventHandler(this.btnDataMd_Click);
            // 
            // btnAFX
            // 
            this.btnAFX.BackColor = System.Drawing.Color.Gray;
            this.btnAFX.ForeColor = System.Drawing.Color.White;
            this.btnAFX.Location = new System.Drawing.Point(579, 175);
            this.btnAFX.Name = "btnAFX";
            this.btnAFX.Size = new System.Drawing.Size(62, 23);
            this.btnAFX.TabIndex = 65;
            this.btnAFX.Text = "AFX";
            this.btnAFX.UseVisualStyleBackColor = false;
            this.btnAFX.Click += new System.EventHandler(this.btnAFX_Click);
            // 
            // btnMANUAL
            // 
            this.btnMANUAL.BackColor = System.Drawing.Color.Gray;
            this.btnMANUAL.ForeColor = System.Drawing.Color.Yellow;
            this.btnMANUAL.Location = new System.Drawing.Point(579, 146);
            this.btnMANUAL.Name = "btnMANUAL";
            this.btnMANUAL.Size = new System.Drawing.Size(62, 23);
            this.btnMANUAL.TabIndex = 60;
            this.btnMANUAL.Text = "MANUAL";
            this.btnMANUAL.UseVisualStyleBackColor = false;
            this.btnMANUAL.Click += new System.EventHandler(this.btnMANUAL_Click);
            // 
            // btnNTCH
            // 
            this.btnNTCH.BackColor = System.Drawing.Color.Gray;
            this.btnNTCH.ForeColor = System.Drawing.Color.White;
            this.btnNTCH.Location = new System.Drawing.Point(579, 117);
            this.btnNTCH.Name = "btnNTCH";
            this.btnNTCH.Size = new System.Drawing.Size(62, 23);
            this.btnNTCH.TabIndex = 59;
            this.btnNTCH.Text = "NTCH";
            this.btnNTCH.UseVisualStyleBackColor = false;
            this.btnNTCH.Click += new System.EventHandler(this.btnNTCH_Click);
            // 
            // btnAPF
            // 
            this.btnAPF.BackColor = System.Drawing.Color.Gray;
            this.btnAPF.ForeColor = System.Drawing.Color.Yellow;
            this.btnAPF.Location = new System.Drawing.Point(579, 88);
            this.btnAPF.Name = "btnAPF";
            this.btnAPF.Size = new System.Drawing.Size(62, 23);
            this.btnAPF.TabIndex = 54;
            this.btnAPF.Text = "APF";
            this.btnAPF.UseVisualStyleBackColor = false;
            this.btnAPF.Click += new System.EventHandler(this.btnAPF_Click);
            // 
            // btnXFIL
            // 
            this.btnXFIL.BackColor = System.Drawing.Color.Gray;
            this.btnXFIL.ForeColor = System.Drawing.Color.White;
            this.btnXFIL.Location = new System.Drawing.Point(579, 59);
            this.btnXFIL.Name = "btnXFIL";
            this.btnXFIL.Size = new System.Drawing.Size(62, 23);
            this.btnXFIL.TabIndex = 53;
            this.btnXFIL.Text = "XFIL";
            this.btnXFIL.UseVisualStyleBackColor = false;
            this.btnXFIL.Click += new System.EventHandler(this.btnXFIL_Click);
            // 
            // btnSPLIT
            // 
            this.btnSPLIT.BackColor = System.Drawing.Color.Gray;
            this.btnSPLIT.ForeColor = System.Drawing.Color.Yellow;
            this.btnSPLIT.Location = new System.Drawing.Point(579, 30);
            this.btnSPLIT.Name = "btnSPLIT";
            this.btnSPLIT.Size = new System.Drawing.Size(62, 23);
            this.btnSPLIT.TabIndex = 48;
            this.btnSPLIT.Text = "SPLIT";
            this.btnSPLIT.UseVisualStyleBackColor = false;
            this.btnSPLIT.Click += new System.EventHandler(this.btnSPLIT_Click);
            // 
            // btnAtoB
            // 
            this.btnAtoB.BackColor = System.Drawing.Color.Gray;
            this.btnAtoB.ForeColor = System.Drawing.Color.White;
            this.btnAtoB.Location = new System.Drawing.Point(579, 1);
            this.btnAtoB.Name = "btnAtoB";
            this.btnAtoB.Size = new System.Drawing.Size(62, 23);
            this.btnAtoB.TabIndex = 47;
            this.btnAtoB.Text = "A->B";
            this.btnAtoB.UseVisualStyleBackColor = false;
            this.btnAtoB.Click += new System.EventHandler(this.btnAtoB_Click);
            // 
            // btnPF1
            // 
            this.btnPF1.BackColor = System.Drawing.Color.Gray;
            this.btnPF1.ForeColor = System.Drawing.Color.Yellow;
            this.btnPF1.Location = new System.Drawing.Point(647, 174);
            this.btnPF1.Name = "btnPF1";
            this.btnPF1.Size = new System.Drawing.Size(62, 23);
            this.btnPF1.TabIndex = 68;
            this.btnPF1.Text = "PF1";
            this.btnPF1.UseVisualStyleBackColor = false;
            this.btnPF1.Click += new System.EventHandler(this.btnPF1_Click);
            // 
            // btnRIT
            // 
            this.btnRIT.BackColor = System.Drawing.Color.Gray;
            this.btnRIT.ForeColor = System.Drawing.Color.White;
            this.btnRIT.Location = new System.Drawing.Point(647, 145);
            this.btnRIT.Name = "btnRIT";
            this.btnRIT.Size = new System.Drawing.Size(62, 23);
            this.btnRIT.TabIndex = 67;
            this.btnRIT.Text = "RIT";
            this.btnRIT.UseVisualStyleBackColor = false;
            this.btnRIT.Click += new System.EventHandler(this.btnRIT_Click);
            // 
            // btnPF2
            // 
            this.btnPF2.BackColor = System.Drawing.Color.Gray;
            this.btnPF2.ForeColor = System.Drawing.Color.Yellow;
            this.btnPF2.Location = new System.Drawing.Point(715, 174);
            this.btnPF2.Name = "btnPF2";
            this.btnPF2.Size = new System.Drawing.Size(62, 23);
            this.btnPF2.TabIndex = 70;
            this.btnPF2.Text = "PF2";
            this.btnPF2.UseVisualStyleBackColor = false;
            this.btnPF2.Click += new System.EventHandler(this.btnPF2_Click);
            // 
            // btnXIT
            // 
            this.btnXIT.BackColor = System.Drawing.Color.Gray;
            this.btnXIT.ForeColor = System.Drawing.Color.White;
            this.btnXIT.Location = new System.Drawing.Point(715, 145);
            this.btnXIT.Name = "btnXIT";
            this.btnXIT.Size = new System.Drawing.Size(62, 23);
            this.btnXIT.TabIndex = 69;
            this.btnXIT.Text = "XIT";
            this.btnXIT.UseVisualStyleBackColor = false;
            this.btnXIT.Click += new System.EventHandler(this.btnXIT_Click);
            // 
            // btnXITCLR
            // 
            this.btnXITCLR.BackColor = System.Drawing.Color.Gray;
            this.btnXITCLR.ForeColor = System.Drawing.Color.White;
            this.btnXITCLR.Location = new System.Drawing.Point(685, 205);
            this.btnXITCLR.Name = "btnXITCLR";
            this.btnXITCLR.Size = new System.Drawing.Size(62, 23);
            this.btnXITCLR.TabIndex = 71;
            this.btnXITCLR.Text = "CLR";
            this.btnXITCLR.UseVisualStyleBackColor = false;
            this.btnXITCLR.Click += new System.EventHandler(this.btnXITCLR_Click);
            // 
            // btnSUB
            // 
            this.btnSUB.BackColor = System.Drawing.Color.Gray;
            this.btnSUB.ForeColor = System.Drawing.Color.White;
            this.btnSUB.Location = new System.Drawing.Point(375, 207);
            this.btnSUB.Name = "btnSUB";
            this.btnSUB.Size = new System.Drawing.Size(62, 23);
            this.btnSUB.TabIndex = 43;
            this.btnSUB.Text = "SUB";
            this.btnSUB.UseVisualStyleBackColor = false;
            this.btnSUB.Click += new System.EventHandler(this.btnSUB_Click);
            // 
            // groupBoxRch
            // 
            this.groupBoxRch.Controls.Add(this.radioButtonSSB);
            this.groupBoxRch.Controls.Add(this.radioButtonCW);
            this.groupBoxRch.Controls.Add(this.radioButtonRTTY);
            this.groupBoxRch.Controls.Add(this.checkBoxSplit);
            this.groupBoxRch.Location = new System.Drawing.Point(2, 143);
            this.groupBoxRch.Name = "groupBoxRch";
            this.groupBoxRch.Size = new System.Drawing.Size(126, 92);
            this.groupBoxRch.TabIndex = 20;
            this.groupBoxRch.TabStop = false;
            // 
            // btnATU
            // 
            this.btnATU.BackColor = System.Drawing.Color.Gray;
            this.btnATU.ForeColor = System.Drawing.Color.Yellow;
            this.btnATU.Location = new System.Drawing.Point(177, 90);
            this.btnATU.Name = "btnATU";
            this.btnATU.Size = new System.Drawing.Size(62, 23);
            this.btnATU.TabIndex = 17;
            this.btnATU.Text = "ATU";
            this.btnATU.UseVisualStyleBackColor = false;
            this.btnATU.Click += new System.EventHandler(this.btnATU_Click);
            // 
            // btnATUtune
            // 
            this.btnATUtune.BackColor = System.Drawing.Color.Gray;
            this.btnATUtune.ForeColor = System.Drawing.Color.White;
            this.btnATUtune.Location = new System.Drawing.Point(177, 61);
            this.btnATUtune.Name = "btnATUtune";
            this.btnATUtune.Size = new System.Drawing.Size(62, 23);
            this.btnATUtune.TabIndex = 16;
            this.btnATUtune.Text = "Atu Tune";
            this.btnATUtune.UseVisualStyleBackColor = false;
            this.btnATUtune.Click += new System.EventHandler(this.btnATUtune_Click);
            // 
            // btnMeter
            // 
            this.btnMeter.BackColor = System.Drawing.Color.Gray;
            this.btnMeter.ForeColor = System.Drawing.Color.Yellow;
            this.btnMeter.Location = new System.Drawing.Point(177, 32);
            this.btnMeter.Name = "btnMeter";
            this.btnMeter.Size = new System.Drawing.Size(62, 23);
            this.btnMeter.TabIndex = 8;
            this.btnMeter.Text = "METER";
            this.btnMeter.UseVisualStyleBackColor = false;
            this.btnMeter.Click += new System.EventHandler(this.btnMeter_Click);
            // 
            // btnDisp
            // 
            this.btnDisp.BackColor = System.Drawing.Color.Gray;
            this.btnDisp.ForeColor = System.Drawing.Color.White;
            this.btnDisp.Location = new System.Drawing.Point(177, 3);
            this.btnDisp.Name = "btnDisp";
            this.btnDisp.Size = new System.Drawing.Size(62, 23);
            this.btnDisp.TabIndex = 7;
            this.btnDisp.Text = "DISP";
            this.btnDisp.UseVisualStyleBackColor = false;
            this.btnDisp.Click += new System.EventHandler(this.btnDisp_Click);
            // 
            // numericUpDownPWR
            // 
            this.numericUpDownPWR.DecimalPlaces = 1;
            this.numericUpDownPWR.Location = new System.Drawing.Point(255, 212);
            this.numericUpDownPWR.Maximum = new decimal(new int[] {
            110,
            0,
            0,
            0});
            this.numericUpDownPWR.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownPWR.Name = "numericUpDownPWR";
            this.numericUpDownPWR.Size = new System.Drawing.Size(58, 20);
            this.numericUpDownPWR.TabIndex = 42;
            this.numericUpDownPWR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownPWR.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPWR.ValueChanged += new System.EventHandler(this.numericUpDownPWR_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(215, 216);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "PWR:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(135, 185);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "RF:";
            // 
            // numericUpDownRF
            // 
            this.numericUpDownRF.Increment = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownRF.Location = new System.Drawing.Point(161, 181);
            this.numericUpDownRF.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDownRF.Name = "numericUpDownRF";
            this.numericUpDownRF.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownRF.TabIndex = 24;
            this.numericUpDownRF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownRF.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDownRF.ValueChanged += new System.EventHandler(this.numericUpDownRF_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(218, 185);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "CMP:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownCMP
            // 
            this.numericUpDownCMP.Location = new System.Drawing.Point(255, 181);
            this.numericUpDownCMP.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numericUpDownCMP.Name = "numericUpDownCMP";
            this.numericUpDownCMP.Size = new System.Drawing.Size(39, 20);
            this.numericUpDownCMP.TabIndex = 38;
            this.numericUpDownCMP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownCMP.ValueChanged += new System.EventHandler(this.numericUpDownCMP_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(130, 216);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "MIC:";
            // 
            // numericUpDownMIC
            // 
            this.numericUpDownMIC.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownMIC.Location = new System.Drawing.Point(166, 212);
            this.numericUpDownMIC.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownMIC.Name = "numericUpDownMIC";
            this.numericUpDownMIC.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownMIC.TabIndex = 26;
            this.numericUpDownMIC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMIC.ValueChanged += new System.EventHandler(this.numericUpDownMIC_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(210, 154);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 13);
            this.label7.TabIndex = 33;
            this.label7.Text = "SHIFT:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(304, 154);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 13);
            this.label8.TabIndex = 35;
            this.label8.Text = "WIDTH:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(136, 154);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "AF:";
            // 
            // numericUpDownAF
            // 
            this.numericUpDownAF.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownAF.Location = new System.Drawing.Point(161, 150);
            this.numericUpDownAF.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownAF.Name = "numericUpDownAF";
            this.numericUpDownAF.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownAF.TabIndex = 22;
            this.numericUpDownAF.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownAF.ValueChanged += new System.EventHandler(this.numericUpDownAF_ValueChanged);
            // 
            // numericUpDownSHIFT
            // 
            this.numericUpDownSHIFT.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownSHIFT.Location = new System.Drawing.Point(255, 150);
            this.numericUpDownSHIFT.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownSHIFT.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSHIFT.Name = "numericUpDownSHIFT";
            this.numericUpDownSHIFT.Size = new System.Drawing.Size(46, 20);
            this.numericUpDownSHIFT.TabIndex = 34;
            this.numericUpDownSHIFT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownSHIFT.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numericUpDownSHIFT.ValueChanged += new System.EventHandler(this.numericUpDownSHIFT_ValueChanged);
            // 
            // numericUpDownWIDTH
            // 
            this.numericUpDownWIDTH.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownWIDTH.Location = new System.Drawing.Point(353, 150);
            this.numericUpDownWIDTH.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownWIDTH.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownWIDTH.Name = "numericUpDownWIDTH";
            this.numericUpDownWIDTH.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownWIDTH.TabIndex = 36;
            this.numericUpDownWIDTH.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownWIDTH.ValueChanged += new System.EventHandler(this.numericUpDownWIDTH_ValueChanged);
            // 
            // numericUpDownMON
            // 
            this.numericUpDownMON.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownMON.Location = new System.Drawing.Point(341, 180);
            this.numericUpDownMON.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownMON.Name = "numericUpDownMON";
            this.numericUpDownMON.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownMON.TabIndex = 40;
            this.numericUpDownMON.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMON.ValueChanged += new System.EventHandler(this.numericUpDownMON_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(305, 184);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 13);
            this.label10.TabIndex = 39;
            this.label10.Text = "MON:";
            // 
            // K3Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 236);
            this.Controls.Add(this.numericUpDownMON);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.numericUpDownWIDTH);
            this.Controls.Add(this.numericUpDownSHIFT);
            this.Controls.Add(this.numericUpDownAF);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numericUpDownMIC);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numericUpDownCMP);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numericUpDownRF);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUpDownPWR);
            this.Controls.Add(this.btnATU);
            this.Controls.Add(this.btnATUtune);
            this.Controls.Add(this.btnMeter);
            this.Controls.Add(this.btnDisp);
            this.Controls.Add(this.groupBoxRch);
            this.Controls.Add(this.btnSUB);
            this.Controls.Add(this.btnXITCLR);
            this.Controls.Add(this.btnPF2);
            this.Controls.Add(this.btnXIT);
            this.Controls.Add(this.btnPF1);
            this.Controls.Add(this.btnRIT);
            this.Controls.Add(this.btnDataMd);
            this.Controls.Add(this.btnAFX);
            this.Controls.Add(this.btnMANUAL);
            this.Controls.Add(this.btnNTCH);
            this.Controls.Add(this.btnAPF);
            this.Controls.Add(this.btnXFIL);
            this.Controls.Add(this.btnSPLIT);
            this.Controls.Add(this.btnAtoB);
            this.Controls.Add(this.btnTEXT);
            this.Controls.Add(this.btnCWT);
            this.Controls.Add(this.btnNRADJ);
            this.Controls.Add(this.btnNR);
            this.Controls.Add(this.btnAGCOFF);
            this.Controls.Add(this.btnAGC);
            this.Controls.Add(this.btnREV);
            this.Controls.Add(this.btnPITCH);
            this.Controls.Add(this.btnSPOT);
            this.Controls.Add(this.btnLEVEL);
            this.Controls.Add(this.btnNB);
            this.Controls.Add(this.btnATT);
            this.Controls.Add(this.btnPRE);
            this.Controls.Add(this.btnBset);
            this.Controls.Add(this.btnAB);
            this.Controls.Add(this.btnVFOBup);
            this.Controls.Add(this.btnVFOBdwn);
            this.Controls.Add(this.btnVFOAUp);
            this.Controls.Add(this.btnVFOAdwn);
            this.Controls.Add(this.btnRXANT);
            this.Controls.Add(this.btnANT);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnTEST);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.btnQSK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnTUNE);
            this.Controls.Add(this.btnXMIT);
            this.Controls.Add(this.btnModeUP);
            this.Controls.Add(this.btnModeDown);
            this.Controls.Add(this.btnBandUP);
            this.Controls.Add(this.btnVOX);
            this.Controls.Add(this.btnBandDown);
            this.Controls.Add(this.labelVFOB);
            this.Controls.Add(this.labelVFOA);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "K3Form";
            this.Text = "WriteLog - Elecraft K3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.K3Form_FormClosing);
            this.Load += new System.EventHandler(this.K3Form_Load);
            this.groupBoxRch.ResumeLayout(false);
            this.groupBoxRch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPWR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCMP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMIC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSHIFT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWIDTH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMON)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxSplit;
        private System.Windows.Forms.RadioButton radioButtonRTTY;
        private System.Windows.Forms.RadioButton radioButtonCW;
        private System.Windows.Forms.RadioButton radioButtonSSB;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnMenu;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Label labelVFOA;
        private System.Windows.Forms.Label labelVFOB;
        private System.Windows.Forms.Button btnVOX;
        private System.Windows.Forms.Button btnBandDown;
        private System.Windows.Forms.Button btnBandUP;
        private System.Windows.Forms.Button btnModeUP;
        private System.Windows.Forms.Button btnModeDown;
        private System.Windows.Forms.Button btnTUNE;
        private System.Windows.Forms.Button btnXMIT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnQSK;
        private System.Windows.Forms.Button btnTEST;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnANT;
        private System.Windows.Forms.Button btnRXANT;
        private System.Windows.Forms.Button btnVFOAUp;
        private System.Windows.Forms.Button btnVFOAdwn;
        private System.Windows.Forms.Button btnVFOBup;
        private System.Windows.Forms.Button btnVFOBdwn;
        private System.Windows.Forms.Button btnNB;
        private System.Windows.Forms.Button btnATT;
        private System.Windows.Forms.Button btnPRE;
        private System.Windows.Forms.Button btnBset;
        private System.Windows.Forms.Button btnAB;
        private System.Windows.Forms.Button btnSPOT;
        private System.Windows.Forms.Button btnLEVEL;
        private System.Windows.Forms.Button btnPITCH;
        private System.Windows.Forms.Button btnTEXT;
        private System.Windows.Forms.Button btnCWT;
        private System.Windows.Forms.Button btnNRADJ;
        private System.Windows.Forms.Button btnNR;
        private System.Windows.Forms.Button btnAGCOFF;
        private System.Windows.Forms.Button btnAGC;
        private System.Windows.Forms.Button btnREV;
        private System.Windows.Forms.Button btnDataMd;
        private System.Windows.Forms.Button btnAFX;
        private System.Windows.Forms.Button btnMANUAL;
        private System.Windows.Forms.Button btnNTCH;
        private System.Windows.Forms.Button btnAPF;
        private System.Windows.Forms.Button btnXFIL;
        private System.Windows.Forms.Button btnSPLIT;
        private System.Windows.Forms.Button btnAtoB;
        private System.Windows.Forms.Button btnPF1;
        private System.Windows.Forms.Button btnRIT;
        private System.Windows.Forms.Button btnPF2;
        private System.Windows.Forms.Button btnXIT;
        private System.Windows.Forms.Button btnXITCLR;
        private System.Windows.Forms.Button btnSUB;
        private System.Windows.Forms.GroupBox groupBoxRch;
        private System.Windows.Forms.Button btnATU;
        private System.Windows.Forms.Button btnATUtune;
        private System.Windows.Forms.Button btnMeter;
        private System.Windows.Forms.Button btnDisp;
        private System.Windows.Forms.NumericUpDown numericUpDownPWR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownRF;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownCMP;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownMIC;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownAF;
        private System.Windows.Forms.NumericUpDown numericUpDownSHIFT;
        private System.Windows.Forms.NumericUpDown numericUpDownWIDTH;
        private System.Windows.Forms.NumericUpDown numericUpDownMON;
        private System.Windows.Forms.Label label10;
    }
}
