/*
 * Lets an operator view and adjust scanner health gauges by talking to a separate agent process
 * over a local named pipe, one request and one reply at a time. Initialize connects to the pipe,
 * starting the agent first if needed. RefreshData clears all cached records and then sends three
 * requests in order: source, "`G~" and "`H~". Each gauge record is stored both in a field and in
 * its progress bar's Tag, and UpdateUI reads that Tag to set the bar's value, color and tooltip.
 * Double-click, the check box and the button send set commands through SendCommand, which needs a
 * connected pipe, and a successful double-click or history clear refreshes the data.
 */
using System;
using System.Text;
using System.Windows.Forms;
using WelraNia.Administration.Console.DeviceHealth.Properties;
using WelraNia.Administration.Console.Tools;
using System.IO.Pipes;
using System.Diagnostics;
using System.Threading;

namespace WelraNia.Administration.Console.DeviceHealth
{
    public partial class UserControlDeviceHealth : DevExpress.XtraEditors.XtraUserControl
    {
        #region Instance variables
        /// <summary>
        /// Created by Initialize on first use, or rebuilt by ProcessTargetSheetCommand and
        /// ClearHistoryFiles when it is not connected; Terminate closes it but leaves the field
        /// set.
        /// </summary>
        private NamedPipeClientStream m_pipeDeviceHealthAgent;
        /// <summary>
        /// Text of the most recent reply; every exchange overwrites it, so read it right after the
        /// call that filled it.
        /// </summary>
        private string m_ReplyDeviceHealth;
        /// <summary>
        /// Receive buffer shared by every exchange; each reply is whatever a single Read returns,
        /// at most 500 bytes.
        /// </summary>
        private byte[] m_ReplyDeviceHealthBytes = new byte[500];
        private byte[] m_commandDeviceHealth;
        /// <summary>
        /// Set from field 5 of the source reply and reset to empty on each refresh.
        /// </summary>
        private string m_FirmwareVersion = string.Empty;
        /// <summary>
        /// Filled from AdminConfig in LoadSettings, reset to false at the start of RefreshData, set
        /// again from a "`H~" header record or a successful target sheet command, and written back
        /// by SaveSettings.
        /// </summary>
        private bool m_AnalysisEnabled;
        /// <summary>
        /// Mirrors the check box through CheckedChanged; the Click handler sends the opposite of
        /// this value.
        /// </summary>
        private bool m_EnableTargetSheetProcessing;
        /// <summary>
        /// Field 6 of the source reply; TryParse leaves 0 when the field is not a number.
        /// </summary>
        private int m_TotalSheetCount;
        private int m_HealthTargetScannedCount;
        /// <summary>
        /// Field 3 of the "`H~" header record; 0 when missing or not numeric.
        /// </summary>
        private string[] m_MultifeedExceptionData;
        /// <summary>
        /// Each record array below is one comma-split gauge record with index 3 replaced by the
        /// label text; the same array object is also placed in the matching progress bar's Tag.
        /// </summary>
        private string[] m_FeederExceptionData;
        private string[] m_PaperJamExceptionData;
        private string[] m_RollerImageData;
        private string[] m_UniformityImageData;
        private string[] m_ClarityImageData;
        #endregion

