/*
 * Runs a front-panel window for a radio: each button sends a fixed SW key command through a
 * RigControlHelper, and replies from the radio come back through the RigCommandResults callback.
 * Replies that start with DS are decoded into display text on labelVFOA. Run shows the form and
 * starts a 5000 ms timer that sends an idle message on every tick. Stop halts the helper and timer
 * and then closes the form, which fires the owner's close callback once. When the form loads, the
 * mode and split controls are either wired to the helper or hidden.
 */
namespace ControlSiteForms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class K2Form : MouseWheelHelper, IRigControlHelper, IFrontPanelForm
    {
        /// <summary>
        /// Owner's close callback. FormClosing clears it before invoking it, so it runs at most
        /// once even if closing happens more than once.
        /// </summary>
        private RigControlDisplay.OnCloseCb m_onCloseCb;
        /// <summary>
        /// Shared helper that sends commands, receives replies and handles load, move and close.
        /// The form hands it every event rather than doing that work itself.
        /// </summary>
        private RigControlHelper<K2Form> m_helper;
        /// <summary>
        /// Chosen by the caller. When true, the mode radio buttons and split checkbox report
        /// changes to the helper; when false, they and their group box are hidden.
        /// </summary>
        private Boolean m_handleRchInteractions;

        private System.Windows.Forms.Button btnRCL;
        private System.Windows.Forms.Button btnBandUp;
        /// <summary>
        /// Receives the decoded DS display text and also feeds mouse-wheel tuning to the helper's
        /// receive-frequency handler.
        /// </summary>
        private System.Windows.Forms.Label labelVFOA;
        private System.Windows.Forms.Button btnRFALC;
        private System.Windows.Forms.Button btnDISPLAY;
        private System.Windows.Forms.Button btnSTORE;
        private System.Windows.Forms.Button btnBandDown;
        private System.Windows.Forms.Button btnEDIT;
        private System.Windows.Forms.Button btnMENU;
        private System.Windows.Forms.Button btnTUNE;
        private System.Windows.Forms.Button btnANT12;
        private System.Windows.Forms.Button btnLEVEL;
        private System.Windows.Forms.Button btnNB;
        private System.Windows.Forms.CheckBox checkBoxSplit;
        private System.Windows.Forms.RadioButton radioButtonRTTY;
        private System.Windows.Forms.RadioButton radioButtonCW;
        private System.Windows.Forms.RadioButton radioButtonSSB;
        private System.Windows.Forms.Label labelTxFreq;
        /// <summary>
        /// Set to a 5000 ms interval in InitializeComponent. It is enabled only between Run and
        /// Stop.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxFp;
        private System.Windows.Forms.Button btnPF1;
        private System.Windows.Forms.Button btnRIT;
        private System.Windows.Forms.Button btnSPOT;
        private System.Windows.Forms.Button btnPREANT;
        private System.Windows.Forms.Button btnVOX;
        private System.Windows.Forms.Button btnMODE;
        private System.Windows.Forms.Button btnPF2;
        private System.Windows.Forms.Button btnXIT;
        private System.Windows.Forms.Button btnCWRV;
        private System.Windows.Forms.Button btnAGC;
        private System.Windows.Forms.Button btnREV;
        private System.Windows.Forms.Button btnAslashB;
        private System.Windows.Forms.Button btnREC;
        private System.Windows.Forms.Button btnMSG;
        private System.Windows.Forms.Button btnAFIL;
        private System.Windows.Forms.Button btnXFIL;
        private System.Windows.Forms.Button btnSPLIT;
        private System.Windows.Forms.Button btnAtoB;
        private System.Windows.Forms.Button btnDisplayTune;
        private System.Windows.Forms.Button btnAGConOff;
        private System.Windows.Forms.Button btnNotch;
        private System.Windows.Forms.Button btnNoiseOnOff;
        private System.Windows.Forms.Label labelAnunciators;

        /// <summary>
        /// The helper is built before InitializeComponent, so it exists before any control or load
        /// event can reach it. RigCharacters routes the helper's incoming replies to
        /// RigCommandResults.
        /// </summary>
        public K2Form(MainForm.WindowTopLeft tl, FpHelper fph, RigControlDisplay.OnCloseCb ccb,
            Boolean handleRchInteractions)
        {
            m_helper = new RigControlHelper<K2Form>(this, tl, fph);
            m_helper.m_rigCharacters = new RigControlHelper<K2Form>.RigCharacters(RigCommandResults);
            m_onCloseCb = ccb;
            m_handleRchInteractions = handleRchInteractions;
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the same helper that handles replies, so outside code and this form act on one
        /// shared state.
        /// </summary>
        public IFrontPanelControls FrontPanelControls { get { return m_helper; } }
        public RadioButton rbSSB { get { return this.radioButtonSSB; } }
        public RadioButton rbCW { get { return this.radioButtonCW; } }
        public RadioButton rbRTTY { get { return this.radioButtonRTTY; } } 

        public CheckBox cbSplit { get { return this.checkBoxSplit; } }
        /// <summary>
        /// Always null. The interface gets no receive-frequency label from this form, even though
        /// labelVFOA plays that part on screen.
        /// </summary>
        public Label lblRxFreq { get { return null; } }
        public Label lblTxFreq { get { return this.labelTxFreq; } }

        /// <summary>
        /// Order matters: the form is shown and raised before the idle timer starts and the helper
        /// begins running.
        /// </summary>
        public void Run()
        {
            this.Show();
            this.BringToFront();
            timer1.Enabled = true;
            m_helper.Run();
        }

        /// <summary>
        /// The helper stops first and the timer second, so no idle tick fires against a stopped
        /// helper. Close then raises FormClosing, which invokes the owner's callback.
        /// </summary>
        public void Stop()
        {
            m_helper.Stop();
            timer1.Enabled = false;
            Close();
        }

        /// <summary>
        /// Called with every reply the helper forwards. Only replies whose first two ASCII bytes
        /// are DS are handled; any other reply, including one shorter than two bytes, is ignored.
        /// </summary>
        private void RigCommandResults(uint data, byte[] res)
        {
            if (res.Length >= 2 &&
                System.Text.Encoding.ASCII.GetString(new byte[] {res[0], res[1]}) == "DS")
            {
                // A DS reply must carry eight display bytes and the annunciator byte after the
                // prefix. A shorter one returns early and leaves the labels unchanged.
                if (res.Length < 11)
                    return;

                String str = "";

                // Walks bytes 2 through 9 and builds one string. Example:
                // '@','7',0xB0,'2','5','0','0','0' gives " 7.025000", which is nine characters
                // from eight bytes because 0xB0 adds a point before its '0'.
                for (Int32 k = 2; k < 10; k += 1)
                {
                    var ch = res[k];
                    // A set high bit puts a "." in front of the character. The bit is then cleared
                    // so the remaining seven bits decode as plain ASCII.
                    if ((ch & 0x80) != 0)
                    {
                        str += ".";
                        ch &= 0x7f;
                    }
                    // A zero byte, including one left as 0x80 once its point is written, adds no
                    // character.
                    if (ch != 0)
                    {
                        var s = System.Text.Encoding.ASCII.GetString(new byte[] {ch});
                        // Each listed character is swapped for the one shown; any character not
                        // listed is kept. Because this is an else-if chain, only one swap happens
                        // per byte, so an "M" becomes "N" and is not changed again to "n".
                        if (s == "<") s = "L";
                        else if (s == ">") s = "-"; // Negative Sign
                        else if (s == "@") s = " ";
                        else if (s == "K") s = "H";
                        else if (s == "M") s = "N";
                        else if (s == "Q") s = "O";
                        else if (s == "V") s = "U";
                        else if (s == "W") s = "I";
                        else if (s == "[") s = "ř";
                        else if (s == "X") s = "ĉ";
                        else if (s == "Z") s = "c";
                        else if (s == "R") s = "r";
                        else if (s == "N") s = "n";
                        else if (s == "T") s = "t";
                        else if (s == "D") s = "d";
                        else if (s == "B") s = "b";
                        str += s;
                    }
                }
                // The label is replaced with the whole decoded string on every valid DS reply, so
                // nothing from earlier replies stays on screen.
                labelVFOA.Text = str;
                str = "";
                var annunciators = res[10];
                for (var bit = 64; bit > 0; bit >>= 1)
                {
                    if (bit != 4)
                        str += ((bit & annunciators) == 0 ? " " : "-");
                    else
                        str += ((bit & annunciators) == 0 ? "- " : " -");
                }
                labelAnunciators.Text = str;
            }
        }

        /// <summary>
        /// Runs every 5000 ms while enabled and sends the helper's idle message.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            m_helper.SendIdle();
        }

        /// <summary>
        /// The helper's load step runs before any handlers are attached, and the placeholder text
        /// in labelVFOA is cleared until the first DS reply arrives.
        /// </summary>
        private void K2Form_Load(object sender, EventArgs e)
        {
            m_helper.Form_Load(sender, e);
            labelVFOA.Text = "";

            // Attached only after the helper's load step, so a location change made during that
            // step never reaches K2Form_LocationChanged.
            LocationChanged += this.K2Form_LocationChanged;

            // Mouse-wheel events on the two frequency labels go to the helper's receive and
            // transmit wheel handlers.
            labelVFOA.MouseWheel += m_helper.labelRxFreq_MouseWheel;
            labelTxFreq.MouseWheel += m_helper.labelTxFreq_MouseWheel;
            // Mode and split changes reach the helper only in this branch. In the other branch the
            // same controls, and their group box, are hidden and send nothing.
            if (m_handleRchInteractions)
            {
                radioButtonSSB.CheckedChanged += m_helper.OnControlChanged;
                radioButtonCW.CheckedChanged += m_helper.OnControlChanged;
                radioButtonRTTY.CheckedChanged += m_helper.OnControlChanged;
                checkBoxSplit.CheckedChanged += m_helper.OnControlChanged;
            }
            else
            {
                radioButtonCW.Visible = false;
                radioButtonSSB.Visible = false;
                radioButtonRTTY.Visible = false;
                checkBoxSplit.Visible = false;
                groupBoxFp.Visible = false;
            }

            // The string is passed to the helper unchanged after the controls are wired.
            m_helper.SetDriverParameters("SOFTWIN");
        }

        /// <summary>
        /// Passes every move to the helper.
        /// </summary>
        private void K2Form_LocationChanged(object sender, EventArgs e)
        {
            m_helper.Form_LocationChanged(sender, e);
        }

        /// <summary>
        /// The callback is copied and the field cleared before the call. This way a close during
        /// the callback, or a second close, finds null and skips it. The helper's closing step runs
        /// after the callback.
        /// </summary>
        private void K2Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            RigControlDisplay.OnCloseCb ccb = m_onCloseCb;
            m_onCloseCb = null;
            ccb?.Invoke();
            m_helper.Form_FormClosing(sender, e);
        }


        /// <summary>
        /// Each button handler sends one fixed ASCII command, SW plus two digits plus a semicolon,
        /// with 0 as the data argument; only the digits change from button to button.
        /// </summary>
        private void btnBandUp_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW01;"));
        }

        private void btnRCL_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW17;"));
        }

        private void btnBandDown_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW03;"));
        }

        private void btnDISPLAY_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW02;"));
        }

        private void btnRFALC_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW18;"));
        }

        private void btnANT12_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW04;"));
        }

        private void btnSTORE_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW19;"));
        }

        private void btnTUNE_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW20;"));
        }

        private void btnMENU_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW05;"));
        }

        private void btnEDIT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW21;"));
        }

        private void btnLEVEL_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW22;"));
        }

        private void btnNB_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW06;"));
        }

        private void btnMODE_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW08;"));
        }

        private void btnVOX_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW24;"));
        }

        private void btnPREANT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW11;"));
        }

        private void btnSPOT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW27;"));
        }

        private void btnRIT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW14;"));
        }

        private void btnXIT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW15;"));
        }

        private void btnPF1_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW30;"));
        }

        private void btnAslashB_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW09;"));
        }

        private void btnAtoB_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW10;"));
        }

        private void btnREV_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW25;"));
        }

        private void btnAGC_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW12;"));
        }

        private void btnCWRV_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW28;"));
        }

        private void btnPF2_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW31;"));
        }

        /// <summary>
        /// This is separate from checkBoxSplit: it sends a key press and does not touch the
        /// checkbox or the helper's control-change path.
        /// </summary>
        private void btnSPLIT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW26;"));
        }

        private void btnXFIL_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW13;"));
        }

        private void btnAFIL_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW29;"));
        }

        private void btnMSG_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW16;"));
        }

        private void btnREC_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW32;"));
        }

        /// <summary>
        /// The button label reads F/R pwr, but the handler name says DisplayTune; both refer to
        /// this one command.
        /// </summary>
        private void btnDisplayTune_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW35;"));
        }

        private void btnAGConOff_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW36;"));
        }

        /// <summary>
        /// The last two handlers send SW80 and SW81, outside the range that the other keys use.
        /// </summary>
        private void btnNotch_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW80;"));
        }

        private void btnNoiseOnOff_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, System.Text.Encoding.ASCII.GetBytes("SW81;"));
        }

        /// <summary>
        /// Disposes the designer container, which holds timer1, then lets the base class dispose
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and sets its position, colour and tab order. It wires each
        /// button's Click to its handler and adds the mode and split controls to groupBoxFp. It
        /// also sets the timer interval and hooks Load and FormClosing to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(K2Form));
            this.btnRCL = new System.Windows.Forms.Button();
            this.btnBandUp = new System.Windows.Forms.Button();
            this.labelVFOA = new System.Windows.Forms.Label();
            this.btnRFALC = new System.Windows.Forms.Button();
            this.btnDISPLAY = new System.Windows.Forms.Button();
            this.btnSTORE = new System.Windows.Forms.Button();
            this.btnBandDown = new System.Windows.Forms.Button();
            this.btnEDIT = new System.Windows.Forms.Button();
            this.btnMENU = new System.Windows.Forms.Button();
            this.btnTUNE = new System.Windows.Forms.Button();
            this.btnANT12 = new System.Windows.Forms.Button();
            this.btnLEVEL = new System.Windows.Forms.Button();
            this.btnNB = new System.Windows.Forms.Button();
            this.checkBoxSplit = new System.Windows.Forms.CheckBox();
            this.radioButtonRTTY = new System.Windows.Forms.RadioButton();
            this.radioButtonCW = new System.Windows.Forms.RadioButton();
            this.radioButtonSSB = new System.Windows.Forms.RadioButton();
            this.labelTxFreq = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBoxFp = new System.Windows.Forms.GroupBox();
            this.btnPF1 = new System.Windows.Forms.Button();
            this.btnRIT = new System.Windows.Forms.Button();
            this.btnSPOT = new System.Windows.Forms.Button();
            this.btnPREANT = new System.Windows.Forms.Button();
            this.btnVOX = new System.Windows.Forms.Button();
            this.btnMODE = new System.Windows.Forms.Button();
            this.btnPF2 = new System.Windows.Forms.Button();
            this.btnXIT = new System.Windows.Forms.Button();
            this.btnCWRV = new System.Windows.Forms.Button();
            this.btnAGC = new System.Windows.Forms.Button();
            this.btnREV = new System.Windows.Forms.Button();
            this.btnAslashB = new System.Windows.Forms.Button();
            this.btnREC = new System.Windows.Forms.Button();
            this.btnMSG = new System.Windows.Forms.Button();
            this.btnAFIL = new System.Windows.Forms.Button();
            this.btnXFIL = new System.Windows.Forms.Button();
            this.btnSPLIT = new System.Windows.Forms.Button();
            this.btnAtoB = new System.Windows.Forms.Button();
            this.btnDisplayTune = new System.Windows.Forms.Button();
            this.btnAGConOff = new System.Windows.Forms.Button();
            this.btnNotch = new System.Windows.Forms.Button();
            this.btnNoiseOnOff = new System.Windows.Forms.Button();
            this.labelAnunciators = new System.Windows.Forms.Label();
            this.groupBoxFp.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRCL
            // 
            this.btnRCL.BackColor = System.Drawing.Color.Gray;
            this.btnRCL.ForeColor = System.Drawing.Color.Yellow;
            this.btnRCL.Location = new System.Drawing.Point(12, 41);
            this.btnRCL.Name = "btnRCL";
            this.btnRCL.Size = new System.Drawing.Size(62, 23);
            this.btnRCL.TabIndex = 2;
            this.btnRCL.Text = "RCL";
            this.btnRCL.UseVisualStyleBackColor = false;
            this.btnRCL.Click += new System.EventHandler(this.btnRCL_Click);
            // 
            // btnBandUp
            // 
            this.btnBandUp.BackColor = System.Drawing.Color.Gray;
            this.btnBandUp.ForeColor = System.Drawing.Color.White;
            this.btnBandUp.Location = new System.Drawing.Point(12, 12);
            this.btnBandUp.Name = "btnBandUp";
            this.btnBandUp.Size = new System.Drawing.Size(62, 23);
            this.btnBandUp.TabIndex = 1;
            this.btnBandUp.Text = "BAND +";
            this.btnBandUp.UseVisualStyleBackColor = false;
            this.btnBandUp.Click += new System.EventHandler(this.btnBandUp_Click);
            // 
            // labelVFOA
            // 
            this.labelVFOA.Font = new System.Drawing.Font("Monospac821 BT", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVFOA.Location = new System.Drawing.Point(168, 12);
            this.labelVFOA.Name = "labelVFOA";
            this.labelVFOA.Size = new System.Drawing.Size(198, 29);
            this.labelVFOA.TabIndex = 13;
            this.labelVFOA.Text = "VFO A";
            // 
            // btnRFALC
            // 
            this.btnRFALC.BackColor = System.Drawing.Color.Gray;
            this.btnRFALC.ForeColor = System.Drawing.Color.Yellow;
            this.btnRFALC.Location = new System.Drawing.Point(89, 41);
            this.btnRFALC.Name = "btnRFALC";
            this.btnRFALC.Size = new System.Drawing.Size(62, 23);
            this.btnRFALC.TabIndex = 3;
            this.btnRFALC.Text = "RF/ALC";
            this.btnRFALC.UseVisualStyleBackColor = false;
            this.btnRFALC.Click += new System.EventHandler(this.btnRFALC_Click);
            // 
            // btnDISPLAY
            // 
            this.btnDISPLAY.BackColor = System.Drawing.Color.Gray;
            this.btnDISPLAY.ForeColor = System.Drawing.Color.White;
            this.btnDISPLAY.Location = new System.Drawing.Point(89, 12);
            this.btnDISPLAY.Name = "btnDISPLAY";
            this.btnDISPLAY.Size = new System.Drawing.Size(62, 23);
            this.btnDISPLAY.TabIndex = 2;
            this.btnDISPLAY.Text = "DISPLAY";
            this.btnDISPLAY.UseVisualStyleBackColor = false;
            this.btnDISPLAY.Click += new System.EventHandler(this.btnDISPLAY_Click);
            // 
            // btnSTORE
            // 
            this.btnSTORE.BackColor = System.Drawing.Color.Gray;
            this.btnSTORE.ForeColor = System.Drawing.Color.Yellow;
            this.btnSTORE.Location = new System.Drawing.Point(12, 108);
            this.btnSTORE.Name = "btnSTORE";
            this.btnSTORE.Size = new System.Drawing.Size(62, 23);
            this.btnSTORE.TabIndex = 5;
            this.btnSTORE.Text = "STORE";
            this.btnSTORE.UseVisualStyleBackColor = false;
            this.btnSTORE.Click += new System.EventHandler(this.btnSTORE_Click);
            // 
            // btnBandDown
            // 
            this.btnBandDown.BackColor = System.Drawing.Color.Gray;
            this.btnBandDown.ForeColor = System.Drawing.Color.White;
            this.btnBandDown.Location = new System.Drawing.Point(12, 79);
            this.btnBandDown.Name = "btnBandDown";
            this.btnBandDown.Size = new System.Drawing.Size(62, 23);
            this.btnBandDown.TabIndex = 4;
            this.btnBandDown.Text = "BAND -";
            this.btnBandDown.UseVisualStyleBackColor = false;
            this.btnBandDown.Click += new System.EventHandler(this.btnBandDown_Click);
            // 
            // btnEDIT
            // 
            this.btnEDIT.BackColor = System.Drawing.Color.Gray;
            this.btnEDIT.ForeColor = System.Drawing.Color.Yellow;
            this.btnEDIT.Location = new System.Drawing.Point(12, 175);
            this.btnEDIT.Name = "btnEDIT";
            this.btnEDIT.Size = new System.Drawing.Size(62, 23);
            this.btnEDIT.TabIndex = 9;
            this.btnEDIT.Text = "EDIT";
            this.btnEDIT.UseVisualStyleBackColor = false;
            this.btnEDIT.Click += new System.EventHandler(this.btnEDIT_Click);
            // 
            // btnMENU
            // 
            this.btnMENU.BackColor = System.Drawing.Color.Gray;
            this.btnMENU.ForeColor = System.Drawing.Color.White;
            this.btnMENU.Location = new System.Drawing.Point(12, 146);
            this.btnMENU.Name = "btnMENU";
            this.btnMENU.Size = new System.Drawing.Size(62, 23);
            this.btnMENU.TabIndex = 8;
            this.btnMENU.Text = "MENU";
            this.btnMENU.UseVisualStyleBackColor = false;
            this.btnMENU.Click += new System.EventHandler(this.btnMENU_Click);
            // 
            // btnTUNE
            // 
            this.btnTUNE.BackColor = System.Drawing.Color.Gray;
            this.btnTUNE.ForeColor = System.Drawing.Color.Yellow;
            this.btnTUNE.Location = new System.Drawing.Point(89, 108);
            this.btnTUNE.Name = "btnTUNE";
            this.btnTUNE.Size = new System.Drawing.Size(62, 23);
            this.btnTUNE.TabIndex = 7;
            this.btnTUNE.Text = "TUNE";
            this.btnTUNE.UseVisualStyleBackColor = false;
            this.btnTUNE.Click += new System.EventHandler(this.btnTUNE_Click);
            // 
            // btnANT12
            // 
            this.btnANT12.BackColor = System.Drawing.Color.Gray;
            this.btnANT12.ForeColor = System.Drawing.Color.White;
            this.btnANT12.Location = new System.Drawing.Point(89, 79);
            this.btnANT12.Name = "btnANT12";
            this.btnANT12.Size = new System.Drawing.Size(62, 23);
            this.btnANT12.TabIndex = 6;
            this.btnANT12.Text = "ANT 1/2";
            this.btnANT12.UseVisualStyleBackColor = false;
            this.btnANT12.Click += new System.EventHandler(this.btnANT12_Click);
            // 
            // btnLEVEL
            // 
            this.btnLEVEL.BackColor = System.Drawing.Color.Gray;
            this.btnLEVEL.ForeColor = System.Drawing.Color.Yellow;
            this.btnLEVEL.Location = new System.Drawing.Point(89, 175);
            this.btnLEVEL.Name = "btnLEVEL";
            this.btnLEVEL.Size = new System.Drawing.Size(62, 23);
            this.btnLEVEL.TabIndex = 11;
            this.btnLEVEL.Text = "LEVEL";
            this.btnLEVEL.UseVisualStyleBackColor = false;
            this.btnLEVEL.Click += new System.EventHandler(this.btnLEVEL_Click);
            // 
            // btnNB
            // 
            this.btnNB.BackColor = System.Drawing.Color.Gray;
            this.btnNB.ForeColor = System.Drawing.Color.White;
            this.btnNB.Location = new System.Drawing.Point(89, 146);
            this.btnNB.Name = "btnNB";
            this.btnNB.Size = new System.Drawing.Size(62, 23);
            this.btnNB.TabIndex = 10;
            this.btnNB.Text = "NB";
            this.btnNB.UseVisualStyleBackColor = false;
            this.btnNB.Click += new System.EventHandler(this.btnNB_Click);
            // 
            // checkBoxSplit
            // 
            this.checkBoxSplit.AutoSize = true;
            this.checkBoxSplit.Location = new System.Drawing.Point(97, 20);
            this.checkBoxSplit.Name = "checkBoxSplit";
            this.checkBoxSplit.Size = new System.Drawing.Size(46, 17);
            this.checkBoxSplit.TabIndex = 1;
            this.checkBoxSplit.Text = "Split";
            this.checkBoxSplit.UseVisualStyleBackColor = true;
            // 
            // radioButtonRTTY
            // 
            this.radioButtonRTTY.AutoSize = true;
            this.radioButtonRTTY.Location = new System.Drawing.Point(6, 73);
            this.radioButtonRTTY.Name = "radioButtonRTTY";
            this.radioButtonRTTY.Size = new System.Drawing.Size(54, 17);
            this.radioButtonRTTY.TabIndex = 3;
            this.radioButtonRTTY.TabStop = true;
            this.radioButtonRTTY.Text = "RTTY";
            this.radioButtonRTTY.UseVisualStyleBackColor = true;
            // 
            // radioButtonCW
            // 
            this.radioButtonCW.AutoSize = true;
            this.radioButtonCW.Location = new System.Drawing.Point(6, 46);
            this.radioButtonCW.Name = "radioButtonCW";
            this.radioButtonCW.Size = new System.Drawing.Size(43, 17);
            this.radioButtonCW.TabIndex = 2;
            this.radioButtonCW.TabStop = true;
            this.radioButtonCW.Text = "CW";
            this.radioButtonCW.UseVisualStyleBackColor = true;
            // 
            // radioButtonSSB
            // 
            this.radioButtonSSB.AutoSize = true;
            this.radioButtonSSB.Location = new System.Drawing.Point(6, 19);
            this.radioButtonSSB.Name = "radioButtonSSB";
            this.radioButtonSSB.Size = new System.Drawing.Size(46, 17);
            this.radioButtonSSB.TabIndex = 0;
            this.radioButtonSSB.TabStop = true;
            this.radioButtonSSB.Text = "SSB";
            this.radioButtonSSB.UseVisualStyleBackColor = true;
            // 
            // labelTxFreq
            // 
            this.labelTxFreq.Font = new System.Drawing.Font("Lucida Console", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTxFreq.Location = new System.Drawing.Point(164, 79);
            this.labelTxFreq.Name = "labelTxFreq";
            this.labelTxFreq.Size = new System.Drawing.Size(165, 34);
            this.labelTxFreq.TabIndex = 15;
            this.labelTxFreq.Text = "VFOB";
            this.labelTxFreq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBoxFp
            // 
            this.groupBoxFp.Controls.Add(this.radioButtonSSB);
            this.groupBoxFp.Controls.Add(this.checkBoxSplit);
            this.groupBoxFp.Controls.Add(this.radioButtonCW);
            this.groupBoxFp.Controls.Add(this.radioButtonRTTY);
            this.groupBoxFp.Location = new System.Drawing.Point(173, 133);
            this.groupBoxFp.Name = "groupBoxFp";
            this.groupBoxFp.Size = new System.Drawing.Size(156, 100);
            this.groupBoxFp.TabIndex = 16;
            this.groupBoxFp.TabStop = false;
            // 
            // btnPF1
            // 
            this.btnPF1.BackColor = System.Drawing.Color.Gray;
            this.btnPF1.ForeColor = System.Drawing.Color.Yellow;
            this.btnPF1.Location = new System.Drawing.Point(372, 175);
            this.btnPF1.Name = "btnPF1";
            this.btnPF1.Size = new System.Drawing.Size(62, 23);
            this.btnPF1.TabIndex = 30;
            this.btnPF1.Text = "PF1";
            this.btnPF1.UseVisualStyleBackColor = false;
            this.btnPF1.Click += new System.EventHandler(this.btnPF1_Click);
            // 
            // btnRIT
            // 
            this.btnRIT.BackColor = System.Drawing.Color.Gray;
            this.btnRIT.ForeColor = System.Drawing.Color.White;
            this.btnRIT.Location = new System.Drawing.Point(372, 146);
            this.btnRIT.Name = "btnRIT";
            this.btnRIT.Size = new System.Drawing.Size(62, 23);
            this.btnRIT.TabIndex = 29;
            this.btnRIT.Text = "RIT";
            this.btnRIT.UseVisualStyleBackColor = false;
            this.btnRIT.Click += new System.EventHandler(this.btnRIT_Click);
            // 
            // btnSPOT
            // 
            this.btnSPOT.BackColor = System.Drawing.Color.Gray;
            this.btnSPOT.ForeColor = System.Drawing.Color.Yellow;
            this.btnSPOT.Location = new System.Drawing.Point(372, 108);
            this.btnSPOT.Name = "btnSPOT";
            this.btnSPOT.Size = new System.Drawing.Size(62, 23);
            this.btnSPOT.TabIndex = 24;
            this.btnSPOT.Text = "SPOT";
            this.btnSPOT.UseVisualStyleBackColor = false;
            this.btnSPOT.Click += new System.EventHandler(this.btnSPOT_Click);
            // 
            // btnPREANT
            // 
            this.btnPREANT.BackColor = System.Drawing.Color.Gray;
            this.btnPREANT.ForeColor = System.Drawing.Color.White;
            this.btnPREANT.Location = new System.Drawing.Point(372, 79);
            this.btnPREANT.Name = "btnPREANT";
            this.btnPREANT.Size = new System.Drawing.Size(62, 23);
            this.btnPREANT.TabIndex = 23;
            this.btnPREANT.Text = "Pre/Ant";
            this.btnPREANT.UseVisualStyleBackColor = false;
            this.btnPREANT.Click += new System.EventHandler(this.btnPREANT_Click);
            // 
            // btnVOX
            // 
            this.btnVOX.BackColor = System.Drawing.Color.Gray;
            this.btnVOX.ForeColor = System.Drawing.Color.Yellow;
            this.btnVOX.Location = new System.Drawing.Point(372, 41);
            this.btnVOX.Name = "btnVOX";
            this.btnVOX.Size = new System.Drawing.Size(62, 23);
            this.btnVOX.TabIndex = 18;
            this.btnVOX.Text = "VOX";
            this.btnVOX.UseVisualStyleBackColor = false;
            this.btnVOX.Click += new System.EventHandler(this.btnVOX_Click);
            // 
            // btnMODE
            // 
            this.btnMODE.BackColor = System.Drawing.Color.Gray;
            this.btnMODE.ForeColor = System.Drawing.Color.White;
            this.btnMODE.Location = new System.Drawing.Point(372, 12);
            this.btnMODE.Name = "btnMODE";
            this.btnMODE.Size = new System.Drawing.Size(62, 23);
            this.btnMODE.TabIndex = 17;
            this.btnMODE.Text = "MODE";
            this.btnMODE.UseVisualStyleBackColor = false;
            this.btnMODE.Click += new System.EventHandler(this.btnMODE_Click);
            // 
            // btnPF2
            // 
            this.btnPF2.BackColor = System.Drawing.Color.Gray;
            this.btnPF2.ForeColor = System.Drawing.Color.Yellow;
            this.btnPF2.Location = new System.Drawing.Point(440, 175);
            this.btnPF2.Name = "btnPF2";
            this.btnPF2.Size = new System.Drawing.Size(62, 23);
            this.btnPF2.TabIndex = 32;
            this.btnPF2.Text = "PF2";
            this.btnPF2.UseVisualStyleBackColor = false;
            this.btnPF2.Click += new System.EventHandler(this.btnPF2_Click);
            // 
            // btnXIT
            // 
            this.btnXIT.BackColor = System.Drawing.Color.Gray;
            this.btnXIT.ForeColor = System.Drawing.Color.White;
            this.btnXIT.Location = new System.Drawing.Point(440, 146);
            this.btnXIT.Name = "btnXIT";
            this.btnXIT.Size = new System.Drawing.Size(62, 23);
            this.btnXIT.TabIndex = 31;
            this.btnXIT.Text = "XIT";
            this.btnXIT.UseVisualStyleBackColor = false;
            this.btnXIT.Click += new System.EventHandler(this.btnXIT_Click);
            // 
            // btnCWRV
            // 
            this.btnCWRV.BackColor = System.Drawing.Color.Gray;
            this.btnCWRV.ForeColor = System.Drawing.Color.Yellow;
            this.btnCWRV.Location = new System.Drawing.Point(440, 108);
            this.btnCWRV.Name = "btnCWRV";
            this.btnCWRV.Size = new System.Drawing.Size(62, 23);
            this.btnCWRV.TabIndex = 26;
            this.btnCWRV.Text = "CW/RV";
            this.btnCWRV.UseVisualStyleBackColor = false;
            this.btnCWRV.Click += new System.EventHandler(this.btnCWRV_Click);
            // 
            // btnAGC
            // 
            this.btnAGC.BackColor = System.Drawing.Color.Gray;
            this.btnAGC.ForeColor = System.Drawing.Color.White;
            this.btnAGC.Location = new System.Drawing.Point(440, 79);
            this.btnAGC.Name = "btnAGC";
            this.btnAGC.Size = new System.Drawing.Size(62, 23);
            this.btnAGC.TabIndex = 25;
            this.btnAGC.Text = "AGC";
            this.btnAGC.UseVisualStyleBackColor = false;
            this.btnAGC.Click += new System.EventHandler(this.btnAGC_Click);
            // 
            // btnREV
            // 
            this.btnREV.BackColor = System.Drawing.Color.Gray;
            this.btnREV.ForeColor = System.Drawing.Color.Yellow;
            this.btnREV.Location = new System.Drawing.Point(440, 41);
            this.btnREV.Name = "btnREV";
            this.btnREV.Size = new System.Drawing.Size(62, 23);
            this.btnREV.TabIndex = 20;
            this.btnREV.Text = "REV";
            this.btnREV.UseVisualStyleBackColor = false;
            this.btnREV.Click += new System.EventHandler(this.btnREV_Click);
            // 
            // btnAslashB
            // 
            this.btnAslashB.BackColor = System.Drawing.Color.Gray;
            this.btnAslashB.ForeColor = System.Drawing.Color.White;
            this.btnAslashB.Location = new System.Drawing.Point(440, 12);
            this.btnAslashB.Name = "btnAslashB";
            this.btnAslashB.Size = new System.Drawing.Size(62, 23);
            this.btnAslashB.TabIndex = 19;
            this.btnAslashB.Text = "A/B";
            this.btnAslashB.UseVisualStyleBackColor = false;
            this.btnAslashB.Click += new System.EventHandler(this.btnAslashB_Click);
            // 
            // btnREC
            // 
            this.btnREC.BackColor = System.Drawing.Color.Gray;
            this.btnREC.ForeColor = System.Drawing.Color.Yellow;
            this.btnREC.Location = new System.Drawing.Point(508, 175);
            this.btnREC.Name = "btnREC";
            this.btnREC.Size = new System.Drawing.Size(62, 23);
            this.btnREC.TabIndex = 34;
            this.btnREC.Text = "REC";
            this.btnREC.UseVisualStyleBackColor = false;
            this.btnREC.Click += new System.EventHandler(this.btnREC_Click);
            // 
            // btnMSG
            // 
            this.btnMSG.BackColor = System.Drawing.Color.Gray;
            this.btnMSG.ForeColor = System.Drawing.Color.White;
            this.btnMSG.Location = new System.Drawing.Point(508, 146);
            this.btnMSG.Name = "btnMSG";
            this.btnMSG.Size = new System.Drawing.Size(62, 23);
            this.btnMSG.TabIndex = 33;
            this.btnMSG.Text = "MSG";
            this.btnMSG.UseVisualStyleBackColor = false;
            this.btnMSG.Click += new System.EventHandler(this.btnMSG_Click);
            // 
            // btnAFIL
            // 
            this.btnAFIL.BackColor = System.Drawing.Color.Gray;
            this.btnAFIL.ForeColor = System.Drawing.Color.Yellow;
            this.btnAFIL.Location = new System.Drawing.Point(508, 108);
            this.btnAFIL.Name = "btnAFIL";
            this.btnAFIL.Size = new System.Drawing.Size(62, 23);
            this.btnAFIL.TabIndex = 28;
            this.btnAFIL.Text = "AFIL";
            this.btnAFIL.UseVisualStyleBackColor = false;
            this.btnAFIL.Click += new System.EventHandler(this.btnAFIL_Click);
            // 
            // btnXFIL
            // 
            this.btnXFIL.BackColor = System.Drawing.Color.Gray;
            this.btnXFIL.ForeColor = System.Drawing.Color.White;
            this.btnXFIL.Location = new System.Drawing.Point(508, 79);
            this.btnXFIL.Name = "btnXFIL";
            this.btnXFIL.Size = new System.Drawing.Size(62, 23);
            this.btnXFIL.TabIndex = 27;
            this.btnXFIL.Text = "XFIL";
            this.btnXFIL.UseVisualStyleBackColor = false;
            this.btnXFIL.Click += new System.EventHandler(this.btnXFIL_Click);
            // 
            // btnSPLIT
            // 
            this.btnSPLIT.BackColor = System.Drawing.Color.Gray;
            this.btnSPLIT.ForeColor = System.Drawing.Color.Yellow;
            this.btnSPLIT.Location = new System.Drawing.Point(508, 41);
            this.btnSPLIT.Name = "btnSPLIT";
            this.btnSPLIT.Size = new System.Drawing.Size(62, 23);
            this.btnSPLIT.TabIndex = 22;
            this.btnSPLIT.Text = "SPLIT";
            this.btnSPLIT.UseVisualStyleBackColor = false;
            this.btnSPLIT.Click += new System.EventHandler(this.btnSPLIT_Click);
            // 
            // btnAtoB
            // 
            this.btnAtoB.BackColor = System.Drawing.Color.Gray;
            this.btnAtoB.ForeColor = System.Drawing.Color.White;
            this.btnAtoB.Location = new System.Drawing.Point(508, 12);
            this.btnAtoB.Name = "btnAtoB";
            this.btnAtoB.Size = new System.Drawing.Size(62, 23);
            this.btnAtoB.TabIndex = 21;
            this.btnAtoB.Text = "A=B";
            this.btnAtoB.UseVisualStyleBackColor = false;
            this.btnAtoB.Click += new System.EventHandler(this.btnAtoB_Click);
            // 
            // btnDisplayTune
            // 
            this.btnDisplayTune.BackColor = System.Drawing.Color.Gray;
            this.btnDisplayTune.ForeColor = System.Drawing.Color.White;
            this.btnDisplayTune.Location = new System.Drawing.Point(89, 210);
            this.btnDisplayTune.Name = "btnDisplayTune";
            this.btnDisplayTune.Size = new System.Drawing.Size(62, 23);
            this.btnDisplayTune.TabIndex = 12;
            this.btnDisplayTune.Text = "F/R pwr";
            this.btnDisplayTune.UseVisualStyleBackColor = false;
            this.btnDisplayTune.Click += new System.EventHandler(this.btnDisplayTune_Click);
            // 
            // btnAGConOff
            // 
            this.btnAGConOff.BackColor = System.Drawing.Color.Gray;
            this.btnAGConOff.ForeColor = System.Drawing.Color.White;
            this.btnAGConOff.Location = new System.Drawing.Point(348, 210);
            this.btnAGConOff.Name = "btnAGConOff";
            this.btnAGConOff.Size = new System.Drawing.Size(75, 23);
            this.btnAGConOff.TabIndex = 35;
            this.btnAGConOff.Text = "AGC on/off";
            this.btnAGConOff.UseVisualStyleBackColor = false;
            this.btnAGConOff.Click += new System.EventHandler(this.btnAGConOff_Click);
            // 
            // btnNotch
            // 
            this.btnNotch.BackColor = System.Drawing.Color.Gray;
            this.btnNotch.ForeColor = System.Drawing.Color.White;
            this.btnNotch.Location = new System.Drawing.Point(429, 210);
            this.btnNotch.Name = "btnNotch";
            this.btnNotch.Size = new System.Drawing.Size(75, 23);
            this.btnNotch.TabIndex = 36;
            this.btnNotch.Text = "Notch on/off";
            this.btnNotch.UseVisualStyleBackColor = false;
            this.btnNotch.Click += new System.EventHandler(this.btnNotch_Click);
            // 
            // btnNoiseOnOff
            // 
            this.btnNoiseOnOff.BackColor = System.Drawing.Color.Gray;
            this.btnNoiseOnOff.ForeColor = System.Drawing.Color.White;
            this.btnNoiseOnOff.Location = new System.Drawing.Point(515, 210);
            this.btnNoiseOnOff.Name = "btnNoiseOnOff";
            this.btnNoiseOnOff.Size = new System.Drawing.Size(75, 23);
            this.btnNoiseOnOff.TabIndex = 37;
            this.btnNoiseOnOff.Text = "Noise on/off";
            this.btnNoiseOnOff.UseVisualStyleBackColor = false;
            this.btnNoiseOnOff.Click += new System.EventHandler(this.btnNoiseOnOff_Click);
            // 
            // labelAnunciators
            // 
            this.labelAnunciators.Font = new System.Drawing.Font("Monospac821 BT", 18F, System.Drawing.FontStyle.Bold);
            this.labelAnunciators.Location = new System.Drawing.Point(168, 45);
            this.labelAnunciators.Name = "labelAnunciators";
            this.labelAnunciators.Size = new System.Drawing.Size(198, 29);
            this.labelAnunciators.TabIndex = 14;
            // 
            // K2Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 241);
            this.Controls.Add(this.labelAnunciators);
            this.Controls.Add(this.btnNoiseOnOff);
            this.Controls.Add(this.btnNotch);
            this.Controls.Add(this.btnAGConOff);
            this.Controls.Add(this.btnDisplayTune);
            this.Controls.Add(this.btnREC);
            this.Controls.Add(this.btnMSG);
            this.Controls.Add(this.btnAFIL);
            this.Controls.Add(this.btnXFIL);
            this.Controls.Add(this.btnSPLIT);
            this.Controls.Add(this.btnAtoB);
            this.Controls.Add(this.btnPF2);
            this.Controls.Add(this.btnXIT);
            this.Controls.Add(this.btnCWRV);
            this.Controls.Add(this.btnAGC);
            this.Controls.Add(this.btnREV);
            this.Controls.Add(this.btnAslashB);
            this.Controls.Add(this.btnPF1);
            this.Controls.Add(this.btnRIT);
            this.Controls.Add(this.btnSPOT);
            this.Controls.Add(this.btnPREANT);
            this.Controls.Add(this.btnVOX);
            this.Controls.Add(this.btnMODE);
            this.Controls.Add(this.groupBoxFp);
            this.Controls.Add(this.labelTxFreq);
            this.Controls.Add(this.btnLEVEL);
            this.Controls.Add(this.btnNB);
            this.Controls.Add(this.btnTUNE);
            this.Controls.Add(this.btnANT12);
            this.Controls.Add(this.btnEDIT);
            this.Controls.Add(this.btnMENU);
            this.Controls.Add(this.btnSTORE);
            this.Controls.Add(this.btnBandDown);
            this.Controls.Add(this.btnRFALC);
            this.Controls.Add(this.btnDISPLAY);
            this.Controls.Add(this.labelVFOA);
            this.Controls.Add(this.btnRCL);
            this.Controls.Add(this.btnBandUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "K2Form";
            this.Text = "WriteLog - Elecraft K2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.K2Form_FormClosing);
            this.Load += new System.EventHandler(this.K2Form_Load);
            this.groupBoxFp.ResumeLayout(false);
            this.groupBoxFp.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
