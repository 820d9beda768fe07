using System;
using System.Text;
using System.Windows.Forms;

namespace ControlSiteForms
{
    /// <summary>
    /// Shared by the K2 and K3 windows and their IFrontPanelControls: sends the window's commands
    /// through its FpHelper, hands rig replies to m_rigCharacters, mirrors the frequency encoders
    /// on the window's frequency labels, tunes them with the mouse wheel, and keeps the window's
    /// place in its WindowTopLeft. Between Stop and Run no command or idle message is sent.
    /// </summary>
    class RigControlHelper<T> : IFrontPanelControls where T : Form, IRigControlHelper
    {
        public delegate void RigCharacters(uint data, byte[] res);
        public RigCharacters m_rigCharacters;
        T m_form;
        MainForm.WindowTopLeft m_wtl;
        FpHelper m_fph;
        bool m_stopped;
        /// <summary>
        /// In Hz; zero until the encoder mirror or a caller sets them.
        /// </summary>
        double m_rx;
        double m_tx;
        /// <summary>
        /// Frequency encoders count in steps of 10 Hz; one wheel notch is one step.
        /// </summary>
        const double HZ_PER_STEP = 10;
        const uint RX_ENCODER = 0;
        const uint TX_ENCODER = 1;

        public RigControlHelper(T form, MainForm.WindowTopLeft wtl, FpHelper fph)
        {
            m_form = form;
            m_wtl = wtl;
            m_fph = fph;
        }

        public void Run()
        {
            m_stopped = false;
        }

        public void Stop()
        {
            m_stopped = true;
        }

        public void SendRigCommand(uint data, byte[] cmd)
        {
            if (!m_stopped)
                m_fph.SendRigCommand(data, cmd);
        }

        public void SendIdle()
        {
            if (!m_stopped)
                m_fph.SendIdle();
        }

        public void SetDriverParameters(string s)
        {
            m_fph.SetDriverParameters(s);
        }

        /// <summary>
        /// Shows the frequency on the RX label, if the window has one, and unless disableNotify
        /// tunes VFO A to it.
        /// </summary>
        public void updateRx(double rx, bool disableNotify = false)
        {
            m_rx = rx;
            if (m_form.lblRxFreq != null)
                m_form.lblRxFreq.Text = (rx / 1000).ToString("0.00");
            if (!disableNotify)
                SendRigCommand(0, Encoding.ASCII.GetBytes(String.Format("FA{0:00000000000};", (long)rx)));
        }

        public void updateTx(double tx, bool disableNotify = false)
        {
            m_tx = tx;
            if (m_form.lblTxFreq != null)
                m_form.lblTxFreq.Text = (tx / 1000).ToString("0.00");
            if (!disableNotify)
                SendRigCommand(0, Encoding.ASCII.GetBytes(String.Format("FB{0:00000000000};", (long)tx)));
        }

        /// <summary>
        /// The wheel tunes only a frequency already known.
        /// </summary>
        public void labelRxFreq_MouseWheel(object sender, MouseEventArgs e)
        {
            if (m_rx > 0)
                updateRx(m_rx + HZ_PER_STEP * e.Delta / SystemInformation.MouseWheelScrollDelta);
        }

        public void labelTxFreq_MouseWheel(object sender, MouseEventArgs e)
        {
            if (m_tx > 0)
                updateTx(m_tx + HZ_PER_STEP * e.Delta / SystemInformation.MouseWheelScrollDelta);
        }

        /// <summary>
        /// A mode button sends its mode when it becomes checked; the split box sends split on or off.
        /// </summary>
        public void OnControlChanged(object sender, EventArgs e)
        {
            if (sender == m_form.cbSplit)
                SendRigCommand(0, Encoding.ASCII.GetBytes(m_form.cbSplit.Checked ? "FT1;" : "FT0;"));
            else if (((RadioButton)sender).Checked)
                SendRigCommand(0, Encoding.ASCII.GetBytes(sender == m_form.rbCW ? "MD3;" : sender == m_form.rbRTTY ? "MD6;" : "MD2;"));
        }

        public void Form_Load(object sender, EventArgs e)
        {
            if (m_wtl.TopLeft.HasValue)
            {
                m_form.StartPosition = FormStartPosition.Manual;
                m_form.Location = m_wtl.TopLeft.Value;
            }
        }

        public void Form_LocationChanged(object sender, EventArgs e)
        {
            if (m_form.WindowState == FormWindowState.Normal)
                m_wtl.TopLeft = m_form.Location;
        }

        public void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form_LocationChanged(sender, e);
            Stop();
        }

        #region IFrontPanelControls Members

        /// <summary>
        /// Encoders 0 and 1 are the RX and TX frequencies, in steps of 10 Hz.
        /// </summary>
        public bool SetEncoderCenter(uint which, uint freq10Hz)
        {
            if (which == RX_ENCODER)
                updateRx(freq10Hz * HZ_PER_STEP, true);
            else if (which == TX_ENCODER)
                updateTx(freq10Hz * HZ_PER_STEP, true);
            return true;
        }

        public void RigCommandResult(uint data, byte[] res)
        {
            if (m_rigCharacters != null)
                m_rigCharacters(data, res);
        }

        public bool PreSetEncoderCenter(uint which, uint freq10Hz) { return true; }
        public void ContinueUpdating() { }
        public void SetRigType(string s) { }
        public bool PressTrellisButton(byte which, byte set) { return false; }
        public bool SetStringObject(byte which, string displayString) { return false; }
        public bool SetTrellisGroup(byte which, ushort mask, ushort displayObjType, ushort objIndex) { return false; }
        public bool SetEncoderMap(byte which, ushort displayObjLowType, ushort displayObjLowIndex, ushort displayObjHighType, ushort displayObjHighIndex, short mult, int lowLimit, int highLimit) { return false; }
        public bool SetDisplayObjects(RadioPanelUsb.DisplayObject[] toDisplay) { return false; }
        public bool ResetDisplayDefaults(string fn) { return false; }
        public bool SetEncoderSwitchState(byte mask) { return false; }

        #endregion
    }
}
