/*
 * Starts the Windows Forms app by setting visual styles and text rendering, then runs the
 * converter's main form; two helpers return fixed booleans.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Runtime.CompilerServices;

namespace Bootstrap
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks on the message loop until the main form closes.
            Application.Run(new PDF_to_JPG_Converter.frmMain());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
    }
}
