/*
 * Shows a fixed-size tool window with no minimize or maximize box and no taskbar entry, containing
 * one label whose text and layout come from the form's resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelraNia.Administration.Console.ScannerConfiguration.Properties;

namespace WelraNia.Administration.Console.ScannerConfiguration
{
    public class WaitForm : XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl labelWaiting;

        public WaitForm()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Layout is suspended while the label is built and filled from resources, then resumed
        /// without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( WaitForm ) );
            this.labelWaiting = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // labelWaiting
            this.labelWaiting.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.labelWaiting.Appearance.Options.UseFont = true;
            resources.ApplyResources( this.labelWaiting, "labelWaiting" );
            this.labelWaiting.Name = "labelWaiting";

            // WaitForm
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.labelWaiting );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout( false );
        }
    }
}
