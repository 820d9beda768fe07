using System.Windows.Forms;

internal class FormClickHandler
{
    internal void MouseClick(object sender, MouseEventArgs e)
    {
    }
}
