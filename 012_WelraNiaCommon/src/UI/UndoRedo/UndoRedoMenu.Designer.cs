namespace WelraNia.Common.UI.UndoRedo
{
    partial class UndoRedoMenu
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            this.Load -= new System.EventHandler(this.UndoRedoMenu_Load);
            this.UndoRedoLabel.Click -= new System.EventHandler(this.UndoRedoLabel_Click);
            this.UndoRedoActionList.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.UndoRedoActionList_KeyDown);
            this.UndoRedoActionList.Enter -= new System.EventHandler(this.UndoRedoActionList_Enter);
            this.UndoRedoActionList.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.UndoRedoActionList_MouseDown);
            this.UndoRedoActionList.MouseLeave -= new System.EventHandler(this.UndoRedoActionList_MouseLeave);
            this.UndoRedoActionList.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.UndoRedoActionList_MouseMove);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.UndoRedoActionList = new WelraNia.Common.UI.UndoRedo.MyListBoxControl();
            this.UndoRedoLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.UndoRedoActionList)).BeginInit();
            this.SuspendLayout();
            // 
            // UndoRedoActionList
            // 
            this.UndoRedoActionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UndoRedoActionList.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.UndoRedoActionList.ItemHeight = 25;
            this.UndoRedoActionList.Location = new System.Drawing.Point(0, 0);
            this.UndoRedoActionList.Name = "UndoRedoActionList";
            this.UndoRedoActionList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.UndoRedoActionList.Size = new System.Drawing.Size(200, 275);
            this.UndoRedoActionList.TabIndex = 0;
            this.UndoRedoActionList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UndoRedoActionList_MouseMove);
            this.UndoRedoActionList.MouseLeave += new System.EventHandler(this.UndoRedoActionList_MouseLeave);
            this.UndoRedoActionList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UndoRedoActionList_MouseDown);
            this.UndoRedoActionList.Enter += new System.EventHandler(this.UndoRedoActionList_Enter);
            this.UndoRedoActionList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UndoRedoActionList_KeyDown);
            // 
            // UndoRedoLabel
            // 
            this.UndoRedoLabel.Appearance.Options.UseTextOptions = true;
            this.UndoRedoLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UndoRedoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.UndoRedoLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.UndoRedoLabel.Location = new System.Drawing.Point(0, 275);
            this.UndoRedoLabel.Name = "UndoRedoLabel";
            this.UndoRedoLabel.Size = new System.Drawing.Size(200, 25);
            this.UndoRedoLabel.TabIndex = 1;
            this.UndoRedoLabel.Click += new System.EventHandler(this.UndoRedoLabel_Click);
            // 
            // UndoRedoMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UndoRedoActionList);
            this.Controls.Add(this.UndoRedoLabel);
            this.Name = "UndoRedoMenu";
            this.Size = new System.Drawing.Size(200, 300);
            this.Load += new System.EventHandler(this.UndoRedoMenu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.UndoRedoActionList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public MyListBoxControl UndoRedoActionList;
        public DevExpress.XtraEditors.LabelControl UndoRedoLabel;

    }
}
