/*
 * Holds the viewer's saved preferences in one shared instance. LoadSettings or CreateInstance must
 * create it before GetInstance is called, or GetInstance throws. LoadSettings reads the XML file
 * with XmlSerializer, which runs the parameterless constructor and then assigns each public
 * read/write property, so any value missing from the file keeps its field initializer.
 * SaveSettings writes the shared instance back to the path LoadSettings recorded.
 * VRSControlGroupInfo and VIVRectangle are the nested records serialized with it.
 */
using WelraNia.UI.InteractiveViewer.Controls.Docking;
using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using WelraNia.UI.Common.SingleImageViewer.Common;

namespace WelraNia.UI.InteractiveViewer.Utils
{
    [Serializable()]
    public class ApplicationSettings
    {
         /// <summary>
         /// The shared instance returned by GetInstance and written by SaveSettings; every
         /// CreateInstance or LoadSettings call replaces it, so references taken earlier keep
         /// pointing at the old object.
         /// </summary>
         private static ApplicationSettings m_ApplicationSettings;

        /// <summary>
        /// These are static and not readonly, so any code can reassign them for every caller;
        /// XmlSerializer skips static members, so neither is saved.
        /// </summary>
        public static Point DefaultLocation = new Point(-10000, -10000);
        public static Size DefaultSize      = new Size(-10000, -10000);

        #region Member Variables

        /// <summary>
        /// The initializers give the defaults both for a fresh instance and for any element missing
        /// from a loaded file; for example, a file with no ZoomScale or ZoomMode element loads as
        /// 100 and Fit.
        /// </summary>
        FormWindowState m_WindowState = FormWindowState.Maximized;
        int m_ZoomScale = 100;
        WelraNia.UI.Common.SingleImageViewer.Common.ZoomMode m_ZoomMode = Common.SingleImageViewer.Common.ZoomMode.Fit;
        Common.SingleImageViewer.Common.eBandingMode m_BandingMode = WelraNia.UI.Common.SingleImageViewer.Common.eBandingMode.Reduction;
        string m_Theme = "Blue";
        bool m_MessageBarVisible = true;
        /// <summary>
        /// Fields without initializers start at the CLR defaults: false, 0, Size.Empty, Point.Empty
        /// and null strings.
        /// </summary>
        bool m_IsRibbonMinimized;
        int m_SelectedTabIndex;
        Size m_ImageQualityControl1Size;
        Point m_ImageQualityControl1Location;
        Size m_ImageQualityControl2Size;
        bool m_ImageQualityControl2Expanded;
        Point m_ImageQualityControl2Location;
        string m_QuickAccessToolbarField;
        string m_QuickAccessToolbarLocationField;
        /// <summary>
        /// Starts as an empty list, so a fresh instance can be added to without a null check; the
        /// public setter can still assign null.
        /// </summary>
        List<VRSControlGroupInfo> m_VRSControlGroupInfoList = new List<VRSControlGroupInfo>();
        /// <summary>
        /// Starts as a rectangle of four zeros rather than null.
        /// </summary>
        VIVRectangle m_WindowPosition = new VIVRectangle(Rectangle.Empty);
        bool m_DisplayColorSwitchingWarning = true;
        /// <summary>
        /// Full path of the settings file; only LoadSettings sets it, so it stays empty until that
        /// runs.
        /// </summary>
        private static string m_AppProfile = string.Empty;

        /// <summary>
        /// Computed once, when the class is first used; SaveSettings creates this folder if it does
        /// not exist.
        /// </summary>
        public static string ApplicationDataPath = Path.Combine(WelraNia.UI.Common.Utilities.Commons.VRSDataDirectory, "VRSUI");

        #endregion

        public ApplicationSettings()
        {
        }

        /// <summary>
        /// XmlIgnore keeps this out of the file. LoadSettings sets it after loading: true whenever
        /// defaults were used, and false only when the file was read successfully. CreateInstance
        /// leaves it false.
        /// </summary>
        [XmlIgnore]
        public bool IsDefaultSettings
        {
            get;
            set;
        }


        public static ApplicationSettings CreateInstance()
        {
            // Replaces any loaded instance with defaults but does not set the file path, so a
            // later SaveSettings writes only if LoadSettings ran before.
            m_ApplicationSettings = new ApplicationSettings();
            return m_ApplicationSettings;
        }

        public static ApplicationSettings GetInstance()
        {
            if (m_ApplicationSettings == null)
            {
                throw new Exception("ApplicationSettings is not initialized.");
            }
            return m_ApplicationSettings;
        }

