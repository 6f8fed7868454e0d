namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    partial class BaseControlGroup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseControlGroup));
            this.timerInitialShowTooltip = new System.Windows.Forms.Timer(this.components);
            this.timerShowTooltip = new System.Windows.Forms.Timer(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.SuspendLayout();
            // 
            // timerInitialShowTooltip
            // 
            this.timerInitialShowTooltip.Interval = 500;
            this.timerInitialShowTooltip.Tick += new System.EventHandler(this.timerInitialShowTooltip_Tick);
            // 
            // timerShowTooltip
            // 
            this.timerShowTooltip.Interval = 5000;
            this.timerShowTooltip.Tick += new System.EventHandler(this.timerShowTooltip_Tick);
            // 
            // BaseControlGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BaseControlGroup_MouseMove);
            this.VisibleChanged += new System.EventHandler(BaseControlGroup_VisibleChanged);
            this.Name = "BaseControlGroup";
            this.ResumeLayout(false);

        }

        #endregion

        #region Variables

        private System.Windows.Forms.Timer timerInitialShowTooltip;
        private System.Windows.Forms.Timer timerShowTooltip;
        private DevExpress.Utils.ToolTipController toolTipController1;

        #endregion
    }
}
