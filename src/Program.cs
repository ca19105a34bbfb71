using System;
using System.Windows.Forms;
using SELRAZO.Formularios;

namespace SELRAZO
{
    static class Program
    {
        /// <summary>
        /// The start: runs the login, which checks the licence before anything else.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new drarolorLogin());
        }
    }
}
