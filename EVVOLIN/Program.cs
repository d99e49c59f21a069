/*
 * Enables visual styles, sets new controls to draw text with TextRenderer, and runs Form1 as the
 * main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace EVVOLIN
{
    static class Program
    {
        /// <summary>
        /// The start: runs Form1.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
