/*
 * Entry point: sets up visual styles and the text rendering default, registers the library
 * exception handler before any form exists, then runs the message loop on the main window until it
 * closes.
 */
using System;
using System.Windows.Forms;
using SatsuMemoLib;

namespace SatsuMemo
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new CExceptionHandler().RegisterHandler();
            Application.Run(new frmMain());
        }
    }
}
