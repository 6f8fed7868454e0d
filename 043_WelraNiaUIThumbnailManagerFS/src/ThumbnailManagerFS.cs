using System;
using WelraNia.UI.Common.BatchViewer;
using WelraNia.UI.ImageResources;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Drawing;

namespace WelraNia.UI.ThumbnailManagerFS
{
    public class GaltarixToolTipController : ToolTipController,IToolTipController
    {
        public GaltarixToolTipController() : base() { }
        #region IToolTipController Implementation

        void IToolTipController.HideHint()
        {
            base.HideHint();
        }

        void IToolTipController.ShowHint(string p)
        {
            base.ShowHint(p);
        }
        #endregion
    }
    /// <summary>
    /// Implementation of IVScrollBar interface derived from the DevExpress VScrollBar.
    /// </summary>
    public class GaltarixVScrollBar : DevExpress.XtraEditors.VScrollBar, IVScrollBar
    {
        public GaltarixVScrollBar() : base() { }

        /// <summary>The location of this instance, relative to its container.</summary>
        Point IVScrollBar.Location { get { return Location; } set { Location = value; } }
        /// <summary>The name of this instance.</summary>
        string IVScrollBar.Name { get { return Name; } set { Name = value; } }
        /// <summary>The size of this instance.</summary>
        Size IVScrollBar.Size { get { return Size; } set { Size = value; } }
        /// <summary>The tab order of this instance, relative to its container.</summary>
        int IVScrollBar.TabIndex { get { return TabIndex; } set { TabIndex = value; } }
        /// <summary>Occurs when the value of this instance changes.</summary>
        event EventHandler IVScrollBar.ValueChanged { add { ValueChanged += value; } remove { ValueChanged -= value; } }
        /// <summary>The minimum value of this instance.</summary>
        int IVScrollBar.Minimum { set { Minimum = value; } }
        /// <summary>The maximum value of this instance.</summary>
        int IVScrollBar.Maximum { set { Maximum = value; } }
        /// <summary>The value added or subtracted when the user clicks above or below the scroll box.</summary>
        int IVScrollBar.LargeChange { set { LargeChange = value; } }
        /// <summary>The value added or subtracted when the user clicks on one of the arrows on either end of the scroll bar.</summary>
        int IVScrollBar.SmallChange 
        { 
            get 
            {
                return base.SmallChange ; 
            } 
            
            set 
            {
                base.SmallChange = value; 
            } 
        }
        /// <summary>The current value of this instance.</summary>
        int IVScrollBar.Value { set { Value = value; } }
    }

    public enum VRSZoomMode
    {
        NotAvailable = 0,
        FullSize,
        PageFit,
        HorizontalFit,
        VerticalFit,
        UseZoomScale
    }
}
