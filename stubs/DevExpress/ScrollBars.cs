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
