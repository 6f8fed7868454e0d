#pragma warning disable 108, 114
namespace WelraNia.UI.InteractiveViewer.Forms {
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    using global::DevExpress.XtraEditors;
    using global::DevExpress.XtraEditors.Controls;
    using global::DevExpress.Utils;
    using global::Galtarix.Eclipse.Toolkit;
    using global::Galtarix.Eclipse.Toolkit.Controllers;

    
    public class AutoResolveDialog : XtraForm {
        private static IWin32Window m_oParentForm;
        private VrsAutoResolveDialogManager m_Manager;
        private IContainer components;
        private GroupControl groupControlName;
        private CheckEdit checkEditAutoResolve;
        private LabelControl labelErrorName;
        private SimpleButton buttonAccept;
        private SimpleButton buttonCancel;
        private SimpleButton buttonModify;
        private SimpleButton buttonRetry;
        private MemoEdit textErrorMessage;
        
        public AutoResolveDialog(VrsAutoResolveDialogManager dialogManager, IWin32Window oParentForm) {
            this.InitializeComponent();
            m_oParentForm = oParentForm;
            this.m_Manager = dialogManager;
            this.m_Manager.Form = this;
            this.m_Manager.AcceptButton.AddControl(this.buttonAccept, this.buttonChanged);
            this.m_Manager.CancelButton.AddControl(this.buttonCancel, this.buttonChanged);
            this.m_Manager.ModifyButton.AddControl(this.buttonModify, this.buttonChanged);
            this.m_Manager.RetryButton.AddControl(this.buttonRetry, this.buttonChanged);
            this.m_Manager.TitleLabel.AddControl(this, this.labelChanged);
            this.m_Manager.ErrorNameLabel.AddControl(this.labelErrorName, this.labelChanged);
            this.m_Manager.MessageLabel.AddControl(this.textErrorMessage, this.labelChanged);
            this.m_Manager.RetryButtonLabel.AddControl(this.buttonRetry, this.labelChanged);
            this.m_Manager.GroupLabel.AddControl(this.groupControlName, this.labelChanged);
            this.m_Manager.AutoResolveToggle.AddControl(this.checkEditAutoResolve, this.checkBoxChanged);
            this.m_Manager.Initialize();
            this.buttonAccept.Text = this.m_Manager.AcceptButton.Name;
            this.buttonCancel.Text = this.m_Manager.CancelButton.Name;
            this.buttonModify.Text = this.m_Manager.ModifyButton.Name;
            this.buttonRetry.Text = this.m_Manager.RetryButton.Name;
        }

        private void buttonChanged(object sender, ChangedEventArgs e) {
            if (e.Changes.EnabledChanged) {
                SimpleButton button = (SimpleButton)e.Control;
                button.Visible = ((ButtonController)sender).Enabled;
                button.Refresh();
            }
        }

        private void labelChanged(object sender, ChangedEventArgs e) {
            if (e.Changes.ValueChanged) {
                ((Control)e.Control).Text = ((Setting<string>)sender).Value;
            }
        }

        private void checkBoxChanged(object sender, ChangedEventArgs e) {
            ToggleSetting toggle = (ToggleSetting)sender;
            CheckEdit checkEdit = (CheckEdit)e.Control;
            if (e.Changes.EnabledChanged) {
                checkEdit.Enabled = toggle.Enabled;
            }
            if (e.Changes.ValueChanged) {
                checkEdit.Checked = toggle.Value;
            }
        }

        private void checkEditAutoResolve_CheckedChanged(object sender, EventArgs e) {
            this.m_Manager.AutoResolveToggle.Value = this.checkEditAutoResolve.Checked;
        }

        private void buttonAccept_Click(object sender, EventArgs e) {
            this.SetForegroundWindow(m_oParentForm);
            this.m_Manager.AcceptButton.Push();
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            this.SetForegroundWindow(m_oParentForm);
            this.m_Manager.CancelButton.Push();
        }

        private void buttonModify_Click(object sender, EventArgs e) {
            this.SetForegroundWindow(m_oParentForm);
            this.m_Manager.ModifyButton.Push();
        }

        private void buttonRetry_Click(object sender, EventArgs e) {
            this.SetForegroundWindow(m_oParentForm);
            this.m_Manager.RetryButton.Push();
        }