        public static ApplicationSettings LoadSettings()
        {
            // Despite its name, this holds the settings file path, not a folder.
            string profileDir = Path.Combine(ApplicationSettings.ApplicationDataPath, "VRSUISettings.xml");
            if (File.Exists(profileDir))
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(profileDir, FileMode.Open);
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ApplicationSettings));
                    // The whole object comes from the file, including the control-group list and
                    // the window rectangle.
                    m_ApplicationSettings = (ApplicationSettings)xmlSerializer.Deserialize(fs);
                    m_ApplicationSettings.IsDefaultSettings = false;
                }
                catch (Exception)
                {
                    // Any failure, such as malformed XML, an unknown enum name or an I/O error, is
                    // swallowed and replaced with defaults, so loading never throws to the caller.
                    m_ApplicationSettings = new ApplicationSettings();
                    m_ApplicationSettings.IsDefaultSettings = true;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
            else
            {
                m_ApplicationSettings = new ApplicationSettings();
                m_ApplicationSettings.IsDefaultSettings = true;
            }
            // Recorded in every branch, so a later save recreates a missing file or overwrites an
            // unreadable one.
            m_AppProfile = profileDir;
            return m_ApplicationSettings;
        }
        /// <summary>
        /// Serializes the current application settings and saves them as an XML file.
        /// </summary>
        public void SaveSettings()
        {
            TextWriter tw = null;
            try
            {
                if (!Directory.Exists(ApplicationDataPath))
                {
                    Directory.CreateDirectory(ApplicationDataPath);
                }
                // If LoadSettings has not run, this path is empty, the StreamWriter constructor
                // throws, and the catch below returns without writing anything.
                tw = new StreamWriter(m_AppProfile);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ApplicationSettings));
                // Serializes the static shared instance rather than this object, so calling
                // SaveSettings on another instance still writes the shared one.
                xmlSerializer.Serialize(tw, m_ApplicationSettings);
            }
            catch (Exception)
            {
                // Every error is dropped silently, and callers get no sign that the save failed.
                return;
            }
            finally
            {
                // Closing in finally flushes what was written and releases the file whether or not
                // serialization succeeded.
                if (tw != null)
                {
                    tw.Close();
                }
            }
        }

        #region Properties
        /// <summary>
        /// Each public read/write property below is written to and read from the XML file under its
        /// own name, so renaming one makes older files load that value at its default.
        /// </summary>
        public VIVRectangle WindowPosition
        {
            get { return m_WindowPosition; }
            set { m_WindowPosition = value; }
        }

        /// <summary>
        /// Serialized as a list of VRSControlGroupInfo elements, one per saved control group.
        /// </summary>
        public List<VRSControlGroupInfo> VRSControlGroupInfoList
        {
            get { return m_VRSControlGroupInfoList; }
            set { m_VRSControlGroupInfoList = value; }
        }

        public string QuickAccessToolbar
        {
            get { return m_QuickAccessToolbarField; }
            set { m_QuickAccessToolbarField = value; }
        }

        public string QuickAccessToolbarLocation
        {
            get { return m_QuickAccessToolbarLocationField; }
            set { m_QuickAccessToolbarLocationField = value; }
        }

        /// <summary>
        /// Property that represents the State of VIVMainForm during Application exit.
        /// </summary>
        public FormWindowState WindowState
        {
            get { return m_WindowState; }
            set { m_WindowState = value; }
        }

        /// <summary>
        /// Property that represents the Selected Task Tab index during Application exit.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return m_SelectedTabIndex; }
            set { m_SelectedTabIndex = value; }
        }

        /// <summary>
        /// Property that represents the Size of Image Quality Tool Window Control1 
        /// during Application exit
        /// </summary>
        public Size ImageQualityControl1Size
        {
            get { return m_ImageQualityControl1Size; }
            set { m_ImageQualityControl1Size = value; }
        }

        /// <summary>
        /// Property that represents the Location of Image Quality Tool Window Control1 
        /// during Application exit
        /// </summary>
        public Point ImageQualityControl1Location
        {
            get { return m_ImageQualityControl1Location; }
            set { m_ImageQualityControl1Location = value; }
        }

        /// <summary>
        /// Property that represents the Expanded state of Image Quality Tool Window Control2 
        /// during Application exit
        /// </summary>
        public bool ImageQualityControl2Expanded
        {
            get { return m_ImageQualityControl2Expanded; }
            set { m_ImageQualityControl2Expanded = value; }
        }

        /// <summary>
        /// Property that represents the Size of Image Quality Tool Window Control2
        /// during Application exit
        /// </summary>
        public Size ImageQualityControl2Size
        {
            get { return m_ImageQualityControl2Size; }
            set { m_ImageQualityControl2Size = value; }
        }

        /// <summary>
        /// Property that represents the Location of Image Quality Tool Window Control2
        /// during Application exit
        /// </summary>
        public Point ImageQualityControl2Location
        {
            get { return m_ImageQualityControl2Location; }
            set { m_ImageQualityControl2Location = value; }
        }

        public bool MessageBarVisible
        {
            get { return m_MessageBarVisible; }
            set { m_MessageBarVisible = value; }
        }

        public bool IsRibbonMinimized
        {
            get { return m_IsRibbonMinimized; }
            set { m_IsRibbonMinimized = value; }
        }

        /// <summary>
        /// Saved separately from ZoomMode; the default pair is 100 and Fit.
        /// </summary>
        public int ZoomScale
        {
            get { return m_ZoomScale; }
            set { m_ZoomScale = value; }
        }

        public Common.SingleImageViewer.Common.ZoomMode ZoomMode
        {
            get { return m_ZoomMode; }
            set { m_ZoomMode = value; }
        }
        
        public Common.SingleImageViewer.Common.eBandingMode BandingMode
        {
            get { return m_BandingMode; }
            set { m_BandingMode = value; }
        }

        /// <summary>
        /// Saved as free text, with no check against known theme names.
        /// </summary>
        public string Theme
        {
            get { return m_Theme; }
            set { m_Theme = value; }
        }

        public bool DisplayColorSwitchingWarning
        {
            get { return m_DisplayColorSwitchingWarning; }
            set { m_DisplayColorSwitchingWarning = value; }
              
        }
        #endregion
    }

    /// <summary>
    /// XmlSerializer writes enum values by member name, so renaming a member makes old files fail
    /// to load, and LoadSettings then falls back to full defaults. None is the zero value a new
    /// VRSControlGroupInfo starts with.
    /// </summary>
    public enum ParentType
    {
        None,
        ControlPanel,
        MoreControlPanel
    }

    /// <summary>
    /// One entry in VRSControlGroupInfoList per image-quality control group, recording its kind,
    /// docking state, parent panel, position, grid-line flag and minimized flag; a new entry starts
    /// as Default, Attached, None, Point.Empty, false and false.
    /// </summary>
    [Serializable]
    public class VRSControlGroupInfo
    {
        ControlGroupType m_GroupType;
        DockPanelState m_State;
        ParentType m_ParentType;
        Point m_GroupLocation;
        bool m_GridLines;
        bool m_Minimize;

        public bool Minimize
        {
            get { return m_Minimize; }
            set { m_Minimize = value; }
        }
             
        public ParentType ParentType
        {
            get { return m_ParentType; }
            set { m_ParentType = value; }
        }

        public ControlGroupType GroupType
        {
            get { return m_GroupType; }
            set { m_GroupType = value; }
        }

        public Point GroupLocation
        {
            get { return m_GroupLocation; }
            set { m_GroupLocation = value; }
        }

        public DockPanelState State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        public bool GridLines
        {
            get { return m_GridLines; }
            set { m_GridLines = value; }
        }
    }

    /// <summary>
    /// Mutable class holding a Rectangle's four values, with the parameterless constructor
    /// XmlSerializer needs; ToRectangle builds a new Rectangle from the current values on each
    /// call.
    /// </summary>
    [Serializable]
    public class VIVRectangle
    {
        /// <summary>
        /// Gets or sets the x-coordinate of the upper-left corner of
        /// the rectangular region defined by this <see cref="VIVRectangle"/>.
        /// </summary>
        public int X { get; set; }
        /// <summary>
        /// Gets or sets the y-coordinate of the upper-left corner of
        /// the rectangular region defined by this <see cref="VIVRectangle"/>.
        /// </summary>
        public int Y { get; set; }
        /// <summary>
        /// Gets or sets the width of
        /// the rectangular region defined by this <see cref="VIVRectangle"/>.
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// Gets or sets the height of
        /// the rectangular region defined by this <see cref="VIVRectangle"/>.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Sets all four values to zero, since Rectangle.Empty is all zeros; XmlSerializer calls
        /// this before setting each property from the file.
        /// </summary>
        public VIVRectangle()
        {
            Rectangle rect = Rectangle.Empty;
            X = rect.X;
            Y = rect.Y;
            Width = rect.Width;
            Height = rect.Height;
        }

        public VIVRectangle(Rectangle rectangle)
        {
            X = rectangle.X;
            Y = rectangle.Y;
            Width = rectangle.Width;
            Height = rectangle.Height;
        }

        /// <summary>
        /// Values pass through unchanged, so a negative width or height that was stored comes back
        /// negative.
        /// </summary>
        public Rectangle ToRectangle()
        {
            return new Rectangle(X, Y, Width, Height);
        }


    }
}
