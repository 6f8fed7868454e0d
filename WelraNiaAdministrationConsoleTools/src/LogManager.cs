/*
 * Sends the console's log lines to the shared utilities log at the application level, through one
 * lazily created LogManager instance. The format and exception overloads each build one string and
 * pass it to Log(string). VacUtility adds method tracing on top, writing "Enter " or "Exit "
 * before a method name that it is given or reads from the calling stack frame.
 */
using System;
using UtilitiesLog = WelraNia.UI.Common.Utilities;

namespace WelraNia.Administration.Console.Tools
{
    /// <summary>
    /// The console's log: writes to the shared log of the utilities (which the console initializes)
    /// at the application level.
    /// </summary>
    public class LogManager
    {
        private static LogManager s_Instance;

        public static LogManager GetInstance()
        {
            return s_Instance ?? (s_Instance = new LogManager());
        }

        public void Log(string message)
        {
            UtilitiesLog.LogManager.GetInstance().Log(this, message, UtilitiesLog.LogLevel.Application);
        }

        public void Log(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public void Log(string message, Exception exception)
        {
            // Only the exception's Message is logged: ("Save failed", an exception with message
            // "Access denied") gives "Save failed: Access denied", with no stack trace.
            Log(string.Format("{0}: {1}", message, exception.Message));
        }
    }

    /// <summary>Method tracing of the console's panels, in the console's log.</summary>
    public static class VacUtility
    {
        public static void AdminLogMethodEnter()
        {
            // StackFrame(1) is the caller of this helper, so the line names the panel method that
            // called AdminLogMethodEnter, not AdminLogMethodEnter itself.
            LogManager.GetInstance().Log("Enter " + new System.Diagnostics.StackFrame(1).GetMethod().Name);
        }

        public static void AdminLog(string format, params object[] args)
        {
            LogManager.GetInstance().Log(format, args);
        }

        public static void AdminLogMethodExit()
        {
            LogManager.GetInstance().Log("Exit " + new System.Diagnostics.StackFrame(1).GetMethod().Name);
        }

        public static void AdminLogMethodEnter(string method)
        {
            LogManager.GetInstance().Log("Enter " + method);
        }

        public static void AdminLogMethodExit(string method)
        {
            LogManager.GetInstance().Log("Exit " + method);
        }
    }
}
