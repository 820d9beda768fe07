/*
 * Mirrors a radio front panel in a window and hands all radio traffic to a shared helper. The
 * constructor builds the helper before the designer controls and gives it RigCommandResults, which
 * decodes DS replies into the large label and DB replies into the small one. Button handlers send
 * fixed ASCII commands: SWT for a tap and SWH for a hold, often paired on one number across two
 * buttons, such as MENU and CONFIG on 14. Spinners format their value into a command. Run shows
 * the window and starts the idle timer and the helper; Stop undoes these in reverse and closes the
 * form, which fires the one-shot close callback.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using ControlSiteRig;

namespace ControlSiteForms
{
    partial class K3Form : MouseWheelHelper, IRigControlHelper, IFrontPanelForm
    {
        /// <summary>
        /// Invoked once from FormClosing and then cleared, so the owner is told of the close at
        /// most once.
        /// </summary>
        RigControlDisplay.OnCloseCb m_onCloseCb;
        /// <summary>
        /// Does all the rig I/O, window-position handling and frequency updates for this form;
        /// every handler here forwards to it.
        /// </summary>
        RigControlHelper<K3Form> m_helper;
        /// <summary>
        /// Chosen at construction; Load uses it either to wire the mode and split controls to the
        /// helper or to hide them.
        /// </summary>
        bool m_handleRchInteractions;
        
        public K3Form(MainForm.WindowTopLeft tl, FpHelper fph, RigControlDisplay.OnCloseCb ccb, bool handleRchInteractions)
        {
            // The helper is created before InitializeComponent, so it already exists if a
            // designer-wired handler runs while the controls are being set up; every handler
            // dereferences m_helper.
            m_helper = new RigControlHelper<K3Form>(this, tl, fph);
            // Routes replies from the radio into RigCommandResults, the only place the two display
            // labels are filled from radio data.
            m_helper.m_rigCharacters = new RigControlHelper<K3Form>.RigCharacters(this.RigCommandResults);
            m_onCloseCb = ccb;
            m_handleRchInteractions = handleRchInteractions;
            InitializeComponent();
        }
        public IFrontPanelControls FrontPanelControls { get { return m_helper; } }
        public RadioButton rbSSB { get { return this.radioButtonSSB; } }
        public RadioButton rbCW { get { return this.radioButtonCW; } }
        public RadioButton rbRTTY { get { return this.radioButtonRTTY; } }
        public CheckBox cbSplit { get { return this.checkBoxSplit; } }
        public Label lblRxFreq { get { return null; } }
        /// <summary>
        /// This form has no separate RX or TX frequency labels, so callers of both properties get
        /// null and must allow for it.
        /// </summary>
        public Label lblTxFreq { get { return null; } }
        
        #region Public Methods
        /// <summary>
        /// Shows the form before enabling the timer. The designer sets the timer to 10000 ms, so
        /// the first idle ping goes out about ten seconds after Run.
        /// </summary>
        public void Run()
        {
            this.Show();
            this.BringToFront();
            timer1.Enabled = true;
            m_helper.Run();
        }
        /// <summary>
        /// Stops the helper and the idle ping before Close, so no command is sent while the form is
        /// being torn down. Close then raises FormClosing, which fires the close callback.
        /// </summary>
        public void Stop()
        {
            m_helper.Stop();
            this.timer1.Enabled = false;
            this.Close();
        }

        // This is called from the update routine
        public void updateRx(double rx, bool disableNotify = false)
        {
            m_helper.updateRx(rx, disableNotify);
        }
        public void updateTx(double tx, bool disableNotify = false)
        {
            m_helper.updateTx(tx, disableNotify);
        }

        public void PressTrellisButton(byte which, byte set)
        {
            m_helper.PressTrellisButton(which, set);
        }
        #endregion

        #region Private Methods
        private void K3Form_Load(object sender, EventArgs e)
        {
            // The helper's load step runs first, before this form adds its own event wiring.
            m_helper.Form_Load(sender, e);
            // Clears the designer placeholder text; the label stays blank until the first DS reply
            // arrives.
            labelVFOA.Text = "";

            this.LocationChanged += new System.EventHandler(this.K3Form_LocationChanged);

            // A wheel over either label is handled by the helper's matching RX or TX handler.
            labelVFOA.MouseWheel += new System.Windows.Forms.MouseEventHandler(m_helper.labelRxFreq_MouseWheel);
            labelVFOB.MouseWheel += new System.Windows.Forms.MouseEventHandler(m_helper.labelTxFreq_MouseWheel);

            if (m_handleRchInteractions)
            {
                radioButtonSSB.CheckedChanged += m_helper.OnControlChanged;
                radioButtonCW.CheckedChanged += m_helper.OnControlChanged;
                radioButtonRTTY.CheckedChanged += m_helper.OnControlChanged;
                checkBoxSplit.CheckedChanged += m_helper.OnControlChanged;
            }
            else
            {
                // Without RCH handling, the mode and split controls would have no handler, so they
                // and their group box are hidden rather than left inert.
                radioButtonSSB.Visible = false;
                radioButtonCW.Visible = false;
                radioButtonRTTY.Visible = false;
                checkBoxSplit.Visible = false;
                groupBoxRch.Visible = false;
            }

            m_helper.SetDriverParameters("SOFTWIN");

        }
        private void K3Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The field is copied and nulled before the call, so a second FormClosing, even one
            // raised while the callback runs, finds null and skips it.
            RigControlDisplay.OnCloseCb ccb = m_onCloseCb;
            m_onCloseCb = null;
            if (ccb != null)
                ccb();
            // The helper's closing logic runs after the owner has been told.
            m_helper.Form_FormClosing(sender, e);
        }
        private void K3Form_LocationChanged(object sender, EventArgs e)
        {
            m_helper.Form_LocationChanged(sender, e);
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            // MENU sends the tap form of switch 14; CONFIG below sends the hold form of the same
            // switch.
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT14;"));
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH14;"));
        }
        /// <summary>
        /// Replies shorter than two bytes and keys other than DS or DB are ignored. The data
        /// argument is not used.
        /// </summary>
        void RigCommandResults(uint data, byte[] res)
        {

            if (res.Length >= 2)
            {
                string key = Encoding.ASCII.GetString(new byte[] { res[0], res[1] });

                if (key == "DS")
                {
                    // A DS reply must hold the two key bytes plus eight display bytes, at offsets
                    // 2 to 9; anything shorter leaves the label unchanged.
                    if (res.Length < 10)
                        return;

                    String text = "";

                    for (int ofs = 2; ofs < 10; ++ofs)
                    {
                        byte ch = res[ofs];

                        // A set high bit adds a '.' before the character and is then cleared. For
                        // example, 0xB0 becomes ".0", since 0xB0 & 127 is the byte for '0'.
                        if ((ch & 128) != 0)
                        {
                            text += '.';
                            ch &= 127;
                        }

                        // Zero bytes, including a byte that was only the 0x80 flag, add nothing,
                        // so the text can be shorter than eight characters.
                        if (ch != 0)
                        {
                            string cc = Encoding.ASCII.GetString(new byte[] { ch });
                            // Each byte is decoded on its own and some ASCII glyphs are swapped
                            // for the characters listed here; any other byte is shown as it is.
                            if (cc == "<")
                                cc = "L";
                            else if (cc == ">")
                                cc = "-";
                            else if (cc == "@")
                                cc = " ";
                            else if (cc == "K")
                                cc = "H";
                            else if (cc == "M")
                                cc = "N";
                            else if (cc == "Q")
                                cc = "O";
                            else if (cc == "V")
                                cc = "U";
                            else if (cc == "W")
                                cc = "I";
                            else if (cc == "X")
                                cc = "ĉ";
                            else if (cc == "Z")
                                cc = "c";
                            else if (cc == "[")
                                cc = "ř";
                            else if (cc == "\\")   // Obviously, this is the Greek letter Lambda
                                cc = "λ";
                            else if (cc == "R")
                                cc = "r";


                            text += cc;
                        }
                    }
                    // Bytes after offset 9 are never read, so a trailing ';' in the reply is not
                    // shown.
                    labelVFOA.Text = text;
                }
                else if (key == "DB")
                {
                    String text = "";

                    // Unlike DS, DB has no minimum length. Bytes are copied from offset 2 up to
                    // the first ';' or the end of the reply. For example, "DB14.025;" shows
                    // "14.025".
                    for (int ofs = 2; ofs < res.Length; ++ofs)
                    {
                        // Encoding.ASCII turns any byte above 127 into '?', so high-bit bytes show
                        // as '?' here instead of adding a '.'.
                        string cc = Encoding.ASCII.GetString(new byte[] { res[ofs] });
                        if (cc == ";")
                            break;

                        text += cc;
                    }
                    labelVFOB.Text = text;

                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Ping the radio that the software is still there.
            m_helper.SendIdle();
        }

        /// <summary>
        /// The paired up and down buttons send neighbouring tap switch numbers: 09 and 10 for band,
        /// 17 and 18 for mode.
        /// </summary>
        private void btnBandDown_Click(object sender, EventArgs e)   // Band -
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT09;"));
        }

        private void btnBandUP_Click(object sender, EventArgs e)     // Band +
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT10;"));
        }

        private void btnVOX_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH09;"));
        }

        private void btnQSK_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH10;"));
        }

        private void btnModeDown_Click(object sender, EventArgs e)  // Mode -
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT17;"));
        }

        private void btnModeUP_Click(object sender, EventArgs e)   // Mode +
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT18;"));
        }

        /// <summary>
        /// The button labelled ALT sends the hold form of switch 17, which the mode-down button
        /// sends as a tap.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH17;"));
        }

        private void btnREV_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT12;"));
        }

        private void btnAB_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT11;"));
        }

        private void btnBset_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH11;"));
        }

        private void btnPRE_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT24;"));
        }

        private void btnATT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH24;"));
        }

        private void btnNB_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT33;"));
        }

        private void btnLEVEL_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH33;"));
        }

        private void btnSPOT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT42;"));
        }

        private void btnPITCH_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH42;"));
        }

        private void btnAGC_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT27;"));
        }

        private void btnAGCOFF_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH27;"));
        }

        private void btnNR_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT34;"));
        }

        private void btnNRADJ_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH34;"));
        }

        private void btnNTCH_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT32;"));
        }

        private void btnMANUAL_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH32;"));
        }

        private void btnAtoB_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT13;"));
        }

        private void btnSPLIT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH13;"));
        }

        private void btnXFIL_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT29;"));
        }

        private void btnAPF_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH29;"));
        }

        private void btnDataMd_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH43;"));
        }

        private void btnAFX_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT43;"));
        }

        private void btnRIT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT45;"));
        }

        private void btnPF1_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH45;"));
        }

        private void btnXIT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT47;"));
        }

        private void btnPF2_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH47;"));
        }

        private void btnXITCLR_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT53;"));
        }

        private void btnTEXT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH40;"));
        }

        private void btnCWT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT40;"));
        }

        private void btnVFOAdwn_Click(object sender, EventArgs e)
        {
            // Direct step commands for the frequency controls: DN and UP act on VFO A, and DNB and
            // UPB on VFO B.
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("DN;"));
        }

        private void btnVFOAUp_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("UP;"));
        }

        private void btnVFOBdwn_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("DNB;"));
        }

        private void btnVFOBup_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("UPB;"));
        }

        private void btnDisp_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT08;"));
        }

        private void btnMeter_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH08;"));
        }

        private void btnATUtune_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT19;"));
        }

        private void btnATU_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH19;"));
        }

        private void btnANT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT26;"));
        }

        private void btnRXANT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT25;"));
        }

        /// <summary>
        /// TUNE and XMIT share switch 16, as hold and tap.
        /// </summary>
        private void btnTUNE_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH16;"));
        }

        private void btnXMIT_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWT16;"));
        }

        private void btnTEST_Click(object sender, EventArgs e)
        {
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes("SWH18;"));
        }

        private void numericUpDownPWR_ValueChanged(object sender, EventArgs e)
        {
            // The spinner shows one decimal place and ranges from 0.1 to 110.
            float power = (float)numericUpDownPWR.Value;

            // Below 10 watts, send tenths of a watt.  At 10 watts and above, use integers.
            numericUpDownPWR.Increment = (decimal)Math.Max(0.1f, 0.01f * (int)(power * 10));

            string cmd;
            
            // The digit before ';' tells the unit: 1 for whole watts, 0 for tenths. 50 W gives
            // "K22;PC0501;" and 5.5 W gives "K22;PC0550;". Fractions beyond that are truncated, so
            // 12.7 W is sent as 012.
            if( power >= 10 )
                cmd = String.Format("K22;PC{0:000}1;", (int)power );
            else 
                cmd = String.Format("K22;PC{0:000}0;", (int)(power * 10));
 
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes(cmd));
        }

        private void numericUpDownRF_ValueChanged(object sender, EventArgs e)
        {
            // Values are truncated to int and zero-padded to three digits, so the designer default
            // of 250 sends "RG250;". The CMP, MIC, AF and MON spinners below follow the same
            // pattern.
            string cmd = String.Format("RG{0:000};", (int)numericUpDownRF.Value);
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes(cmd));
        }

        private void numericUpDownCMP_ValueChanged(object sender, EventArgs e)
        {
            string cmd = String.Format("CP{0:000};", (int)numericUpDownCMP.Value);
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes(cmd));
        }

        private void numericUpDownMIC_ValueChanged(object sender, EventArgs e)
        {
            string cmd = String.Format("MG{0:000};", (int)numericUpDownMIC.Value);
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes(cmd));
        }

        private void numericUpDownAF_ValueChanged(object sender, EventArgs e)
        {
            string cmd = String.Format("AG{0:000};", (int)numericUpDownAF.Value);
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes(cmd));
        }

        private void numericUpDownWIDTH_ValueChanged(object sender, EventArgs e)
        {
            // The cast binds before the division, so integer division drops the last digit: 1000
            // sends "BW0100;" and 1005 also sends "BW0100;".
            string cmd = String.Format("BW{0:0000};", (int)numericUpDownWIDTH.Value / 10);
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes(cmd));
        }

        private void numericUpDownSHIFT_ValueChanged(object sender, EventArgs e)
        {
            // The command keeps a space after IS, followed by four zero-padded digits, so the
            // default of 600 sends "IS 0600;".
            string cmd = String.Format("IS {0:0000};", (int)numericUpDownSHIFT.Value);
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes(cmd));
        }

        private void numericUpDownMON_ValueChanged(object sender, EventArgs e)
        {
            string cmd = String.Format("ML{0:000};", (int)numericUpDownMON.Value);
            m_helper.SendRigCommand(0, Encoding.ASCII.GetBytes(cmd));
        }

        private void btnSUB_Click(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
