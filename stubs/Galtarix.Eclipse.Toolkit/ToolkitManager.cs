/*
 * Stand-in for the imaging toolkit's ToolkitManager: process-wide toolkit state (caller, folders,
 * the control whose thread events are raised on, the dialog and message box hooks), the licence
 * and registration check, and the texts of the toolkit's statuses.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Toolkit
{
    public delegate DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

    public static class ToolkitManager
    {
        internal const int StatusSomeFilesFailed = -1;
        internal const int StatusNoPaper = -37;
        internal const int StatusFileNotFound = -1001;
        internal const int StatusUnreadableFile = -1003;
        internal const int StatusUnsupportedOutput = -1005;
        internal const int StatusNoScanner = -1010;
        internal const int StatusBusy = -1011;
        internal const int StatusScanFailed = -1012;

        /// <summary>True when the toolkit runs for a scan console (Condor) rather than a toolkit host.</summary>
        public static bool CondorMode { get; set; }

        public static string CallerId { get; set; }

        /// <summary>The scan console host's settings object, when a host has handed one in.</summary>
        public static Galtarix.CondorCentral.ICondorAll CondorSettings { get; set; }

        /// <summary>The VRS exception traps the host has handed in.</summary>
        public static Galtarix.TrapSettings.TrapSet TrapSettings { get; set; }

        public static string LogFolder { get; set; }

        public static string ApplicationName { get; set; }

        /// <summary>Events are raised on this control's thread, once it has a window.</summary>
        public static Control CurrentControl { get; set; }

        private static string s_ImageFolder;

        /// <summary>Where scanned pages are written; a folder given with Windows separators is taken in this system's form.</summary>
        public static string ImageFolder
        {
            get { return s_ImageFolder; }
            set { s_ImageFolder = value?.Replace('\\', Path.DirectorySeparatorChar); }
        }

        public static string TempImageFolder
        {
            get { return Path.Combine(ImageFolder ?? Path.GetTempPath(), "Temp"); }
        }

        public static Func<SelectScannerManager, Form> CreateSelectScannerDialog { get; set; }

        public static Func<AutoResolveDialogManager, Form> CreateAutoResolveDialog { get; set; }

        /// <summary>Makes the dialog a VRS auto-resolve question is asked in (the interactive viewer hands it in).</summary>
        public static Func<VrsAutoResolveDialogManager, Form> CreateVrsAutoResolveDialog { get; set; }

        public static MessageBoxShow MessageBoxShowMethod { get; set; }

        internal static bool Initialized { get; private set; }

        public static void InitializeToolkit()
        {
            foreach (string folder in new[] { LogFolder, ImageFolder, TempImageFolder })
            {
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
            Initialized = true;
        }

        public static void TerminateToolkit()
        {
            Initialized = false;
        }

        /// <summary>Whether the VRS product is activated; the stand-in has no activation, so never.</summary>
        public static bool VrsActive()
        {
            return false;
        }

        /// <summary>The text shown for an enumeration value: the first name declared for it.</summary>
        public static string GetEnumString(Enum value)
        {
            foreach (System.Reflection.FieldInfo field in value.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                if (Equals(field.GetValue(null), value))
                {
                    return field.Name.Replace('_', ' ');
                }
            }
            return value.ToString();
        }

        /// <summary>
        /// Looks for the toolkit licence and registers the product with it. The stand-in holds no
        /// licence, so nothing is registered and the answer is false: the toolkit runs unlicensed.
        /// </summary>
        public static bool InitializeLicenseAndRegistration()
        {
            return false;
        }

        public static void RaiseEvent(EventHandler handler, object sender, EventArgs args)
        {
            if (handler != null)
            {
                OnUiThread(() => handler(sender, args));
            }
        }

        public static void RaiseEvent<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler != null)
            {
                OnUiThread(() => handler(sender, args));
            }
        }

        /// <summary>Runs the action on CurrentControl's thread when there is one to go to, else here.</summary>
        internal static void OnUiThread(Action action)
        {
            Control control = CurrentControl;
            if (control != null && control.IsHandleCreated && control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        public static string StatusToErrorText(int status)
        {
            switch (status)
            {
                case 0: return "The operation succeeded.";
                case StatusSomeFilesFailed: return "Some of the files could not be read.";
                case StatusNoPaper: return "There is no paper in the scanner: its folder holds no image files.";
                case StatusFileNotFound: return "The file does not exist.";
                case StatusUnreadableFile: return "The file is not an image that can be read.";
                case StatusUnsupportedOutput: return "The output file type is not supported.";
                case StatusNoScanner: return "The scanner was not found.";
                case StatusBusy: return "The scanner is busy.";
                case StatusScanFailed: return "The scan failed.";
                default: return string.Format("Error {0}.", status);
            }
        }
    }

    /// <summary>The toolkit's message box: through the host's MessageBoxShowMethod when it gave one.</summary>
    public static class ToolkitMessageBox
    {
        public static DialogResult Show(string text)
        {
            string caption = ToolkitManager.ApplicationName ?? string.Empty;
            MessageBoxShow show = ToolkitManager.MessageBoxShowMethod;
            return show != null ? show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information)
                : MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
