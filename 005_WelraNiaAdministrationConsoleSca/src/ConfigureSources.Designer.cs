namespace WelraNia.Administration.Console.ScannerConfiguration
{
   partial class ConfigureSources
   {
      private System.ComponentModel.IContainer components = null;

      private DevExpress.XtraEditors.LabelControl labelConfiguredSources;
      private DevExpress.XtraTreeList.TreeList treeListSources;
      private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnScanners;
      private System.Windows.Forms.ImageList imageListSourceIcons;
      private DevExpress.Utils.ImageCollection imageCollectionSourceIcons;
      private DevExpress.XtraEditors.SimpleButton simpleButtonSet;
      private DevExpress.XtraEditors.SimpleButton simpleButtonNew;
      private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
      private DevExpress.XtraEditors.SimpleButton simpleButtonProperties;
      private DevExpress.XtraEditors.SimpleButton simpleButtonCreate;
      private DevExpress.XtraEditors.SimpleButton simpleButtonHelp;
      private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
      private DevExpress.Utils.ToolTipController toolTipConfigureSources;

      protected override void Dispose( bool disposing )
      {
         if( disposing && ( components != null ))
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ConfigureSources ));
         DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
         DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
         DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
         DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
         DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
         DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
         DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
         DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
         this.labelConfiguredSources = new DevExpress.XtraEditors.LabelControl();
         this.treeListSources = new DevExpress.XtraTreeList.TreeList();
         this.treeListColumnScanners = new DevExpress.XtraTreeList.Columns.TreeListColumn();
         this.imageListSourceIcons = new System.Windows.Forms.ImageList( this.components );
         this.toolTipConfigureSources = new DevExpress.Utils.ToolTipController( this.components );
         this.imageCollectionSourceIcons = new DevExpress.Utils.ImageCollection( this.components );
         this.simpleButtonSet = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonNew = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonProperties = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonCreate = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonHelp = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
         ((System.ComponentModel.ISupportInitialize)( this.treeListSources )).BeginInit();
         ((System.ComponentModel.ISupportInitialize)( this.imageCollectionSourceIcons )).BeginInit();
         this.SuspendLayout();
         //
         // labelConfiguredSources
         //
         resources.ApplyResources( this.labelConfiguredSources, "labelConfiguredSources" );
         this.labelConfiguredSources.Name = "labelConfiguredSources";
         //
         // treeListSources
         //
         this.treeListSources.Columns.AddRange( new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnScanners } );
         resources.ApplyResources( this.treeListSources, "treeListSources" );
         this.treeListSources.Name = "treeListSources";
         this.treeListSources.OptionsBehavior.Editable = false;
         this.treeListSources.OptionsView.ShowColumns = false;
         this.treeListSources.OptionsView.ShowHorzLines = false;
         this.treeListSources.OptionsView.ShowIndicator = false;
         this.treeListSources.OptionsView.ShowVertLines = false;
         this.treeListSources.SelectImageList = this.imageListSourceIcons;
         this.treeListSources.ToolTipController = this.toolTipConfigureSources;
         this.treeListSources.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
         this.treeListSources.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler( this.treeListSources_CustomDrawNodeCell );
         this.treeListSources.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler( this.treeListSources_AfterFocusNode );
         this.treeListSources.DoubleClick += new System.EventHandler( this.treeListSources_DoubleClick );
         //
         // treeListColumnScanners
         //
         resources.ApplyResources( this.treeListColumnScanners, "treeListColumnScanners" );
         this.treeListColumnScanners.FieldName = "name";
         this.treeListColumnScanners.Name = "treeListColumnScanners";
         //
         // imageListSourceIcons
         //
         this.imageListSourceIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageListSourceIcons.ImageStream" )));
         this.imageListSourceIcons.TransparentColor = System.Drawing.Color.Transparent;
         this.imageListSourceIcons.Images.SetKeyName( 0, "" );
         this.imageListSourceIcons.Images.SetKeyName( 1, "" );
         //
         // toolTipConfigureSources
         //
         this.toolTipConfigureSources.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
         this.toolTipConfigureSources.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler( this.toolTipConfigureSources_GetActiveObjectInfo );
         //
         // imageCollectionSourceIcons
         //
         this.imageCollectionSourceIcons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)( resources.GetObject( "imageCollectionSourceIcons.ImageStream" )));
         resources.ApplyResources( this.imageCollectionSourceIcons, "imageCollectionSourceIcons" );
         //
         // simpleButtonSet
         //
         resources.ApplyResources( this.simpleButtonSet, "simpleButtonSet" );
         this.simpleButtonSet.Name = "simpleButtonSet";
         resources.ApplyResources( toolTipItem1, "toolTipItem1" );
         superToolTip1.Items.Add( toolTipItem1 );
         this.simpleButtonSet.SuperTip = superToolTip1;
         this.simpleButtonSet.ToolTipController = this.toolTipConfigureSources;
         this.simpleButtonSet.Click += new System.EventHandler( this.simpleButtonSet_Click );
         //
         // simpleButtonNew
         //
         resources.ApplyResources( this.simpleButtonNew, "simpleButtonNew" );
         this.simpleButtonNew.Name = "simpleButtonNew";
         resources.ApplyResources( toolTipItem2, "toolTipItem2" );
         superToolTip2.Items.Add( toolTipItem2 );
         this.simpleButtonNew.SuperTip = superToolTip2;
         this.simpleButtonNew.ToolTipController = this.toolTipConfigureSources;
         this.simpleButtonNew.Click += new System.EventHandler( this.simpleButtonNew_Click );
         //
         // simpleButtonDelete
         //
         resources.ApplyResources( this.simpleButtonDelete, "simpleButtonDelete" );
         this.simpleButtonDelete.Name = "simpleButtonDelete";
         resources.ApplyResources( toolTipItem3, "toolTipItem3" );
         superToolTip3.Items.Add( toolTipItem3 );
         this.simpleButtonDelete.SuperTip = superToolTip3;
         this.simpleButtonDelete.ToolTipController = this.toolTipConfigureSources;
         this.simpleButtonDelete.Click += new System.EventHandler( this.simpleButtonDelete_Click );
         //
         // simpleButtonProperties
         //
         resources.ApplyResources( this.simpleButtonProperties, "simpleButtonProperties" );
         this.simpleButtonProperties.Name = "simpleButtonProperties";
         resources.ApplyResources( toolTipItem4, "toolTipItem4" );
         superToolTip4.Items.Add( toolTipItem4 );
         this.simpleButtonProperties.SuperTip = superToolTip4;
         this.simpleButtonProperties.ToolTipController = this.toolTipConfigureSources;
         this.simpleButtonProperties.Click += new System.EventHandler( this.simpleButtonProperties_Click );
         //
         // simpleButtonCreate
         //
         resources.ApplyResources( this.simpleButtonCreate, "simpleButtonCreate" );
         this.simpleButtonCreate.Name = "simpleButtonCreate";
         resources.ApplyResources( toolTipItem5, "toolTipItem5" );
         superToolTip5.Items.Add( toolTipItem5 );
         this.simpleButtonCreate.SuperTip = superToolTip5;
         this.simpleButtonCreate.ToolTipController = this.toolTipConfigureSources;
         this.simpleButtonCreate.Click += new System.EventHandler( this.simpleButtonCreate_Click );
         //
         // simpleButtonHelp
         //
         resources.ApplyResources( this.simpleButtonHelp, "simpleButtonHelp" );
         this.simpleButtonHelp.Name = "simpleButtonHelp";
         resources.ApplyResources( toolTipItem6, "toolTipItem6" );
         superToolTip6.Items.Add( toolTipItem6 );
         this.simpleButtonHelp.SuperTip = superToolTip6;
         this.simpleButtonHelp.ToolTipController = this.toolTipConfigureSources;
         this.simpleButtonHelp.Click += new System.EventHandler( this.simpleButtonHelp_Click );
         //
         // simpleButtonClose
         //
         this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         resources.ApplyResources( this.simpleButtonClose, "simpleButtonClose" );
         this.simpleButtonClose.Name = "simpleButtonClose";
         resources.ApplyResources( toolTipItem7, "toolTipItem7" );
         superToolTip7.Items.Add( toolTipItem7 );
         this.simpleButtonClose.SuperTip = superToolTip7;
         this.simpleButtonClose.ToolTipController = this.toolTipConfigureSources;
         this.simpleButtonClose.Click += new System.EventHandler( this.simpleButtonClose_Click );
         //
         // ConfigureSources
         //
         this.AcceptButton = this.simpleButtonClose;
         resources.ApplyResources( this, "$this" );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.simpleButtonClose;
         this.Controls.Add( this.simpleButtonClose );
         this.Controls.Add( this.simpleButtonHelp );
         this.Controls.Add( this.simpleButtonCreate );
         this.Controls.Add( this.simpleButtonProperties );
         this.Controls.Add( this.simpleButtonDelete );
         this.Controls.Add( this.simpleButtonNew );
         this.Controls.Add( this.simpleButtonSet );
         this.Controls.Add( this.treeListSources );
         this.Controls.Add( this.labelConfiguredSources );
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ConfigureSources";
         this.ShowInTaskbar = false;
         this.HelpRequested += new System.Windows.Forms.HelpEventHandler( this.ConfigureSources_HelpRequested );
         ((System.ComponentModel.ISupportInitialize)( this.treeListSources )).EndInit();
         ((System.ComponentModel.ISupportInitialize)( this.imageCollectionSourceIcons )).EndInit();
         this.ResumeLayout( false );
         this.PerformLayout();
      }
   }
}
