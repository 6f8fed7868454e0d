/*
 * Places a single-image viewer in a user control and wires it to custom horizontal and vertical
 * scroll bars and a scroll bar manager. The constructor runs InitializeComponent. The public
 * properties expose the viewer, its image viewer and a separate DevExpress vertical scroll bar.
 */
namespace WelraNia.UI.SingleImageManagerFS
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using WelraNia.UI.Common.SingleImageViewer;
    using WelraNia.UI.Common.SingleImageViewer.Common;

    using DevExpress.XtraEditors;
    using WelraNia.Common;

    public class GaltarixVSFSSIV : XtraUserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Added to the control but hidden and never assigned to the viewer; the viewer scrolls
        /// with vScrollbarEx1 and hScrollbarEx1.
        /// </summary>
        private DevExpress.XtraEditors.VScrollBar vScrollBar;
        private SingleImageViewer singleImageViewer;
        private HScrollbarEx hScrollbarEx1;
        private VScrollbarEx vScrollbarEx1;
        private ScrollBarManager scrollBarManager1;

        #region Public Properties

        public SingleImageViewer SingleImageViewer
        {
            get { return this.singleImageViewer; }
        }
        
        public ViewerControl ImageViewer
        {
            get { return this.singleImageViewer.ImageViewer; }
        }

        public DevExpress.XtraEditors.VScrollBar VScrollBar
        {
            get { return this.vScrollBar; }
        }

        #endregion Public Properties
        public GaltarixVSFSSIV()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The viewer and scrollBarManager1 refer to each other. The manager gets the viewer as its
        /// scrollable container. The viewer gets the manager and the two Ex scroll bars, which are
        /// also its child controls, docked right and bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.vScrollBar = new DevExpress.XtraEditors.VScrollBar();
            this.scrollBarManager1 = new ScrollBarManager();
            this.singleImageViewer = new SingleImageViewer();
            this.vScrollbarEx1 = new VScrollbarEx();
            this.hScrollbarEx1 = new HScrollbarEx();
            this.singleImageViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // vScrollBar
            // 
            this.vScrollBar.Location = new System.Drawing.Point(525, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(17, 447);
            this.vScrollBar.TabIndex = 2;
            this.vScrollBar.Visible = false;
            // 
            // scrollBarManager1
            // 
            this.scrollBarManager1.ScrollableContainer = this.singleImageViewer;
            // 
            // singleImageViewer
            // 
            this.singleImageViewer.AutoScroll = true;
            this.singleImageViewer.BandingMode = eBandingMode.None;
            this.singleImageViewer.ContainerHeight = 447;
            this.singleImageViewer.ContainerWidth = 542;
            this.singleImageViewer.Controls.Add(this.vScrollbarEx1);
            this.singleImageViewer.Controls.Add(this.hScrollbarEx1);
            this.singleImageViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleImageViewer.HScrollBar = this.hScrollbarEx1;
            this.singleImageViewer.LastBandingMode = eBandingMode.None;
            this.singleImageViewer.Loaded = false;
            this.singleImageViewer.Location = new System.Drawing.Point(0, 0);
            this.singleImageViewer.Name = "singleImageViewer";
            this.singleImageViewer.OptionsAppearance.TitleActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(176)))), ((int)(((byte)(80)))));
            this.singleImageViewer.OptionsAppearance.TitleActiveBackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
            this.singleImageViewer.OptionsAppearance.TitleBackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
            this.singleImageViewer.OptionsAppearance.TitleCaptionColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.singleImageViewer.OptionsAppearance.TitleCaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.singleImageViewer.OptionsAppearance.TitleInactiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(176)))), ((int)(((byte)(80)))));
            this.singleImageViewer.OptionsAppearance.TitleInactiveBackColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
            this.singleImageViewer.OptionsAppearance.ViewerBackColor = System.Drawing.Color.LightSteelBlue;
            this.singleImageViewer.OptionsAppearance.ViewerNotificationBackColor = System.Drawing.Color.LightSteelBlue;
            this.singleImageViewer.OptionsBehavior.AllowPan = false;
            this.singleImageViewer.OptionsZoom.ZoomSteps.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100",
            "150",
            "200",
            "250",
            "300",
            "400",
            "500",
            "600",
            "700",
            "800"});
            this.singleImageViewer.RestrictUpdateZoomMode = true;
            this.singleImageViewer.ScrollBarManager = this.scrollBarManager1;
            this.singleImageViewer.ShowGrid = false;
            this.singleImageViewer.Size = new System.Drawing.Size(542, 447);
            this.singleImageViewer.TabIndex = 3;
            this.singleImageViewer.UseHScroll = true;
            this.singleImageViewer.UseVScroll = true;
            this.singleImageViewer.ViewerToolbar = null;
            this.singleImageViewer.ViewMode = VRSViewMode.SingleImage;
            this.singleImageViewer.VScrollBar = this.vScrollbarEx1;
            this.singleImageViewer.ZoomMode = ZoomMode.None;
            this.singleImageViewer.ZoomScale = 100;
            // 
            // vScrollbarEx1
            // 
            this.vScrollbarEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollbarEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollbarEx1.Function = ScrollingFunction.Fast;
            this.vScrollbarEx1.LargeChange = 10;
            this.vScrollbarEx1.Location = new System.Drawing.Point(522, 0);
            this.vScrollbarEx1.Max = 0;
            this.vScrollbarEx1.Maximum = 0;
            this.vScrollbarEx1.Min = 0;
            this.vScrollbarEx1.Minimum = 0;
            this.vScrollbarEx1.Name = "vScrollbarEx1";
            this.vScrollbarEx1.ShowDocButtons = false;
            this.vScrollbarEx1.ShowGotoButtons = false;
            this.vScrollbarEx1.ShowJumpButton = false;
            this.vScrollbarEx1.Size = new System.Drawing.Size(18, 430);
            this.vScrollbarEx1.SmallChange = 1;
            this.vScrollbarEx1.TabIndex = 5;
            this.vScrollbarEx1.Value = 0;
            // 
            // hScrollbarEx1
            // 
            this.hScrollbarEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollbarEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollbarEx1.Function = ScrollingFunction.Fast;
            this.hScrollbarEx1.Location = new System.Drawing.Point(0, 429);
            this.hScrollbarEx1.Name = "hScrollbarEx1";
            this.hScrollbarEx1.Size = new System.Drawing.Size(522, 18);
            this.hScrollbarEx1.TabIndex = 4;
            // 
            // GaltarixVSFSSIV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.singleImageViewer);
            this.Controls.Add(this.vScrollBar);
            this.Name = "GaltarixVSCSIV";
            this.Size = new System.Drawing.Size(542, 447);
            this.singleImageViewer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
