// Stand-in for MFC's hosting of a Windows Forms control: the native control site and the events helper that holds the control.
internal struct CWinFormsControlSite { }

internal class CWinFormsEventsHelper
{
    internal System.Windows.Forms.Control m_pControl;

    internal CWinFormsEventsHelper(System.Windows.Forms.Control control)
    {
        m_pControl = control;
    }
}
