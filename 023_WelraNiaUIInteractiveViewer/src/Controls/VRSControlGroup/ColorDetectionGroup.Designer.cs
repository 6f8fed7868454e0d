using System.ComponentModel;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    partial class ColorDetectionGroup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorDetectionGroup));
            this.rangeControlColorDetectionSensitivity = new RangeControl();
            this.imageCheckIgnoreBackgroundColor = new ImageCheck();
            this.imageCheckDetectSmallColorObj = new ImageCheck();
            this.rangeControlSmallObjSensitivity = new RangeControl();
            this.lbSeperator = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // rangeControlColorDetectionSensitivity
            // 
            this.rangeControlColorDetectionSensitivity.AllowFocused = true;
            this.rangeControlColorDetectionSensitivity.DownButtonImage = global::WelraNia.UI.Common.ImageResources.Color.color_lots_16x16;
            resources.ApplyResources(this.rangeControlColorDetectionSensitivity, "rangeControlColorDetectionSensitivity");
            this.rangeControlColorDetectionSensitivity.Max = 100;
            this.rangeControlColorDetectionSensitivity.Min = 0;
            this.rangeControlColorDetectionSensitivity.Name = "rangeControlColorDetectionSensitivity";
            this.rangeControlColorDetectionSensitivity.ShowUpDownButtons = true;
            this.rangeControlColorDetectionSensitivity.UpButtonImage = global::WelraNia.UI.Common.ImageResources.Color.color_some_16x16;
            this.rangeControlColorDetectionSensitivity.Value = 0;
            this.rangeControlColorDetectionSensitivity.ValueChanged += new System.EventHandler(this.rangeControlColorDetectionSensitivity_ValueChanged);
            // 
            // imageCheckIgnoreBackgroundColor
            // 
            this.imageCheckIgnoreBackgroundColor.AllowFocused = true;
            resources.ApplyResources(this.imageCheckIgnoreBackgroundColor, "imageCheckIgnoreBackgroundColor");
            this.imageCheckIgnoreBackgroundColor.Checked = false;
            this.imageCheckIgnoreBackgroundColor.CheckImage = ((System.Drawing.Image)(resources.GetObject("imageCheckIgnoreBackgroundColor.CheckImage")));
            this.imageCheckIgnoreBackgroundColor.Name = "imageCheckIgnoreBackgroundColor";
            this.imageCheckIgnoreBackgroundColor.CheckedChanged += new System.EventHandler(this.imageCheckIgnoreBackgroundColor_CheckedChanged);
            // 
            // imageCheckDetectSmallColorObj
            // 
            this.imageCheckDetectSmallColorObj.AllowFocused = true;
            resources.ApplyResources(this.imageCheckDetectSmallColorObj, "imageCheckDetectSmallColorObj");
            this.imageCheckDetectSmallColorObj.Checked = false;
            this.imageCheckDetectSmallColorObj.CheckImage = global::WelraNia.UI.Common.ImageResources.Color.color_small_16x16;
            this.imageCheckDetectSmallColorObj.Name = "imageCheckDetectSmallColorObj";
            this.imageCheckDetectSmallColorObj.CheckedChanged += new System.EventHandler(this.imageCheckDetectSmallColorObj_CheckedChanged);
            // 
            // rangeControlSmallObjSensitivity
            // 
            this.rangeControlSmallObjSensitivity.AllowFocused = true;
            this.rangeControlSmallObjSensitivity.DownButtonImage = global::WelraNia.UI.Common.ImageResources.Color.color_small_16x16;
            resources.ApplyResources(this.rangeControlSmallObjSensitivity, "rangeControlSmallObjSensitivity");
            this.rangeControlSmallObjSensitivity.Max = 100;
            this.rangeControlSmallObjSensitivity.Min = 0;
            this.rangeControlSmallObjSensitivity.Name = "rangeControlSmallObjSensitivity";
            this.rangeControlSmallObjSensitivity.ShowUpDownButtons = true;
            this.rangeControlSmallObjSensitivity.UpButtonImage = global::WelraNia.UI.Common.ImageResources.Color.color_very_small_16x16;
            this.rangeControlSmallObjSensitivity.Value = 0;
            this.rangeControlSmallObjSensitivity.ValueChanged += new System.EventHandler(this.rangeControlSmallObjSensitivity_ValueChanged);
            // 
            // lbSeperator
            // 
            resources.ApplyResources(this.lbSeperator, "lbSeperator");
            this.lbSeperator.LineVisible = true;
            this.lbSeperator.Name = "lbSeperator";
            // 
            // ColorDetectionGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbSeperator);
            this.Controls.Add(this.imageCheckDetectSmallColorObj);
            this.Controls.Add(this.imageCheckIgnoreBackgroundColor);
            this.Controls.Add(this.rangeControlSmallObjSensitivity);
            this.Controls.Add(this.rangeControlColorDetectionSensitivity);
            this.GroupImage = global::WelraNia.UI.Common.ImageResources.Color.color_detect_16x16;
            this.Name = "ColorDetectionGroup";
            this.Resize += new System.EventHandler(this.ColorDetectionGroup_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private RangeControl rangeControlColorDetectionSensitivity;
        private RangeControl rangeControlSmallObjSensitivity;
        private ImageCheck imageCheckIgnoreBackgroundColor;
        private ImageCheck imageCheckDetectSmallColorObj;
        private DevExpress.XtraEditors.LabelControl lbSeperator;
    }
}
