/*
 * Starts the Windows Forms application with the mdiVArMin main window after setting visual styles
 * and the text-rendering default. Unhandled exceptions from Windows Forms threads and from the
 * application domain go to the log4net logger.
 */
using System;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    static class Program
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Mono draws no text in sunken-border labels with GDI text rendering, so it keeps GDI+.
            Application.SetCompatibleTextRenderingDefault(Type.GetType("Mono.Runtime") != null);
            // Exceptions escaping a Windows Forms event go to this handler, which only logs them.
            Application.ThreadException += new
                System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            // Covers exceptions on any other thread; logging here does not keep the process alive.
            AppDomain.CurrentDomain.UnhandledException +=
                new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Application.Run(new mdiVArMin());
        }
        private static void Application_ThreadException(object sender,
            System.Threading.ThreadExceptionEventArgs e)
        {
            log.Error("Unhandled Exception Thread\n", e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, 
            UnhandledExceptionEventArgs e)
        {
            log.Error("Unhandled Exception\n", e.ExceptionObject as Exception);
        }

    }

}
