using System;
using System.Windows.Forms;

namespace TestTrueDBApp
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación: abre la lista de bancos.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new BanksListForm());
        }
    }
}
