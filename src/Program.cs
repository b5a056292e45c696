using System;
using System.Windows.Forms;

namespace _001_SQLBK
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application: the Config window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ConfigForm());
        }
    }
}
