/*
 * Shows and edits the scanner exception traps held in an ErrorTrapList, plus a four-step
 * scan-acceleration slider, inside a DevExpress user control. Each time the control becomes
 * visible it lazily builds the trap list from the TrapSet given through TrapSettings, reads OEM
 * configuration into device flags, and refills two tree lists. Traps with a threshold go to the
 * warnings tree; the rest go to the errors tree after a device-dependent filter. Editor handlers
 * rebuild the action choices for each trap, limit thresholds and write edits back into the shared
 * list. Save copies actions onto traps kept out of view, applies the list, stores ScanZoom and
 * posts a message to a tray window if one is found.
 */
namespace WelraNia.Administration.Console.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraGrid;
    using Galtarix.TrapSettings;
    using WelraNia.UI.Common.Utilities;
    using WelraNia.Common;

    public class UserControlVrsExceptions : XtraUserControl
    {
        #region Members
        /// <summary>
        /// Created on the first visible show from m_TrapSettings and kept for the life of the
        /// control; every edit handler and Save read and write traps through its TheErrorTrapList,
        /// keyed by setting ID.
        /// </summary>
        ErrorTrapList m_ErrorTrapList;
        /// <summary>
        /// Source for building m_ErrorTrapList. It must be assigned through TrapSettings before the
        /// control is first shown, because the list is built from whatever this holds at that
        /// moment.
        /// </summary>
        TrapSet       m_TrapSettings;

        /// <summary>
        /// Device flags filled by InitializeExceptionData from OEMCODE and OEMSUBCODE.
        /// LoadExceptionInformation uses them to decide which error traps are listed, and Save uses
        /// them to decide which hidden traps copy their action from a visible one.
        /// </summary>
        bool m_IsBellHowell;
        bool m_IsBellHowell9000orNewer;
        bool m_IsKodak9000;
        bool m_IsKodak5xxx;
        bool m_IsCanon;
        bool m_IsSVRS;
        /// <summary>
        /// Set only for the SVRS OEM code, and only when the ShowClarityRadios config value equals
        /// 1.
        /// </summary>
        bool m_ShowClarityRadios;
        /// <summary>
        /// When true, later shows re-read the OEM configuration before reloading; the first show
        /// always reads it.
        /// </summary>
        bool m_InitExceptionData;
        /// <summary>
        /// Passed to ErrorTrapList.LoadTrapSettings on every visible show.
        /// </summary>
        bool m_OEMInstallation;
        /// <summary>
        /// Guards the one-time widening of the tree lists and group box to the control's width.
        /// </summary>
        bool m_bResizerOnce;
		IContainer components;
		TreeList treeListErrors;
		TreeListColumn treeListColumnError;
        DevExpress.Utils.ToolTipController toolTipVrsExceptions;
        TreeListColumn treeListColumnErrorAction;
        RepositoryItemComboBox repositoryItemComboBoxErrorAction;
        TreeList treeListWarnings;
        TreeListColumn treeListColumnWarning;
        TreeListColumn treeListColumnWarningAction;
        RepositoryItemComboBox repositoryItemComboBoxWarningAction;
        TreeListColumn treeListColumnWarningThreshold;
        RepositoryItemSpinEdit repositoryItemSpinEditThreshold;
        SimpleButton simpleButtonSave;
        DevExpress.XtraEditors.GroupControl groupAccelScanning;
        DevExpress.XtraEditors.TrackBarControl trackBarAccelScanning;
        Label labelAcceleration;
        Label labelQuality;
        Label labelNone;
        Label labelGood;
        Label labelBest;
        TableLayoutPanel tableLayoutPnl1;
        #endregion

        /// <summary>
        /// Write-only; see m_TrapSettings for when it must be set.
        /// </summary>
        public TrapSet TrapSettings { set { m_TrapSettings = value; } }

        public bool InitExceptionData { set { m_InitExceptionData = value; } }

        /// <summary>
        /// Raw configuration strings kept after InitializeExceptionData so ScannerHandleMultifeed
        /// can match against them later.
        /// </summary>
        string m_OEMCode = String.Empty;
        string m_OEMSubCode = String.Empty;
        string m_DefaultSource = String.Empty;
        public bool OEMInstallation
        {
            get { return this.m_OEMInstallation; }
            set { this.m_OEMInstallation = value; }
        }

        #region UI and User Events

        /// <summary>
        /// c'tor
        /// </summary>
        public UserControlVrsExceptions()
        {
            // Must run first, because the tooltip calls below use controls that are only created
            // here.
            InitializeComponent();

            VacUtility.AdminLogMethodEnter("UserControlVrsExceptions()");

            // Tooltips initialization
            TooltipHelper.SetSuperTip(trackBarAccelScanning, WelraNia.Administration.Console.Exceptions.Properties.Resources.TrackBarAccelScanningTooltip);
            TooltipHelper.SetSuperTip(simpleButtonSave, WelraNia.Administration.Console.Exceptions.Properties.Resources.ButtonSaveTooltip);

            VacUtility.AdminLog("Size {0}x{1}", this.Size.Width, this.Size.Height);

            VacUtility.AdminLogMethodExit("UserControlVrsExceptions()");
        }

        private void InitializeExceptionData()
        {
            // Every flag is cleared before the config is read, so a re-read after a configuration
            // change cannot leave a flag from the previous OEM set.
            m_IsBellHowell = false;
            m_IsBellHowell9000orNewer = false;
            m_IsKodak9000 = false;
            m_IsKodak5xxx = false;
            m_IsCanon = false;
            m_IsSVRS = false;
            m_ShowClarityRadios = false;

            // OEM code and sub-code pick the device flags; the default source string is only used
            // by ScannerHandleMultifeed.
            m_OEMCode = Commons.GetConfigParamString(Commons.CondorCategory, "OEMCODE");
            m_OEMSubCode = Commons.GetConfigParamString(Commons.CondorCategory, "OEMSUBCODE");
            m_DefaultSource = Commons.GetConfigParamString(Commons.Galtarix200Defaults, "DefaultSource32");

            // Figure out which group of error message info we need to display
            if (m_OEMCode.Equals("BELL+HOWELL", StringComparison.OrdinalIgnoreCase))
            {

                m_IsBellHowell = true;
                // Any sub-code other than the OEM code's own value marks the device as the newer
                // model, so an empty sub-code also sets m_IsBellHowell9000orNewer.
                if ((!m_OEMSubCode.Equals("BELL+HOWELL", StringComparison.OrdinalIgnoreCase))) {
                    m_IsBellHowell9000orNewer = true;
                }

            }
            else if (m_OEMCode.Equals("CANON", StringComparison.OrdinalIgnoreCase))
            {
                m_IsCanon = true;
            }
            else if (m_OEMCode.Equals("SVRS", StringComparison.OrdinalIgnoreCase))
            {
                /* Show or Hide the Clarity Radios */
                int iShowClarityRadios = Commons.GetConfigParamInt(Commons.VRSInput, "ShowClarityRadios", 0);
                // Any value other than 1, including the default 0 when the key is absent, leaves
                // the radios hidden.
                m_ShowClarityRadios = (iShowClarityRadios == 1) ? true : false;
                m_IsSVRS = true;
            }
            else if (m_OEMCode.Equals("Kodak", StringComparison.OrdinalIgnoreCase))
            {
                // One sub-code sets m_IsKodak9000 and four others set m_IsKodak5xxx. An unlisted
                // sub-code under this OEM code leaves every flag false, so it gets the same trap
                // filtering as an unknown OEM.
                if (m_OEMSubCode.Equals("Kodak 9000", StringComparison.OrdinalIgnoreCase))
                {
                    m_IsKodak9000 = true;
                }
                else if (m_OEMSubCode.Equals("Kodak i5200V", StringComparison.OrdinalIgnoreCase))
                {
                    m_IsKodak5xxx = true;
                }
                else if (m_OEMSubCode.Equals("Kodak i5600V", StringComparison.OrdinalIgnoreCase))
                {
                    m_IsKodak5xxx = true;
                }
                else if (m_OEMSubCode.Equals("Kodak i5250V", StringComparison.OrdinalIgnoreCase))
                {
                    m_IsKodak5xxx = true;
                }
                else if (m_OEMSubCode.Equals("Kodak i5650V", StringComparison.OrdinalIgnoreCase))
                {
                    m_IsKodak5xxx = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds both trees from m_ErrorTrapList. The existing nodes are snapshotted first, new
        /// nodes are appended, and then only the snapshotted nodes are removed, all inside one
        /// BeginUpdate/BeginUnboundLoad batch, so the trees are redrawn once with just the new
        /// rows.
        /// </summary>
        private void LoadExceptionInformation()
        {
            // Setup the list of exceptions they are able to manage
            DevExpress.XtraTreeList.Nodes.TreeListNode[] nodeErrors = new DevExpress.XtraTreeList.Nodes.TreeListNode[treeListErrors.Nodes.Count];
            DevExpress.XtraTreeList.Nodes.TreeListNode[] nodeWarnings = new DevExpress.XtraTreeList.Nodes.TreeListNode[treeListWarnings.Nodes.Count];

            treeListErrors.BeginUpdate();
            treeListWarnings.BeginUpdate();
            treeListErrors.BeginUnboundLoad();
            treeListWarnings.BeginUnboundLoad();

            // The arrays are sized to the node counts, so CopyTo fits exactly. With an empty tree
            // the array stays empty and the removal loops below do nothing.
            if (treeListErrors.Nodes.Count > 0)
                treeListErrors.Nodes.CopyTo(nodeErrors, 0);

            if (treeListWarnings.Nodes.Count > 0)
                treeListWarnings.Nodes.CopyTo(nodeWarnings, 0);

            // Suck in all warnings and errors
            foreach (KeyValuePair<eCondor_SettingID, ErrorTrap> iter in m_ErrorTrapList.TheErrorTrapList)
            {
                ErrorTrap errorTrap = iter.Value;
                // Traps with Configurable of zero or less are never shown in either tree.
                if (errorTrap.Configurable > 0)
                {
                    // Threshold traps always go to the warnings tree without the device filter
                    // applied to the errors tree.
                    if (errorTrap.HasThreshold)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode nodeWarning = this.treeListWarnings.AppendNode(null, null);
                        nodeWarning.SetValue(this.treeListColumnWarning.FieldName, errorTrap.ErrorName);
                        if (errorTrap.ErrorID == eCondor_SettingID.BadBleedThroughTHRESHOLD)
                        {
                            // This trap shows the text N/A instead of a number, while its row
                            // still carries the trap in Tag.
                            nodeWarning.SetValue(this.treeListColumnWarningThreshold.FieldName, "N/A");
                        }
                        else
                        {
                            // The cell holds text built from the number and its Units suffix, not
                            // the bare number; the spin editor then edits this cell.
                            nodeWarning.SetValue(this.treeListColumnWarningThreshold.FieldName, errorTrap.Threshold.ToString() + errorTrap.Units);
                        }
                        nodeWarning.SetValue(this.treeListColumnWarningAction.FieldName, ExceptionsUtils.ActionToString(errorTrap.Action));
                        // Tag links each row to its ErrorTrap; the editor and value-change
                        // handlers depend on it to find the trap to update.
                        nodeWarning.Tag = errorTrap;
                    }
                    else
                    {
                        // Starts visible. The else-if chain below can only hide a trap by the
                        // first branch that matches its ID, and the two checks after the chain can
                        // hide it further.
                        bool bDisplay = true;
                        if (errorTrap.ErrorID == eCondor_SettingID.MultifeedTrap)
                        {
                            // MultifeedTrap stays visible for the three flagged device groups, or
                            // when ScannerHandleMultifeed recognises the OEM code or default
                            // source.
                            if (!m_IsBellHowell
                               && !m_IsKodak9000
                               && !m_IsKodak5xxx
                               && !ScannerHandleMultifeed())
                            {
                                bDisplay = false;
                            }
                        }
                        else if (errorTrap.ErrorID == eCondor_SettingID.MultifeedBlankTrap)
                        {
                            // Always hidden; Save copies MultifeedTrap's action onto it when
                            // m_IsCanon is set.
                            bDisplay = false;
                        }

                        else if ((errorTrap.ErrorID == eCondor_SettingID.DoubleCleanProb) ||
                            (errorTrap.ErrorID == eCondor_SettingID.SmearProb) ||
                            (errorTrap.ErrorID == eCondor_SettingID.MissingPunchMask))
                        {
                            // Always hidden; Save copies MultifeedTrap's action onto these three
                            // when m_IsKodak5xxx is set.
                            bDisplay = false;
                        }
                        else if ((errorTrap.ErrorID == eCondor_SettingID.SkewTrap) && (!m_IsKodak5xxx && !m_IsBellHowell && !m_IsKodak9000))
                        {
                            bDisplay = false;
                        }
                        else if ((errorTrap.ErrorID == eCondor_SettingID.BottomNoise) && (!m_IsBellHowell && !m_IsKodak9000))
                        {
                            bDisplay = false;
                        }
                        else if ((errorTrap.ErrorID == eCondor_SettingID.JamTrap || errorTrap.ErrorID == eCondor_SettingID.BlankSet ||
                            errorTrap.ErrorID == eCondor_SettingID.BottomNoise || errorTrap.ErrorID == eCondor_SettingID.BlankColor))
                        {
                            if (!m_IsBellHowell && !m_IsKodak9000)
                            {
                                bDisplay = false;
                            }
                        }
                        else if (errorTrap.ErrorID == eCondor_SettingID.MultifeedUnstableTrap)
                        {
                            bDisplay = false;
                        }
                        else if ((errorTrap.ErrorID == eCondor_SettingID.ShortPagesTrap)
                ||
                                (errorTrap.ErrorID == eCondor_SettingID.LongPagesTrap))
                        {
                            // Short and long page traps are listed only when m_IsCanon is set.
                            if (!m_IsCanon)
                            {
                                bDisplay = false;
                            }
                        }
                        else if ((errorTrap.ErrorID == eCondor_SettingID.TopHoleProb) ||
                                (errorTrap.ErrorID == eCondor_SettingID.BottomHoleProb) ||
                                (errorTrap.ErrorID == eCondor_SettingID.TopNoBigObjects) ||
                                (errorTrap.ErrorID == eCondor_SettingID.TopTinyObjects) ||
                                (errorTrap.ErrorID == eCondor_SettingID.NoTopImage) ||
                                (errorTrap.ErrorID == eCondor_SettingID.TopNoise) ||
                                (errorTrap.ErrorID == eCondor_SettingID.BottomTinyObjects) ||
                                (errorTrap.ErrorID == eCondor_SettingID.BottomNoBigObjects))
                        {
                            // Top-side image checks, plus BottomHoleProb, BottomTinyObjects and
                            // BottomNoBigObjects, are listed only for the newer-model flag or
                            // m_IsKodak9000.
                            if (!m_IsBellHowell9000orNewer && !m_IsKodak9000)
                            {
                                bDisplay = false;
                            }
                        }

                        // Runs after the chain and can override a visible result. For example,
                        // with m_IsKodak9000 set, BottomHoleProb passes the branch above with
                        // bDisplay true, but is hidden here. Save then copies the matching
                        // top-side action onto it.
                        if (m_IsBellHowell9000orNewer || m_IsKodak9000)
                        {
                            if ((errorTrap.ErrorID == eCondor_SettingID.NoBottomImage) || (errorTrap.ErrorID == eCondor_SettingID.BottomHoleProb) ||
                                (errorTrap.ErrorID == eCondor_SettingID.BottomNoBigObjects) || (errorTrap.ErrorID == eCondor_SettingID.BottomNoise) ||
                                (errorTrap.ErrorID == eCondor_SettingID.BottomTinyObjects))
                            {
                                bDisplay = false;
                            }
                        }

                        if (m_IsBellHowell9000orNewer || m_IsKodak9000)
                        {
                            // BlankSet passes the JamTrap branch for m_IsKodak9000, but is hidden
                            // here for the same two flags.
                            if (errorTrap.ErrorID == eCondor_SettingID.BlankSet)
                            {
                                bDisplay = false;
                            }
                        }
                        if (bDisplay)
                        {
                            string errorName = errorTrap.ErrorName;
                            // Strips NUL characters from both ends of the name before display;
                            // names in the warnings tree are shown as stored.
                            errorName = errorName.Trim("\0".ToCharArray());
                            DevExpress.XtraTreeList.Nodes.TreeListNode nodeError = this.treeListErrors.AppendNode(null, null);
                            nodeError.SetValue(this.treeListColumnError.FieldName, errorName);
                            nodeError.SetValue(this.treeListColumnErrorAction.FieldName, ExceptionsUtils.ActionToString(errorTrap.Action));
                            nodeError.Tag = errorTrap;
                        }
                    }
                }
            }

            // Removes only the rows that existed before this call, leaving the rows appended
            // above.
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode iter in nodeErrors)
            {
                treeListErrors.Nodes.Remove(iter);
            }

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode iter in nodeWarnings)
            {
                treeListWarnings.Nodes.Remove(iter);
            }

            treeListErrors.EndUnboundLoad();
            treeListErrors.EndUpdate();
            treeListErrors.Refresh();
            treeListWarnings.EndUnboundLoad();
            treeListWarnings.EndUpdate();
            treeListWarnings.Refresh();

            // Focuses the first row only when the tree has rows.
            if (treeListErrors.Nodes.Count > 0)
                treeListErrors.MoveFirst();

            if (treeListWarnings.Nodes.Count > 0)
                treeListWarnings.MoveFirst();

            // ScanZoom is stored as a percentage, and only values from 33 to 100 move the slider.
            // Each step of the slider stands for 25 points, rounded up: 100 gives 0, 75 gives 1,
            // 60 gives ceiling(1.6) = 2, and 33 gives ceiling(2.68) = 3. A value outside that
            // range leaves the slider where it was.
            int nScanZoom = WelraNia.UI.Common.Utilities.Commons.GetConfigParamInt(WelraNia.UI.Common.Utilities.Commons.VRSInput, "ScanZoom", 0);
            if ((nScanZoom <= 100) && (nScanZoom >= 33))
                trackBarAccelScanning.Value = (int)Math.Ceiling((100 - nScanZoom) / 25.0);
        }

        /// <summary>
        /// Decides whether MultifeedTrap is listed for devices outside the three flagged groups. It
        /// checks the OEM code and sub-code against fixed names, then looks for model names inside
        /// the default source string, and returns false when nothing matches.
        /// </summary>
        bool ScannerHandleMultifeed()
        {
            bool bValue = false;

            //3rd party
            if (m_OEMCode.Equals("FUJITSU", StringComparison.OrdinalIgnoreCase) ||
                m_OEMCode.Equals("RICOH", StringComparison.OrdinalIgnoreCase))
            {
                // Sub-codes are compared as whole strings, ignoring case; this list applies only
                // under the two OEM codes above.
                if (m_OEMSubCode.Equals("fi4990", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("fi4860", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("fi5900", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("fi5950", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("fi5650", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("fi5750", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("fi6670", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("fi6770", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("fi6800", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("PFUPRO", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMSubCode.Equals("fiSeries", StringComparison.OrdinalIgnoreCase)
                    )
                {
                    bValue = true;
                }
            }
            else if (m_OEMCode.Equals("CANON", StringComparison.OrdinalIgnoreCase))
            {
                bValue = true;
            }
            else if (m_OEMCode.Equals("BBH3200", StringComparison.OrdinalIgnoreCase) ||
                m_OEMCode.Equals("BBH1400U", StringComparison.OrdinalIgnoreCase)
                )
            {
                bValue = true;
            }
            else
                if (m_DefaultSource.ToLowerInvariant().Contains("kodak i600")
                )
                {
                    bValue = true;
                }
                else if (m_DefaultSource.ToLowerInvariant().Contains("kodak i730")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i750")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i780")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i2400")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i2420")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i2600")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i2620")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i2800")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i2820")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i2900")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i3200")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i3250")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i3300")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i3400")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i3450")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i3500")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i4200")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i4600")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i5200")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i5600")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i5800")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i4250")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i4650")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i1190")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i1190e")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i1190wn")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i1150wn")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i1150")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i1180")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i5250")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i5650")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i5650s")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i5850")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i5850s")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i4850")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak i1860")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s2085f")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s3060")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s3060f")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s3100")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s3100f")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s3120 max")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s3140 max")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s3120")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s2040")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s2050")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s2060w")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s2070")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak s2080w")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak e1025")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak e1035")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak e1030")
                || m_DefaultSource.ToLowerInvariant().Contains("kodak e1040")
                )
                {
                    bValue = true;
                }
                else if (m_DefaultSource.ToLowerInvariant().Contains("alaris s2050")
                || m_DefaultSource.ToLowerInvariant().Contains("alaris s2060w")
                || m_DefaultSource.ToLowerInvariant().Contains("alaris s2070")
                || m_DefaultSource.ToLowerInvariant().Contains("alaris s2080w")
                || m_DefaultSource.ToLowerInvariant().Contains("alaris s2040")
                || m_DefaultSource.ToLowerInvariant().Contains("alaris e1025")
                || m_DefaultSource.ToLowerInvariant().Contains("alaris e1035")
                )
                {
                    bValue = true;
                }
                else if (m_DefaultSource.ToLowerInvariant().Contains("Kodak i5200V")
                   )
                {
                    bValue = true;
                }
                else if (m_DefaultSource.ToLowerInvariant().Contains("Kodak i5600V")
                   )
                {
                    bValue = true;
                }
                else if (m_DefaultSource.ToLowerInvariant().Contains("Kodak i5250V")
                   )
                {
                    bValue = true;
                }
                else if (m_DefaultSource.ToLowerInvariant().Contains("Kodak i5650V")
                   )
                {
                    bValue = true;
                }
                else
                    if (m_OEMSubCode.Equals("HewlettPackard", StringComparison.OrdinalIgnoreCase) ||
                    m_OEMCode.Equals("HP", StringComparison.OrdinalIgnoreCase)
        || m_OEMCode.Equals("EPSON", StringComparison.OrdinalIgnoreCase)
        || m_OEMCode.Equals("AVISION", StringComparison.OrdinalIgnoreCase)
        || m_OEMCode.Equals("PANASONIC", StringComparison.OrdinalIgnoreCase)
        )
                    {
                        bValue = true;
                    }

            return bValue;
        }

        #region Save and Load
        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }

        #endregion


        /// <summary>
        /// Does all loading on a show. The first show sizes the controls and builds the trap list.
        /// Every show then reloads the trap settings and refills both trees, so edits that were not
        /// saved are replaced by the loaded values.
        /// </summary>
        private void UserControlVrsExceptions_VisibleChanged(object sender, EventArgs e)
        {
            VacUtility.AdminLogMethodEnter("UserControlVrsExceptions_VisibleChanged()");

            if (this.Visible)
            {
                if (!this.m_bResizerOnce)
                {
                    VacUtility.AdminLog("UserControlVrsExceptions Size {0}x{1}", this.Size.Width, this.Size.Height);
                    // Widths are set to one pixel less than the control's width, and heights are
                    // kept as they are.
                    this.treeListWarnings.Size = new System.Drawing.Size(this.Size.Width - 1, this.treeListWarnings.Size.Height);
                    this.treeListErrors.Size = new System.Drawing.Size(this.Size.Width - 1, this.treeListErrors.Size.Height);

                    this.groupAccelScanning.Size = new System.Drawing.Size(this.Size.Width - 1, this.groupAccelScanning.Size.Height);
                    m_bResizerOnce = true;
                }

                // If we are visible alright.
                if (m_ErrorTrapList == null)
                {
                    // InitializeExceptionData must run before InitErrorTrapList, because the flags
                    // it sets choose the argument passed below.
                    m_ErrorTrapList = new ErrorTrapList(m_TrapSettings);
                    this.InitializeExceptionData();

                    // The argument is chosen from the flags: m_IsKodak5xxx is tested before
                    // m_IsCanon, and 0 is used when neither is set.
                    if (m_IsKodak5xxx)
                    {
                        m_ErrorTrapList.InitErrorTrapList(2);
                    }
                    else if (m_IsCanon)
                    {
                        m_ErrorTrapList.InitErrorTrapList(1);
                    }
                    else
                    {
                        m_ErrorTrapList.InitErrorTrapList(0);
                    }
                }
                else if (this.m_InitExceptionData)
                {
                    // On later shows the flags are re-read only on request, while the trap list
                    // keeps the layout chosen on the first show.
                    this.InitializeExceptionData();

                }

                // Runs on every show, after either branch above, so the trees are filled from
                // freshly loaded settings.
                m_ErrorTrapList.LoadTrapSettings(this.OEMInstallation);
                LoadExceptionInformation();

            }

            VacUtility.AdminLogMethodExit("UserControlVrsExceptions_VisibleChanged()");
        }

        /// <summary>
        /// Handles ShowingEditor for both trees. Both trees share this handler, and each column's
        /// repository editor is used by all of that column's rows, so the editor is reconfigured
        /// for the focused row's trap just before it opens.
        /// </summary>
        void TreeListShowingEditor(object sender, CancelEventArgs e)
        {
            if (sender is TreeList)
            {
                TreeList tl = sender as TreeList;
                DevExpress.XtraTreeList.Columns.TreeListColumn fc = tl.FocusedColumn;
                DevExpress.XtraTreeList.Nodes.TreeListNode fn = tl.FocusedNode;
                if (fn != null)
                {
                    // The combo items are cleared and rebuilt from the trap's ActionCapabilities
                    // bitmask. For example, a trap with only the beep and reject bits set offers
                    // exactly those two actions. Because the editor is Sorted, the items appear in
                    // alphabetical order rather than in the order added.
                    if (fc.ColumnEdit is RepositoryItemComboBox) // Action
                    {
                        ErrorTrap trap = fn.Tag as ErrorTrap;
                        if (trap != null)
                        {
                            RepositoryItemComboBox rich = fc.ColumnEdit as RepositoryItemComboBox;

                            // Without the clear, items from the previously edited row would remain
                            // in the list.
                            rich.Items.Clear();
                            if ((trap.ActionCapabilities & (int)eCondor_TrapAction.TRAP_ACTION_BEEP) > 0)
                                rich.Items.Add(ExceptionsUtils.ActionToString(eCondor_TrapAction.TRAP_ACTION_BEEP));

                            if ((trap.ActionCapabilities & (int)eCondor_TrapAction.TRAP_ACTION_RESCAN) > 0)
                                rich.Items.Add(ExceptionsUtils.ActionToString(eCondor_TrapAction.TRAP_ACTION_RESCAN));

                            if ((trap.ActionCapabilities & (int)eCondor_TrapAction.TRAP_ACTION_REFEED) > 0)
                                rich.Items.Add(ExceptionsUtils.ActionToString(eCondor_TrapAction.TRAP_ACTION_REFEED));

                            if ((trap.ActionCapabilities & (int)eCondor_TrapAction.TRAP_ACTION_REJECT) > 0)
                                rich.Items.Add(ExceptionsUtils.ActionToString(eCondor_TrapAction.TRAP_ACTION_REJECT));

                            if ((trap.ActionCapabilities & (int)eCondor_TrapAction.TRAP_ACTION_STOP_BATCH) > 0)
                                rich.Items.Add(ExceptionsUtils.ActionToString(eCondor_TrapAction.TRAP_ACTION_STOP_BATCH));

                            if ((trap.ActionCapabilities & (int)eCondor_TrapAction.TRAP_ACTION_POST_TO_WEBHOOK) > 0)
                                rich.Items.Add(ExceptionsUtils.ActionToString(eCondor_TrapAction.TRAP_ACTION_POST_TO_WEBHOOK));

                        }
                    }
                    else if (fc.ColumnEdit is RepositoryItemSpinEdit) // Threshold
                    {
                        ErrorTrap trap = fn.Tag as ErrorTrap;
                        if (trap != null)
                        {
                            RepositoryItemSpinEdit rise = fc.ColumnEdit as RepositoryItemSpinEdit;
                            // Skew and punch thresholds are limited to 50 and two digits; every
                            // other threshold is limited to 100 and three digits, matching the
                            // designer defaults.
                            if ((trap.ErrorID == eCondor_SettingID.SkewProb) ||
                                (trap.ErrorID == eCondor_SettingID.PunchProb))
                            {
                                rise.MaxValue = 50;
                                rise.MaxLength = 2;
                            }
                            else
                            {
                                rise.MaxValue = 100;
                                rise.MaxLength = 3;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wired only to the warnings tree. It uses the focused column and node rather than the
        /// event's column, and only threshold edits are handled here; action edits go through
        /// ActionValueChanged.
        /// </summary>
        void treeListWarnings_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (sender is TreeList)
            {
                TreeList tl = sender as TreeList;
                DevExpress.XtraTreeList.Columns.TreeListColumn fc = tl.FocusedColumn;
                DevExpress.XtraTreeList.Nodes.TreeListNode fn = tl.FocusedNode;
                if (fn != null)
                {
                    if (fc.ColumnEdit is RepositoryItemSpinEdit) // Threshold
                    {
                        ErrorTrap trap = fn.Tag as ErrorTrap;
                        if (trap != null)
                        {
                            if (e.Value != null)
                            {
                                // The spin editor yields a decimal, which is truncated to int.
                                trap.Threshold = (int)(decimal)e.Value;
                            }
                            else
                            {
                                // A cleared cell is treated as 0, and that 0 is written back so
                                // the cell and the trap agree.
                                trap.Threshold = 0;
                                fn.SetValue(fc.AbsoluteIndex, trap.Threshold);
                            }
                            // Stores the trap under its ID so Apply on Save works from the edited
                            // values.
                            m_ErrorTrapList.TheErrorTrapList[trap.ErrorID] = trap;
                            fn.Tag = trap;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles SelectedIndexChanged for both action combo editors. The row is taken from
        /// whichever tree has focus; if neither does, the change is ignored.
        /// </summary>
        void ActionValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode fn = null;
            if (this.treeListWarnings.HasFocus)
            {
                fn = this.treeListWarnings.FocusedNode;
            }
            else if (this.treeListErrors.HasFocus)
            {
                fn = this.treeListErrors.FocusedNode;
            }

            if (fn != null)// Action 
            {
                if (sender is ComboBoxEdit)
                {
                    ComboBoxEdit cb = sender as ComboBoxEdit;
                    ErrorTrap trap = fn.Tag as ErrorTrap;
                    if (trap != null)
                    {
                        // The chosen text is converted back to an action with
                        // ExceptionsUtils.StringToAction, the counterpart of the ActionToString
                        // used to fill the cells and items.
                        trap.Action = ExceptionsUtils.StringToAction(cb.Text);
                        m_ErrorTrapList.TheErrorTrapList[trap.ErrorID] = trap;
                        fn.Tag = trap;
                    }
                }
            }
        }

        /// <summary>
        /// Save, there are some extra duplicate items for the new
        /// blank page and blank image traps.... Set those tarp to mimic the older
        /// blank image trap.
        /// </summary>
        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            // Traps hidden from view get their actions from visible ones before Apply. The
            // bottom-side image traps follow NoTopImage, and the bottom noise and tiny-object
            // traps follow TopNoise.
            if (m_IsBellHowell9000orNewer || m_IsKodak9000)
            {
                m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.NoBottomImage].Action
                    = m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.NoTopImage].Action;
                m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.BottomHoleProb].Action
                    = m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.NoTopImage].Action;
                m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.BottomNoBigObjects].Action
                    = m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.NoTopImage].Action;

                m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.BottomNoise].Action
                    = m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.TopNoise].Action;
                m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.BottomTinyObjects].Action
                    = m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.TopNoise].Action;
            }
            // m_IsCanon is checked before m_IsKodak5xxx; InitializeExceptionData never sets both.
            if (m_IsCanon)
            {
                m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.MultifeedBlankTrap].Action
                    = m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.MultifeedTrap].Action;
            }
            else if (m_IsKodak5xxx)
            {
                m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.DoubleCleanProb].Action
                    = m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.MultifeedTrap].Action;
                m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.SmearProb].Action
                    = m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.MultifeedTrap].Action;
                m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.MissingPunchMask].Action
                    = m_ErrorTrapList.TheErrorTrapList[eCondor_SettingID.MultifeedTrap].Action;
            }

            // Applies the whole list, including the copied actions, before the slider value is
            // stored and the tray is notified.
            m_ErrorTrapList.Apply();

            // Maps the slider back to a percentage: 0 gives 100, 1 gives 75, 2 gives 50, and 3
            // gives 33 rather than 25. This makes 33 the lowest value stored, which the load range
            // check accepts.
            int scanZoom = (trackBarAccelScanning.Value < 3) ? 100 - (trackBarAccelScanning.Value * 25) : 33;
            WelraNia.UI.Common.Utilities.Commons.SetConfigParamInt(WelraNia.UI.Common.Utilities.Commons.VRSInput, "ScanZoom", scanZoom);

            // Notify the Tray application to update the scanner settings
            // Handle from the TRAY Exe
            IntPtr m_hMsgHook = ExceptionsUtils.FindWindow("CondorTrayWindowClass", "VirtualReScan Tray Window");

            // Without a window, the settings are still saved, but no notification is sent.
            if (m_hMsgHook != IntPtr.Zero)
            {
                ExceptionsUtils.PostMessage(m_hMsgHook, 1025, 0, 0);
            }
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed cleanup on an explicit dispose; the designer container owns the tooltip
            // controller.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label labelMaximum;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlVrsExceptions));
			this.treeListErrors = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumnError = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnErrorAction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemComboBoxErrorAction = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.toolTipVrsExceptions = new DevExpress.Utils.ToolTipController(this.components);
			this.tableLayoutPnl1 = new System.Windows.Forms.TableLayoutPanel();
			this.labelAcceleration = new System.Windows.Forms.Label();
			this.labelGood = new System.Windows.Forms.Label();
			this.labelNone = new System.Windows.Forms.Label();
			this.labelBest = new System.Windows.Forms.Label();
			this.labelQuality = new System.Windows.Forms.Label();
			this.trackBarAccelScanning = new DevExpress.XtraEditors.TrackBarControl();
			this.treeListWarnings = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumnWarning = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnWarningThreshold = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemSpinEditThreshold = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.treeListColumnWarningAction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemComboBoxWarningAction = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
			this.groupAccelScanning = new DevExpress.XtraEditors.GroupControl();
			labelMaximum = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.treeListErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxErrorAction)).BeginInit();
			this.tableLayoutPnl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAccelScanning)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAccelScanning.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListWarnings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxWarningAction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupAccelScanning)).BeginInit();
			this.groupAccelScanning.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelMaximum
			// 
			resources.ApplyResources(labelMaximum, "labelMaximum");
			labelMaximum.Name = "labelMaximum";
			// 
			// treeListErrors
			// 
			resources.ApplyResources(this.treeListErrors, "treeListErrors");
			this.treeListErrors.Appearance.Row.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(140)))));
			this.treeListErrors.Appearance.Row.Options.UseFont = true;
			this.treeListErrors.Appearance.Row.Options.UseForeColor = true;
			this.treeListErrors.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.treeListErrors.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnError,
            this.treeListColumnErrorAction});
			this.treeListErrors.Cursor = System.Windows.Forms.Cursors.Default;
			this.treeListErrors.Name = "treeListErrors";
			this.treeListErrors.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
			this.treeListErrors.OptionsFind.AllowIncrementalSearch = true;
			this.treeListErrors.OptionsMenu.EnableColumnMenu = false;
			this.treeListErrors.OptionsMenu.EnableFooterMenu = false;
			this.treeListErrors.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListErrors.OptionsView.EnableAppearanceEvenRow = true;
			this.treeListErrors.OptionsView.EnableAppearanceOddRow = true;
			this.treeListErrors.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
			this.treeListErrors.OptionsView.ShowIndicator = false;
			this.treeListErrors.OptionsView.ShowRoot = false;
			this.treeListErrors.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxErrorAction});
			this.treeListErrors.ToolTipController = this.toolTipVrsExceptions;
			this.treeListErrors.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.TreeListShowingEditor);
			// 
			// treeListColumnError
			// 
			this.treeListColumnError.AllowIncrementalSearch = false;
			this.treeListColumnError.AppearanceCell.Options.UseTextOptions = true;
			this.treeListColumnError.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			resources.ApplyResources(this.treeListColumnError, "treeListColumnError");
			this.treeListColumnError.FieldName = "error";
			this.treeListColumnError.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.treeListColumnError.Name = "treeListColumnError";
			this.treeListColumnError.OptionsColumn.AllowEdit = false;
			this.treeListColumnError.OptionsColumn.AllowFocus = false;
			this.treeListColumnError.OptionsColumn.AllowMove = false;
			this.treeListColumnError.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.treeListColumnError.OptionsColumn.ShowInCustomizationForm = false;
			this.treeListColumnError.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// treeListColumnErrorAction
			// 
			resources.ApplyResources(this.treeListColumnErrorAction, "treeListColumnErrorAction");
			this.treeListColumnErrorAction.ColumnEdit = this.repositoryItemComboBoxErrorAction;
			this.treeListColumnErrorAction.FieldName = "actionerror";
			this.treeListColumnErrorAction.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.treeListColumnErrorAction.Name = "treeListColumnErrorAction";
			this.treeListColumnErrorAction.OptionsColumn.AllowMove = false;
			this.treeListColumnErrorAction.OptionsColumn.AllowSort = false;
			this.treeListColumnErrorAction.OptionsColumn.ShowInCustomizationForm = false;
			this.treeListColumnErrorAction.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// repositoryItemComboBoxErrorAction
			// 
			resources.ApplyResources(this.repositoryItemComboBoxErrorAction, "repositoryItemComboBoxErrorAction");
			this.repositoryItemComboBoxErrorAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxErrorAction.Buttons"))))});
			this.repositoryItemComboBoxErrorAction.HideSelection = false;
			this.repositoryItemComboBoxErrorAction.Name = "repositoryItemComboBoxErrorAction";
			this.repositoryItemComboBoxErrorAction.Sorted = true;
			this.repositoryItemComboBoxErrorAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemComboBoxErrorAction.SelectedIndexChanged += new System.EventHandler(this.ActionValueChanged);
			// 
			// toolTipVrsExceptions
			// 
			this.toolTipVrsExceptions.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// 
			// tableLayoutPnl1
			// 
			resources.ApplyResources(this.tableLayoutPnl1, "tableLayoutPnl1");
			this.tableLayoutPnl1.Controls.Add(this.labelAcceleration, 0, 0);
			this.tableLayoutPnl1.Controls.Add(this.labelGood, 2, 2);
			this.tableLayoutPnl1.Controls.Add(this.labelNone, 1, 0);
			this.tableLayoutPnl1.Controls.Add(this.labelBest, 1, 2);
			this.tableLayoutPnl1.Controls.Add(this.labelQuality, 0, 2);
			this.tableLayoutPnl1.Controls.Add(labelMaximum, 2, 0);
			this.tableLayoutPnl1.Controls.Add(this.trackBarAccelScanning, 1, 1);
			this.tableLayoutPnl1.Name = "tableLayoutPnl1";
			// 
			// labelAcceleration
			// 
			resources.ApplyResources(this.labelAcceleration, "labelAcceleration");
			this.labelAcceleration.Name = "labelAcceleration";
			// 
			// labelGood
			// 
			resources.ApplyResources(this.labelGood, "labelGood");
			this.labelGood.Name = "labelGood";
			// 
			// labelNone
			// 
			resources.ApplyResources(this.labelNone, "labelNone");
			this.labelNone.Name = "labelNone";
			// 
			// labelBest
			// 
			resources.ApplyResources(this.labelBest, "labelBest");
			this.labelBest.Name = "labelBest";
			// 
			// labelQuality
			// 
			resources.ApplyResources(this.labelQuality, "labelQuality");
			this.labelQuality.Name = "labelQuality";
			// 
			// trackBarAccelScanning
			// 
			this.tableLayoutPnl1.SetColumnSpan(this.trackBarAccelScanning, 2);
			resources.ApplyResources(this.trackBarAccelScanning, "trackBarAccelScanning");
			this.trackBarAccelScanning.Name = "trackBarAccelScanning";
			this.trackBarAccelScanning.Properties.LargeChange = 3;
			this.trackBarAccelScanning.Properties.Maximum = 3;
			this.trackBarAccelScanning.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// treeListWarnings
			// 
			resources.ApplyResources(this.treeListWarnings, "treeListWarnings");
			this.treeListWarnings.Appearance.Row.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(140)))));
			this.treeListWarnings.Appearance.Row.Options.UseFont = true;
			this.treeListWarnings.Appearance.Row.Options.UseForeColor = true;
			this.treeListWarnings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.treeListWarnings.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnWarning,
            this.treeListColumnWarningThreshold,
            this.treeListColumnWarningAction});
			this.treeListWarnings.Name = "treeListWarnings";
			this.treeListWarnings.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
			this.treeListWarnings.OptionsFind.AllowIncrementalSearch = true;
			this.treeListWarnings.OptionsMenu.EnableColumnMenu = false;
			this.treeListWarnings.OptionsMenu.EnableFooterMenu = false;
			this.treeListWarnings.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListWarnings.OptionsView.EnableAppearanceEvenRow = true;
			this.treeListWarnings.OptionsView.EnableAppearanceOddRow = true;
			this.treeListWarnings.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
			this.treeListWarnings.OptionsView.ShowIndicator = false;
			this.treeListWarnings.OptionsView.ShowRoot = false;
			this.treeListWarnings.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxWarningAction,
            this.repositoryItemSpinEditThreshold});
			this.treeListWarnings.ToolTipController = this.toolTipVrsExceptions;
			this.treeListWarnings.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeListWarnings_CellValueChanged);
			this.treeListWarnings.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.TreeListShowingEditor);
			// 
			// treeListColumnWarning
			// 
			this.treeListColumnWarning.AllowIncrementalSearch = false;
			this.treeListColumnWarning.AppearanceCell.Options.UseTextOptions = true;
			this.treeListColumnWarning.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			resources.ApplyResources(this.treeListColumnWarning, "treeListColumnWarning");
			this.treeListColumnWarning.FieldName = "warning";
			this.treeListColumnWarning.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.treeListColumnWarning.Name = "treeListColumnWarning";
			this.treeListColumnWarning.OptionsColumn.AllowEdit = false;
			this.treeListColumnWarning.OptionsColumn.AllowFocus = false;
			this.treeListColumnWarning.OptionsColumn.AllowMove = false;
			this.treeListColumnWarning.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.treeListColumnWarning.OptionsColumn.ShowInCustomizationForm = false;
			this.treeListColumnWarning.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// treeListColumnWarningThreshold
			// 
			resources.ApplyResources(this.treeListColumnWarningThreshold, "treeListColumnWarningThreshold");
			this.treeListColumnWarningThreshold.ColumnEdit = this.repositoryItemSpinEditThreshold;
			this.treeListColumnWarningThreshold.FieldName = "threshold";
			this.treeListColumnWarningThreshold.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.treeListColumnWarningThreshold.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.treeListColumnWarningThreshold.Name = "treeListColumnWarningThreshold";
			this.treeListColumnWarningThreshold.OptionsColumn.AllowMove = false;
			this.treeListColumnWarningThreshold.OptionsColumn.AllowSort = false;
			this.treeListColumnWarningThreshold.OptionsColumn.ShowInCustomizationForm = false;
			this.treeListColumnWarningThreshold.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// repositoryItemSpinEditThreshold
			// 
			resources.ApplyResources(this.repositoryItemSpinEditThreshold, "repositoryItemSpinEditThreshold");
			this.repositoryItemSpinEditThreshold.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemSpinEditThreshold.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemSpinEditThreshold.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.repositoryItemSpinEditThreshold.HideSelection = false;
			this.repositoryItemSpinEditThreshold.IsFloatValue = false;
			this.repositoryItemSpinEditThreshold.Mask.EditMask = resources.GetString("repositoryItemSpinEditThreshold.Mask.EditMask");
			this.repositoryItemSpinEditThreshold.MaxLength = 3;
			this.repositoryItemSpinEditThreshold.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.repositoryItemSpinEditThreshold.Name = "repositoryItemSpinEditThreshold";
			// 
			// treeListColumnWarningAction
			// 
			resources.ApplyResources(this.treeListColumnWarningAction, "treeListColumnWarningAction");
			this.treeListColumnWarningAction.ColumnEdit = this.repositoryItemComboBoxWarningAction;
			this.treeListColumnWarningAction.FieldName = "actionwarning";
			this.treeListColumnWarningAction.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.treeListColumnWarningAction.Name = "treeListColumnWarningAction";
			this.treeListColumnWarningAction.OptionsColumn.AllowMove = false;
			this.treeListColumnWarningAction.OptionsColumn.AllowSort = false;
			this.treeListColumnWarningAction.OptionsColumn.ShowInCustomizationForm = false;
			this.treeListColumnWarningAction.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// repositoryItemComboBoxWarningAction
			// 
			resources.ApplyResources(this.repositoryItemComboBoxWarningAction, "repositoryItemComboBoxWarningAction");
			this.repositoryItemComboBoxWarningAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxWarningAction.Buttons"))))});
			this.repositoryItemComboBoxWarningAction.HideSelection = false;
			this.repositoryItemComboBoxWarningAction.Name = "repositoryItemComboBoxWarningAction";
			this.repositoryItemComboBoxWarningAction.Sorted = true;
			this.repositoryItemComboBoxWarningAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemComboBoxWarningAction.SelectedIndexChanged += new System.EventHandler(this.ActionValueChanged);
			// 
			// simpleButtonSave
			// 
			resources.ApplyResources(this.simpleButtonSave, "simpleButtonSave");
			this.simpleButtonSave.Name = "simpleButtonSave";
			this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
			// 
			// groupAccelScanning
			// 
			this.groupAccelScanning.Controls.Add(this.tableLayoutPnl1);
			resources.ApplyResources(this.groupAccelScanning, "groupAccelScanning");
			this.groupAccelScanning.Name = "groupAccelScanning";
			// 
			// UserControlVrsExceptions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupAccelScanning);
			this.Controls.Add(this.simpleButtonSave);
			this.Controls.Add(this.treeListWarnings);
			this.Controls.Add(this.treeListErrors);
			this.Name = "UserControlVrsExceptions";
			this.VisibleChanged += new System.EventHandler(this.UserControlVrsExceptions_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.treeListErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxErrorAction)).EndInit();
			this.tableLayoutPnl1.ResumeLayout(false);
			this.tableLayoutPnl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAccelScanning.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAccelScanning)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListWarnings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxWarningAction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupAccelScanning)).EndInit();
			this.groupAccelScanning.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
    }
}
