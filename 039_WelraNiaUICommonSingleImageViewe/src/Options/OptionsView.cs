/*
 * Exposes the owning SingleImageViewer's toolbar as an option; it stores nothing itself and reads
 * and writes straight through to the owner's ViewerToolbar.
 */
using WelraNia.UI.Common.SingleImageViewer.Common;
using System.ComponentModel;

namespace WelraNia.UI.Common.SingleImageViewer.Options
{
    /// <summary>
    /// <para>
    /// Class to contain all the settings controlling the Viewer.
    /// </para>
    /// </summary>
    public class OptionsView : OptionsBase
    {
        
        #region Properties
        /// <summary>
        /// Gets or sets the object responsible for toolbar management
        /// </summary>
        [DefaultValue(null)]
        public IViewerToolbar Toolbar
        {
            get
            {
                return Owner.ViewerToolbar;
            }
            set
            {
                // Raised only when the reference actually changes; the notification uses this
                // property's own name, "Toolbar".
                if (Owner.ViewerToolbar != value)
                {
                    Owner.ViewerToolbar = value;
                    OnPropertyChanged("Toolbar");
                }
            }
        }

        /// <summary>
        /// The SingleImageViewer control that owns the customized options.
        /// </summary>
        protected SingleImageViewer Owner { get; set; }

        #endregion

        #region Constructors
        
        /// <summary>
        /// Constructor that requires the owner object of the Options.
        /// </summary>
        /// <param name="owner"></param>
        internal OptionsView(SingleImageViewer owner)
        {
            // Owner is required, because Toolbar dereferences it in both accessors. The
            // constructor is internal, so only code in this assembly creates these options.
            this.Owner = owner;
        }
        
        #endregion
    }
}
