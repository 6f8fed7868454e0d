/*
 * Finds and opens a localized HTML help page for an application whose name and page mapping a
 * subclass supplies. ShowHelp first calls GetHelpLangugePathName to pick a language folder, which
 * can also set m_bJapaneseUI. It then asks GetHelpFileUri for the page, checks that the file
 * exists, builds a file URI and launches the program registered for ".html" through ShellExecute.
 * Every failure inside that sequence is caught and shown in a warning box rather than rethrown.
 */
using WelraNia.Common;
using WelraNia.Common.Exceptions;
using WelraNia.PInvoke;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace WelraNia.UI.Common.Utilities
{
    public abstract class BaseHelpManager
    {
        /// <summary>
        /// Filled by the constructor with the machine-wide application data folder, the root of
        /// every help path.
        /// </summary>
        protected string m_strCommonApplicationData = string.Empty;
        protected BaseHelpManager()
        {
            m_strCommonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            m_bJapaneseUI = false;
        }

        /// <summary>
        /// Always returns false, so ShowHelp resolves the page from the URI and never adds the
        /// "?cs=" context query.
        /// </summary>
        public bool UseHelpContextID()
        {
            return false;
        }

        /// <summary>
        /// Example: for UI culture "de-AT" the parent is "de", so it tries "...\de". If that folder
        /// is missing but "en" exists, it returns "...\en". If neither exists, it throws
        /// HelpDirectoryNotFoundException for the "de" path.
        /// </summary>
        protected string GetHelpLangugePathName()
        {
            string CultureName_EN = "en";
            string CultureName_Other = "";

            string strAppHelpDir = GetHelpAppName();

            string helpDirBase = Path.Combine(m_strCommonApplicationData, @"Galtarix\Vrs\Help\", strAppHelpDir);

            string cultureName = CultureInfo.CurrentUICulture.Name;
            string cultureNameParent = CultureInfo.CurrentUICulture.Parent.Name;
            // Brazilian Portuguese is matched on the full culture name and keeps it as the folder
            // name.
            if (cultureName.Equals("pt-BR", StringComparison.OrdinalIgnoreCase) == true)
            {
                CultureName_Other = cultureName;
            }
            else if (cultureNameParent.Equals("zh-CHS", StringComparison.OrdinalIgnoreCase) == true)
            {
                // The older "zh-CHS" and "zh-CHT" parent names map to the "zh-Hans" and "zh-Hant"
                // folder names.
                CultureName_Other = "zh-Hans";
            }
            else if (cultureNameParent.Equals("zh-CHT", StringComparison.OrdinalIgnoreCase) == true)
            {
                CultureName_Other = "zh-Hant";
            }
            else
            {
                // Any other parent language leaves CultureName_Other empty, which forces the
                // English folder below.
                if (cultureNameParent.Equals("cs", StringComparison.OrdinalIgnoreCase) == true
                    || cultureNameParent.Equals("en", StringComparison.OrdinalIgnoreCase) == true
                    || cultureNameParent.Equals("de", StringComparison.OrdinalIgnoreCase) == true
                    || cultureNameParent.Equals("es", StringComparison.OrdinalIgnoreCase) == true
                    || cultureNameParent.Equals("fr", StringComparison.OrdinalIgnoreCase) == true
                    || cultureNameParent.Equals("it", StringComparison.OrdinalIgnoreCase) == true
                    || cultureNameParent.Equals("ja", StringComparison.OrdinalIgnoreCase) == true
                    || cultureNameParent.Equals("ko", StringComparison.OrdinalIgnoreCase) == true
                    || cultureNameParent.Equals("ru", StringComparison.OrdinalIgnoreCase) == true)
                {
                    CultureName_Other = cultureNameParent;
                }
                // Only this branch updates the flag, so Portuguese and Chinese cultures keep its
                // earlier value.
                m_bJapaneseUI = (cultureNameParent.Equals("ja", StringComparison.OrdinalIgnoreCase) == true);
            }

            string helpDir = string.Empty;
            string helpDir_EN = Path.Combine(helpDirBase, CultureName_EN);

            if (string.IsNullOrEmpty(CultureName_Other) == false)
            {
                helpDir = Path.Combine(helpDirBase, CultureName_Other);
            }

            bool bUse_EN_Doc = false;
            // English is chosen when no localized folder was named or it is missing, and the
            // English folder exists.
            if ((string.IsNullOrEmpty(helpDir) == true
                || Directory.Exists(helpDir) == false)
                && Directory.Exists(helpDir_EN) == true)
            {
                bUse_EN_Doc = true;
            }

            if (bUse_EN_Doc == false)
            {
                // With no localized name, helpDir is empty here, so the exception carries an empty
                // path.
                if (Directory.Exists(helpDir) == false)
                {
                    throw new HelpDirectoryNotFoundException(helpDir);
                }
            }
            else
            {
                helpDir = helpDir_EN;
            }

            return helpDir;
        }

        protected abstract string GetHelpAppName();

        protected abstract string GetHelpFileUri(object helpID, out string strContextID);

        /// <summary>
        /// Holding Alt or Ctrl suppresses help entirely.
        /// </summary>
        public void ShowHelp(Object helpID, IWin32Window owner = null)
        {
            if ((Control.ModifierKeys & (Keys.Alt | Keys.Control)) != 0)
            {
                return;
            }

            VrsStrings strings = VrsStrings.GetInstance();

            string strCaption = strings.Caption_VirtualReScan;

            string strMsg = string.Empty;

            // Ex.)  "C:\ProgramData\Galtarix\Vrs\Help\Virtual ReScan for WelraNia Admin Tool\en" + "\" + "ApplicationOverview.html"
            string helpFullQualifiedFileName = string.Empty;

            // Ex.) "C:\ProgramData\Galtarix\Vrs\Help\Virtual ReScan for WelraNia Admin Tool\en\ApplicationOverview.html?cs=Device_General.htm"
            string strHelpFile = string.Empty;

            string binary = string.Empty;

            string strContextID = string.Empty;

            UriBuilder uriBuilder = null;

            try
            {
                string helpDir = GetHelpLangugePathName();

                string helpFileFullyQualified = string.Empty;

                string helpFileUri = GetHelpFileUri(helpID, out strContextID);

                if (UseHelpContextID() == true)
                {
                    helpFileFullyQualified = Path.Combine(helpDir, "index.html");
                }
                else
                {
                    // Converts URI-style separators, e.g. "topics/general.html" becomes
                    // "topics\general.html" on Windows.
                    helpFileUri = helpFileUri.Replace('/', Path.DirectorySeparatorChar);
                    helpFileFullyQualified = Path.Combine(helpDir, helpFileUri);
                }

                if (!File.Exists(helpFileFullyQualified))
                {
                    throw new FileDoesNotExistException(helpFileFullyQualified);
                }
                else
                {
                    strHelpFile = String.Empty;

                    uriBuilder = new UriBuilder(helpFileFullyQualified);
                    uriBuilder.Scheme = "file";

                    if (UseHelpContextID() == true)
                    {
                        strHelpFile = String.Format("{0}?cs={1}", uriBuilder.Uri.AbsoluteUri, strContextID);
                    }
                    else
                    {
                        strHelpFile = uriBuilder.Uri.AbsoluteUri;
                    }
                    // The associated executable is looked up and given the URI as its argument,
                    // instead of the HTML file being opened directly.
                    binary = Shlwapi.GetAssocQueryString(Shlwapi.AssocStr.ASSOCSTR_EXECUTABLE, ".html");


                    System.IntPtr retLong = Shell32.ShellExecute(System.IntPtr.Zero, "open", binary, strHelpFile, String.Empty, WinUser.SW_SHOWNORMAL);
                    // If the function succeeds, it returns a value greater than 32
                    if (retLong.ToInt32() <= 32)
                    {
                        // A return value of 32 or below is itself the error code reported through
                        // NativeErrorCode.
                        throw new Win32Exception(retLong.ToInt32());
                    }
                }
            }
            catch (Exception e)
            {
                // The two not-found exceptions already carry a usable message, so only other
                // failures get the generic error template.
                if (e is HelpDirectoryNotFoundException)
                {
                    // 508949:Help directory not found is reported when help is configured with an incorrect language as the client culture
                    strMsg = e.Message;
                }
                else if (e is FileDoesNotExistException)
                {
                    strMsg = e.Message;
                }
                else
                {
                    int nErrorCode = 0;

                    if (e is Win32Exception)
                    {
                        nErrorCode = ((Win32Exception)e).NativeErrorCode;
                    }
                    else
                    {
                        nErrorCode = e.HResult;
                    }

                    string strNewLine = Environment.NewLine;
                    string strE = string.Format(strings.ERROR_0_1_Format, nErrorCode, e.Message);
                    // Appends a closing period unless the UI is Japanese or the text already ends
                    // with one.
                    if (m_bJapaneseUI == false
                        && strE != null
                        && strE.EndsWith(".") == false)
                    {
                        strE += ".";
                    }
                    // The binary shown may be empty when the failure happened before the
                    // association lookup.
                    strMsg = string.Format(strings.ERROR_CANNOT_START_HELP, strNewLine, strE, strNewLine, binary);
                }

                ShowHelpErrorMsg(strMsg, strCaption, owner);
            }
        }

        private void ShowHelpErrorMsg(string strMsg, string strCaption, IWin32Window owner = null)
        {
            // A warning box with a single OK button; owner may be null.
            DorvolinDevXMessageBox GaltarixMsgBox = new DorvolinDevXMessageBox(strMsg,
                strCaption,
                new DialogResult[] { DialogResult.OK },
                MsgBoxIconType.eWarning);

            GaltarixMsgBox.Show(owner);
        }

        /// <summary>
        /// Written by the constructor and GetHelpLangugePathName, and read only when ShowHelp
        /// formats a generic error.
        /// </summary>
        private bool m_bJapaneseUI;
    }
}
