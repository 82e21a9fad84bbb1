/*
 * Starts the Windows Forms message loop on a single-threaded apartment thread, with visual styles
 * on, and shows the plugin test form until it closes.
 */
using System;
using System.Windows.Forms;

namespace SolneDor.VcaApiPluginTest
{
    public static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TestForm());
        }
    	
    }
}
