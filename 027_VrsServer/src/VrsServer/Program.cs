/*
 * Starts the helper process. It reads the parent's process id, optional switches and the queue
 * address from the command line, opens a log file (appending if it exists), and hands all of these
 * to Server, whose Run blocks until the server stops. Every failure path shows a message box and
 * returns exit code 1, and a normal finish returns 0. The log writer is shared with Server and
 * with the exception handlers, and the finally block closes it however Main leaves.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;

namespace VrsServer
{
	/// <summary>
	/// This class is the entry point for the VRS Server application.  It parses the arguments from the command line.
	/// 
	/// If "/show" is selected then the server will run as a stand alone win32 application.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Null until Main opens the log and again after CloseLog, so the handlers check it before
		/// writing.
		/// </summary>
		private static StreamWriter m_errorLogStream = null;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		/// <param name="args"></param>
		[STAThread]
		private static int Main(string[] args)
		{
			int result;

			// Resource strings are then looked up for the user's formatting culture rather than
			// the installed UI language.
			Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);
			Application.ThreadException += new ThreadExceptionEventHandler(ThreadExceptionHandler);

			try
			{
                Application.SetCompatibleTextRenderingDefault(false);

				bool bShow = false;
				string logDir = String.Empty;
				string logFilename = String.Empty;
				string callerId = String.Empty;

                // args[0] is the ParentProcessID
				int nParentProcessID = int.Parse(args[0]);

                // args[1] starts the switches; the first argument after them is the process url for the remoting.
				int i = 1;
				// Switches are read until the first argument without a leading slash, and i is
				// left pointing at the queue address; a missing or non-numeric args[0] has already
				// thrown and is reported by the catch below.
				for ( ; i < args.Length ; i++)
				{
					string arg = args[i];

					if (!arg.StartsWith("/"))
						break;

					// "/show" must match exactly, while "/id" and "/log" are prefixes whose
					// remainder is the value, e.g. "/idScan2" gives the caller id "Scan2".
					if (arg == "/show")
					{
						bShow = true;
					}
					else if (arg.StartsWith("/id"))
					{
						callerId = arg.Substring(3);
					}
					else if (arg.StartsWith( "/log" ) )
					{
						logDir = arg.Substring(4);
						// With "/logD:\Logs" and process id 4120 the file is
						// D:\Logs\VrsServer4120.log, so each server process writes its own file.
						logFilename = logDir + "\\VrsServer" + Process.GetCurrentProcess().Id.ToString() + ".log";
					}
					else
					{
						// Any other slash-prefixed argument stops start-up before a log is opened.
						MessageBox.Show(String.Format(Resources.UnknownOptionError, arg), Resources.VrsServerErrorCaption);
						result = 1;
						return result;
					}
				}

				// If no directory specified we will set a default location and name
				if (String.IsNullOrEmpty(logDir))
				{
					// Also used when "/log" was given with nothing after it.
					logDir = Application.CommonAppDataPath + "\\VrsServer";
					logFilename = logDir + "\\VrsServer" + Process.GetCurrentProcess().Id.ToString() + ".log";
				}

				if (!Directory.Exists(logDir))
					Directory.CreateDirectory(logDir);

				m_errorLogStream = File.Exists(logFilename) ? File.AppendText(logFilename) : File.CreateText(logFilename);

				// True when the switches used up every argument, leaving no queue address.
				if (args.Length < i + 1)
				{
					MessageBox.Show(Resources.MissingVrsQueueRemoteException, Resources.VrsServerErrorCaption);
					result = 1;
					return result;
				}

				string vrsQueueURL = args[i];

                // Server receives the same writer and closes it in TerminateServer, so the log may
                // already be closed by the time CloseLog runs.
                Server server = new Server(nParentProcessID, vrsQueueURL , bShow, m_errorLogStream, callerId);
				server.Run();
				result = 0;
				return result;
			}
			catch (Exception exc)
			{
				// HandleException has closed the log already, so the finally block finds nothing
				// left to close.
				HandleException(exc);
				result = 1;
				return result;
			}
			finally
			{
				CloseLog();
			}
		}

		private static void CloseLog()
		{
			if (m_errorLogStream != null)
			{
				m_errorLogStream.Close();
				m_errorLogStream = null;
			}
		}

		/// <summary>
		/// Handle unhandled exceptions (life saving boat for the helm's man)
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
		{
			HandleException((Exception)e.ExceptionObject);
		}

		/// <summary>
		/// Handle unhandled exceptions in threads that have a Windows message loop.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Event arguments.</param>
		static void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
		{
			HandleException(e.Exception);
		}

		/// <summary>
		/// Handle unhandled exceptions by informing the end user, logging the error, and closing the log.
		/// </summary>
		/// <param name="exc">The unhandled exception</param>
		static void HandleException(Exception exc)
		{
			// This is the best we can do, localization-wise, since we don't know what state we are in.
			string msg = String.Format(Resources.VrsServerUnhandledException, exc.GetType().Name, exc.Message)
				+ "\n\n" + exc.StackTrace;

			MessageBox.Show(msg, Resources.VrsServerErrorCaption);

			if (m_errorLogStream != null)
			{
				m_errorLogStream.Write(msg);
			}

			// After the first handled exception the log is closed, and later exceptions reach only
			// the message box.
			CloseLog();
		}
	}
}
