using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.Administration.Console
{
    /// <summary>
    /// Opens the Administration Console for the caller's startup options: a window over the
    /// caller's window, in the caller's theme.
    /// </summary>
    public class VACInvoker
    {
        private static VACInvoker s_instance;

        public static VACInvoker GetInstance()
        {
            return s_instance ?? (s_instance = new VACInvoker());
        }

        public void Run(AppStartupOptions options)
        {
            using (var console = new XtraForm { Text = "Administration Console", StartPosition = FormStartPosition.CenterParent, ClientSize = new System.Drawing.Size(640, 480) })
            {
                console.LookAndFeel.SetSkinStyle(options.CurrentTheme);
                console.ShowDialog(options.ParentWindow);
            }
        }
    }
}
