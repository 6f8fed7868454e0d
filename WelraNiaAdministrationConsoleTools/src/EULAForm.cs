/*
 * Builds a dialog that shows the licence text from the resources, read-only in a vertically
 * scrolling box above a Close button, centred on its parent.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelraNia.Administration.Console.Tools.Properties;

namespace WelraNia.Administration.Console.Tools
{
    /// <summary>Shows the end-user licence agreement.</summary>
    public class EULAForm : XtraForm
    {
        public EULAForm()
        {
            Text = Resources.Caption_EULA;
            ClientSize = new System.Drawing.Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            var close = new SimpleButton { Text = Resources.ButtonText_Close, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            close.Click += (s, e) => Close();
            var text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = Resources.EULA };
            // Docking lays out the controls added last first, so the button added after the text
            // box takes the bottom strip and the text box fills what is left.
            Controls.Add(text);
            Controls.Add(close);
            AcceptButton = close;
        }
    }
}
