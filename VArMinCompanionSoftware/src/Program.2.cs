/*
 * Starts the Windows Forms application with an mdiVArMin form as its main window, after routing
 * exceptions that escape UI-thread handlers or any other thread to log4net error entries.
 */
using log4net;
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

namespace VAr_Min_Companion_Software
{
    static class Program
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        [STAThread]
        static void Main()
        {
            // Handlers are attached before Application.Run so exceptions raised while the first
            // form is built are logged too.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mdiVArMin());
        }
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            log.Error("Unhandled Exception Thread\n", e.Exception);
        }
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            log.Error("Unhandled Exception\n", e.ExceptionObject as Exception);
        }
    }
}
