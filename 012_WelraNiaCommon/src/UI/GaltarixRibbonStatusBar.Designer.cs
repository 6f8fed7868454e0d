namespace WelraNia.Common.UI
{
    partial class GaltarixRibbonStatusBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected DevExpress.XtraBars.BarStaticItem barItem_ZoomSliderCaption;
        protected DevExpress.XtraBars.BarEditItem barItem_ZoomSlider;
        protected DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repoItem_ZoomSlider;
        protected DevExpress.XtraBars.BarButtonItem barItem_Tool_ZoomOnRectangle;
        protected DevExpress.XtraBars.BarButtonItem barItem_Tool_Pan;
        protected DevExpress.XtraBars.BarButtonItem barItem_FitMode_FitAll;
        protected DevExpress.XtraBars.BarButtonItem barItem_FitMode_FitWidth;
        protected DevExpress.XtraBars.BarButtonItem barItem_FitMode_FitHeight;
        protected DevExpress.XtraBars.BarButtonItem barItem_FitMode_OriginalSize;
        protected DevExpress.XtraBars.BarButtonItem barItem_ViewMode_Compact;
        protected DevExpress.XtraBars.BarButtonItem barItem_ViewMode_Thumbnail;
        protected DevExpress.XtraBars.BarButtonItem barItem_ViewMode_SIV;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            this.barItem_Tool_ZoomOnRectangle.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_Tool_ZoomOnRectangle_DownChanged);
            this.barItem_Tool_Pan.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_Tool_Pan_DownChanged);
            this.barItem_FitMode_FitAll.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_FitMode_FitAll_DownChanged);
            this.barItem_FitMode_FitWidth.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_FitMode_FitWidth_DownChanged);
            this.barItem_FitMode_FitHeight.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_FitMode_FitHeight_DownChanged);
            this.barItem_FitMode_OriginalSize.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_FitMode_OriginalSize_DownChanged);
            this.barItem_ViewMode_Thumbnail.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_ViewMode_Thumbnail_DownChanged);
            this.barItem_ViewMode_Compact.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_ViewMode_Compact_DownChanged);
            this.barItem_ViewMode_SIV.DownChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_ViewMode_SIV_DownChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barItem_ZoomSliderCaption = new DevExpress.XtraBars.BarStaticItem();
            this.barItem_ZoomSlider = new DevExpress.XtraBars.BarEditItem();
            this.repoItem_ZoomSlider = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.barItem_Tool_ZoomOnRectangle = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_Tool_Pan = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_FitMode_FitAll = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_FitMode_FitWidth = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_FitMode_FitHeight = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_FitMode_OriginalSize = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_ViewMode_Compact = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_ViewMode_Thumbnail = new DevExpress.XtraBars.BarButtonItem();
            this.barItem_ViewMode_SIV = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ZoomSlider)).BeginInit();
            this.SuspendLayout();
            // 
            // barItem_Tool_ZoomOnRectangle
            // 
            this.barItem_Tool_ZoomOnRectangle.Id = 0;
            this.barItem_Tool_ZoomOnRectangle.Name = "barItem_Tool_ZoomOnRectangle";
            this.barItem_Tool_ZoomOnRectangle.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_Tool_ZoomOnRectangle.Caption = "";
            this.barItem_Tool_ZoomOnRectangle.Glyph = global::WelraNia.UI.Common.ImageResources.ZoomAndView.zoom_on_rectangle_16x16;
            this.barItem_Tool_ZoomOnRectangle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_Tool_ZoomOnRectangle.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_Tool_ZoomOnRectangle_DownChanged);
            // 
            // barItem_Tool_Pan
            // 
            this.barItem_Tool_Pan.Id = 1;
            this.barItem_Tool_Pan.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_Tool_Pan.Name = "barItem_Tool_Pan";
            this.barItem_Tool_Pan.Caption = "";
            this.barItem_Tool_Pan.Glyph = global::WelraNia.UI.Common.ImageResources.ZoomAndView.pan_hand_16x16;
            this.barItem_Tool_Pan.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_Tool_Pan.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_Tool_Pan_DownChanged);
            // 
            // barItem_FitMode_FitAll
            // 
            this.barItem_FitMode_FitAll.Id = 2;
            this.barItem_FitMode_FitAll.Name = "barItem_FitMode_FitAll";
            this.barItem_FitMode_FitAll.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_FitMode_FitAll.Caption = "";
            this.barItem_FitMode_FitAll.Glyph = global::WelraNia.UI.Common.ImageResources.ZoomAndView.fit_page_16x16;
            this.barItem_FitMode_FitAll.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_FitMode_FitAll.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_FitMode_FitAll_DownChanged);
            // 
            // barItem_FitMode_FitWidth
            // 
            this.barItem_FitMode_FitWidth.Id = 3;
            this.barItem_FitMode_FitWidth.Name = "barItem_FitMode_FitWidth";
            this.barItem_FitMode_FitWidth.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_FitMode_FitWidth.Caption = "";
            this.barItem_FitMode_FitWidth.Glyph = global::WelraNia.UI.Common.ImageResources.ZoomAndView.fit_horizontal_16x16;
            this.barItem_FitMode_FitWidth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_FitMode_FitWidth.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_FitMode_FitWidth_DownChanged);
            // 
            // barItem_FitMode_FitHeight
            // 
            this.barItem_FitMode_FitHeight.Id = 4;
            this.barItem_FitMode_FitHeight.Name = "barItem_FitMode_FitHeight";
            this.barItem_FitMode_FitHeight.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_FitMode_FitHeight.Caption = "";
            this.barItem_FitMode_FitHeight.Glyph = global::WelraNia.UI.Common.ImageResources.ZoomAndView.fit_vertical_16x16;
            this.barItem_FitMode_FitHeight.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_FitMode_FitHeight.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_FitMode_FitHeight_DownChanged);
            // 
            // barItem_FitMode_OriginalSize
            // 
            this.barItem_FitMode_OriginalSize.Id = 5;
            this.barItem_FitMode_OriginalSize.Name = "barItem_FitMode_OriginalSize";
            this.barItem_FitMode_OriginalSize.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_FitMode_OriginalSize.Caption = "";
            this.barItem_FitMode_OriginalSize.Glyph = global::WelraNia.UI.Common.ImageResources.ZoomAndView._100_display_16x16;
            this.barItem_FitMode_OriginalSize.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_FitMode_OriginalSize.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_FitMode_OriginalSize_DownChanged);
            // 
            // barItem_ViewMode_Thumbnail
            // 
            this.barItem_ViewMode_Thumbnail.Id = 6;
            this.barItem_ViewMode_Thumbnail.Name = "barItem_ViewMode_Thumbnail";
            this.barItem_ViewMode_Thumbnail.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_ViewMode_Thumbnail.Caption = "";
            this.barItem_ViewMode_Thumbnail.Glyph = global::WelraNia.UI.Common.ImageResources.ZoomAndView.view_thumbnails_16x16;
            this.barItem_ViewMode_Thumbnail.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_ViewMode_Thumbnail.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_ViewMode_Thumbnail_DownChanged);
            // 
            // barItem_ViewMode_Compact
            // 
            this.barItem_ViewMode_Compact.Id = 7;
            this.barItem_ViewMode_Compact.Name = "barItem_ViewMode_Compact";
            this.barItem_ViewMode_Compact.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_ViewMode_Compact.Caption = "";
            this.barItem_ViewMode_Compact.Glyph = global::WelraNia.UI.Common.ImageResources.ZoomAndView.compact_view_16x16;
            this.barItem_ViewMode_Compact.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_ViewMode_Compact.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_ViewMode_Compact_DownChanged);
            // 
            // barItem_ViewMode_SIV
            // 
            this.barItem_ViewMode_SIV.Id = 8;
            this.barItem_ViewMode_SIV.Name = "barItem_ViewMode_SIV";
            this.barItem_ViewMode_SIV.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_ViewMode_SIV.Caption = "";
            this.barItem_ViewMode_SIV.Glyph = global::WelraNia.UI.Common.ImageResources.ZoomAndView.view_one_image_16x16;
            this.barItem_ViewMode_SIV.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItem_ViewMode_SIV.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItem_ViewMode_SIV_DownChanged);
            // 
            // barItem_ZoomSlider
            // 
            this.barItem_ZoomSlider.Id = 9;
            this.barItem_ZoomSlider.Caption = "";
            this.barItem_ZoomSlider.Edit = this.repoItem_ZoomSlider;
            this.barItem_ZoomSlider.Name = "barItem_ZoomSlider";
            this.barItem_ZoomSlider.Width = 140;
            this.barItem_ZoomSlider.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            // 
            // repoItem_ZoomSlider
            // 
            this.repoItem_ZoomSlider.AllowFocused = false;
            this.repoItem_ZoomSlider.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repoItem_ZoomSlider.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.repoItem_ZoomSlider.Name = "repoItem_ZoomSlider";
            this.repoItem_ZoomSlider.LargeChange = 1;
            this.repoItem_ZoomSlider.SmallChange = 1;
            this.repoItem_ZoomSlider.Maximum = 256;
            this.repoItem_ZoomSlider.Minimum = 0;
            // 
            // barItem_ZoomSliderCaption
            // 
            this.barItem_ZoomSliderCaption.Id = 10;
            this.barItem_ZoomSliderCaption.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barItem_ZoomSliderCaption.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Content;
            this.barItem_ZoomSliderCaption.Caption = "192px";
            this.barItem_ZoomSliderCaption.Name = "barItem_ZoomSliderCaption";
            // 
            // Ribbon
            // 
            this.ItemLinks.Add(this.barItem_Tool_ZoomOnRectangle);
            this.ItemLinks.Add(this.barItem_Tool_Pan);
            this.ItemLinks.Add(this.barItem_FitMode_FitAll, true);
            this.ItemLinks.Add(this.barItem_FitMode_FitWidth, false);
            this.ItemLinks.Add(this.barItem_FitMode_FitHeight, false);
            this.ItemLinks.Add(this.barItem_FitMode_OriginalSize, false); ;
            this.ItemLinks.Add(this.barItem_ViewMode_Thumbnail, true);
            this.ItemLinks.Add(this.barItem_ViewMode_Compact, false);
            this.ItemLinks.Add(this.barItem_ViewMode_SIV, false);
            this.ItemLinks.Add(this.barItem_ZoomSliderCaption, true);
            this.ItemLinks.Add(this.barItem_ZoomSlider);

            ((System.ComponentModel.ISupportInitialize)(this.repoItem_ZoomSlider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
