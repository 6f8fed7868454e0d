namespace WelraNia.UI.Common.ImageResources.ImagesCollection {
    public partial class SmallImages : DevExpress.Utils.ImageCollection {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SmallImages() {
            InitializeComponent();
        }

        public SmallImages(System.ComponentModel.IContainer container) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmallImages));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // SmallImages
            // 
            this.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("$this.ImageStream")));
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
