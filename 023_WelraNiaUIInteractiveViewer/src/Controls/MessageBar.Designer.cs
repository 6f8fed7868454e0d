namespace WelraNia.UI.InteractiveViewer.Controls
{
	partial class MessageBar
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBar));
			this.lblDesription = new DevExpress.XtraEditors.LabelControl();
			this.lblModeName = new DevExpress.XtraEditors.LabelControl();
			this.pictureEditButtonIcon = new DevExpress.XtraEditors.PictureEdit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEditButtonIcon.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDesription
			// 
			this.lblDesription.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblDesription.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lblDesription.Appearance.Options.UseBackColor = true;
			this.lblDesription.Appearance.Options.UseFont = true;
			this.lblDesription.Appearance.Options.UseTextOptions = true;
			this.lblDesription.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.lblDesription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lblDesription.AutoEllipsis = true;
			resources.ApplyResources(this.lblDesription, "lblDesription");
			this.lblDesription.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblDesription.Name = "lblDesription";
			// 
			// lblModeName
			// 
			this.lblModeName.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblModeName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblModeName.Appearance.Options.UseBackColor = true;
			this.lblModeName.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblModeName, "lblModeName");
			this.lblModeName.Name = "lblModeName";
			this.lblModeName.SizeChanged += new System.EventHandler(this.lblModeName_SizeChanged);
			// 
			// pictureEditButtonIcon
			// 
			this.pictureEditButtonIcon.EditValue = WelraNia.UI.Common.ImageResources.File.stop_32x32;
			resources.ApplyResources(this.pictureEditButtonIcon, "pictureEditButtonIcon");
			this.pictureEditButtonIcon.Name = "pictureEditButtonIcon";
			this.pictureEditButtonIcon.Properties.AllowFocused = false;
			this.pictureEditButtonIcon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pictureEditButtonIcon.Properties.Appearance.Options.UseBackColor = true;
			this.pictureEditButtonIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureEditButtonIcon.Properties.ShowMenu = false;
			this.pictureEditButtonIcon.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			// 
			// MessageBar
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pictureEditButtonIcon);
			this.Controls.Add(this.lblModeName);
			this.Controls.Add(this.lblDesription);
			this.DoubleBuffered = true;
			this.Name = "MessageBar";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MessageBar_Paint);
			this.Resize += new System.EventHandler(this.MessageBar_Resize);
			((System.ComponentModel.ISupportInitialize)(this.pictureEditButtonIcon.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private DevExpress.XtraEditors.LabelControl lblDesription;
		private DevExpress.XtraEditors.LabelControl lblModeName;
		private DevExpress.XtraEditors.PictureEdit pictureEditButtonIcon;
	}
}