        #region Constructors and Destructors
        public UserControlDeviceHealth()
        {
            // Only builds the designer controls; no pipe is opened until Initialize is called.
            InitializeComponent();
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Initialize parameters and open named pipe to establish communication with device
        /// health agent.
        /// </summary>
        /// <returns>true on success; otherwise, false</returns>
        public bool Initialize()
        {
            // Saved so that every return path can restore the cursor.
            Cursor formerCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The pipe object is reused across calls and created only once here.
            if (m_pipeDeviceHealthAgent == null)
            {
                m_pipeDeviceHealthAgent = new NamedPipeClientStream(".", "dorvolinDevHealthUI", PipeDirection.InOut);
            }

            // ConnectPipe runs only when the pipe is not already connected; if it times out after
            // 1 second, the agent process is started and the connection is tried again.
            if (!m_pipeDeviceHealthAgent.IsConnected && !ConnectPipe())
            {
                // Starts the agent without a window and without the shell, so the executable must
                // be resolvable from the process's search paths.
                ProcessStartInfo processInfo = new ProcessStartInfo("dorvolinDevHealth.exe", "dorvolinLauncher");
                processInfo.CreateNoWindow = true;
                processInfo.UseShellExecute = false;

                try
                {
                    // If the start fails, the cursor is restored, the error is shown and logged,
                    // and the method returns false without a second connect attempt.
                    Process.Start(processInfo);
                }
                catch (Exception ex)
                {
                    Cursor.Current = formerCursor;
                    Utilities.ShowError(this, Resources.Error_CannotStartAgent, Resources.Caption_DeviceHealth);
                    Utilities.WriteToEventLog("Galtarix VRS Device Health", string.Format("{0} {1}", Resources.Error_CannotStartAgent, ex.Message), EventLogEntryType.Error);
                    LogManager.GetInstance().Log(Resources.Error_CannotStartAgent, ex);
                    return false;
                }

                // Attempt must wait for the pypass to open listening mode
                Thread.Sleep(1000);
                // The retry comes after a 1 s sleep, so a failing Initialize can block the UI for
                // about 3 s in total (1 s timeout, 1 s sleep, 1 s timeout).
                if (!ConnectPipe())
                {
                    Cursor.Current = formerCursor;
                    Utilities.ShowError(this, Resources.Error_CannotConnectPipe, Resources.Caption_DeviceHealth);
                    Utilities.WriteToEventLog("Galtarix VRS Device Health", Resources.Error_CannotConnectPipe, EventLogEntryType.Error);
                    return false;
                }
            }

            // Also reached directly when the pipe was already connected.
            Cursor.Current = formerCursor;
            return true;
        }

        /// <summary>
        /// Close opened named pipe to drop communication with device health agent.
        /// </summary>
        public void Terminate()
        {
            if (m_pipeDeviceHealthAgent != null)
            {
                // The reference is kept, so a later ProcessTargetSheetCommand or ClearHistoryFiles
                // call sees a non-null pipe and checks IsConnected instead of calling Initialize.
                m_pipeDeviceHealthAgent.Close();
            }
        }

        /// <summary>
        /// Refresh device health data within main application tab.
        /// </summary>
        /// <returns>The scanner source description, or an empty string.</returns>
        public string RefreshData()
        {
            // Stays empty when the pipe is not connected, when the source reply is rejected, or
            // when an exception occurs.
            string scannerSource = string.Empty;

            // Initialize data
            m_MultifeedExceptionData = null;
            // Clearing the fields and Tags means a gauge missing from this round's replies is
            // skipped by UpdateUI. Its bar keeps its previous text, position and color, but
            // double-click does nothing.
            m_FeederExceptionData = null;
            m_PaperJamExceptionData = null;
            m_RollerImageData = null;
            m_UniformityImageData = null;
            m_ClarityImageData = null;
            progressBarRollerIntegrity.Tag = null;
            progressBarClarity.Tag = null;
            progressBarUniformity.Tag = null;
            progressBarPaperJams.Tag = null;
            progressBarFeederErrors.Tag = null;
            progressBarMultifeeds.Tag = null;
            // Only a "`H~" header can set this back to true, so a failed refresh followed by
            // SaveSettings stores false.
            m_AnalysisEnabled = false;
            m_FirmwareVersion = string.Empty;
            m_TotalSheetCount = 0;
            m_HealthTargetScannedCount = 0;

            // No reconnect is attempted here; a disconnected pipe only produces an error message.
            if (m_pipeDeviceHealthAgent != null && m_pipeDeviceHealthAgent.IsConnected)
            {
                try
                {
                    // Request scannerSource imageData, then aggregated imageData and finally the exceptions imageData
                    scannerSource = RequestScannerSource();
                    // Requests run in this order. A record type that appears in both replies ends
                    // up holding the "`H~" version, because the later assignment overwrites the
                    // earlier one.
                    RequestData("`G~");
                    RequestData("`H~");
                    // UpdateUI runs only if no exception was thrown. A record too short for an
                    // index, or a pipe failure, skips the whole UI update, even though some fields
                    // may already be filled.
                    UpdateUI();
                }
                catch (Exception ex)
                {
                    Utilities.ShowError(this, Resources.Error_CannotRefreshData, Resources.Caption_DeviceHealth);
                    LogManager.GetInstance().Log(Resources.Error_CannotRefreshData, ex);
                    Utilities.WriteToEventLog("Galtarix VRS Device Health", string.Format("{0} {1}",Resources.Error_CannotRefreshData, ex.Message), EventLogEntryType.Error);
                }
            }
            else
            {
                Utilities.ShowError(this, Resources.Error_CannotConnectPipe, Resources.Caption_DeviceHealth);
                Utilities.WriteToEventLog("Galtarix VRS Device Health", Resources.Error_CannotConnectPipe, EventLogEntryType.Error);
            }

            return scannerSource;
        }

        /// <summary>
        /// Process target sheet enable/disable command and send back a result code.
        /// </summary>
        /// <param name="enableTargetSheetProcessing">true to enable target sheet processing; false to disable it.</param>
        public bool ProcessTargetSheetCommand(bool enableTargetSheetProcessing)
        {
            bool bOK = true;

            Cursor formerCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (m_pipeDeviceHealthAgent == null)
            {
                bOK = this.Initialize();
            }
            else if (!m_pipeDeviceHealthAgent.IsConnected)
            {
                // The old stream is closed and replaced because a new connection needs a fresh
                // client stream; this path makes a single 1 s attempt and never starts the agent.
                m_pipeDeviceHealthAgent.Close();
                m_pipeDeviceHealthAgent = new NamedPipeClientStream(".", "dorvolinDevHealthUI", PipeDirection.InOut);
                bOK = this.ConnectPipe();
            }
            
            if (bOK)
            {
                // Produces "`S,E," for true and "`S,D," for false.
                string commandRequest = (enableTargetSheetProcessing) ? "E" : "D";
                commandRequest = string.Format("`S,{0},", commandRequest);
                m_ReplyDeviceHealth = SendCommand(commandRequest);
                // Only the exact reply "`Y" counts as success; any other reply leaves
                // m_AnalysisEnabled unchanged.
                bOK = m_ReplyDeviceHealth.Equals("`Y");
                if (bOK)
                {
                    m_AnalysisEnabled = enableTargetSheetProcessing;
                }
            }

            System.Windows.Forms.Cursor.Current = formerCursor;
            return bOK;
        }

        /// <summary>
        /// Uses the same connect-or-reconnect logic as ProcessTargetSheetCommand, sends "`S,C,",
        /// and returns true only on the reply "`Y".
        /// </summary>
        public bool ClearHistoryFiles()
        {
            bool bOK = true;

            Cursor formerCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (m_pipeDeviceHealthAgent == null)
            {
                bOK = this.Initialize();
            }
            else if (!m_pipeDeviceHealthAgent.IsConnected)
            {
                m_pipeDeviceHealthAgent.Close();
                m_pipeDeviceHealthAgent = new NamedPipeClientStream(".", "dorvolinDevHealthUI", PipeDirection.InOut);
                bOK = this.ConnectPipe();
            }

            if (bOK)
            {
                string commandRequest = "`S,C,";
                m_ReplyDeviceHealth = SendCommand(commandRequest);
                bOK = m_ReplyDeviceHealth.Equals("`Y");
            }

            Cursor.Current = formerCursor;
            return bOK;
        }

        /// <summary>
        /// Waits up to 1000 ms. Only a timeout is turned into false; any other exception reaches
        /// the caller, and Initialize does not catch it.
        /// </summary>
        private bool ConnectPipe()
        {
            try
            {
                m_pipeDeviceHealthAgent.Connect(1000);
            }
            catch(TimeoutException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends "`R~" and rejects an empty reply or one starting with "`U". Otherwise fields 3 and
        /// 4 are joined with a space, for example "a,b,c,X,Y,1.0,250" gives the source "X Y",
        /// firmware "1.0" and sheet count 250.
        /// </summary>
        private string RequestScannerSource()
        {
            string scannerSource = string.Empty;
            
            m_ReplyDeviceHealth = GetRequestReply("`R~");
            if (!string.IsNullOrEmpty(m_ReplyDeviceHealth) && !m_ReplyDeviceHealth.StartsWith("`U"))
            {
                // Split up the reply into its fields: scanner source, firmware version and sheet count
                string[] splitData = m_ReplyDeviceHealth.Split(',');
                // A reply with fewer than 7 fields throws here, and RefreshData catches and
                // reports it.
                scannerSource = splitData[3] + " " + splitData[4];
                m_FirmwareVersion = splitData[5];
                int.TryParse(splitData[6], out m_TotalSheetCount);
            }
            else
            {
                // Shows the error, but RefreshData still goes on to the two data requests.
                Utilities.ShowError(this, Resources.Error_InvalidScannerSourceData, Resources.Caption_DeviceHealth);
                Utilities.WriteToEventLog("Galtarix VRS Device Health", Resources.Error_InvalidScannerSourceData, EventLogEntryType.Error);
            }

            return scannerSource;
        }

        private void RequestData(string commandRequest)
        {
            // Send the request for health datas
            m_ReplyDeviceHealth = GetRequestReply(commandRequest);
            // A rejected reply is reported but does not throw, so RefreshData still runs the next
            // request and UpdateUI.
            if (!string.IsNullOrEmpty(m_ReplyDeviceHealth) && !m_ReplyDeviceHealth.StartsWith("`U"))
            {
                // Split up the imageData into the various health data paths; ex: clarity, exceptions, rollers and uniformity
                string[] splitedData = m_ReplyDeviceHealth.Split();
                string[] exceptionData = null;

                foreach (string data in splitedData)
                {
                    if (!string.IsNullOrEmpty(data))
                    {
                        exceptionData = data.Split(',');
                        // A first field starting with a backtick marks a header record. Header
                        // fields are read only for the "`H~" reply: field 2 equal to "1" enables
                        // analysis and field 3 is the scanned count. Headers in the "`G~" reply
                        // are ignored.
                        if (exceptionData[0].StartsWith("`"))
                        {
                           if (commandRequest.Equals("`H~"))
                           {
                               m_AnalysisEnabled = exceptionData[2] == "1";
                               int.TryParse(exceptionData[3], out m_HealthTargetScannedCount);
                           }
                        }
                        else
                        {
                            // Field 2 picks the gauge and unknown letters are dropped. Field 3 is
                            // overwritten with the label text so the threshold dialog can use it
                            // as its title, which means a record needs at least four fields. For
                            // example, "E,0,P,..." becomes the paper jam record.
                            switch (exceptionData[2])
                            {
                                case "C":
                                    m_ClarityImageData = exceptionData;
                                    m_ClarityImageData[3] = labelClarity.Text;
                                    progressBarClarity.Tag = m_ClarityImageData;
                                    break;
                                    
                                case "F":
                                    m_FeederExceptionData = exceptionData;
                                    m_FeederExceptionData[3] = labelFeederErrors.Text;
                                    progressBarFeederErrors.Tag = m_FeederExceptionData;
                                    break;
                                    
                                case "M":
                                    m_MultifeedExceptionData = exceptionData;
                                    m_MultifeedExceptionData[3] = labelMultifeeds.Text;
                                    progressBarMultifeeds.Tag = m_MultifeedExceptionData;
                                    break;
                                    
                                case "P":
                                    m_PaperJamExceptionData = exceptionData;
                                    m_PaperJamExceptionData[3] = labelPaperJams.Text;
                                    progressBarPaperJams.Tag = m_PaperJamExceptionData;
                                    break;
                                    
                                case "R":
                                    m_RollerImageData = exceptionData;
                                    m_RollerImageData[3] = labelRollers.Text;
                                    progressBarRollerIntegrity.Tag = m_RollerImageData;
                                    break;
                                    
                                case "U":
                                    m_UniformityImageData = exceptionData;
                                    m_UniformityImageData[3] = labelUniformity.Text;
                                    progressBarUniformity.Tag = m_UniformityImageData;
                                    break;
                                    
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            else
            {
                // The failing command string is placed into the resource message format.
                string errorMessage = string.Format(Resources.Error_InvalidExceptionImageData, commandRequest);
                Utilities.ShowError(this, errorMessage, Resources.Caption_DeviceHealth);
                Utilities.WriteToEventLog("Galtarix VRS Device Health", errorMessage, EventLogEntryType.Error);
            }
        }

        private string GetRequestReply(string commandRequest)
        {
            // Makes one write and one blocking read on the UI thread, so the control stays
            // unresponsive until the agent answers.
            m_commandDeviceHealth = DeviceHealthUtils.StringToByteArray(commandRequest);
            m_pipeDeviceHealthAgent.Write(m_commandDeviceHealth, 0, m_commandDeviceHealth.Length);
            int readCount = m_pipeDeviceHealthAgent.Read(m_ReplyDeviceHealthBytes, 0, m_ReplyDeviceHealthBytes.Length);
            byte[] replyBytes = new byte[readCount];
            // Only the bytes actually read are copied, so a shorter reply does not pick up
            // leftover bytes from an earlier, longer one in the shared buffer.
            Array.Copy(m_ReplyDeviceHealthBytes, replyBytes, readCount);

            return DeviceHealthUtils.ByteArrayToString(replyBytes);
        }

        /// <summary>
        /// Each gauge is updated only if its record arrived in this refresh; the others keep their
        /// previous display.
        /// </summary>
        private void UpdateUI()
        {
            if (m_RollerImageData != null)
            {
                UpdateProgressBar(progressBarRollerIntegrity, textRollerIntegrity);
            }

            if (m_ClarityImageData != null)
            {
                UpdateProgressBar(progressBarClarity, textClarity);
            }

            if (m_UniformityImageData != null)
            {
                UpdateProgressBar(progressBarUniformity, textUniformity);
            }

            if (m_PaperJamExceptionData != null)
            {
                UpdateProgressBar(progressBarPaperJams, textPaperJams);
            }

            if (m_FeederExceptionData != null)
            {
                UpdateProgressBar(progressBarFeederErrors, textFeederErrors);
            }

            if (m_MultifeedExceptionData != null)
            {
                UpdateProgressBar(progressBarMultifeeds, textMultifeeds);
            }
        }

        /// <summary>
        /// Reads the record stored in the bar's Tag. Field 15 is the health value, 6 the state, 12
        /// the warning threshold and 13 the critical threshold, so a record needs at least 16
        /// fields. A non-numeric field becomes 0. For example, [15]="85" and [6]="1" show "85" in a
        /// yellow bar.
        /// </summary>
        private void UpdateProgressBar(DevExpress.XtraEditors.ProgressBarControl progressBar, 
                                       DevExpress.XtraEditors.TextEdit textEdit)
        {
            if (progressBar.Tag != null)
            {
                string[] exceptionData = progressBar.Tag as string[];
                int health = 0;
                int.TryParse(exceptionData[15], out health); // Health value
                int state = 0;
                int.TryParse(exceptionData[6], out state);
                int warning = 0;
                int.TryParse(exceptionData[12], out warning);
                int critical = 0;
                int.TryParse(exceptionData[13], out critical);

                textEdit.Text = health.ToString();
                // The same health number drives both the text box and the bar position.
                progressBar.Position = health;

                // Update the color and super tip of the progress bar
                SetProgressBarColor(progressBar, health, state, warning, critical);
                this.SetProgressBarSuperTip(progressBar, state, warning, critical);
            }
        }

        private void SetProgressBarColor(DevExpress.XtraEditors.ProgressBarControl progressBar, 
                                         int health, 
                                         int state, 
                                         int warning, 
                                         int critical)
        {
            // Start and end colors are set to the same value so the bar is drawn in a single solid
            // color: state 0 is green, 1 yellow, 2 to 4 red, and any other value gray.
            switch (state)
            {
                case 0: // Healthy
                    progressBar.Properties.StartColor = System.Drawing.Color.Green;
                    progressBar.Properties.EndColor = System.Drawing.Color.Green;
                    break;

                case 1: // Warning
                    progressBar.Properties.StartColor = System.Drawing.Color.Yellow;
                    progressBar.Properties.EndColor = System.Drawing.Color.Yellow;
                    break;
            
                case 2: // Critical
                case 3: // Critical - first damage
                case 4: // Critical - second damage
                    progressBar.Properties.StartColor = System.Drawing.Color.Red;
                    progressBar.Properties.EndColor = System.Drawing.Color.Red;
                    break;
            
                default: // Not available; gray color
                    progressBar.Properties.StartColor = System.Drawing.Color.Gray;
                    progressBar.Properties.EndColor = System.Drawing.Color.Gray;
                    break;
            }
        }

        /// <summary>
        /// Builds a new tooltip on every update: a title chosen by state, a fixed body text, a
        /// separator and a footer with the thresholds. It replaces the previous tooltip.
        /// </summary>
        private void SetProgressBarSuperTip(DevExpress.XtraEditors.ProgressBarControl progressBar, 
                                            int state, 
                                            int warning, 
                                            int critical)
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();

            toolTipItem1.Text = Resources.SuperTip_Text;
            toolTipItem1.LeftIndent = 6;

            switch (state)
            {
                // An unknown state gets the healthy title here, even though SetProgressBarColor
                // paints it gray.
                case 0:
                default:
                    toolTipTitleItem1.Text = Resources.SuperTip_Healthy;
                    break;

                case 1:
                    toolTipTitleItem1.Text = Resources.SuperTip_Warning;
                    break;

                case 2:
                case 3:
                case 4:
                    toolTipTitleItem1.Text = Resources.SuperTip_Critical;
                    break;
            }

            // The footer format receives the critical value first and the warning value second.
            toolTipTitleItem2.Text = string.Format(Resources.SuperTip_Footer, critical.ToString(), warning.ToString());

            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            progressBar.SuperTip = superToolTip1;
        }

        /// <summary>
        /// Works the same way as GetRequestReply but is public; it does not check the pipe, so
        /// callers must have connected it first.
        /// </summary>
        public string SendCommand(string commandRequest)
        {
            m_commandDeviceHealth = DeviceHealthUtils.StringToByteArray(commandRequest);
            m_pipeDeviceHealthAgent.Write(m_commandDeviceHealth, 0, m_commandDeviceHealth.Length);
            int readCount = m_pipeDeviceHealthAgent.Read(m_ReplyDeviceHealthBytes, 0, m_ReplyDeviceHealthBytes.Length);
            byte[] replyBytes = new byte[readCount];
            Array.Copy(m_ReplyDeviceHealthBytes, replyBytes, readCount);

            return DeviceHealthUtils.ByteArrayToString(replyBytes);
        }

        public void LoadSettings()
        {
            // Setting Checked below fires CheckedChanged when the value changes, which keeps
            // m_EnableTargetSheetProcessing in step with the loaded setting.
            AdminConfig adminConfig = AdminConfig.Load();
            m_AnalysisEnabled = adminConfig.DevHealthAnalysisEnabled;
            checkEditEnableTargetSheet.Checked = m_AnalysisEnabled;
        }

        public void SaveSettings()
        {
            // The configuration is reloaded before saving so that only the analysis flag is
            // replaced and the other stored settings are kept.
            AdminConfig adminConfig = AdminConfig.Load();
            adminConfig.DevHealthAnalysisEnabled = m_AnalysisEnabled;
            adminConfig.Save();
        }
        #endregion

        #region Action Handler Methods
        /// <summary>
        /// Handle a mouse double click over a progress bar. Opens up the configure device health
        /// threshold values window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressBar_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ProgressBarControl progressBar = sender as DevExpress.XtraEditors.ProgressBarControl;

            // Tag is null for any gauge that had no record in the last refresh, so double-clicking
            // it does nothing.
            if (progressBar.Tag != null)
            {
                // Retrive data from the progress bar tag
                string[] exceptionData = progressBar.Tag as string[];
                // Field 3 holds the label text that RequestData wrote into the record.
                string threshTitle = exceptionData[3];
                int warning;
                int.TryParse(exceptionData[12], out warning);
                int critical;
                int.TryParse(exceptionData[13], out critical);

                ConfigureDeviceHealthThresholds configureDeviceHealthThres = new ConfigureDeviceHealthThresholds(threshTitle,
                                                                                                                 critical, 
                                                                                                                 warning);
                if (configureDeviceHealthThres.ShowDialog(this) == DialogResult.OK)
                {
                    // Create a set threshold command
                    StringBuilder commandFormat = new StringBuilder();
                    // The command depends on field 0. "E" gives "`X,<type>" and "I" gives
                    // "`I,<field 1>,<type>"; any other value builds nothing and no command is
                    // sent. For example, record "I,2,U,..." with warning 70 and critical 40 gives
                    // "`I,2,U,70,40~".
                    if (exceptionData[0].Equals("E"))
                    {
                        commandFormat.Append("`X,");
                        commandFormat.Append(exceptionData[2]);
                    }
                    else if (exceptionData[0].Equals("I"))
                    {
                        commandFormat.Append("`I,");
                        commandFormat.Append(exceptionData[1]);
                        commandFormat.Append(",");
                        commandFormat.Append(exceptionData[2]);
                    }

                    if (commandFormat.Length > 0)
                    {
                        commandFormat.Append(",");
                        commandFormat.Append(configureDeviceHealthThres.Warning);
                        commandFormat.Append(",");
                        commandFormat.Append(configureDeviceHealthThres.Critical);
                        commandFormat.Append("~");

                        // Send the set threshold command to device health agent
                        m_ReplyDeviceHealth = SendCommand(commandFormat.ToString());
                        // On "`Y" a full refresh reloads every gauge, so the bar shows the
                        // thresholds as the agent now reports them.
                        if (m_ReplyDeviceHealth.Equals("`Y"))
                        {
                            // Refresh data
                            RefreshData();                            
                        }
                        else
                        {
                            string errorMessage = string.Format(Resources.Error_CannotSendCommand, commandFormat.ToString());
                            Utilities.ShowError(this, errorMessage, Resources.Caption_DeviceHealth);
                            Utilities.WriteToEventLog("Galtarix VRS Device Health", errorMessage, EventLogEntryType.Error);
                        }
                    }
                }
            }
        }

        private void simpleButtonClearHistory_Click(object sender, EventArgs e)
        {
            // Asks for confirmation with No as the default button; only a Yes answer sends the
            // clear command.
            if (Utilities.AskQuestion(Resources.Question_ClearHistory, Resources.Caption_DeviceHealth, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (this.ClearHistoryFiles())
                {
                    Utilities.ShowInformation(this, Resources.Info_HistoryFilesCleared, Resources.Caption_DeviceHealth);
                    this.RefreshData();
                }
                else
                {
                    // The pipe error is shown for any failure, including a reply other than "`Y"
                    // on a connected pipe.
                    Utilities.ShowError(this, Resources.Error_CannotConnectPipe, Resources.Caption_DeviceHealth);
                    Utilities.WriteToEventLog("Galtarix VRS Device Health", Resources.Error_CannotConnectPipe, EventLogEntryType.Error);
                }
            }
        }

        private void checkEditEnableTargetSheet_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the stored state equal to the check box, whether the change comes from the
            // user, from LoadSettings or from the Click handler.
            m_EnableTargetSheetProcessing = checkEditEnableTargetSheet.Checked;
        }

        private void checkEditEnableTargetSheet_Click(object sender, EventArgs e)
        {
            // The requested state is the opposite of the last stored state. Checked is set
            // explicitly only after the agent accepts the command.
            bool enableTargetSheetProcessing = !m_EnableTargetSheetProcessing;
            if (this.ProcessTargetSheetCommand(enableTargetSheetProcessing))
            {
                string infoMessage = (enableTargetSheetProcessing) ? Resources.Info_TargetSheetEnabled : Resources.Info_TargetSheetDisabled;
                Utilities.ShowInformation(this, infoMessage, Resources.Caption_DeviceHealth);
                this.checkEditEnableTargetSheet.Checked = enableTargetSheetProcessing;
            }
            else
            {
                Utilities.ShowError(this, Resources.Error_CannotConnectPipe, Resources.Caption_DeviceHealth);
                Utilities.WriteToEventLog("Galtarix VRS Device Health", Resources.Error_CannotConnectPipe, EventLogEntryType.Error);
            }
        }
        #endregion
    }
}
