/*
 * Enables visual styles and GDI text rendering before any window exists, as required, then runs
 * the message loop until the main form closes.
 */
using System;
using System.Windows.Forms;

namespace ST4030A_DEMO_APP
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
            Application.Run(new FormMain());
        }
    }
}
