/*
 * Defines event argument types for view-parameter changes, crop requests and finished crops, plus
 * a non-visual component that owns a ViewerControl. Assigning View links the control back to the
 * manager through its ViewerManager property and subscribes to its OffsetChanged event. That event
 * lands in an empty virtual handler that derived managers can fill. Disposing the manager also
 * disposes the control it holds, so the manager owns that control's lifetime once it has been
 * assigned.
 */
using System;
using WelraNia.UI.Common.SingleImageViewer.Common;
using System.ComponentModel;
using WelraNia.Common;
using System.Drawing;

namespace WelraNia.UI.Common.SingleImageViewer.ImageViewer
{
    public class ViewParameterChangedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Readonly, so the parameter passed to the constructor stays with these event args for
        /// their whole life.
        /// </summary>
        public readonly EclipseViewParameters ViewParameter;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor with the current ViewParameter to which the ViewParameterChangedEvent refers
        /// </summary>
        /// <param name="viewParameter"></param>
        public ViewParameterChangedEventArgs(EclipseViewParameters viewParameter)
        {
            this.ViewParameter = viewParameter;
        }

        #endregion
    }

    public class RequestCroppingEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// The crop rectangle is fixed at construction; handlers can read it but not replace it.
        /// </summary>
        public readonly Rectangle CropRectangle;

        #endregion

        #region Constructors

        public RequestCroppingEventArgs(Rectangle cropRectangle)
        {
            this.CropRectangle = cropRectangle;
        }

        #endregion
    }

    public class ImageCroppedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Unlike the other argument types, these three values have public setters, so handlers can
        /// change them.
        /// </summary>
        public string FileName { get; set; }

        public string BackupFileName { get; set; }

        public Rectangle CropRegion { get; set; }

        #endregion

        #region Constructors

        public ImageCroppedEventArgs(string fileName, string backupFileName, Rectangle cropRegion)
        {
            this.FileName = fileName;
            this.BackupFileName = backupFileName;
            this.CropRegion = cropRegion;
        }

        #endregion
    }
    /// <summary>
    /// Non-visual component of ImageViewer.
    /// This class gives access to the ViewerControl of the ImageViewer.
    /// </summary>
    [Description("Provides access to Image Viewer settings including for zooming, fitting pages etc.")]
    [ToolboxItem(false)]
    public class ImageViewerManager: System.ComponentModel.Component
    {

        #region Fields

        private ViewerControl _viewerControl;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets instance of ViewerControl which is visual part of Image Viewer.
        /// </summary>
        public ViewerControl View
        {
            get
            {
                return _viewerControl;
            }
            set
            {
                // Reassigning the same control does nothing, which keeps OffsetChanged from being
                // subscribed twice for one control.
                if (_viewerControl != value)
                {
                    // The old control's back-reference is cleared before the field is overwritten,
                    // because afterwards the old control can no longer be reached.
                    if (_viewerControl != null)
                    {
                        // The field is emptied first, so the old control's call back to View = null
                        // finds nothing left to clear.
                        ViewerControl oldControl = _viewerControl;
                        _viewerControl = null;
                        oldControl.ViewerManager = null;
                        oldControl.OffsetChanged -= new EventHandler<OffsetChangedEventArgs>(View_OffsetChanged);
                    }
                    _viewerControl = value;

                    if (_viewerControl != null)
                    {
                        _viewerControl.ViewerManager = this;
                        // RegisterEvents reads this.View, so it must run after the field holds the
                        // new control.
                        RegisterEvents();
                    }
                }
            }
        }

        #endregion
        #region Event Handler

        protected void RegisterEvents()
        {
            this.View.OffsetChanged += new EventHandler<OffsetChangedEventArgs>(View_OffsetChanged);
        }

        protected virtual void View_OffsetChanged(object sender, OffsetChangedEventArgs e)
        {

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The IsDisposed check skips a control that was already disposed elsewhere.
                if (View != null && View.IsDisposed == false)
                {
                    View.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
