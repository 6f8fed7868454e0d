/*
 * Supplies a DevExpress image collection of 32-by-32 pictures. Both constructors run
 * InitializeComponent, which sets that size and loads the stored image stream between BeginInit
 * and EndInit.
 */
using DevExpress.Utils;

namespace WelraNia.UI.Common.ImageResources.ImagesCollection
{
    /// <summary>
    /// Represents the LargeImages class.
    /// </summary>
    public partial class LargeImages : DevExpress.Utils.ImageCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LargeImages"/> class.
        /// </summary>
        public LargeImages()
        {
            // Loads the stored image stream and the 32-by-32 size into this collection.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LargeImages"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public LargeImages(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // Adding to the container first lets the container dispose this collection along with
            // its other components.
            InitializeComponent();
        }
    }
}
