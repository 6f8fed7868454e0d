/*
 * A composite check box that pairs an image toggle button with a captioned CheckEdit, kept in step
 * through the single _checked flag. A CheckedChanged from either child routes its state into
 * Checked, which stores it, pushes it to both children and raises CheckedChanged. Tooltip text is
 * written to both children, while GetSuperTip reads only the CheckEdit's. On resize, the button is
 * placed at the left, the CheckEdit fills the rest of the width, and the control takes the
 * button's height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WelraNia.Common;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    [System.ComponentModel.DefaultEvent("CheckedChanged")]
    public class ImageCheck : XtraUserControl
    {
        bool _checked;
        private System.ComponentModel.IContainer components;
        private CheckButton chkBtValue;
        private CheckEdit checkEditValue;

        [Category("Value")]
        [Description("Gets or sets a value indicating whether this is checked.")]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                // This test ends the feedback loop. If a child raises CheckedChanged for the
                // assignments below, its handler calls back here with the same value and stops at
                // this check.
                if (_checked != value)
                {
                    _checked = value;
                    checkEditValue.Checked = value;
                    chkBtValue.Checked = value;
                    OnCheckedChanged();
                }
            }
        }

        public bool AllowFocused
        {
            get { return checkEditValue.Properties.AllowFocused; }
            set { checkEditValue.Properties.AllowFocused = value; }
        }

        public event EventHandler CheckedChanged;

        void OnCheckedChanged()
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, EventArgs.Empty);
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the caption.")]
        [Localizable(true)]
        public string Caption
        {
            get { return checkEditValue.Text; }
            set { checkEditValue.Text = value; }
        }

        [Category("Appeance")]
        [Description("Gets or sets the check image.")]
        public Image CheckImage
        {
            get { return chkBtValue.Image; }
            set { chkBtValue.Image = value; }
        }

        public ImageCheck()
        {
            InitializeComponent();

            // Turns focus on again, since InitializeComponent set AllowFocused to false on the
            // CheckEdit.
            AllowFocused = true;
        }

        private void ImageCheck_Resize(object sender, EventArgs e)
        {
            LayoutControl();
        }

        /// <summary>
        /// At the design sizes, the 22 px button spans 8..30, so the CheckEdit starts at 31 and
        /// takes Width−31 (284 when Width is 315). The CheckEdit's top is (22−18)/2 = 2, which
        /// centres it beside the button, and Height becomes 22.
        /// </summary>
        void LayoutControl()
        {
            chkBtValue.Left = 8;
            checkEditValue.Left = chkBtValue.Right + 1;
            checkEditValue.Width = this.Width - checkEditValue.Left;

            chkBtValue.Top = 0;
            checkEditValue.Top = (chkBtValue.Height - checkEditValue.Height) / 2;
            Height = chkBtValue.Height;
        }

        private void checkEditValue_CheckedChanged(object sender, EventArgs e)
        {
            this.Checked = checkEditValue.Checked;
        }

        private void chkBtValue_CheckedChanged(object sender, EventArgs e)
        {
            // The button was created with AllowFocus false, so the whole control takes focus here
            // instead.
            this.Focus();
            this.Checked = chkBtValue.Checked;
        }

        public void SetTooltipContent(string tooltip)
        {
            TooltipHelper.SetSupertip(chkBtValue, SupertipType.kContent, tooltip);
            TooltipHelper.SetSupertip(checkEditValue, SupertipType.kContent, tooltip);

        }
        public void SetTooltipTail(string tooltip)
        {
            TooltipHelper.SetSupertip(chkBtValue, SupertipType.kTail, tooltip);
            TooltipHelper.SetSupertip(checkEditValue, SupertipType.kTail, tooltip);
        }

        /// <summary>
        /// Returns only the CheckEdit's supertip; the setters above give both children the same
        /// text.
        /// </summary>
        public SuperToolTip GetSuperTip()
        {
            return checkEditValue.SuperTip;
        }

        protected override void Dispose(bool disposing)
        {
            this.Resize -= new EventHandler(ImageCheck_Resize);
            checkEditValue.CheckedChanged -= new EventHandler(checkEditValue_CheckedChanged);
            chkBtValue.CheckedChanged -= new EventHandler(chkBtValue_CheckedChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkBtValue = new CheckButton();
            this.checkEditValue = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkBtValue
            // 
            this.chkBtValue.AllowFocus = false;
            this.chkBtValue.Anchor = AnchorStyles.None;
            this.chkBtValue.Appearance.BackColor = Color.Transparent;
            this.chkBtValue.Appearance.Options.UseBackColor = true;
            this.chkBtValue.ButtonStyle = BorderStyles.UltraFlat;
            this.chkBtValue.Image = WelraNia.UI.Common.ImageResources.Color.color_background_to_white_16x16;
            this.chkBtValue.ImageLocation = ImageLocation.MiddleCenter;
            this.chkBtValue.Location = new Point(-1, 1);
            this.chkBtValue.Name = "chkBtValue";
            this.chkBtValue.Size = new Size(22, 22);
            this.chkBtValue.TabIndex = 20;
            this.chkBtValue.CheckedChanged += new EventHandler(this.chkBtValue_CheckedChanged);
            // 
            // checkEditValue
            // 
            this.checkEditValue.Anchor = AnchorStyles.None;
            this.checkEditValue.Location = new Point(19, 3);
            this.checkEditValue.Name = "checkEditValue";
            this.checkEditValue.Properties.AllowFocused = false;
            this.checkEditValue.Properties.Caption = "Image Check";
            this.checkEditValue.Properties.CheckStyle = CheckStyles.Style15;
            this.checkEditValue.Size = new Size(186, 18);
            this.checkEditValue.TabIndex = 19;
            this.checkEditValue.CheckedChanged += new EventHandler(this.checkEditValue_CheckedChanged);
            // 
            // ImageCheck
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkBtValue);
            this.Controls.Add(this.checkEditValue);
            this.DoubleBuffered = true;
            this.Name = "ImageCheck";
            this.Size = new Size(315, 47);
            this.Resize += new EventHandler(this.ImageCheck_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValue.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
