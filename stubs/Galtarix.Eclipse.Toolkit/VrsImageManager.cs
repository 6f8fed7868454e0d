/*
 * Stand-in for the imaging toolkit's VRS image manager, which an interactive viewer binds its
 * controls to: one controller a VRS setting, the page it works on (TargetPage), its profiles, and
 * the mode it runs in. Of the settings, only the manual adjustments are applied to the page:
 * rotation (any angle, in hundredths of a degree, clockwise), crop (a rectangle in pixels of the
 * page as it was turned when the crop was set; later turns turn the cropped area), and the output
 * colour. Each change draws the page again from its original image with the current adjustments
 * (so undo, which sets values back, gives the page back), rewrites the page's output image and
 * thumbnail, and raises ImageUpdated. A deleted page keeps its files; whoever shows it reads
 * PageDeleted. The clean-up settings (deskew, crop, blank page, clarity, speckle, background,
 * ...) are held, kept in profiles and reported, but the stand-in engine applies none of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>What the interactive viewer is opened for.</summary>
    public enum ModeType
    {
        Batch,
        Page,
        BatchCompletion,
        Preview,
        PartialPageNext,
        Train,
        AdjustFirstPage,
        EditEveryPage,
        QualityWarning,
        EditProfile,
        AutoResolve,
        Cloud,
        Help,
    }

    /// <summary>The kind of application the toolkit runs in.</summary>
    public enum AppMode
    {
        Image,
        Document,
    }

    /// <summary>A VRS exception a page was stopped on.</summary>
    public class ErrorTrap
    {
        public ErrorTrap(string errorName)
        {
            ErrorName = errorName;
        }

        public string ErrorName { get; private set; }
    }

    public class VrsImageManager : ControllerGroupManager
    {
        private readonly Setting[] m_ProfileSettings;
        private readonly Setting[] m_PageAdjustments;
        private VrsProfileList m_Profiles;
        private Dictionary<Setting, object> m_Original = new Dictionary<Setting, object>();
        private Page m_Page;
        private Bitmap m_PageOriginal;
        private int m_TransactionDepth;
        private bool m_ApplyPending;
        private int m_CropAngle;
        private bool m_Quiet;
        private bool m_Initialized;

        public VrsImageManager()
        {
            m_ProfileSettings = new Setting[]
            {
                AutoDeskew, DeskewEdges, DeskewContent, AutoCrop, EdgeCleanup, EdgeFill, AutoOrientation, FillHoles,
                MergeSides, MergeMaxSize, BlankPageDetection, BlankPageDeletion, BlankPageContentSensitivity,
                BlankPageIgnoreHoles, BrightnessOutput, ContrastOutput, GammaRaw, AutoBrightness, AutoContrast,
                ContrastSensitivity, IntelligentCleanup, NoiseSensitivity, LineWeight, DespeckleSize, Halftone,
                HalftoneDensity, ColorDetect, ColorDetectObject, ColorDetectIgnoreBGColor, ColorDetectContentSensitivity,
                ColorDetectObjectSensitivity, BackgroundSmoothing, BackgroundSmoothness, SnapToWhite, BackgroundSmoothingColor,
            };
            m_PageAdjustments = new Setting[] { RelativeRotateAngle, CropRectangle, ActualOutputColor, PageDeleted };
            foreach (var property in GetType().GetProperties().Where(p => typeof(Controller).IsAssignableFrom(p.PropertyType)))
            {
                var controller = (Controller)property.GetValue(this, null);
                controller.Name = property.Name;
                controller.Description = Regex.Replace(property.Name, "(?<=[a-z])(?=[A-Z])", " ");
                AddController(controller, (s, e) => ControllerChanged((Controller)s, e.Changes));
            }
            foreach (ButtonController button in new[] { ApplyToBatch, ApplyToPage, Save, Cancel, Stop, Train })
            {
                button.Capable = false;
                button.Enabled = false;
            }
            foreach (Controller adjustment in m_PageAdjustments)
            {
                adjustment.Enabled = false;
                adjustment.DisabledMessage = "There is no page to adjust.";
            }
            VrsLoadProfile.Pushed += (s, e) => LoadProfile(VrsActiveProfile.Value);
            VrsProfileSave.Pushed += (s, e) => SaveProfile(VrsActiveProfile.Value >= 0 && VrsActiveProfile.Value < VrsProfileList.Count ? m_Profiles.Names[VrsActiveProfile.Value] : null);
            VrsProfileSaveAs.Pushed += (s, e) => SaveProfile(VrsProfileName.Value);
            OriginalSettings.Pushed += (s, e) => Transaction(() => m_Original.ToList().ForEach(o => o.Key.ValueObject = o.Value));
        }

        /// <summary>Raised when the page's image was drawn again (or another page was set).</summary>
        public event EventHandler ImageUpdated;

        // The page and the mode
        public Setting<Page> TargetPage { get; } = new Setting<Page>();
        public Setting<ModeType> InteractiveMode { get; } = new Setting<ModeType>(ModeType.EditProfile);
        public Setting<AppMode> ApplicationMode { get; } = new Setting<AppMode>(AppMode.Document);
        public Setting<ErrorTrap> ErrorTrap { get; } = new Setting<ErrorTrap>();

        // Deskew and crop
        public ToggleSetting AutoDeskew { get; } = new ToggleSetting(true);
        public ToggleSetting DeskewEdges { get; } = new ToggleSetting(true);
        public ToggleSetting DeskewContent { get; } = new ToggleSetting(false);
        public ToggleSetting AutoCrop { get; } = new ToggleSetting(true);
        public ToggleSetting EdgeCleanup { get; } = new ToggleSetting(false);
        public ToggleSetting EdgeFill { get; } = new ToggleSetting(false);
        public ToggleSetting AutoOrientation { get; } = new ToggleSetting(false);
        public ToggleSetting FillHoles { get; } = new ToggleSetting(false);
        public ToggleSetting MergeSides { get; } = new ToggleSetting(false);
        public DiscreteSetting<PaperSize> MergeMaxSize { get; } = new DiscreteSetting<PaperSize>(PaperSize.Letter, PaperSize.Letter, PaperSize.Legal, PaperSize.Ledger, PaperSize.A4, PaperSize.A3);
        /// <summary>The width the scanner scans, in inches.</summary>
        public Setting<double> ScanWidth { get; } = new Setting<double>(8.5);

        // Blank page
        public ToggleSetting BlankPageDetection { get; } = new ToggleSetting(false);
        public ToggleSetting BlankPageDeletion { get; } = new ToggleSetting(false);
        public RangeSetting BlankPageContentSensitivity { get; } = new RangeSetting(50, 0, 100);
        public ToggleSetting BlankPageIgnoreHoles { get; } = new ToggleSetting(true);

        // Clarity
        public RangeSetting BrightnessOutput { get; } = new RangeSetting(50, 0, 100);
        public RangeSetting ContrastOutput { get; } = new RangeSetting(50, 0, 100);
        /// <summary>The brightness (Y) and contrast (X) the automatic clarity keeps to; empty for no limits.</summary>
        public Setting<Rectangle> BrightnessContrastLimits { get; } = new Setting<Rectangle>(Rectangle.Empty);
        public RangeSetting GammaRaw { get; } = new RangeSetting(0, -100, 100);
        public ToggleSetting AutoBrightness { get; } = new ToggleSetting(false);
        public ToggleSetting AutoContrast { get; } = new ToggleSetting(false);
        public RangeSetting ContrastSensitivity { get; } = new RangeSetting(50, 0, 100);
        public ToggleSetting IntelligentCleanup { get; } = new ToggleSetting(true);
        public RangeSetting NoiseSensitivity { get; } = new RangeSetting(50, 0, 100);

        // Black and white
        public RangeSetting LineWeight { get; } = new RangeSetting(0, -5, 5);
        public RangeSetting DespeckleSize { get; } = new RangeSetting(0, 0, 10);
        public ToggleSetting Halftone { get; } = new ToggleSetting(false);
        public RangeSetting HalftoneDensity { get; } = new RangeSetting(5, 1, 10);

        // Colour
        public ToggleSetting ColorDetect { get; } = new ToggleSetting(false);
        public ToggleSetting ColorDetectObject { get; } = new ToggleSetting(false);
        public ToggleSetting ColorDetectIgnoreBGColor { get; } = new ToggleSetting(true);
        public RangeSetting ColorDetectContentSensitivity { get; } = new RangeSetting(50, 0, 100);
        public RangeSetting ColorDetectObjectSensitivity { get; } = new RangeSetting(50, 0, 100);
        public ToggleSetting BackgroundSmoothing { get; } = new ToggleSetting(false);
        public RangeSetting BackgroundSmoothness { get; } = new RangeSetting(50, 0, 100);
        public ToggleSetting SnapToWhite { get; } = new ToggleSetting(false);
        public DiscreteSetting<SmoothingColor> BackgroundSmoothingColor { get; } = new DiscreteSetting<SmoothingColor>(SmoothingColor.kWhite, SmoothingColor.kWhite, SmoothingColor.kColor);

        // Manual adjustments of the page (applied)
        public DiscreteSetting<ColorMode> ActualOutputColor { get; } = new DiscreteSetting<ColorMode>(ColorMode.Bitonal, ColorMode.Bitonal, ColorMode.Grayscale, ColorMode.Color);
        /// <summary>The colour the page's original image has.</summary>
        public Setting<ColorMode> RawColor { get; } = new Setting<ColorMode>(ColorMode.Color);
        public ToggleSetting PageDeleted { get; } = new ToggleSetting(false);
        /// <summary>The page's rotation in hundredths of a degree, clockwise, -18000 to 18000.</summary>
        public Setting<int> RelativeRotateAngle { get; } = new Setting<int>(0);
        /// <summary>The part of the (rotated) page kept, in its pixels; empty for the whole page.</summary>
        public Setting<Rectangle> CropRectangle { get; } = new Setting<Rectangle>(Rectangle.Empty);

        // Buttons
        /// <summary>The scanner driver's dialog: the host that owns the scanner opens it on Pushed.</summary>
        public ButtonController DisplayDriverDialog { get; } = new ButtonController();
        public ButtonController OriginalSettings { get; } = new ButtonController();
        public ButtonController ApplyToBatch { get; } = new ButtonController();
        public ButtonController ApplyToPage { get; } = new ButtonController();
        public ButtonController Save { get; } = new ButtonController();
        public ButtonController Cancel { get; } = new ButtonController();
        public ButtonController Stop { get; } = new ButtonController();
        public ButtonController Train { get; } = new ButtonController();

        // Profiles
        public Setting<List<string>> VrsProfiles { get; } = new Setting<List<string>>(new List<string>());
        public Setting<int> VrsActiveProfile { get; } = new Setting<int>(-1);
        public ButtonController VrsLoadProfile { get; } = new ButtonController();
        public ButtonController VrsProfileSave { get; } = new ButtonController();
        public ButtonController VrsProfileSaveAs { get; } = new ButtonController();
        /// <summary>The name Save As saves under.</summary>
        public Setting<string> VrsProfileName { get; } = new Setting<string>(string.Empty);
        public Setting<bool> VrsSettingsMatchActiveProfile { get; } = new Setting<bool>(true);

        /// <summary>The profiles kept in the profiles file.</summary>
        public VrsProfileList VrsProfileList
        {
            get { return m_Profiles ?? (m_Profiles = VrsProfileList.Load(m_ProfileSettings)); }
        }

        /// <summary>Reads the profiles (on the first call, the active one's values become the settings), then tells every control the whole state.</summary>
        public override void Initialize()
        {
            if (!m_Initialized)
            {
                m_Initialized = true;
                LoadProfile(VrsProfileList.Active);
            }
            m_Quiet = true;
            try
            {
                base.Initialize();
            }
            finally
            {
                m_Quiet = false;
            }
        }

        /// <summary>Makes the changes of the action together: the controls hear of them, and the page is drawn, once at the end.</summary>
        public void Transaction(ControllerAction action)
        {
            m_TransactionDepth++;
            try
            {
                DoInAction(() => action());
            }
            finally
            {
                if (--m_TransactionDepth == 0 && m_ApplyPending)
                {
                    Apply();
                }
            }
        }

        private void ControllerChanged(Controller controller, Changes changes)
        {
            if (!changes.ValueChanged || m_Quiet)
            {
                return;
            }
            if (controller == TargetPage)
            {
                SetPage(TargetPage.Value);
            }
            else if (m_PageAdjustments.Contains(controller as Setting))
            {
                if (controller == CropRectangle)
                {
                    // The rectangle is in pixels of the page as it is turned now
                    m_CropAngle = RelativeRotateAngle.Value;
                }
                if (m_TransactionDepth > 0)
                {
                    m_ApplyPending = true;
                }
                else
                {
                    Apply();
                }
            }
            else if (m_ProfileSettings.Contains(controller as Setting) && m_Profiles != null)
            {
                VrsSettingsMatchActiveProfile.Value = m_Profiles.Matches(VrsActiveProfile.Value, m_ProfileSettings);
            }
        }

        /// <summary>Takes the page as it is now as its original: the adjustments start from nothing.</summary>
        private void SetPage(Page page)
        {
            if (m_PageOriginal != null)
            {
                m_PageOriginal.Dispose();
                m_PageOriginal = null;
            }
            m_Page = page;
            Pages.Image source = page == null ? null : page.MasterImage ?? page.OutputImage;
            ColorMode outputColor = page != null && page.OutputImage != null ? page.OutputImage.ColorMode : ColorMode.Color;
            if (source != null && System.IO.File.Exists(source.Filename))
            {
                var pages = Imaging.ReadPages(source.Filename);
                m_PageOriginal = pages[0].Key;
                pages.Skip(1).ToList().ForEach(p => p.Key.Dispose());
                RawColor.Value = pages[0].Value;
            }
            m_Quiet = true;
            try
            {
                DoInAction(() =>
                {
                    List<ColorMode> colors = Utils.GetAvailableColors(RawColor.Value);
                    if (!colors.Contains(outputColor))
                    {
                        colors.Add(outputColor);
                    }
                    ActualOutputColor.CapableValues = colors;
                    ActualOutputColor.EnabledValues = colors;
                    ActualOutputColor.Value = outputColor;
                    ActualOutputColor.DisabledMessage = "The page's original image holds no more colour.";
                    RelativeRotateAngle.Value = 0;
                    CropRectangle.Value = Rectangle.Empty;
                    PageDeleted.Value = false;
                    foreach (Controller adjustment in m_PageAdjustments)
                    {
                        adjustment.Enabled = m_PageOriginal != null;
                    }
                });
            }
            finally
            {
                m_Quiet = false;
            }
            TakeOriginalSettings();
            ShareImage(page);
            ToolkitManager.RaiseEvent(ImageUpdated, this, EventArgs.Empty);
        }

        /// <summary>
        /// In place of the toolkit's memory-mapped image, the page's output file is named to the viewer
        /// (the CkView stand-in's SynchronizeMMFImage reads it).
        /// </summary>
        private static void ShareImage(Page page)
        {
            AppDomain.CurrentDomain.SetData("VrsMappedImage", page == null || page.OutputImage == null ? null : page.OutputImage.Filename);
        }

        /// <summary>What Original settings gives back: the settings and adjustments as they are now.</summary>
        private void TakeOriginalSettings()
        {
            m_Original = m_ProfileSettings.Concat(m_PageAdjustments).ToDictionary(s => s, s => s.ValueObject);
        }

        /// <summary>Draws the page again from its original with the current adjustments (the crop on the page turned as
        /// it was when the crop was set, then the turns since), and writes its output image and thumbnail.</summary>
        private void Apply()
        {
            m_ApplyPending = false;
            Page page = m_Page;
            if (page == null || m_PageOriginal == null || page.OutputImage == null)
            {
                return;
            }
            if (!PageDeleted.Value)
            {
                ColorMode mode = ActualOutputColor.Value;
                int cropAngle = CropRectangle.Value == Rectangle.Empty ? RelativeRotateAngle.Value : m_CropAngle;
                using (Bitmap rotated = Rotate(m_PageOriginal, cropAngle / 100f))
                using (Bitmap cropped = Crop(rotated, CropRectangle.Value))
                using (Bitmap turned = Rotate(cropped, (RelativeRotateAngle.Value - cropAngle) / 100f))
                using (Bitmap output = Imaging.ToColorMode(turned, mode))
                {
                    TiffFile.Write(page.OutputImage.Filename, new[] { output }, 8);
                    page.OutputImage.ColorMode = mode;
                    page.OutputImage.DeleteData();
                    if (page.ThumbnailImage != null)
                    {
                        Imaging.WriteThumbnail(output, page.ThumbnailImage.Filename, mode);
                        page.ThumbnailImage.ColorMode = mode;
                        page.ThumbnailImage.DeleteData();
                    }
                    page.VrsResults = page.VrsResults ?? new VrsResults();
                    page.VrsResults.ColorMode = mode;
                    page.VrsResults.ImageWidth = output.Width;
                    page.VrsResults.ImageHeight = output.Height;
                }
                ShareImage(page);
            }
            ToolkitManager.RaiseEvent(ImageUpdated, this, EventArgs.Empty);
        }

        /// <summary>The page turned clockwise: by quarter turns exactly, the rest about its centre on a page of the same size.</summary>
        private static Bitmap Rotate(Bitmap page, float degrees)
        {
            int quarters = (int)Math.Round(degrees / 90f);
            float rest = degrees - quarters * 90f;
            var turned = (Bitmap)page.Clone();
            turned.RotateFlip(new[] { RotateFlipType.RotateNoneFlipNone, RotateFlipType.Rotate90FlipNone, RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate270FlipNone }[((quarters % 4) + 4) % 4]);
            if (Math.Abs(rest) < 0.01f)
            {
                return turned;
            }
            using (turned)
            {
                Bitmap straightened = Imaging.Blank(turned);
                using (Graphics g = Graphics.FromImage(straightened))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.TranslateTransform(turned.Width / 2f, turned.Height / 2f);
                    g.RotateTransform(rest);
                    g.TranslateTransform(-turned.Width / 2f, -turned.Height / 2f);
                    g.DrawImage(turned, 0, 0, turned.Width, turned.Height);
                }
                return straightened;
            }
        }

        private static Bitmap Crop(Bitmap page, Rectangle crop)
        {
            crop.Intersect(new Rectangle(Point.Empty, page.Size));
            if (crop.Width <= 0 || crop.Height <= 0)
            {
                return (Bitmap)page.Clone();
            }
            Bitmap cropped = page.Clone(crop, page.PixelFormat);
            cropped.SetResolution(page.HorizontalResolution, page.VerticalResolution);
            return cropped;
        }

        /// <summary>Sets the settings to the profile's values (a bad index loads nothing).</summary>
        private void LoadProfile(int index)
        {
            if (index < 0 || index >= VrsProfileList.Count)
            {
                return;
            }
            Transaction(() => m_Profiles.Load(index, m_ProfileSettings));
            m_Profiles.Active = index;
            m_Profiles.Save();
            ShowProfiles(index);
            TakeOriginalSettings();
        }

        /// <summary>Keeps the settings under the name (a new name adds a profile), which becomes the active profile.</summary>
        private void SaveProfile(string name)
        {
            name = (name ?? string.Empty).Trim();
            if (name.Length == 0)
            {
                return;
            }
            int index = VrsProfileList.Store(name, m_ProfileSettings);
            m_Profiles.Active = index;
            m_Profiles.Save();
            ShowProfiles(index);
        }

        private void ShowProfiles(int active)
        {
            DoInAction(() =>
            {
                VrsProfiles.Value = m_Profiles.Names.ToList();
                VrsActiveProfile.Value = active;
                VrsProfileName.Value = active >= 0 && active < m_Profiles.Count ? m_Profiles.Names[active] : string.Empty;
                VrsSettingsMatchActiveProfile.Value = m_Profiles.Matches(active, m_ProfileSettings);
            });
        }
    }

    /// <summary>What the VRS auto-resolve dialog shows (labels, buttons, the auto-resolve choice), and the button the user pushed.</summary>
    public class VrsAutoResolveDialogManager : ControllerGroupManager
    {
        public VrsAutoResolveDialogManager(string errorName, string message)
        {
            AcceptButton.Name = "Accept";
            CancelButton.Name = "Cancel";
            ModifyButton.Name = "Modify";
            RetryButton.Name = "Retry";
            foreach (Controller c in new Controller[] { AcceptButton, CancelButton, ModifyButton, RetryButton, TitleLabel, ErrorNameLabel, MessageLabel, RetryButtonLabel, GroupLabel, AutoResolveToggle })
            {
                AddController(c, (s, e) => { });
            }
            TitleLabel.Value = "VRS Exception";
            GroupLabel.Value = "Exception";
            ErrorNameLabel.Value = errorName ?? string.Empty;
            MessageLabel.Value = message ?? string.Empty;
            RetryButtonLabel.Value = RetryButton.Name;
            foreach (ButtonController button in new[] { AcceptButton, CancelButton, ModifyButton, RetryButton })
            {
                button.Pushed += (s, e) => Answer((ButtonController)s);
            }
        }

        public Form Form { get; set; }

        /// <summary>The button the user pushed, or null while none was.</summary>
        public ButtonController PushedButton { get; private set; }

        public ButtonController AcceptButton { get; } = new ButtonController();
        public ButtonController CancelButton { get; } = new ButtonController();
        public ButtonController ModifyButton { get; } = new ButtonController();
        public ButtonController RetryButton { get; } = new ButtonController();
        public StringSetting TitleLabel { get; } = new StringSetting(string.Empty);
        public StringSetting ErrorNameLabel { get; } = new StringSetting(string.Empty);
        public StringSetting MessageLabel { get; } = new StringSetting(string.Empty);
        public StringSetting RetryButtonLabel { get; } = new StringSetting(string.Empty);
        public StringSetting GroupLabel { get; } = new StringSetting(string.Empty);
        /// <summary>Whether the same exception is resolved the same way from now on without asking.</summary>
        public ToggleSetting AutoResolveToggle { get; } = new ToggleSetting(false);

        /// <summary>The first push answers; the dialog is hidden, which ends it.</summary>
        private void Answer(ButtonController button)
        {
            if (PushedButton != null)
            {
                return;
            }
            PushedButton = button;
            if (Form != null)
            {
                Form.DialogResult = button == CancelButton ? DialogResult.Cancel : DialogResult.OK;
                Form.Hide();
            }
        }
    }
}
