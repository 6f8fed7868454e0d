/*
 * Wraps a DevExpress vertical scroll bar behind IVScrollBar, so code that knows only the interface
 * can place, size and configure it and read or set its position. Each interface member is
 * implemented explicitly and forwards to the matching base property or event, so the class keeps
 * no state of its own.
 */
using System;
using System.Drawing;
using WelraNia.UI.Common.BatchViewer;

namespace WelraNia.UI.ThumbnailManager
{
    public class GaltarixVScrollBar : DevExpress.XtraEditors.VScrollBar, IVScrollBar
    {
        public GaltarixVScrollBar()
        {
        }


        #region IVScrollBar Members

        Point IVScrollBar.Location { get => base.Location; set => base.Location = value; }
        string IVScrollBar.Name { get => base.Name; set => base.Name = value; }
        Size IVScrollBar.Size { get => base.Size; set => base.Size = value; }
        int IVScrollBar.TabIndex { get => base.TabIndex; set => base.TabIndex = value; }
        event EventHandler IVScrollBar.ValueChanged { add => base.ValueChanged += value; remove => base.ValueChanged -= value; }
        int IVScrollBar.Minimum { set => base.Minimum = value; get => base.Minimum; }
        int IVScrollBar.Maximum { set => base.Maximum = value; get => base.Maximum; }
        int IVScrollBar.LargeChange { set => base.LargeChange = value; get => base.LargeChange; }
        int IVScrollBar.SmallChange { set => base.SmallChange = value; get => base.SmallChange; }
        /// <summary>
        /// Any check of Value against Minimum and Maximum is left to the base control.
        /// </summary>
        int IVScrollBar.Value { set => base.Value = value; get => base.Value; }

        #endregion
    }
}
