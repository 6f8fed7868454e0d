namespace WelraNia.Administration.Console.ProfileManager
{
    partial class UserControlProfileManager
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ListBoxControl listBoxProfiles;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSaveAs;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLoad;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUp;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDown;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPublish;
        private DevExpress.Utils.ToolTipController toolTipProfile;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlProfileManager));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            this.listBoxProfiles = new DevExpress.XtraEditors.ListBoxControl();
            this.toolTipProfile = new DevExpress.Utils.ToolTipController(this.components);
            this.simpleButtonSaveAs = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonLoad = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonUp = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDown = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonPublish = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxProfiles)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxProfiles
            // 
            resources.ApplyResources(this.listBoxProfiles, "listBoxProfiles");
            this.listBoxProfiles.Name = "listBoxProfiles";
            this.listBoxProfiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxProfiles.ToolTipController = this.toolTipProfile;
            this.listBoxProfiles.DoubleClick += new System.EventHandler(this.listBoxProfiles_DoubleClick);
            this.listBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.listBoxProfiles_SelectedIndexChanged);
            // 
            // toolTipProfile
            // 
            this.toolTipProfile.Rounded = true;
            this.toolTipProfile.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // simpleButtonSaveAs
            // 
            this.simpleButtonSaveAs.Appearance.Options.UseTextOptions = true;
            this.simpleButtonSaveAs.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.simpleButtonSaveAs, "simpleButtonSaveAs");
            this.simpleButtonSaveAs.Name = "simpleButtonSaveAs";
            resources.ApplyResources(toolTipItem7, "toolTipItem7");
            superToolTip1.Items.Add(toolTipItem7);
            this.simpleButtonSaveAs.SuperTip = superToolTip1;
            this.simpleButtonSaveAs.ToolTipController = this.toolTipProfile;
            this.simpleButtonSaveAs.Click += new System.EventHandler(this.simpleButtonSaveAs_Click);
            // 
            // simpleButtonLoad
            // 
            resources.ApplyResources(this.simpleButtonLoad, "simpleButtonLoad");
            this.simpleButtonLoad.Name = "simpleButtonLoad";
            resources.ApplyResources(toolTipItem1, "toolTipItem8");
            superToolTip2.Items.Add(toolTipItem1);
            this.simpleButtonLoad.SuperTip = superToolTip2;
            this.simpleButtonLoad.ToolTipController = this.toolTipProfile;
            this.simpleButtonLoad.Click += new System.EventHandler(this.simpleButtonLoad_Click);
            // 
            // simpleButtonSave
            // 
            resources.ApplyResources(this.simpleButtonSave, "simpleButtonSave");
            this.simpleButtonSave.Name = "simpleButtonSave";
            resources.ApplyResources(toolTipItem2, "toolTipItem1");
            superToolTip3.Items.Add(toolTipItem2);
            this.simpleButtonSave.SuperTip = superToolTip3;
            this.simpleButtonSave.ToolTipController = this.toolTipProfile;
            this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
            // 
            // simpleButtonDelete
            // 
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            resources.ApplyResources(toolTipItem3, "toolTipItem2");
            superToolTip4.Items.Add(toolTipItem3);
            this.simpleButtonDelete.SuperTip = superToolTip4;
            this.simpleButtonDelete.ToolTipController = this.toolTipProfile;
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonUp
            // 
            resources.ApplyResources(this.simpleButtonUp, "simpleButtonUp");
            this.simpleButtonUp.Name = "simpleButtonUp";
            resources.ApplyResources(toolTipItem4, "toolTipItem3");
            superToolTip5.Items.Add(toolTipItem4);
            this.simpleButtonUp.SuperTip = superToolTip5;
            this.simpleButtonUp.ToolTipController = this.toolTipProfile;
            this.simpleButtonUp.Click += new System.EventHandler(this.simpleButtonUp_Click);
            // 
            // simpleButtonDown
            // 
            resources.ApplyResources(this.simpleButtonDown, "simpleButtonDown");
            this.simpleButtonDown.Name = "simpleButtonDown";
            resources.ApplyResources(toolTipItem5, "toolTipItem4");
            superToolTip6.Items.Add(toolTipItem5);
            this.simpleButtonDown.SuperTip = superToolTip6;
            this.simpleButtonDown.ToolTipController = this.toolTipProfile;
            this.simpleButtonDown.Click += new System.EventHandler(this.simpleButtonDown_Click);
            // 
            // simpleButtonPublish
            // 
            resources.ApplyResources(this.simpleButtonPublish, "simpleButtonPublish");
            this.simpleButtonPublish.Name = "simpleButtonPublish";
            resources.ApplyResources(toolTipItem6, "toolTipItem5");
            superToolTip7.Items.Add(toolTipItem6);
            this.simpleButtonPublish.SuperTip = superToolTip7;
            this.simpleButtonPublish.ToolTipController = this.toolTipProfile;
            this.simpleButtonPublish.Click += new System.EventHandler(this.simpleButtonPublish_Click);
            // 
            // UserControlProfileManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleButtonPublish);
            this.Controls.Add(this.simpleButtonDown);
            this.Controls.Add(this.simpleButtonUp);
            this.Controls.Add(this.simpleButtonDelete);
            this.Controls.Add(this.simpleButtonSave);
            this.Controls.Add(this.simpleButtonLoad);
            this.Controls.Add(this.simpleButtonSaveAs);
            this.Controls.Add(this.listBoxProfiles);
            this.Name = "UserControlProfileManager";
            this.VisibleChanged += new System.EventHandler(this.UserControlProfileManager_VisibleChanged);
            this.MouseLeave += new System.EventHandler(this.UserControlProfileManager_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControlProfileManager_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxProfiles)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
