using System.Windows.Forms;

namespace ControlSiteForms
{
    /// <summary>
    /// Base of the rig windows: a wheel turned over one of the window's controls reaches that
    /// control's MouseWheel handlers, even when the focus is on another control.
    /// </summary>
    class MouseWheelHelper : Form, IMessageFilter
    {
        const int WM_MOUSEWHEEL = 0x020A;

        public MouseWheelHelper()
        {
            Application.AddMessageFilter(this);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Application.RemoveMessageFilter(this);
            base.OnFormClosed(e);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_MOUSEWHEEL || !Visible || !Bounds.Contains(MousePosition))
                return false;
            Control c = this;
            Control child;
            while ((child = c.GetChildAtPoint(c.PointToClient(MousePosition))) != null)
                c = child;
            if (c == this || c.Handle == m.HWnd)
                return false;
            Message toChild = Message.Create(c.Handle, m.Msg, m.WParam, m.LParam);
            c.WindowTarget.OnMessage(ref toChild);
            return true;
        }
    }
}
