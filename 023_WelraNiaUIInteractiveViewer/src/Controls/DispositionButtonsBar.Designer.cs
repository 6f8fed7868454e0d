namespace WelraNia.UI.InteractiveViewer.Controls
{
	partial class DispositionButtonsBar
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DispositionButtonsBar));
			this.btnButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.btnButton3 = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnButton1
			// 
			this.btnButton1.AllowFocus = false;
			resources.ApplyResources(this.btnButton1, "btnButton1");
			this.btnButton1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnButton1.Name = "btnButton1";
			this.btnButton1.Click += new System.EventHandler(this.button_Click);
			// 
			// btnButton2
			// 
			this.btnButton2.AllowFocus = false;
			resources.ApplyResources(this.btnButton2, "btnButton2");
			this.btnButton2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnButton2.Name = "btnButton2";
			this.btnButton2.Click += new System.EventHandler(this.button_Click);
			// 
			// btnButton3
			// 
			this.btnButton3.AllowFocus = false;
			resources.ApplyResources(this.btnButton3, "btnButton3");
			this.btnButton3.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnButton3.Name = "btnButton3";
			this.btnButton3.Click += new System.EventHandler(this.button_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btnButton1);
			this.panelControl1.Controls.Add(this.btnButton3);
			this.panelControl1.Controls.Add(this.btnButton2);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// DispositionButtonsBar
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Name = "DispositionButtonsBar";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton btnButton1;
		private DevExpress.XtraEditors.SimpleButton btnButton2;
		private DevExpress.XtraEditors.SimpleButton btnButton3;
		private DevExpress.XtraEditors.PanelControl panelControl1;
	}
}
