/*
 * Exposes a scanner's settings as one group of typed controllers, keyed by ScanSettingsId, and
 * reports their changes through a single ScanSettingsChanged event. Most properties pass straight
 * through to a ScannerSettingsManager, while the scanner name and a combined paper list are
 * controllers kept here. Init connects each ID's controller to ControllerChanged. Changes to paper
 * size or orientation rebuild the paper list, and a choice made in that list is written back to
 * size and orientation. Serialize and Deserialize carry FolderScan and, through the protected
 * state methods, the controller states; CurrentState is also what Equals compares.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Toolkit = Galtarix.Eclipse.Toolkit;
using WelraNia.UI.ScanManagerFS.Controls;
using WelraNia.UI.ScanManagerFS.Enumeration;
using WelraNia.UI.ScanManagerFS.EventArguments;
using System.Linq;

namespace WelraNia.UI.ScanManagerFS
{
    public class ScanSettings : ControllerGroupManager, ISerialize, IEquatable<ScanSettings>
    {
        /// <summary>
        /// Field names used as keys in the saved file. Save and FromFile share the ScanSettings
        /// key, and Deserialize reads FolderScan back under the same name Serialize wrote.
        /// </summary>
        private const string c_ScanSettingStateField = "ScanSettingState";
        private const string c_FolderscanSettingsField = "FolderscanSettings";
        private const string c_ScanSettingsField = "ScanSettings";

        #region properties
        /// <summary>
        /// Reads the scanner's ActiveDPI controller, which is separate from the NonColorDPI and
        /// ColorDPI controllers below.
        /// </summary>
        public DiscreteSetting<int> DPI
        {
            get { return ScannerSettings.ActiveDPI;}
        }
        public DiscreteSetting<Toolkit.ColorMode> OuputColorMode
        {
            get { return ScannerSettings.OutputColorMode; }
        }
        public DiscreteSetting<Toolkit.ColorMode> MasterImageColorMode
        {
            get { return ScannerSettings.MasterImageColorMode; }
        }
        public DiscreteSetting<Toolkit.ScannerSetting.Feeder> Feeder
        {
            get { return ScannerSettings.Feeder; }
        }
        public DiscreteSetting<Toolkit.ScannerSetting.Sides> Sides
        {
            get { return ScannerSettings.Sides; }
        }
        public ToggleSetting LongPaper
        {
            get { return ScannerSettings.LongPaper; }
        }
        /// <summary>
        /// Unlike most properties this one does not come from the scanner settings: it returns the
        /// local list of orientation-and-size pairs that UpdatePaperList fills.
        /// </summary>
        public DiscreteSetting<Paper> Paper
        {
            get { return PaperListController; }
        }
        public StringSetting ScannerName
        {
            get { return ScannerNameController; }
        }
        public DiscreteSetting<Toolkit.ScannerSetting.PaperSize> PaperSize
        {
            get { return ScannerSettings.PaperSize; }
        }
        public DiscreteSetting<Toolkit.ScannerSetting.PaperOrientation> PaperOrientationController
        {
            get { return ScannerSettings.PaperOrientation; }
        }
        public DiscreteSetting<int> NonColorDPI
        {
            get { return ScannerSettings.NonColorDPI; }
        }
        public DiscreteSetting<int> ColorDPI
        {
            get { return ScannerSettings.ColorDPI; }
        }
        public ToggleSetting BarcodeReading
        {
            get { return ScannerSettings.BarcodeReading; }
        }
        public FlagsSetting<Toolkit.BarcodeTypeFlags> BarcodeTypes
        {
            get { return ScannerSettings.BarcodeTypes; }
        }
        public ToggleSetting PatchCodeReading
        {
            get { return ScannerSettings.PatchCodeReading; }
        }
        public ButtonController DisplayDriverDialog
        {
            get { return ScannerSettings.DisplayDriverDialog; }
        }
        public ButtonController DisplayAdminConsole
        {
            get { return ScannerSettings.DisplayAdminConsole; }
        }
        public ToggleSetting VRSProcessing
        {
            get { return ScannerSettings.VrsProcessing; }
        }
        public ButtonController VrsSettings
        {
            get { return ScannerSettings.VrsSettings; }
        }
        public ToggleSetting Annotation
        {
            get { return ScannerSettings.Annotate; }
        }
        public ToggleSetting Imprinter
        {
            get { return ScannerSettings.Imprinter; }
        }
        public RangeSetting ImprinterCounterStart
        {
            get { return ScannerSettings.ImprinterCounterStartR; }
        }
        public RangeSetting ImprinterCounterStep
        {
            get { return ScannerSettings.ImprinterCounterStep; }
        }
        /// <summary>
        /// Backed by the ImprinterCounterLengthR controller.
        /// </summary>
        public RangeSetting ImprinterCounterDigits
        {
            get { return ScannerSettings.ImprinterCounterLengthR; }
        }
        public DiscreteSetting<Toolkit.ScannerSetting.FontSize> ImprinterFontSize
        {
            get { return ScannerSettings.ImprinterFontSizeR; }
        }
        public RangeSetting ImprinterLeftOffset
        {
            get { return ScannerSettings.ImprinterLeftOffsetR; }
        }
        public Setting<string> ImprinterPrefix
        {
            get { return ScannerSettings.ImprinterPrefix; }
        }
        public Setting<int> ImprinterPrefixMaxLength
        {
            get { return ScannerSettings.ImprinterPrefixMaxLength; }
        }
        public DiscreteSetting<Toolkit.ScannerSetting.TextOrientationIA> ImprinterTextOrientation
        {
            get { return ScannerSettings.ImprinterTextOrientationR; }
        }
        public RangeSetting ImprinterTopOffset
        {
            get { return ScannerSettings.ImprinterTopOffsetR; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// ScannerSettings has to exist before Init runs, because Init registers it as a controller
        /// and attaches handlers to its PaperSize and PaperOrientation.
        /// </summary>
        public ScanSettings()
        {
            ScannerSettings = new ScannerSettingsManager();
            Init();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Wraps the path in a StringBuilder to pass it to SetCurrentImagePath, and returns that
        /// call's int result unchanged.
        /// </summary>
        public int SaveCurrentImagePath(string path)
        {
            var settings = new StringBuilder(path);

            return ScannerSettings.ScannerSettings.SetCurrentImagePath(settings);
        }
        #endregion
        #region
        /// <summary>
        /// The serializer is closed in the finally block, so it is closed even when Write throws.
        /// The object is stored under the ScanSettings field name that FromFile reads.
        /// </summary>
        public void Save(string path)
        {
            var serializer = new TextSerializer(path);
            try
            {
                serializer.Write(c_ScanSettingsField, this);
            }
            finally
            {
                serializer.Close();
            }
        }

        /// <summary>
        /// Reads back an object written by Save, using the same field name.
        /// </summary>
        public static ScanSettings FromFile(string filePath)
        {
            return new TextDeserializer(filePath).Read<ScanSettings>(c_ScanSettingsField);
        }

        /// <summary>
        /// Applies ScannerCaps to the scanner settings. Nothing in this class assigns ScannerCaps,
        /// so it has to be set from outside first.
        /// </summary>
        internal void CustomizeForScanner()
        {
            ScannerSettings.CustomizeSettingsForScanner(ScannerCaps);
        }

        /// <summary>
        /// Returns null both when no controller is mapped to the ID and when the controller is not
        /// a Setting, so a null result does not tell which case applied.
        /// </summary>
        public object GetSetting(ScanSettingsId settingId)
        {
            var controller = GetController(settingId);
            if (controller == null)
                return null;
            if (!(controller is Setting))
                return null;

            return (controller as Setting).ValueObject;
        }

        /// <summary>
        /// Does nothing when the ID has no controller or its controller is not a Setting. No error
        /// is reported, so a write to such an ID is dropped without notice.
        /// </summary>
        public void SetSetting(ScanSettingsId settingId, object value)
        {
            var controller = GetController(settingId);
            if (controller == null)
                return;
            if (!(controller is Setting))
                return;

            (controller as Setting).ValueObject = value;
        }

        /// <summary>
        /// Every ID lookup in this class goes through here, so an override changes GetSetting,
        /// SetSetting, the event wiring in Init and the Feeder case of ControllerChanged all at
        /// once.
        /// </summary>
        public virtual Controller GetController(ScanSettingsId settingId)
        {
            return _accessor[settingId];
        }
        #endregion

        /// <summary>
        /// IDs listed here make up CurrentState, which decides what Equals compares and what the
        /// state methods save. Paper is not listed, while PaperSize and PaperOrientationController
        /// are kept even though they are ignored for events.
        /// </summary>
        protected virtual void CreateScanSettingList()
        {
            _scanSettingList = new List<ScanSettingsId>
                                   {
                                       ScanSettingsId.BarcodeReading, 
                                       ScanSettingsId.BarcodeTypes,
                                       ScanSettingsId.DPI,
                                       ScanSettingsId.NonColorDPI,
                                       ScanSettingsId.ColorDPI,
                                       ScanSettingsId.Feeder,
                                       ScanSettingsId.LongPaper,
                                       ScanSettingsId.OuputColorMode,
                                       ScanSettingsId.PaperSize,
                                       ScanSettingsId.PaperOrientationController,
                                       ScanSettingsId.PatchCodeReading,
                                       ScanSettingsId.ScannerName,
                                       ScanSettingsId.Sides,
                                       ScanSettingsId.Imprinter,
                                       ScanSettingsId.ImprinterCounterStart,
                                       ScanSettingsId.ImprinterCounterStep,
                                       ScanSettingsId.ImprinterCounterDigits,
                                       ScanSettingsId.ImprinterFontSize,
                                       ScanSettingsId.ImprinterLeftOffset,
                                       ScanSettingsId.ImprinterPrefix,
                                       ScanSettingsId.ImprinterPrefixMaxLength,
                                       ScanSettingsId.ImprinterTextOrientation,
                                       ScanSettingsId.ImprinterTopOffset,
                                       ScanSettingsId.Annotation,
                                       };
        }

        /// <summary>
        /// IDs here get no SCControl in Init and are never forwarded by ControllerChanged. Size and
        /// orientation changes instead rebuild the paper list through the handlers attached in
        /// Init.
        /// </summary>
        protected virtual void CreateIgnoreSettingList()
        {
            _ignoreSettingList = new List<ScanSettingsId>
                                     {
                                         ScanSettingsId.PaperSize,
                                         ScanSettingsId.PaperOrientationController,
                                         ScanSettingsId.NonColorDPI,
                                         ScanSettingsId.ColorDPI
                                     };
        }

        /// <summary>
        /// Writes the snapshot from CurrentState under the ScanSettingState field. The serializer
        /// must be a TextSerializer, or the cast throws InvalidCastException.
        /// </summary>
        protected virtual void SerializeControllerState(Serializer serializer)
        {
            _accessor.WriteControllerStates((TextSerializer)serializer, c_ScanSettingStateField, CurrentState);
        }

        /// <summary>
        /// Reads states in the form SerializeControllerState writes and applies them through
        /// CurrentState's setter. A deserializer that is not a TextDeserializer makes the cast
        /// throw.
        /// </summary>
        protected virtual void DeserializeControllerState(Deserializer deserializer)
        {
            var values = _accessor.ReadControllerStates((TextDeserializer)deserializer, c_ScanSettingStateField);
            CurrentState = values;
        }

        private void Init()
        {
            FolderScan = new FolderScan();
           ScannerNameController = new StringSetting(string.Empty);
            PaperListController = new DiscreteSetting<Paper>();
            // The accessor is built after the name and paper controllers exist, and GetController
            // is not used before this point.
            _accessor = new ControllerAccessor<ScanSettings, ScanSettingsId>(this);

            // The name controller, the paper list and the scanner settings are added inside one
            // DoInAction call, each with a handler that does nothing.
            DoInAction(() =>
                           {
                               AddController(ScannerNameController, ScannerNameControllerChangedAction);
                               AddController(PaperListController, PaperListControllerChangedAction);
                               AddController(ScannerSettings, ScannerSettingsManagerChangedAction);
                           });
            // These SCNullControl attachments give PaperSize and PaperOrientation the handlers
            // that rebuild the paper list. They are needed because the loop below skips both IDs.
            ScannerSettings.PaperSize.AddControl(new SCNullControl(), PaperSizeChangedAction);
            ScannerSettings.PaperOrientation.AddControl(new SCNullControl(), PaperOrientationChangedAction);
            // Tries every enum value, not just ScanSettingList. Ignored IDs and IDs whose
            // GetController returns null are passed over, and each remaining controller reports
            // through an SCControl that carries its ID.
            foreach (ScanSettingsId settingId in Enum.GetValues(typeof(ScanSettingsId)))
            {
                if (IgnoreSettingList.Contains(settingId))
                    continue;

                var controller = GetController(settingId);
                if (controller != null)
                    controller.AddControl(new SCControl(settingId), ControllerChanged);
            }

            //Set default values for Master Image and Color mode.
            ScannerSettings.SaveMasterImage.Value = Toolkit.ScannerSetting.SaveMasterImage.Original;
            ScannerSettings.RawColor.Value = ColorMode.True;
        }


        /// <summary>
        /// Changes arriving from any control that is not an SCControl, such as the SCNullControl
        /// ones, stop here.
        /// </summary>
        private void ControllerChanged(object sender, ChangedEventArgs e)
        {
            var control = e.Control as SCControl;
            if (control == null)
                return;

            var ssi = control.Id;
            // Paper goes to PaperChangedAction, which raises the event itself after syncing size
            // and orientation.
            if (ssi == ScanSettingsId.Paper)
            {
                PaperChangedAction(sender, e);
            }
            else if (ssi == ScanSettingsId.Feeder)
            {
                // A Feeder change raises two events: first one for Feeder, then one for Sides that
                // uses the Sides controller but the Feeder's Changes.
                OnScanSettingsChanged(e.Controller, ssi, e.Changes);
                OnScanSettingsChanged(GetController(ScanSettingsId.Sides), ScanSettingsId.Sides, e.Changes);
            }
            else if(! IgnoreSettingList.Contains(ssi))
                OnScanSettingsChanged(e.Controller, ssi, e.Changes);
        }

        /// <summary>
        /// Rebuilds the paper list only when the orientation's value or capability changes. Other
        /// kinds of change are ignored.
        /// </summary>
        private void PaperOrientationChangedAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged || e.Changes.CapableChanged) UpdatePaperList();
        }

        private void PaperSizeChangedAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged || e.Changes.CapableChanged) UpdatePaperList();
        }

        /// <summary>
        /// Builds one Paper for each orientation-and-size pair the scanner allows and selects the
        /// pair that matches the current orientation and size. Example: both orientations are
        /// capable, PaperSizeCaps holds sizes X and Y, only X passes ValueCapable, and the
        /// landscape caps mark X as LandscapeCapable. The list is then Portrait X followed by
        /// Landscape X, and with current values Landscape and X the second entry is selected. If no
        /// pair matches, the selection stays null.
        /// </summary>
        private void UpdatePaperList()
        {
            List<Paper> enabledValues = null;
            Paper selectedItem = null;

            // Portrait
            if (ScannerSettings.PaperOrientation.ValueCapable(Toolkit.ScannerSetting.PaperOrientation.Portrait))
            {
                enabledValues = new List<Paper>();
                // Candidate sizes come from the capability list and are kept only when the
                // PaperSize controller reports them capable.
                foreach (var paper in from Toolkit.ScannerSetting.PaperSize paperSize in ScannerSettings.ScannerCapabilities.PaperSizeCaps
                                      where ScannerSettings.PaperSize.ValueCapable(paperSize)
                                      select new Paper(Toolkit.ScannerSetting.PaperOrientation.Portrait, paperSize))
                {
                    enabledValues.Add(paper);
                    if (paper.Orientation == ScannerSettings.PaperOrientation.Value &&
                        paper.Size == ScannerSettings.PaperSize.Value)
                        selectedItem = paper;
                }
            }

            // Landscape
            if (ScannerSettings.PaperOrientation.ValueCapable(Toolkit.ScannerSetting.PaperOrientation.Landscape))
            {
                if (enabledValues == null) enabledValues = new List<Paper>();
                // Landscape entries must pass both LandscapeCapable and the same PaperSize
                // capability test used for portrait.
                foreach (var paper in from Toolkit.ScannerSetting.PaperSizePlusLandscape paperSize in ScannerSettings.ScannerCapabilities.PaperSizeLandscapeCaps
                                      where paperSize.LandscapeCapable && ScannerSettings.PaperSize.ValueCapable(paperSize.PaperSize)
                                      select new Paper(Toolkit.ScannerSetting.PaperOrientation.Landscape, paperSize.PaperSize))
                {
                    enabledValues.Add(paper);
                    if (paper.Orientation == ScannerSettings.PaperOrientation.Value &&
                        paper.Size == ScannerSettings.PaperSize.Value)
                        selectedItem = paper;
                }
            }
            // When neither orientation is capable the list stays empty rather than null, so the
            // controller always receives a list.
            if (enabledValues == null) enabledValues = new List<Paper>();

            // Enabled and capable values are set to the same list before the value is assigned.
            // The selection is therefore an entry of the new list, or null.
            DoInAction(() =>
                           {
                               PaperListController.EnabledValues = enabledValues;
                               PaperListController.CapableValues = enabledValues;
                               PaperListController.Value = selectedItem;
                           });
        }

        /// <summary>
        /// A null selection first triggers a rebuild. If the rebuild still finds no match, size and
        /// orientation are left alone and only the event is raised.
        /// </summary>
        private void PaperChangedAction(object sender, ChangedEventArgs e)
        {
            if (PaperListController.Value == null) UpdatePaperList();
            if (PaperListController.Value != null)
            {
                 Transaction(() =>
                               {
                                   // Each value is written only when it differs from the current
                                   // one, and both writes sit inside one Transaction.
                                   if (PaperListController.Value.Orientation != ScannerSettings.PaperOrientation.Value)
                                       ScannerSettings.PaperOrientation.ValueObject = PaperListController.Value.Orientation;
                                   if (PaperListController.Value.Size != ScannerSettings.PaperSize.Value)
                                       ScannerSettings.PaperSize.ValueObject = PaperListController.Value.Size;
                               });
            }
            // The cast holds on this path because ControllerChanged calls here only after
            // confirming the control is an SCControl with the Paper ID.
            OnScanSettingsChanged(e.Controller, ((SCControl)e.Control).Id, e.Changes);
        }
        #region events
        public event EventHandler<ScanSettingChangedEventArgs> ScanSettingsChanged;
        /// <summary>
        /// Raises ScanSettingsChanged with the controller, its ID and the Changes. Nothing happens
        /// when no handler is attached.
        /// </summary>
        private void OnScanSettingsChanged(Controller controller, ScanSettingsId id, Changes changes)
        {
            if (ScanSettingsChanged != null) ScanSettingsChanged(this, new ScanSettingChangedEventArgs(controller, id, changes));
        }
        #endregion
        #region
        /// <summary>
        /// Empty handler passed to AddController for the name controller in Init.
        /// </summary>
        private static void ScannerNameControllerChangedAction(object sender, ChangedEventArgs e)
        {
        }
        #endregion

        #region
        /// <summary>
        /// Empty handler passed to AddController for the paper list in Init.
        /// </summary>
        private static void PaperListControllerChangedAction(object sender, ChangedEventArgs e)
        {
        }
        #endregion

        #region
        /// <summary>
        /// Empty handler passed to AddController for the scanner settings in Init.
        /// </summary>
        private static void ScannerSettingsManagerChangedAction(object sender, ChangedEventArgs e)
        {
        }
        #endregion

        #region ISerialize
        /// <summary>
        /// Always 1. Deserialize reads the same field whatever version it is given.
        /// </summary>
        public int ClassVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Replaces FolderScan with the object stored under FolderscanSettings, then applies the
        /// controller states.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            FolderScan = deserializer.Read<FolderScan>(c_FolderscanSettingsField);
            DeserializeControllerState(deserializer);
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write(c_FolderscanSettingsField, FolderScan);
            SerializeControllerState(serializer);
        }
        #endregion
        #region properties

        internal ScannerSettingsManager ScannerSettings { get; private set; }
        internal FolderScan FolderScan { get; private set; }
        /// <summary>
        /// Capabilities applied by CustomizeForScanner. This class never assigns the value itself.
        /// </summary>
        public Toolkit.ScannerSetting.ScannerCapabilities ScannerCaps { get; set; }

        private ControllerAccessor<ScanSettings, ScanSettingsId> _accessor;
        private List<ScanSettingsId> _scanSettingList;
        private List<ScanSettingsId> _ignoreSettingList;

        /// <summary>
        /// Created on first access by the virtual creator, so an override in a derived class
        /// decides the list.
        /// </summary>
        private List<ScanSettingsId> ScanSettingList
        {
            get
            {
                if (_scanSettingList == null) CreateScanSettingList();
                return _scanSettingList;
            }
        }

        /// <summary>
        /// Created on first access, like ScanSettingList. Init reads it before any event can
        /// arrive.
        /// </summary>
        private List<ScanSettingsId> IgnoreSettingList
        {
            get
            {
                if (_ignoreSettingList == null) CreateIgnoreSettingList();
                return _ignoreSettingList;
            }
        }
        /// <summary>
        /// Each get builds a new snapshot of the IDs in ScanSettingList. Each set loads the given
        /// states into the controllers through the accessor.
        /// </summary>
        public ControllerStates<ScanSettingsId> CurrentState
        {
            get
            {
                return _accessor.SaveControllerStates(ScanSettingList);
            }
            set
            {
                _accessor.LoadControllerStates(value);
            }
        }
        private StringSetting ScannerNameController { get; set; }

        private DiscreteSetting<Paper> PaperListController { get; set; }
        #endregion

        public override int GetHashCode()
        {
            return CurrentState.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ScanSettings);
        }

        /// <summary>
        /// Two instances are equal when their CurrentState snapshots are equal, so only the listed
        /// controller states count. FolderScan and ScannerCaps play no part.
        /// </summary>
        public bool Equals(ScanSettings other)
        {
            if (ReferenceEquals(other, null))
                return false;
            return CurrentState.Equals(other.CurrentState);
        }
        /// <summary>
        /// Default name for a saved settings file.
        /// </summary>
        public static string DefaultFileName = "ScanSettings.ssp";
    }
}
