/*
 * Sets up NLog logging and process-wide crash handling. InitLogger can open the first logging rule
 * to every level when Ctrl is held, stores the class logger in the static log field, and hooks
 * both the AppDomain and the WinForms thread exception events. Both handlers lead to
 * HandleUnhandledException, which logs the failure, attaches a desktop CSV log to a CrashRpt
 * report and ends the process. InitLogger must run before either handler fires or
 * IsDebugLogEnabled is called, since both use log.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace TalvoVik
{
    class Logger
    {
        public Logger() { }

        //CrashRpt Variables
        static UInt32 lpState;
        /// <summary>
        /// Install returns the state value kept in lpState, which AddFile and GenerateErrorReport
        /// take afterwards.
        /// </summary>
        [DllImport("CrashRpt.dll", SetLastError = true)]
        private static extern uint Install(UInt32 pfn, String lpTo, String lpSubject);

        [DllImport("CrashRpt.dll", SetLastError = true)]
        private static extern void GenerateErrorReport(UInt32 lpState, UInt32 p2pExInfo);

        //Include additional log file
        [DllImport("CrashRpt.dll", SetLastError = true)]
        private static extern void AddFile(UInt32 lpState, String lpFile, String lpDesc);

        //Remove handle
        [DllImport("CrashRpt.dll", SetLastError = true)]
        private static extern void Uninstall(UInt32 lpState);

        public static void InitLogger()
        {
            //Debug only**********************
            try
            {
                // ModifierKeys is read once, when InitLogger runs, so Ctrl must be held at
                // start-up; if the configuration or its first rule is missing, the exception is
                // swallowed and the configured levels stay as they were.
                if (Control.ModifierKeys == Keys.Control)
                {
                    NLog.LogManager.Configuration.LoggingRules[0].EnableLoggingForLevel(NLog.LogLevel.Warn);
                    NLog.LogManager.Configuration.LoggingRules[0].EnableLoggingForLevel(NLog.LogLevel.Fatal);
                    // Turning on Trace here is what later makes IsDebugLogEnabled return true.
                    NLog.LogManager.Configuration.LoggingRules[0].EnableLoggingForLevel(NLog.LogLevel.Trace);
                    NLog.LogManager.Configuration.LoggingRules[0].EnableLoggingForLevel(NLog.LogLevel.Info);
                    NLog.LogManager.Configuration.LoggingRules[0].EnableLoggingForLevel(NLog.LogLevel.Error);
                    NLog.LogManager.Configuration.LoggingRules[0].EnableLoggingForLevel(NLog.LogLevel.Debug);
                }
            }
            catch(Exception) { }

            //Debug only**********************
            log = NLog.LogManager.GetCurrentClassLogger();

            //Set handler for unhandled exceptions
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            // Exceptions on the WinForms message loop arrive here, and exceptions on other threads
            // reach the AppDomain event.
            Application.ThreadException += OnGuiUnhandedException;
        }
        
        public static NLog.Logger log;

        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleUnhandledException(e.ExceptionObject);
        }

        static void OnGuiUnhandedException(object sender, ThreadExceptionEventArgs e)
        {
            HandleUnhandledException(e.Exception);
        }
        /// <summary>
        /// ExceptionObject is typed as object and need not be an Exception, hence the as cast and
        /// the separate null branch.
        /// </summary>
        public static void HandleUnhandledException(object e)
        {
            Exception ex = e as Exception;
            if (ex != null) { log.FatalException("UNHANDLED EXCEPTION", ex); }
            else { log.Fatal("UNHANDLED EXCEPTION = null"); }

            //http://sourceforge.net/apps/mediawiki/crashrpt/index.php?title=Configuring_CrashRpt
            lpState = Install(0, "SMTP:crash-reports@vendor.example", "mDesktop debug logex information");
            // The report attaches mDesktop_log.csv from the current user's desktop folder; the
            // path is built by joining strings with a backslash.
            String path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\mDesktop_log.csv";
            AddFile(lpState, path, "mDesktop debug log");
            GenerateErrorReport(lpState, 0);
            // Exit code 1 tells a crash apart from a normal shutdown; nothing after this line
            // runs, so logging and the report must finish first.
            Environment.Exit(1);
        }

        public static Boolean IsDebugLogEnabled()
        {
            // Throws a NullReferenceException if called before InitLogger has set log.
            return log.IsTraceEnabled;
        }
    }
}
