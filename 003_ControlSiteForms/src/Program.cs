using System;
using System.Windows.Forms;

namespace ControlSiteForms
{
    static class Program
    {
        /// <summary>
        /// Arguments address=... and port=... name the station to connect to.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