        private void AutoResolveDialog_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.Visible) {
                e.Cancel = true;
                this.m_Manager.CancelButton.Push();
            }
        }

        internal static void SetParentForm(IWin32Window oParentForm) {
            m_oParentForm = oParentForm;
        }

        private void SetForegroundWindow(IWin32Window oParentForm) {
            if (oParentForm != null) {
                global::WelraNia.UI.Common.Utilities.Commons.SetForegroundWindow(oParentForm.Handle.ToInt32());
            }
        }

        protected override void Dispose(bool disposing) {
            this.FormClosing -= new FormClosingEventHandler(this.AutoResolveDialog_FormClosing);
            this.buttonRetry.Click -= new EventHandler(this.buttonRetry_Click);
            this.buttonModify.Click -= new EventHandler(this.buttonModify_Click);
            this.buttonCancel.Click -= new EventHandler(this.buttonCancel_Click);
            this.buttonAccept.Click -= new EventHandler(this.buttonAccept_Click);
            this.checkEditAutoResolve.CheckedChanged -= new EventHandler(this.checkEditAutoResolve_CheckedChanged);
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoResolveDialog));
            this.groupControlName = new GroupControl();
            this.textErrorMessage = new MemoEdit();
            this.checkEditAutoResolve = new CheckEdit();
            this.labelErrorName = new LabelControl();
            this.buttonAccept = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.buttonModify = new SimpleButton();
            this.buttonRetry = new SimpleButton();
            ((ISupportInitialize)(this.groupControlName)).BeginInit();
            this.groupControlName.SuspendLayout();
            ((ISupportInitialize)(this.textErrorMessage.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkEditAutoResolve.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlName
            // 
            resources.ApplyResources(this.groupControlName, "groupControlName");
            this.groupControlName.Controls.Add(this.textErrorMessage);
            this.groupControlName.Controls.Add(this.checkEditAutoResolve);
            this.groupControlName.Controls.Add(this.labelErrorName);
            this.groupControlName.Name = "groupControlName";
            // 
            // textErrorMessage
            // 
            resources.ApplyResources(this.textErrorMessage, "textErrorMessage");
            this.textErrorMessage.Name = "textErrorMessage";
            this.textErrorMessage.Properties.AccessibleDescription = resources.GetString("textErrorMessage.Properties.AccessibleDescription");
            this.textErrorMessage.Properties.AccessibleName = resources.GetString("textErrorMessage.Properties.AccessibleName");
            this.textErrorMessage.Properties.AllowFocused = false;
            this.textErrorMessage.Properties.BorderStyle = BorderStyles.NoBorder;
            this.textErrorMessage.Properties.NullValuePrompt = resources.GetString("textErrorMessage.Properties.NullValuePrompt");
            this.textErrorMessage.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("textErrorMessage.Properties.NullValuePromptShowForEmptyValue");
            this.textErrorMessage.Properties.ReadOnly = true;
            this.textErrorMessage.Properties.ScrollBars = ScrollBars.None;
            // 
            // checkEditAutoResolve
            // 
            resources.ApplyResources(this.checkEditAutoResolve, "checkEditAutoResolve");
            this.checkEditAutoResolve.Name = "checkEditAutoResolve";
            this.checkEditAutoResolve.Properties.AccessibleDescription = resources.GetString("checkEditAutoResolve.Properties.AccessibleDescription");
            this.checkEditAutoResolve.Properties.AccessibleName = resources.GetString("checkEditAutoResolve.Properties.AccessibleName");
            this.checkEditAutoResolve.Properties.AutoHeight = (bool)resources.GetObject("checkEditAutoResolve.Properties.AutoHeight");
            this.checkEditAutoResolve.Properties.Caption = resources.GetString("checkEditAutoResolve.Properties.Caption");
            this.checkEditAutoResolve.Properties.DisplayValueChecked = resources.GetString("checkEditAutoResolve.Properties.DisplayValueChecked");
            this.checkEditAutoResolve.Properties.DisplayValueGrayed = resources.GetString("checkEditAutoResolve.Properties.DisplayValueGrayed");
            this.checkEditAutoResolve.Properties.DisplayValueUnchecked = resources.GetString("checkEditAutoResolve.Properties.DisplayValueUnchecked");
            this.checkEditAutoResolve.Properties.GlyphVerticalAlignment = (VertAlignment)resources.GetObject("checkEditAutoResolve.Properties.GlyphVerticalAlignment");
            this.checkEditAutoResolve.CheckedChanged += new EventHandler(this.checkEditAutoResolve_CheckedChanged);
            // 
            // labelErrorName
            // 
            resources.ApplyResources(this.labelErrorName, "labelErrorName");
            this.labelErrorName.Name = "labelErrorName";
            // 
            // buttonAccept
            // 
            resources.ApplyResources(this.buttonAccept, "buttonAccept");
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonModify
            // 
            resources.ApplyResources(this.buttonModify, "buttonModify");
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Click += new EventHandler(this.buttonModify_Click);
            // 
            // buttonRetry
            // 
            resources.ApplyResources(this.buttonRetry, "buttonRetry");
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Click += new EventHandler(this.buttonRetry_Click);
            // 
            // AutoResolveDialog
            // 
            this.AcceptButton = this.buttonAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.groupControlName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoResolveDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.AutoResolveDialog_FormClosing);
            ((ISupportInitialize)(this.groupControlName)).EndInit();
            this.groupControlName.ResumeLayout(false);
            this.groupControlName.PerformLayout();
            ((ISupportInitialize)(this.textErrorMessage.Properties)).EndInit();
            ((ISupportInitialize)(this.checkEditAutoResolve.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
