/*
 * Starts the app with visual styles on and GDI text rendering as the default, then runs the
 * message loop until FormMain closes.
 */
using System;
using System.Windows.Forms;

namespace TelopNewsReader {
    /// <summary>
    /// アプリケーションの開始
    /// </summary>
    static class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
