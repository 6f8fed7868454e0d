/*
 * MspUtil opens a Windows Installer patch file through late-bound COM and reads from it, while
 * MsiUtil accepts a path but does nothing with it. The constructor creates the installer object
 * and opens the database, and both stay held until Dispose releases them. GetPackageCode and
 * ShowTables each release the COM objects they create in their own finally blocks.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace VRSInstallUtil
{
    internal class MsiUtil : MarshalByRefObject, System.IDisposable
    {
        public MsiUtil(string strMsiFilePath)
        {

        }

        #region IDisposable 멤버

        public void Dispose()
        { }

        #endregion
    }

    /// <summary>
    /// MSP 파일을 읽어서 GUID 값을 가져오는 기능을 제공한다.
    /// </summary>
    internal class MspUtil : MarshalByRefObject, System.IDisposable
    {
        #region 변수 선언 부분
        /// <summary>
        /// MSI 파일 경로 
        /// </summary>
        private string m_strMsiFilePath;

        private bool m_bDisposed = false;

        private WindowsInstaller.Installer m_oInstaller;
        private WindowsInstaller.Database m_oDatabase;

        #endregion

        #region Constructor
        /// <summary>
        /// The path is checked before any COM work, so a missing file throws FileNotFoundException
        /// and no installer object is created. The installer is created from its ProgID, and the
        /// database is opened in patch-file mode, read-only.
        /// </summary>
        public MspUtil(string strMspFilePath)
        {
            if (!File.Exists(strMspFilePath))
                throw new FileNotFoundException(strMspFilePath);

            m_strMsiFilePath = strMspFilePath;

            m_oInstaller = (WindowsInstaller.Installer) Activator.CreateInstance(
                    Type.GetTypeFromProgID("WindowsInstaller.Installer"));
            try
            {
                m_oDatabase = (WindowsInstaller.Database)m_oInstaller.OpenDatabase(m_strMsiFilePath, (System.Object)WindowsInstaller.MsiOpenDatabaseMode.msiOpenDatabaseModePatchFile);
            }
            catch
            {
                Marshal.ReleaseComObject(m_oInstaller);
                m_oInstaller = null;
                throw;
            }
        }

        /// <summary>
        /// Returns string.Empty when no summary information comes back, or null when property 9
        /// holds a non-string value, because of the as cast. The summary object is released even if
        /// reading it throws.
        /// </summary>
        public string GetPackageCode()
        {
            string strPackageCode = string.Empty;
            WindowsInstaller.SummaryInfo oSummaryInfo = null;

            try
            {
                oSummaryInfo = m_oDatabase[0];

                if (oSummaryInfo != null)
                {
                    strPackageCode = oSummaryInfo[9] as string;
                }
            }
            finally
            {
                if (oSummaryInfo != null)
                {
                    Marshal.ReleaseComObject(oSummaryInfo);
                }
            }

            return strPackageCode;
        }

        private void ShowTables()
        {
            WindowsInstaller.View oView = null;
            WindowsInstaller.Record oRecord = null;

            try
            {
                // Show Table Names
                oView = m_oDatabase.OpenView("Select * from `_Tables`");
                oView.Execute(null);

                oRecord = oView.Fetch();

                while (oRecord != null)
                {
                    Console.WriteLine(oRecord[1]);
                    oRecord.ClearData();
                    oRecord = oView.Fetch();
                }
            }
            finally
            {
                if (oRecord != null)
                {
                    Marshal.ReleaseComObject(oRecord);
                }

                if (oView != null)
                {
                    Marshal.ReleaseComObject(oView);
                }
            }

        }
        #endregion

        #region IDisposable 멤버

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The m_bDisposed flag keeps a second Dispose call from releasing the same COM objects
            // twice.
            if( !m_bDisposed )
            {
                Marshal.ReleaseComObject(m_oInstaller);
                m_oInstaller = null;

                Marshal.ReleaseComObject(m_oDatabase);

                m_bDisposed = true;
            }
        }

        #endregion
    }
}
