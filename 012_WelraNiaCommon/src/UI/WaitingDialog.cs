/*
 * Shows a fixed-size progress window whose visible controls and height are rebuilt by LayoutForm
 * each time DialogStyle or ControlAlignment is assigned. Its public update and close methods may
 * be called from any thread, because each one passes itself to the UI thread with a blocking
 * Invoke before it touches a control. The _validCloseRequest flag is shared by Close, the Cancel
 * click and the FormClosing handler, and only those two paths let a user-initiated close through.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraNia.Common.UI
{
    public sealed class WaitingDialog : DevExpress.XtraEditors.XtraForm
    {
        #region Properties

        /// <summary>
        /// Stays false until Close or the Cancel click runs, and nothing resets it. While it is
        /// false, OnDialogClosing rejects every close reported as UserClosing, such as the
        /// title-bar button or Alt+F4.
        /// </summary>
        private bool _validCloseRequest;

        private DialogStyle _dialogStyle;
        private ControlAlignment _controlAlignment;
        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.MarqueeProgressBarControl mqBar;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.LabelControl lbDescription1;
        private DevExpress.XtraEditors.ProgressBarControl pgBar1;
        private DevExpress.XtraEditors.LabelControl lbDescription2;
        private DevExpress.XtraEditors.ProgressBarControl pgBar2;

        public event EventHandler<ButtonClickedEventArgs> ButtonClicked;

        /// <summary>
        /// Raises ButtonClicked on the caller's thread; with no subscribers the click is dropped.
        /// </summary>
        public void OnButtonClicked(WaitingDialogButtons button)
        {
            if (ButtonClicked != null)
                ButtonClicked(this, new ButtonClickedEventArgs(button));
        }

        public DialogStyle DialogStyle 
        { 
            get => _dialogStyle;
            // The field is stored before LayoutForm runs because the layout reads the style back
            // through the getter.
            set
            {
                _dialogStyle = value;
                LayoutForm();
            }
        }

        public ControlAlignment ControlAlignment 
        { 
            get=>_controlAlignment;
            set
            {
                _controlAlignment=value;
                LayoutForm();
            }
        }

        /// <summary>
        /// Attaches the closing guard here, so every instance blocks user closes whichever
        /// constructor builds it.
        /// </summary>
        internal WaitingDialog()
        {
            InitializeComponent();

            FormClosing += OnDialogClosing;
        }

        /// <summary>
        /// Assigning DialogStyle runs the first LayoutForm, which sizes the window before it is
        /// shown.
        /// </summary>
        public WaitingDialog(string appTitle, DialogStyle dialogStyle) : this()
        {
            Text = appTitle;
            DialogStyle = dialogStyle;
        }

        /// <summary>
        /// Hides Form.Close with new, so the flag is set only when the call goes through a
        /// WaitingDialog reference. A programmatic Form.Close also reports UserClosing, so without
        /// the flag OnDialogClosing would cancel it.
        /// </summary>
        public new void Close()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Close));
                return;
            }
            _validCloseRequest = true;

            base.Close();
        }

        public void UpdateProgress1(double value1)
        {
            // Marquee styles show no determinate bars, so the value is discarded.
            if (DialogStyle == DialogStyle.MarqueeOnly || DialogStyle == DialogStyle.MarqueePlusButtons)
                return;

            UpdateProgressBar(pgBar1, value1);
        }

        public void UpdateProgress2(double value2)
        {

            if (DialogStyle == DialogStyle.MarqueeOnly || DialogStyle == DialogStyle.MarqueePlusButtons)
                return;


            UpdateProgressBar(pgBar2, value2);
        }

        public void SetText1(string text)
        {
            SetText(lbDescription1, text);
        }

        public void SetText2(string text)
        {
            // Only TwoProgressBar shows the second label, so in other styles the text is dropped.
            if (DialogStyle != DialogStyle.TwoProgressBar)
                return;

            SetText(lbDescription2, text);
        }

        private delegate void SetTextInvoker(DevExpress.XtraEditors.LabelControl control, string text);
        /// <summary>
        /// Off the UI thread it re-enters itself through Invoke, and the worker resumes only after
        /// the label has changed.
        /// </summary>
        private void SetText(DevExpress.XtraEditors.LabelControl labelControl, string text)
        {
            if (InvokeRequired)
            {
                Invoke(new SetTextInvoker(SetText), labelControl, text);
                return;
            }

            labelControl.Text = text;
        }

        private delegate void UpdateProgressBarInvoker(DevExpress.XtraEditors.ProgressBarControl pgBar, double value);
        private void UpdateProgressBar(DevExpress.XtraEditors.ProgressBarControl pgBar, double value)
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateProgressBarInvoker(UpdateProgressBar), pgBar, value);
                return;
            }


            pgBar.EditValue = value;
        }

        /// <summary>
        /// Only UserClosing is filtered, so a close with any other reason is never blocked.
        /// </summary>
        private void OnDialogClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing
                && !_validCloseRequest)
            {
                e.Cancel = true;
            }
        }

        private void LayoutForm()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(LayoutForm));
                return;
            }


            // Clears the previous style's fixed limits, which would otherwise stop ClientSize from
            // changing.
            MaximumSize = Size.Empty;
            MinimumSize = Size.Empty;

            switch (DialogStyle)
            {
                case DialogStyle.MarqueeOnly:


                    lbDescription1.Visible=true;
                    lbDescription2.Visible = false;

                    mqBar.Visible = true;
                    pgBar1.Visible = false;
                    pgBar2.Visible = false;

                    btCancel.Visible = false;

                    // mqBar.Top is reused as the bottom margin. For example, a Top of 12 and a
                    // Bottom of 50 give a client height of 62.
                    ClientSize = new Size(ClientSize.Width, mqBar.Bottom + mqBar.Top);

                    break;
                case DialogStyle.MarqueePlusButtons:

                    lbDescription1.Visible = true;
                    lbDescription2.Visible = false;

                    mqBar.Visible = true;
                    pgBar1.Visible = false;
                    pgBar2.Visible = false;

                    btCancel.Visible = true;
                    // lbDescription1.Top serves as the standard gap. With the bar's bottom at 50
                    // and a gap of 12, the button's top is 62 and the client area ends 12 pixels
                    // below the button.
                    btCancel.Top = mqBar.Bottom + lbDescription1.Top;

                    ClientSize = new Size(ClientSize.Width, btCancel.Bottom + lbDescription1.Top);

                    break;

                case DialogStyle.ProgressBar:

                    lbDescription1.Visible = true;
                    lbDescription2.Visible = false;

                    mqBar.Visible = false;
                    pgBar1.Visible = true;
                    pgBar2.Visible = false;

                    btCancel.Visible = true;
                    btCancel.Top = pgBar1.Bottom + lbDescription1.Top;


                    ClientSize = new Size(ClientSize.Width, btCancel.Bottom + lbDescription1.Top);


                    break;

                case DialogStyle.TwoProgressBar:

                    lbDescription1.Visible = true;
                    lbDescription2.Visible = true;

                    mqBar.Visible = false;
                    pgBar1.Visible = true;
                    pgBar2.Visible = true;

                    btCancel.Visible = true;
                    btCancel.Top = pgBar2.Bottom + lbDescription1.Top;


                    ClientSize = new Size(ClientSize.Width, btCancel.Bottom + lbDescription1.Top);


                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Pinning both limits to the new outer size keeps the window at that size in every
            // style.
            MaximumSize = Size;
            MinimumSize = Size;

            // The bars span the client width minus mqBar.Left on each side, so a 400-pixel client
            // with Left 12 gives bars 376 wide.
            mqBar.Width = ClientSize.Width - (mqBar.Left * 2);
            pgBar1.Width = mqBar.Width;
            pgBar2.Width = mqBar.Width;

            if (ControlAlignment == ControlAlignment.LeftRight)
            {
                lbDescription1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                lbDescription2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                btCancel.Left = mqBar.Right - (btCancel.Width);
            }
            else
            {
                lbDescription1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                lbDescription2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

                // Integer division centres the button: Left 12, bar width 376 and button width 75
                // give 12 + 150 = 162.
                btCancel.Left = mqBar.Left + ((mqBar.Width - btCancel.Width) / 2);
            }

        }
        /// <summary>
        /// Sets the flag first so a close that follows the click is let through. Disabling the
        /// button stops a second Cancel notification.
        /// </summary>
        private void ButtonCancelClick(object sender, EventArgs e)
        {
            _validCloseRequest = true;
            btCancel.Enabled = false;

            OnButtonClicked(WaitingDialogButtons.Cancel);
        }

        protected override void Dispose(bool disposing)
        {
            btCancel.Click -= ButtonCancelClick;

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control positions and sizes come from resources. LayoutForm uses mqBar.Left and
        /// lbDescription1.Top as its margins, so changing them reshapes every style.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitingDialog));
            mqBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            btCancel = new DevExpress.XtraEditors.SimpleButton();
            lbDescription1 = new DevExpress.XtraEditors.LabelControl();
            pgBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            lbDescription2 = new DevExpress.XtraEditors.LabelControl();
            pgBar2 = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)mqBar.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pgBar1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pgBar2.Properties).BeginInit();
            SuspendLayout();
            // 
            // mqBar
            // 
            resources.ApplyResources(mqBar, "mqBar");
            mqBar.Name = "mqBar";
            mqBar.Properties.MarqueeAnimationSpeed = 50;
            // 
            // btCancel
            // 
            btCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btCancel, "btCancel");
            btCancel.Name = "btCancel";
            btCancel.Click += ButtonCancelClick;
            // 
            // lbDescription1
            // 
            lbDescription1.AllowHtmlString = true;
            resources.ApplyResources(lbDescription1, "lbDescription1");
            lbDescription1.Name = "lbDescription1";
            // 
            // pgBar1
            // 
            resources.ApplyResources(pgBar1, "pgBar1");
            pgBar1.Name = "pgBar1";
            // 
            // lbDescription2
            // 
            resources.ApplyResources(lbDescription2, "lbDescription2");
            lbDescription2.Name = "lbDescription2";
            // 
            // pgBar2
            // 
            resources.ApplyResources(pgBar2, "pgBar2");
            pgBar2.Name = "pgBar2";
            // 
            // WaitingDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lbDescription2);
            Controls.Add(pgBar2);
            Controls.Add(lbDescription1);
            Controls.Add(btCancel);
            Controls.Add(mqBar);
            Controls.Add(pgBar1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WaitingDialog";
            ((System.ComponentModel.ISupportInitialize)mqBar.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pgBar1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pgBar2.Properties).EndInit();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Tells ButtonClicked subscribers which button was pressed; the value is fixed at
    /// construction.
    /// </summary>
    public class ButtonClickedEventArgs : EventArgs
    {
        public WaitingDialogButtons Button { get; private set; }

        public ButtonClickedEventArgs(WaitingDialogButtons button)
        {
            Button = button;
        }
    }

}
