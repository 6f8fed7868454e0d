/*
 * Stand-in for the DevExpress scroll bars (DevExpress.XtraEditors.VScrollBar/HScrollBar) and the
 * tool tip controller (DevExpress.Utils.ToolTipController), on System.Windows.Forms.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout(true);
        }
    }

    public class HScrollBar : System.Windows.Forms.HScrollBar
    {
        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout(true);
        }
    }
}

namespace DevExpress.Utils
{
    /// <summary>Shows a hint beside the mouse pointer, over the control under it.</summary>
    public partial class ToolTipController : Component
    {
        private readonly ToolTip m_ToolTip = new ToolTip();
        private Control m_Control;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>How long a tip stays shown, in milliseconds.</summary>
        public int AutoPopDelay { get; set; } = 5000;

        public bool Rounded { get; set; }

        public bool ShowBeak { get; set; }

        public ToolTipType ToolTipType { get; set; }

        public ToolTipControllerShowEventArgs CreateShowArgs()
        {
            return new ToolTipControllerShowEventArgs { Rounded = Rounded, ShowBeak = ShowBeak, ToolTipType = ToolTipType };
        }

        /// <summary>Shows a tip at a screen point, over the form of the selected control (or the active form).</summary>
        public void ShowHint(ToolTipControllerShowEventArgs args, System.Drawing.Point screenPoint)
        {
            HideHint();
            Form form = (args.SelectedObject as Control)?.FindForm() ?? Form.ActiveForm;
            if (string.IsNullOrEmpty(args.ToolTip) || form == null)
            {
                return;
            }
            m_Control = form;
            m_ToolTip.IsBalloon = args.ShowBeak;
            m_ToolTip.ToolTipTitle = args.Title ?? string.Empty;
            // Only the warning and error icon types are mapped here; any other type, such as
            // information or question, shows no icon in this stub, unlike DevExpress, which draws
            // it. The Rounded and ToolTipType of the args are not used.
            m_ToolTip.ToolTipIcon = args.IconType == ToolTipIconType.Warning ? ToolTipIcon.Warning : args.IconType == ToolTipIconType.Error ? ToolTipIcon.Error : ToolTipIcon.None;
            System.Drawing.Point point = form.PointToClient(screenPoint);
            if (args.AutoHide)
            {
                m_ToolTip.Show(args.ToolTip, form, point, AutoPopDelay);
            }
            else
            {
                m_ToolTip.Show(args.ToolTip, form, point);
            }
        }

        public void ShowHint(string text)
        {
            HideHint();
            Form form = Form.ActiveForm;
            if (string.IsNullOrEmpty(text) || form == null)
            {
                return;
            }
            m_Control = form.GetChildAtPoint(form.PointToClient(Cursor.Position)) ?? form;
            m_ToolTip.Show(text, m_Control, m_Control.PointToClient(Cursor.Position + new System.Drawing.Size(12, 16)));
        }

        public void HideHint()
        {
            if (m_Control != null && !m_Control.IsDisposed)
            {
                m_ToolTip.Hide(m_Control);
            }
            m_Control = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
