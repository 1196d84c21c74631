/*
 * Starts the Windows Forms application with visual styles on and runs FrmView as the main window
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace SelteVio
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmView());
        }
    }
}
