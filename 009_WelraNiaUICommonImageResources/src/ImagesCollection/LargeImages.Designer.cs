namespace WelraNia.UI.Common.ImageResources.ImagesCollection {
    public partial class LargeImages : DevExpress.Utils.ImageCollection {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public LargeImages() {
            InitializeComponent();
        }

        public LargeImages(System.ComponentModel.IContainer container) {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LargeImages));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // LargeImages
            // 
            this.ImageSize = new System.Drawing.Size(32, 32);
            this.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("$this.ImageStream")));
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
