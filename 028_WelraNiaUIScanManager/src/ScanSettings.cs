/*
 * Holds one scan job's settings and keeps a combined paper list in step with the separate paper
 * size and orientation settings, raising ScanSettingsChanged for each setting change it reports.
 * The constructor creates ScannerSettings, then Init registers the controllers and attaches an
 * SCControl to every setting except those in IgnoreSettingList. Each change then goes through
 * ControllerChanged. Paper size and orientation changes are caught separately, and they rebuild
 * the paper list in UpdatePaperList. CurrentState takes a snapshot of the settings in
 * ScanSettingList, which Equals compares and the state methods write and read. Save and FromFile
 * store the object in a text file under the ScanSettings field name.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using WelraNia.UI.ScanManager.Controls;
using WelraNia.UI.ScanManager.EventArguments;
using WelraNia.UI.ScanManager.Enumeration;

namespace WelraNia.UI.ScanManager
{
    /// <summary>
    /// Most public properties pass straight through to the matching setting on ScannerSettings.
    /// Only ScannerName and Paper are controllers owned by this class. The ScanSettingsId values
    /// share their names with these properties, so GetController(ScanSettingsId.X) is expected to
    /// return property X.
    /// </summary>
    public class ScanSettings : ControllerGroupManager, ISerialize, IEquatable<ScanSettings>
   {
        #region Public properties

        /// <summary>
        /// Manages all the scanner settings associated with the scanner.
        /// <see cref="ScannerSettingsManager"/> docs for more information.
        /// </summary>
        internal ScannerSettingsManager ScannerSettings { get; private set; }

		
        /// <summary>
        /// Provides access to current scanner DPI setting.
        /// </summary>
        public DiscreteSetting<int> DPI { get { return ScannerSettings.ActiveDPI; } }

        /// <summary>
        /// Provides access to current scanner output color mode setting.
        /// </summary>
        public DiscreteSetting<ColorMode> OuputColorMode { get { return ScannerSettings.OutputColorMode; } }

        /// <summary>
        /// Provides access to current scanner master image setting.
        /// </summary>
        public DiscreteSetting<ColorMode> MasterImageColorMode { get { return ScannerSettings.MasterImageColorMode; } }

        /// <summary>
        /// Provides access to current scanner feeder setting.
        /// </summary>
        public DiscreteSetting<ScannerSetting.Feeder> Feeder { get { return ScannerSettings.Feeder; } }

        /// <summary>
        /// Provides access to current scanner sides setting.
        /// </summary>
        public DiscreteSetting<ScannerSetting.Sides> Sides { get { return ScannerSettings.Sides; } }

        /// <summary>
        /// Provides access to the current scanner long paper setting.
        /// </summary>
        public ToggleSetting LongPaper { get { return ScannerSettings.LongPaper; } }

        /// <summary>
        /// Provides access to the current scanner paper size setting.
        /// </summary>
        public DiscreteSetting<Paper> Paper { get { return PaperListController; } }

        /// <summary>
        /// Provides access to current scanner name setting.
        /// </summary>
        public StringSetting ScannerName { get { return ScannerNameController; } }

        /// <summary>
        /// Provides access to current scanner paper size setting.
        /// </summary>
        public DiscreteSetting<ScannerSetting.PaperSize> PaperSize { get { return ScannerSettings.PaperSize; } }

        /// <summary>
        /// Provides access to current scanner paper orientation setting.
        /// </summary>
        public DiscreteSetting<ScannerSetting.PaperOrientation> PaperOrientationController { get { return ScannerSettings.PaperOrientation; } }

        /// <summary>
        /// Provides access to current scanner non color dpi.
        /// </summary>
        public DiscreteSetting<int> NonColorDPI { get { return ScannerSettings.NonColorDPI; } }

        /// <summary>
        /// Provides access to current scanner color dpi.
        /// </summary>
        public DiscreteSetting<int> ColorDPI { get { return ScannerSettings.ColorDPI; } }

        /// <summary>
        /// Provides access to current scanner barcode reading setting.
        /// </summary>
        public ToggleSetting BarcodeReading { get { return ScannerSettings.BarcodeReading; } }

        /// <summary>
        /// Provides access to current scanner barcode reading types.
        /// </summary>
        public FlagsSetting<BarcodeTypeFlags> BarcodeTypes { get { return ScannerSettings.BarcodeTypes; } }

        /// <summary>
        /// Provides access to current scanner patch code reading setting.
        /// </summary>
        public ToggleSetting PatchCodeReading { get { return ScannerSettings.PatchCodeReading; } }

        /// <summary>
        /// Provides access to current scanner driver dialog display setting.
        /// </summary>
        public ButtonController DisplayDriverDialog { get { return ScannerSettings.DisplayDriverDialog; } }

        /// <summary>
        /// Provides access to current scanner admin console display setting.
        /// </summary>
        public ButtonController DisplayAdminConsole { get { return ScannerSettings.DisplayAdminConsole; } }

        /// <summary>
        /// Provides access to current scanner VRS processing setting.
        /// </summary>
        public ToggleSetting VRSProcessing { get { return ScannerSettings.VrsProcessing; } }

        /// <summary>
        /// Provides access to VRS settings.
        /// </summary>
        public ButtonController VrsSettings { get { return ScannerSettings.VrsSettings; } }

        /// <summary>
        /// Provides access to current scanner annotate setting.
        /// </summary>
        public ToggleSetting Annotation { get { return ScannerSettings.Annotate; } }

        /// <summary>
        /// Provides access to current scanner imprinter setting.
        /// </summary>
        public ToggleSetting Imprinter { get { return ScannerSettings.Imprinter; } }

        /// <summary>
        /// Provides access to current scanner imprinter counter start.
        /// </summary>
        public RangeSetting ImprinterCounterStart { get { return ScannerSettings.ImprinterCounterStartR; } }

        /// <summary>
        /// Provides access to current scanner imprinter conter step.
        /// </summary>
        public RangeSetting ImprinterCounterStep { get { return ScannerSettings.ImprinterCounterStep; } }

        /// <summary>
        /// Provides access to current scanner imprinter counter digits value.
        /// </summary>
        public RangeSetting ImprinterCounterDigits { get { return ScannerSettings.ImprinterCounterLengthR; } }

        /// <summary>
        /// Provides access to current scanner imprinter font size position.
        /// </summary>
        public DiscreteSetting<ScannerSetting.FontSize> ImprinterFontSize { get { return ScannerSettings.ImprinterFontSizeR; } }

        /// <summary>
        /// Provides access to current scanner imprinter left offset position.
        /// </summary>
        public RangeSetting ImprinterLeftOffset { get { return ScannerSettings.ImprinterLeftOffsetR; } }

        /// <summary>
        /// Provides access to current scanner imprinter prefix.
        /// </summary>
        public Setting<string> ImprinterPrefix { get { return ScannerSettings.ImprinterPrefix; } }

        /// <summary>
        /// Provides access to current scanner imprinter maxlength of the prefix.
        /// </summary>
        public Setting<int> ImprinterPrefixMaxLength { get { return ScannerSettings.ImprinterPrefixMaxLength; } }

        /// <summary>
        /// Provides access to current scanner imprinter text orientation setting.
        /// </summary>
        public DiscreteSetting<ScannerSetting.TextOrientationIA> ImprinterTextOrientation { get { return ScannerSettings.ImprinterTextOrientationR; } }

        /// <summary>
        /// Provides access to current scanner imprinter top offset position.
        /// </summary>
        public RangeSetting ImprinterTopOffset { get { return ScannerSettings.ImprinterTopOffsetR; } }

        #endregion Public properties

        #region Private properties

        /// <summary>
        /// Built on first read by the virtual CreateScanSettingList. These ids alone go into
        /// CurrentState, so they decide what is saved, restored and compared by Equals. Paper is
        /// not in the list. The paper choice is kept through PaperSize and
        /// PaperOrientationController, and the paper list is rebuilt from those two.
        /// </summary>
        private List<ScanSettingsId> ScanSettingList
        {
            get
            {
                if (_scanSettingList == null)
                    CreateScanSettingList();

                return _scanSettingList;
            }
        }

        /// <summary>
        /// First read during Init, which runs inside the constructor. An override of
        /// CreateIgnoreSettingList in a derived class therefore runs before that class's
        /// constructor body, so it must not rely on the derived class's own fields.
        /// </summary>
        private List<ScanSettingsId> IgnoreSettingList
        {
            get
            {
                if (_ignoreSettingList == null)
                    CreateIgnoreSettingList();

                return _ignoreSettingList;
            }
        }

        /// <summary>
        /// Starts as an empty string. It is owned here rather than by ScannerSettings, and it is
        /// registered in Init.
        /// </summary>
        private StringSetting ScannerNameController
        {
            get;
            set;
        }

        /// <summary>
        /// Each entry pairs an orientation with a size. Entries, capable values and the selection
        /// are all replaced together by UpdatePaperList.
        /// </summary>
        private DiscreteSetting<Paper> PaperListController
        {
            get;
            set;
        }

        /// <summary>
        /// Field names used as keys in the serialized text, so renaming them breaks reading files
        /// saved with the old names.
        /// </summary>
        private const string c_ScanSettingStateField = "ScanSettingState";
        private const string c_FolderscanSettingsField = "FolderscanSettings";
        private const string c_ScanSettingsField = "ScanSettings";

        /// <summary>
        /// Resolves ScanSettingsId values to controllers and saves or loads their states. It is
        /// created in Init before the loop that calls GetController, which reads through it.
        /// </summary>
        private ControllerAccessor<ScanSettings, ScanSettingsId> _accessor;

        private List<ScanSettingsId> _scanSettingList;
        private List<ScanSettingsId> _ignoreSettingList;

        #endregion Private Properties

        /// <summary>
        /// Exposes the <see cref="FolderScan"/> object which contains all folder scan
        /// related settings.
        /// </summary>
        internal FolderScan FolderScan { get; private set; }

        /// <summary>
        /// Contains all scanner capabilites.
        /// </summary>
        public ScannerSetting.ScannerCapabilities ScannerCaps { get; set; }

        /// <summary>
        /// Saves and retrieves all the scan setting values.
        /// </summary>
        public ControllerStates<ScanSettingsId> CurrentState
        {
            get
            {
                // Builds a new snapshot on every read, limited to the ids in ScanSettingList.
                return _accessor.SaveControllerStates(ScanSettingList);
            }
            set
            {
                _accessor.LoadControllerStates(value);
            }
        }

        #region Events

        /// <summary>
        /// Occurs when a scan setting value changed.
        /// </summary>
        public event EventHandler<ScanSettingChangedEventArgs> ScanSettingsChanged;

        /// <summary>
        /// Every ScanSettingsChanged raise goes through here. With no subscribers the change is
        /// dropped silently.
        /// </summary>
        private void OnScanSettingsChanged(Controller controller, ScanSettingsId id, Changes changes)
        {
            if (ScanSettingsChanged != null)
                ScanSettingsChanged(this, new ScanSettingChangedEventArgs(controller, id, changes));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// ScannerSettings must exist before Init, because Init registers it and hooks its
        /// PaperSize and PaperOrientation settings.
        /// </summary>
        public ScanSettings()
        {
            ScannerSettings = new ScannerSettingsManager();
            Init();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Saves the scan settings to a file.
        /// </summary>
        public void Save(string path)
        {
            // The serializer is closed in the finally block, so the file is released even when
            // Write throws.
            TextSerializer ts = new TextSerializer(path);
            try
            {
                ts.Write(c_ScanSettingsField, this);
            }
            finally
            {
                ts.Close();
            }
        }

        /// <summary>
        /// Loads settings from a file.
        /// </summary>
        public static ScanSettings FromFile(string filePath)
        {
            // Builds a new ScanSettings from the ScanSettings field of the file at filePath.
            TextDeserializer ds = new TextDeserializer(filePath);
            return ds.Read<ScanSettings>(c_ScanSettingsField);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Customizing the all the avilable settings for this scanner.
        /// </summary>
        internal void CustomizeForScanner()
        {
            // Uses whatever ScannerCaps holds at the time of the call, so ScannerCaps must be
            // assigned first.
            ScannerSettings.CustomizeSettingsForScanner(ScannerCaps);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the specified setting's value.
        /// </summary>
        /// <param name="settingId">Setting identification</param>
        /// <returns></returns>
        public object GetSetting(ScanSettingsId settingId)
        {
            // Returns null both for an id with no controller and for a controller that is not a
            // Setting. A null result therefore does not tell the caller which case happened.
            // Otherwise it returns the setting's value as an object.
            Controller c = GetController(settingId);

            if (c == null)
                return null;

            if (!(c is Setting))
                return null;

            return (c as Setting).ValueObject;
        }

        /// <summary>
        /// Sets the specified setting's value.
        /// </summary>
        /// <param name="settingId">Setting identification</param>
        /// <param name="value">Setting value</param>
        public void SetSetting(ScanSettingsId settingId, object value)
        {
            // Does nothing for an id with no controller or a controller that is not a Setting. The
            // caller is not told whether the value was applied.
            Controller c = GetController(settingId);

            if (c == null)
                return;

            if (!(c is Setting))
                return;

            (c as Setting).ValueObject = value;
        }

        /// <summary>
        /// Virtual, so a derived class can map an id to a different controller. Init and both state
        /// methods reach controllers through this lookup.
        /// </summary>
        public virtual Controller GetController(ScanSettingsId settingId)
        {
            return _accessor[settingId];
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Virtual and called lazily from ScanSettingList. A derived class can widen or narrow what
        /// CurrentState saves and what Equals compares.
        /// </summary>
        protected virtual void CreateScanSettingList()
        {
            _scanSettingList = new List<ScanSettingsId>()
                    {
                        ScanSettingsId.BarcodeReading, ScanSettingsId.BarcodeTypes, ScanSettingsId.DPI,
                        ScanSettingsId.NonColorDPI, ScanSettingsId.ColorDPI, ScanSettingsId.Feeder, ScanSettingsId.LongPaper, ScanSettingsId.OuputColorMode, ScanSettingsId.PaperSize,
                        ScanSettingsId.PaperOrientationController, ScanSettingsId.PatchCodeReading, ScanSettingsId.ScannerName, ScanSettingsId.Sides, ScanSettingsId.Imprinter,
                        ScanSettingsId.ImprinterCounterStart, ScanSettingsId.ImprinterCounterStep, ScanSettingsId.ImprinterCounterDigits,
                        ScanSettingsId.ImprinterFontSize, ScanSettingsId.ImprinterLeftOffset, ScanSettingsId.ImprinterPrefix, ScanSettingsId.ImprinterPrefixMaxLength,
                        ScanSettingsId.ImprinterTextOrientation, ScanSettingsId.ImprinterTopOffset, ScanSettingsId.Annotation
                    };
        }

        /// <summary>
        /// PaperSize and PaperOrientationController get an SCNullControl with the paper actions in
        /// Init instead of an SCControl. NonColorDPI and ColorDPI get no control from this class,
        /// so their changes never reach ScanSettingsChanged. ControllerChanged also skips any
        /// ignored id that reaches it.
        /// </summary>
        protected virtual void CreateIgnoreSettingList()
        {
            _ignoreSettingList = new List<ScanSettingsId>()
                    {
                        ScanSettingsId.PaperSize, ScanSettingsId.PaperOrientationController, ScanSettingsId.NonColorDPI, ScanSettingsId.ColorDPI
                    };
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// The cast means any serializer that is not a TextSerializer throws InvalidCastException
        /// here.
        /// </summary>
        protected virtual void SerializeControllerState(Serializer serializer)
        {
            _accessor.WriteControllerStates((TextSerializer)serializer, c_ScanSettingStateField, CurrentState);
        }

        protected virtual void DeserializeControllerState(Deserializer deserializer)
        {
            // Reads the states with the same field name that SerializeControllerState writes, then
            // applies them through the CurrentState setter.
            ControllerStates<ScanSettingsId> controllerStates = _accessor.ReadControllerStates((TextDeserializer)deserializer, c_ScanSettingStateField);
            CurrentState = controllerStates;
        }

        #endregion Private methods

        #region Controller methods

        /// <summary>
        /// The order matters. The owned controllers and _accessor are created first, the
        /// controllers are registered, the paper hooks are attached, and only then does the loop
        /// look controllers up by id.
        /// </summary>
        private void Init()
        {
            FolderScan = new FolderScan();
            ScannerNameController = new StringSetting(string.Empty);
            PaperListController = new DiscreteSetting<Paper>();
            _accessor = new ControllerAccessor<ScanSettings, ScanSettingsId>(this);

            DoInAction(() =>
            {
                AddController(ScannerNameController, ScannerNameControllerChangedAction);
                AddController(PaperListController, PaperListControllerChangedAction);
                AddController(ScannerSettings, ScannerSettingsManagerChangedAction);
            });

            // handle PaperSize and PaperOrientation to be more specific regarding events and affects
            ScannerSettings.PaperSize.AddControl(new SCNullControl(), PaperSizeChangedAction);
            ScannerSettings.PaperOrientation.AddControl(new SCNullControl(), PaperOrientationChangedAction);

            // attach SCControls to each of the scan setting controllers 
            // filter out what we're not going to attach controls to (PaperSize and PaperOrientation)
            foreach (ScanSettingsId item in Enum.GetValues(typeof(ScanSettingsId)))
            {
                // Ignored ids get no SCControl, so ControllerChanged is never called for them
                // through this loop.
                if (IgnoreSettingList.Contains(item))
                    continue;

                // Ids that resolve to no controller are skipped.
                Controller controller = GetController(item);
                if (controller != null)
                    controller.AddControl(new SCControl(item), ControllerChanged);
            }

            (ScannerSettings.SaveMasterImage as Setting<ScannerSetting.SaveMasterImage>).Value = ScannerSetting.SaveMasterImage.Never;
            (ScannerSettings.RawColor as Setting<ColorMode>).Value = ColorMode.ForceColor;
        }

        /// <summary>
        /// Only changes that come through an SCControl are handled, and its Id decides the route.
        /// Paper goes to PaperChangedAction, which raises the event itself. Feeder raises two
        /// events that carry the same Changes. For example, a feeder change gives listeners a
        /// Feeder event and then a Sides event with the Sides controller. Any other id is forwarded
        /// unless it is in IgnoreSettingList.
        /// </summary>
        private void ControllerChanged(object sender, ChangedEventArgs e)
        {
            if (!(e.Control is SCControl))
                return;

            ScanSettingsId id = (e.Control as SCControl).Id;

            if (id == ScanSettingsId.Paper)
            {
                PaperChangedAction(sender, e);
            }
            else if (id == ScanSettingsId.Feeder)
            {
                OnScanSettingsChanged(e.Controller, id, e.Changes);
                // not sure that this fires correctly?? making it do this manually instead
                OnScanSettingsChanged(GetController(ScanSettingsId.Sides), ScanSettingsId.Sides, e.Changes);
            }
            else if (!IgnoreSettingList.Contains(id))
            {
                OnScanSettingsChanged(e.Controller, id, e.Changes);
            }
        }

        #region Controller actions

        /// <summary>
        /// Only a new value or a change in which values are capable rebuilds the list. Other kinds
        /// of change are ignored.
        /// </summary>
        private void PaperOrientationChangedAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged || e.Changes.CapableChanged)
            {
                UpdatePaperList();
            }
        }

        /// <summary>
        /// Same rule as for orientation. Either a size value change or a size capability change
        /// rebuilds the paper list.
        /// </summary>
        private void PaperSizeChangedAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged || e.Changes.CapableChanged)
            {
                UpdatePaperList();
            }

        }

        /// <summary>
        /// Builds the combined paper list from the capabilities. Portrait entries come first, for
        /// every size in PaperSizeCaps that PaperSize can take. Landscape entries follow, for
        /// LandscapeCapable sizes in PaperSizeLandscapeCaps. For example, with A4 and Letter
        /// capable in portrait and only A4 landscape-capable, the list is Portrait A4, Portrait
        /// Letter, Landscape A4. With orientation Landscape and size A4, the selection is Landscape
        /// A4.
        /// </summary>
        private void UpdatePaperList()
        {
            List<Paper> enabledValues = null;
            Paper selectedItem = null;

            // The portrait block runs only when Portrait is a capable orientation. The landscape
            // block below has its own test, so either block, both or neither can add entries.
            if (ScannerSettings.PaperOrientation.ValueCapable(ScannerSetting.PaperOrientation.Portrait))
            {
                enabledValues = new List<Paper>();
                foreach (Paper item in from paperSize in ScannerSettings.ScannerCapabilities.PaperSizeCaps where ScannerSettings.PaperSize.ValueCapable(paperSize) select new Paper(ScannerSetting.PaperOrientation.Portrait, paperSize))
                {
                    enabledValues.Add(item);
                    if (item.Orientation == ScannerSettings.PaperOrientation.Value && item.Size == ScannerSettings.PaperSize.Value)
                        selectedItem = item;
                }
            }

            if (ScannerSettings.PaperOrientation.ValueCapable(ScannerSetting.PaperOrientation.Landscape))
            {
                if (enabledValues == null) enabledValues = new List<Paper>();
                // Landscape sizes come from a separate capability list and must also pass the
                // LandscapeCapable flag.
                foreach (Paper item in from paperSize in ScannerSettings.ScannerCapabilities.PaperSizeLandscapeCaps where paperSize.LandscapeCapable && ScannerSettings.PaperSize.ValueCapable(paperSize.PaperSize) select new Paper(ScannerSetting.PaperOrientation.Landscape, paperSize.PaperSize))
                {
                    enabledValues.Add(item);
                    if (item.Orientation == ScannerSettings.PaperOrientation.Value && item.Size == ScannerSettings.PaperSize.Value)
                        selectedItem = item;
                }
            }

            // When neither orientation is capable, the list is empty rather than null. The
            // selection then stays null.
            if (enabledValues == null) enabledValues = new List<Paper>();

            DoInAction(() =>
            {
                // The selection is assigned last, after both value lists. It is null when the
                // current orientation and size pair is not in the new list.
                PaperListController.EnabledValues = enabledValues;
                PaperListController.CapableValues = enabledValues;
                PaperListController.Value = selectedItem;
            });
        }
        /// <summary>
        /// Pushes the chosen paper back into the separate orientation and size settings, then
        /// reports the Paper change.
        /// </summary>
        private void PaperChangedAction(object sender, ChangedEventArgs e)
        {
            //In case that we dont have the list updated
            if (PaperListController.Value == null)
                UpdatePaperList();

            if (PaperListController.Value != null)
            {
                // Each setting is written only when it differs, so an unchanged part causes no
                // extra change. The writes are grouped in one Transaction. A write can fire
                // PaperSizeChangedAction or PaperOrientationChangedAction, which rebuild the list.
                Transaction(() =>
                {
                    if (PaperListController.Value.Orientation != ScannerSettings.PaperOrientation.Value)
                        ScannerSettings.PaperOrientation.ValueObject = PaperListController.Value.Orientation;
                    if (PaperListController.Value.Size != ScannerSettings.PaperSize.Value)
                        ScannerSettings.PaperSize.ValueObject = PaperListController.Value.Size;
                });
            }
            // Raised even when the paper value is still null after the rebuild.
            OnScanSettingsChanged(e.Controller, (e.Control as SCControl).Id, e.Changes);
        }

        /// <summary>
        /// Empty handlers. Registration in Init needs a handler, but changes on these controllers
        /// are handled through ControllerChanged.
        /// </summary>
        private static void ScannerNameControllerChangedAction(object sender, ChangedEventArgs e) { }
        private static void PaperListControllerChangedAction(object sender, ChangedEventArgs e) {}
        private static void ScannerSettingsManagerChangedAction(object sender, ChangedEventArgs e) { }
        #endregion

        #endregion Controller methods

        #region ISerialize Members

        /// <summary>
        /// Deserialize receives a class version but does not use it.
        /// </summary>
        public int ClassVersion
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Default file name for saved settings. Save and FromFile take any path and do not use
        /// this name.
        /// </summary>
        public static string DefaultFileName = "ScanSettings.ssp";

        /// <summary>
        /// Restores FolderScan, then the controller states through DeserializeControllerState.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            FolderScan = deserializer.Read<FolderScan>(c_FolderscanSettingsField);
            DeserializeControllerState(deserializer);
        }

        public void Serialize(Serializer serializer)
        {
            // Writes FolderScan, then the controller states through SerializeControllerState.
            serializer.Write(c_FolderscanSettingsField, FolderScan);
            SerializeControllerState(serializer);
        }

        #endregion

        #region Object Overrides

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public override Boolean Equals(object obj)
        {
            // Any object that is not a ScanSettings becomes null and compares as unequal.
            return Equals(obj as ScanSettings);
        }

        #endregion

        #region IEquatable<ScanSettings> Members

        /// <summary>
        /// Two instances are equal when their CurrentState snapshots match. Only settings in
        /// ScanSettingList count, so FolderScan, MasterImageColorMode and the DPI settings outside
        /// that list are not compared. Each call builds two new snapshots.
        /// </summary>
        public Boolean Equals(ScanSettings other)
        {
            if (ReferenceEquals(other, null))
                return false;

            return CurrentState.Equals(other.CurrentState);
        }

        #endregion
    }
}
