/*
 * Supplies a DevExpress image collection built from a stored image stream. InitializeComponent
 * sets no image size, so the collection keeps the base class's default size.
 */
using DevExpress.Utils;

namespace WelraNia.UI.Common.ImageResources.ImagesCollection
{
    /// <summary>
    /// Represents the SmallImages class.
    /// </summary>
    public partial class SmallImages : DevExpress.Utils.ImageCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SmallImages"/> class.
        /// </summary>
        public SmallImages()
        {
            // Loads the stored images between BeginInit and EndInit.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmallImages"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public SmallImages(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // Registering with the container first ties this collection's disposal to the
            // container's lifetime.
            InitializeComponent();
        }
    }

}
