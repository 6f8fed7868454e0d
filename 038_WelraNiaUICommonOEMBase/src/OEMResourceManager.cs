using System;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using WelraNia.UI.Common.OEMBase.Properties;

namespace WelraNia.UI.Common.OEMBase
{
  /// <summary>
  /// Base class to support application specific user interface resources
  /// </summary>
  public abstract class OEMResourceManager
  {
    private string m_strAppID;

    /// <summary>
    /// The splash screen image that is displayed during applications start
    /// </summary>
    abstract public Image SplashScreenImage { get; }

    /// <summary>
    /// Constructor takes an applicaton identifier, e.g. VRS or KTM
    /// </summary>
    protected OEMResourceManager(string strAppID)
    {
      m_strAppID = strAppID;
    }
    /// <summary>
    /// Returns the assembly title.
    /// </summary>
    virtual public string ApplicationName
    {
      get
      {
        return GetAssemblyTitle();
      }
    }
    /// <summary>
    /// Returns the assembly version
    /// </summary>
    virtual public string ProductVersion
    {
      get
      {
        return GetAssemblyVersion(3);
      }
    }
    /// <summary>
    /// Returns the assembly version
    /// </summary>
    virtual public string ProductVersionShort
    {
      get
      {
        return GetAssemblyVersion(2);
      }
    }
    /// <summary>
    /// Returns an example copyright
    /// </summary>
    virtual public string Copyright
    {
      get
      {
        return Resources.Copyright;
      }
    }
    /// <summary>
    /// Returns the example legal notice
    /// </summary>
    virtual public string FullCopyright
    {
      get
      {
        return GetLicenseNotices("LegalNotices.txt");
      }
    }
    /// <summary>
    /// Returns an example URL
    /// </summary>
    virtual public string TechSupportSite
    {
      get
      {
        return "http://www.support-site.example";
      }
    }
    /// <summary>
    /// Returns an example Win form icon
    /// </summary>
    virtual public System.Drawing.Icon WinFormIcon
    {
      get
      {
        return Resources.WinForm;
      }
    }
    /// <summary>
    /// Returns the image for the application menu
    /// </summary>
    virtual public System.Drawing.Image ApplicationMenuImage
    {
      get
      {
        return Resources.ApplicationMenu_32x32;
      }
    }

    /// <summary>
    /// Returns an example image for the about menu
    /// </summary>
    virtual public System.Drawing.Image AboutImage
    {
      get
      {
        return Resources.AboutVRS;
      }
    }

    /// <summary>
    /// Returns an example image for the about menu
    /// </summary>
    virtual public System.Drawing.Image AboutEliteImage
    {
      get
      {
        return Resources.AboutElite;
      }
    }
    /// <summary>
    /// Returns the about image of the Professional edition of an OEM installation
    /// </summary>
    virtual public System.Drawing.Image AboutProfessionalImage
    {
      get
      {
        return Resources.AboutProfessional;
      }
    }

    /// <summary>
    /// Returns the about image of the Basic edition of an OEM installation
    /// </summary>
    virtual public System.Drawing.Image AboutBasicImage
    {
      get
      {
        return Resources.AboutBasic;
      }
    }

    /// <summary>
    /// Specifies the color for the text in the about UI
    /// </summary>
    virtual public System.Drawing.Color AboutForeColor
    {
      get
      {
        return Color.White;
      }
    }
    /// <summary>
    /// Specifies the Background color for the about UI
    /// </summary>
    virtual public System.Drawing.Color AboutBackColor
    {
      get
      {
        return Color.White;
      }
    }

    /// <summary>
    /// Defines the default theme to use on application start
    /// </summary>
    virtual public string DefaultThemeName
    {
      get
      {
        return "Basic";
      }
    }

    /// <summary>
    /// Returns the application identifier
    /// </summary>
    virtual public string AppID
    {
      get
      {
        return m_strAppID;
      }
    }

    #region Misc Localized Resources
    public string Error_Startup_AnotherInstanceRunning
    {
      get
      {
        return Resources.Error_Startup_AnotherInstanceRunning;
      }
    }
    #endregion

    /// <summary>
    /// Returns the current version of the assembly as a string to be used in a title bar or
    /// About dialog box.
    /// </summary>
    /// <param name="values">Number of values to return (1-4):
    /// <list type="bullet">
    /// <item><description>1 - return the major version only</description></item>
    /// <item><description>2 - return the major.minor versions</description></item>
    /// <item><description>3 - return the major.minor.build versions</description></item>
    /// <item><description>4 - return the full version: major.minor.build.revision</description></item>
    /// </list>
    /// </param>
    /// <returns>The current version based on <paramref name="values"/></returns>
    /// <remarks>The version is defined to be
    /// <c>major.minor.build.revision</c> where the values are numerical and comes from the
    /// AssemblyInfo.cs file for the originating calling object.</remarks>
    protected virtual string GetAssemblyVersion (int values)
    {
      Version v = System.Reflection.Assembly.GetAssembly(GetType()).GetName().Version;
      string str;

      switch (values)
      {
        case 4:
          str = "{0}.{1:00}.{2:000}.{3}";
          break;
        case 3:
          str = "{0}.{1:00}.{2:000}";
          break;
        case 2:
          str = "{0}.{1}";
          break;
        case 1:
          str = "{0}";
          break;
        default:
          str = "{0}.{1:00}.{2:000}.{3}";
          break;
      }
      return string.Format(str, v.Major, v.Minor, v.Build, v.Revision);
    }

    /// <summary>
    /// Returns the title of the current assembly by looking up the AssemblyTitleAttribte (see
    /// Properties - Assembly Information).
    /// </summary>
    /// <returns>The assembly title or an empty string if the assembly
    /// title is not defined</returns>
    protected virtual string GetAssemblyTitle()
    {
      // Get all Title attributes on this assembly
      object[] attributes = System.Reflection.Assembly.GetEntryAssembly().GetCustomAttributes(
        typeof(AssemblyTitleAttribute), false);
      // If there is no Title attribute
      if (attributes.Length == 0)
      {
        return "";
      }
      // Select the first one
      return ((AssemblyTitleAttribute)attributes[0]).Title;
    }

    private string GetLicenseNotices(string strResName)
    {
      // Grab this assembly
      Assembly assemblyInstance = System.Reflection.Assembly.GetExecutingAssembly();
      string strLicenseNotices = string.Empty;
      
      // see if there is a resource ending with the specified file name
      foreach (string strManifestResourceName in assemblyInstance.GetManifestResourceNames())
      {
        // We are assuming there will be just one resource which ends with the
        // exact name as specified in strResName.
        if (strManifestResourceName.EndsWith(strResName))
        {
          strLicenseNotices = strManifestResourceName;
          break;
        }
      }

      // By default we will show some text defined in resources
      string strText = Copyright;
      // Read the license notices if they are present
      if (!string.IsNullOrEmpty(strLicenseNotices))
      {
        // get stream for resource
        using (Stream stream = assemblyInstance.GetManifestResourceStream(strLicenseNotices))
        {
          // convert to string and show it 
          using (StreamReader streamReader = new StreamReader(stream, true))
          {
            strText = streamReader.ReadToEnd();
          }
        }
      }
      return strText;
    }
  }
}
