using System.Windows.Forms;

/// <summary>
/// Receives the mouse clicks on a hosted chart and hands them to the form that hosts it, which
/// subscribes to Clicked.
/// </summary>
internal class FormClickHandler
{
    internal event MouseEventHandler Clicked;

    internal void MouseClick(object sender, MouseEventArgs e)
    {
        Clicked?.Invoke(sender, e);
    }
}
