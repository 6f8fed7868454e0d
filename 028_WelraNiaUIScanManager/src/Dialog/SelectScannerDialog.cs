/*
 * Presents the scanners held by a SelectScannerManager and lets the manager drive the dialog. The
 * manager constructor binds each control to one of the manager's controllers. User actions are
 * forwarded as Push calls or selection writes. The manager's change callbacks then write enabled
 * state, status text, list contents and DialogResult back into the form. Load is forwarded to the
 * manager, and closing without a result is reported as a cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DialogManager = Galtarix.Eclipse.Toolkit.Controllers.DialogManager;
using ScannerInfo = Galtarix.Eclipse.Toolkit.ScannerInfo;
using SelectScannerManager = Galtarix.Eclipse.Toolkit.SelectScannerManager;

namespace WelraNia.UI.ScanManager.Dialog
{
	public class SelectScannerDialog : XtraForm
	{
		private SelectScannerManager m_Manager;
		private ListBoxControl       lstBox_Scanners;
		private SimpleButton         btCancel;
		private SimpleButton         btOK;
		private LabelControl         lbStatus;
		private SimpleButton         btRetry;
		private ToolTipController    toolTipController1;
		private IContainer           components = null;

		public SelectScannerDialog()
		  {
			  InitializeComponent();
		  }

		public SelectScannerDialog(SelectScannerManager manager)
		  {
			  InitializeComponent();
			  m_Manager = manager;
			  // Every binding is registered before Initialize, so whatever the manager raises from
			  // then on reaches a callback.
			  m_Manager.Form = this;
			  m_Manager.OkButton.AddControl(btOK, CommonChanged_Action);
			  m_Manager.CancelButton.AddControl(btCancel, CommonChanged_Action);
			  m_Manager.RetryButton.AddControl(btRetry, CommonChanged_Action);
			  m_Manager.StatusLabel.AddControl(lbStatus, StatusLabelChanged_Action);
			  m_Manager.ScannerSelection.AddControl(lstBox_Scanners, ScannerSelectionChanged_Action);
			  m_Manager.Initialize();
		  }

		private void CommonChanged_Action(object sender, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
		{
			Control control = e.Control as Control;
			control.Enabled = e.Controller.Enabled;
			// Copies the manager's result on every change; on a form shown modally, any value
			// other than None closes it.
			DialogResult    = m_Manager.DialogResult;
		}

		private void StatusLabelChanged_Action(object sender, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
		{
			((Control) lbStatus).Text = m_Manager.StatusLabel.Value;
			CommonChanged_Action(sender, e);
		}

		private void ScannerSelectionChanged_Action(object sender, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
		{
			if (e.Changes.CapableChanged)
			{
				// The list is rebuilt in CapableValues order, so list index i and CapableValues[i]
				// are the same scanner, which the selection loop below and
				// lstBox_Scanners_SelectedIndexChanged rely on.
				lstBox_Scanners.Items.Clear();

				string fmt = "{0} ({1})";
				foreach (var scnr in m_Manager.ScannerSelection.CapableValues)
				{
					var addr = scnr.ToString();

					// A scanner whose text spans lines, such as A then a newline then B, becomes
					// "A B", and with name S1 the entry reads "S1 (A B)".
					addr = addr.Replace(Environment.NewLine, " ");
					addr = addr.Trim();

					lstBox_Scanners.Items.Add(string.Format(fmt, scnr.ScannerName, addr));
				}

				lstBox_Scanners.SelectedIndex = -1;
			}

			if (e.Changes.ValueChanged)
			{
				ScannerInfo scInfo = m_Manager.ScannerSelection.Value;

				if (scInfo != null)
				{
					int itemCount = lstBox_Scanners.ItemCount;

					for (int i = 0; i < itemCount; i++)
					{
						// Matched by ScannerName, so the first hit wins; setting SelectedIndex
						// raises SelectedIndexChanged, which stores CapableValues[i] back into the
						// manager.
						if (m_Manager.ScannerSelection.CapableValues[i].ScannerName == scInfo.ScannerName)
						{
							lstBox_Scanners.SelectedIndex = i;
							break;
						}
					}
				}
			}

			CommonChanged_Action(sender, e);
		}

		private void btCancel_Click(object sender, EventArgs e)
		  {
			  m_Manager.CancelButton.Push();
		  }

		 private void btOK_Click(object sender, EventArgs e)
		  {
			  m_Manager.OkButton.Push();
		  }

		 private void SelectScannerDialog_Load(object sender, EventArgs e)
		  {
			  m_Manager.Load();
		  }

		 private void lstBox_Scanners_SelectedIndexChanged(object sender, EventArgs e)
		  {
			  int index = lstBox_Scanners.SelectedIndex;
			  m_Manager.ScannerSelection.Value = index != -1 ? m_Manager.ScannerSelection.CapableValues[index] : null;
		  }

		 private void lstBox_Scanners_DoubleClick(object sender, EventArgs e)
		  {
			  // MousePosition is in screen coordinates; a double-click below the last item yields
			  // an index outside the list and is ignored.
			  Point pos = lstBox_Scanners.PointToClient(MousePosition);
			  bool valid = false;
			  int index = lstBox_Scanners.IndexFromPoint(pos);
			  valid = index >= 0 && index < m_Manager.ScannerSelection.CapableValues.Count;
			  // PerformClick runs btOK_Click, so a double-click confirms through the same
			  // OkButton.Push as the button.
			  if (valid) btOK.PerformClick();
		   }

		  private void SelectScannerDialog_FormClosing(object sender, FormClosingEventArgs e)
		  {
			  // Covers closing by the title bar or any other path that left the manager's result
			  // at None, so the manager is still told of a cancel.
			  if (m_Manager.DialogResult == DialogResult.None) m_Manager.CancelButton.Push();
		   }


		  private void btRetry_Click(object sender, EventArgs e)
		  {
			  m_Manager.RetryButton.Push();
		  }

		  private void SelectScannerDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
			{
				try
				{
					WelraNia.UI.Common.Utilities.BaseHelpManager helpMngr = VRS.VSC.Shared.HelpManager.GetInstance();
					helpMngr.ShowHelp(WelraNia.VSC.Shared.ScanConsoleHelpTopic.SelectScanner, null);
				}
				catch (Exception ex)
				{
					// Failures while opening help are logged at error level and shown to the user
					// instead of propagating.
					WelraNia.UI.Common.Utilities.LogManager.GetInstance().Log(this, ex, WelraNia.UI.Common.Utilities.LogLevel.ERROR);
					WelraNia.Common.MsgBox.ShowError(this, WelraNia.Common.UtilityHelper.BuildMessageBasedOnRule(ex.Message));
				}
			}

			private void lstBox_Scanners_MouseHover(object sender, EventArgs e)
			{
			}

			private void lstBox_Scanners_MouseMove(object sender, MouseEventArgs e)
			{
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			private void InitializeComponent()
			{
				components = new Container();
				ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectScannerDialog));
				lstBox_Scanners    = new ListBoxControl();
				btCancel           = new SimpleButton();
				btOK               = new SimpleButton();
				lbStatus           = new LabelControl();
				btRetry            = new SimpleButton();
				toolTipController1 = new ToolTipController(components);
				((ISupportInitialize) lstBox_Scanners).BeginInit();
				SuspendLayout();

				lstBox_Scanners.HorizontalScrollbar = true;
				resources.ApplyResources(lstBox_Scanners, "lstBox_Scanners");
				lstBox_Scanners.Name = "lstBox_Scanners";
				lstBox_Scanners.SelectedIndexChanged += lstBox_Scanners_SelectedIndexChanged;
				lstBox_Scanners.DoubleClick += lstBox_Scanners_DoubleClick;
				lstBox_Scanners.MouseHover += lstBox_Scanners_MouseHover;
				lstBox_Scanners.MouseMove += lstBox_Scanners_MouseMove;

				btCancel.DialogResult = DialogResult.Cancel;
				resources.ApplyResources(btCancel, "btCancel");
				btCancel.Name = "btCancel";
				btCancel.Click += btCancel_Click;

				resources.ApplyResources(btOK, "btOK");
				btOK.Name = "btOK";
				btOK.Click += btOK_Click;

				resources.ApplyResources(lbStatus, "lbStatus");
				lbStatus.Name = "lbStatus";

				resources.ApplyResources(btRetry, "btRetry");
				btRetry.Name = "btRetry";
				btRetry.Click += btRetry_Click;

				AcceptButton = btOK;
				resources.ApplyResources(this, "$this");
				AutoScaleMode = AutoScaleMode.Font;
				CancelButton = btCancel;
				Controls.Add(lbStatus);
				Controls.Add(btRetry);
				Controls.Add(btOK);
				Controls.Add(btCancel);
				Controls.Add(lstBox_Scanners);
				FormBorderStyle = FormBorderStyle.FixedDialog;
				IconOptions.ShowIcon = false;
				MaximizeBox = false;
				MinimizeBox = false;
				Name = "SelectScannerDialog";
				ShowInTaskbar = false;
				FormClosing += SelectScannerDialog_FormClosing;
				Load += SelectScannerDialog_Load;
				HelpRequested += SelectScannerDialog_HelpRequested;
				((ISupportInitialize) lstBox_Scanners).EndInit();
				ResumeLayout(false);
			}
	}
}
