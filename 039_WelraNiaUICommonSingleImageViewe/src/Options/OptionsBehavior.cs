/*
 * Holds two switches, pan and crop; each raises a property-changed notification named after the
 * property only when its value actually changes.
 */
using WelraNia.UI.Common.SingleImageViewer.Common;
using System.ComponentModel;

namespace WelraNia.UI.Common.SingleImageViewer.Options
{
    /// <summary>
    /// <para>
    /// Class to contain all the settings controlling the behavior of the Viewer.
    /// </para>
    /// </summary>
    public class OptionsBehavior : OptionsBase
    {
 
        #region Properties

        /// <summary>
        /// Gets or sets if pan operation is allowed on the Viewer.
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or sets whether users can perform panning on the ViewerControl or not")]
        public bool AllowPan
        {
            get
            {
                return _allowPan;
            }
            set
            {
                // Comparing first means setting the same value again raises no notification.
                if (_allowPan != value)
                {
                    _allowPan = value;
                    OnPropertyChanged("AllowPan");
                }
            }
        }
               
        /// <summary>
        /// Gets or sets if crop operation is allowed on the Viewer.
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or sets whether users can perform cropping on the ViewerControl or not")]
        public bool AllowCrop
        {
            get
            {
                return _allowCrop;
            }
            set
            {
                if (_allowCrop != value)
                {
                    _allowCrop = value;
                    // Listeners receive this literal name, so renaming the property means updating
                    // the string as well.
                    OnPropertyChanged("AllowCrop");
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Field initializers leave both false; they become true only when InitialSettings runs,
        /// which is what matches the DefaultValue(true) attributes.
        /// </summary>
        private bool _allowPan;
        private bool _allowCrop;

        #endregion

        #region Methods

        /// <summary>
        /// Set default settings
        /// </summary>
        protected override void InitialSettings()
        {
            // Assigns the fields directly rather than through the properties, so restoring
            // defaults raises no AllowCrop or AllowPan notification.
            _allowCrop = true;
            _allowPan = true;
        }

        #endregion
    }
}
