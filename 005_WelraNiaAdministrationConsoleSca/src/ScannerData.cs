/*
 * Builds and holds an in-memory catalogue of scanner drivers grouped by manufacturer, stored as an
 * ArrayList of Manufacturer objects that each hold ScannerInfo records. Refresh fills it from the
 * native ScannerConfigUtils driver enumeration. Deserialize fills it from numbered keys in the
 * "Scanners" section of a scannerlist.ini file under the common application data folder, and
 * Serialize writes it back in the same numbered form. Both loading paths send each record through
 * FindManufacturer and AddManufacturer, so records with the same manufacturer string share one
 * group. Refresh then sorts the groups and their scanners by name with the two comparer classes.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using WelraNia.Administration.Console.ScannerConfiguration.Properties;

namespace WelraNia.Administration.Console.ScannerConfiguration
{
    public class ScannerData
    {
        /// <summary>
        /// Created lazily by AddManufacturer, so it stays null until the first record is added.
        /// Members that read it check for null first, and GetManufacturers hands out this same list
        /// rather than a copy.
        /// </summary>
        private System.Collections.ArrayList m_MfgList;

        /// <summary>
        /// Initialized true and never assigned anywhere else in this class, so Serialize returns
        /// before writing anything and BuildList always runs Refresh.
        /// </summary>
        private bool c_NoPersist = true;

        public ScannerData() 
            : this( -1 )
        {
        }

        /// <summary>
        /// The int argument is not used; the parameterless constructor passes -1.
        /// </summary>
        public ScannerData( int i )
        {
        }

        /// <summary>
        /// Maps the native check's integer result to a bool: 0 gives false and any other value
        /// gives true.
        /// </summary>
        public bool CertifiedListExists()
        {
            if ( ScannerConfigUtils.ScannerConfig_CertifiedListExists() == 0 )
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Loads records from the persisted ini file, keyed "0", "1", "2" and so on, until the
        /// native call returns nonzero or yields an empty string. Records are appended to the
        /// existing list without clearing it and are not sorted here. Returns false only when the
        /// file is absent, and true otherwise, even if no record was read.
        /// </summary>
        public bool Deserialize()
        {
            // no certified list so no point
            if ( !File.Exists( GetPersistedScannerListFileName() ) )
            {
                return false;
            }
            
            int index = 0;
            int actualstrlen = 0;
            // A fresh builder is made for each read. Its capacity of 200 matches the size passed
            // to the call, and its maximum is 300.
            StringBuilder scannerinfo = new StringBuilder( 200, 300 );
            string stringName = GetPersistedScannerListFileName();
            string indexString = index.ToString();
            int errorcode = ScannerConfigUtils.KCLGetProfileStringEx(
                "Scanners", indexString, " ", scannerinfo, 200, stringName, out actualstrlen );
            while ( ( errorcode == 0 ) && ( scannerinfo.Length != 0 ) )
            {
                /* Parse the record */
                ScannerData.ScannerInfo ci = new ScannerData.ScannerInfo();
                ci.Parse( scannerinfo.ToString() );

                // The index advances before grouping, so key N+1 is requested next no matter how
                // record N is grouped.
                index++;

                ScannerData.Manufacturer mfg = FindManufacturer( ci.Manufacturer );

                if ( mfg != null )
                {
                    /* Found it, just add the scanner */
                    mfg.AddScanner( ci );
                }
                else
                {
                    /* Brand new manufacturer, so create it*/
                    mfg = new ScannerData.Manufacturer( ci.Manufacturer );
                    mfg.AddScanner( ci );
                    AddManufacturer( mfg );
                }

                /* try to read next line */
                indexString = index.ToString();
                scannerinfo = new StringBuilder( 200, 300 );
                actualstrlen = 0;
                errorcode = ScannerConfigUtils.KCLGetProfileStringEx(
                    "Scanners", indexString, " ", scannerinfo, 200, stringName, out actualstrlen );
            }

            return true;
        }

        /// <summary>
        /// Builds CommonApplicationData\Galtarix\ScannerConfig\scannerlist.ini and creates each
        /// missing directory along the way, so even a read through Deserialize creates these
        /// folders. If the folder path comes back empty, it falls back to the bare name
        /// scannerlist.ini, which resolves against the current directory.
        /// </summary>
        private string GetPersistedScannerListFileName()
        {
            string strExpandedPath = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData );
            if ( !Directory.Exists( strExpandedPath ) )
            {
                // May not exist on Vista if not using elevated privileges
                Directory.CreateDirectory( strExpandedPath );
            }

            if ( !String.IsNullOrEmpty( strExpandedPath ) )
            {
                string szPath = new string( ' ', 512 );
                szPath = strExpandedPath + "\\Galtarix";
                if ( !Directory.Exists( szPath ) )
                {
                    Directory.CreateDirectory( szPath );
                }

                szPath += "\\ScannerConfig";
                if ( !Directory.Exists( szPath ) )
                {
                    Directory.CreateDirectory( szPath );
                }

                szPath += "\\scannerlist.ini";
                return szPath;
            }
            else // Can't get right path, just use this
            {
                return "scannerlist.ini";
            }
        }

        /// <summary>
        /// Past the c_NoPersist check, writes one numbered key per scanner, walking manufacturers
        /// in list order and each one's scanners in order, so keys run from 0 to n-1 across all
        /// groups. For example, with makers holding 2 and 3 scanners, keys 0 and 1 go to the first
        /// and keys 2 to 4 to the second. Each value is ScannerInfo.ToString, the form Parse reads
        /// back. Returns false when no list has been built.
        /// </summary>
        public bool Serialize()
        {
            /* HACK - prevent writing of scannerlist */
            if ( c_NoPersist == true )
            {
                return true;
            }

            if ( m_MfgList == null )
            {
                return false;
            }

            int index = 0;
            string persistedScannerListFileName = GetPersistedScannerListFileName();
            foreach ( ScannerData.Manufacturer mfg in m_MfgList )
            {
                foreach ( ScannerData.ScannerInfo si in mfg.ScannerList )
                {
                    string indexString = index.ToString();

                    ScannerConfigUtils.KCLSetProfileString(
                        "Scanners", indexString, si.ToString(), persistedScannerListFileName );
                    index++;
                }
            }

            return true;
        }

        /// <summary>
        /// Public entry to Refresh that passes its code through: 0 on success, otherwise the
        /// nonzero result of the native open or update call.
        /// </summary>
        public int DoRefresh()
        {
            return Refresh();
        }

        /// <summary>
        /// Returns 1 whatever Refresh returns; Refresh's own code is discarded here.
        /// </summary>
        public int BuildList()
        {
            if ( c_NoPersist == true )
            {
                Refresh();
            }

            return 1;
        }

        /// <summary>
        /// The order matters: the native session is opened, the driver list is updated, the drivers
        /// are enumerated, and the session is closed at the end. If the open fails, nothing is
        /// closed. If the update fails, the session is closed before its code is returned. The
        /// existing list is cleared only after both calls succeed, so a failed refresh leaves the
        /// previous contents in place.
        /// </summary>
        private int Refresh()
        {
            int result = ScannerConfigUtils.ScannerConfig_Open();
            if ( result != 0 )
            {
                return result;
            }

            result = ScannerConfigUtils.ScannerConfig_UpdateScannerList();
            if ( result != 0 )
            {
                ScannerConfigUtils.ScannerConfig_Close();
                return result;
            }


            if ( m_MfgList != null )
            {
                m_MfgList.Clear();
            }

            // firstTime is true for the first GetDriverInfo call only and false for every later
            // call, so the first call starts the enumeration and later calls step through it. The
            // loop ends on the first nonzero code.
            bool firstTime = true;
            int buffersize = 100;
            // The three builders are reused for every record. Each ToString below copies out the
            // current text before the next call refills them, and each builder is offered 100
            // characters.
            StringBuilder driver = new StringBuilder( string.Empty, buffersize );
            StringBuilder mfgstr = new StringBuilder( string.Empty, buffersize );
            StringBuilder desc = new StringBuilder( string.Empty, buffersize );
            int isVRSCertified = 0;
            int actualDriverLength = 0;
            int VrsSupportType = 0;
            int errorcode = ScannerConfigUtils.ScannerConfig_GetDriverInfo(
                firstTime, driver, buffersize, mfgstr, buffersize, desc, buffersize,
                out actualDriverLength, out isVRSCertified, out VrsSupportType );

            firstTime = false;
            while ( errorcode == 0 )
            {
                ScannerData.ScannerInfo ci = new ScannerData.ScannerInfo();
                ci.Manufacturer = mfgstr.ToString();
                ci.Name = desc.ToString();
                ci.Driver = driver.ToString();
                // Nonzero flags become true: an isVRSCertified of 1 gives VRSCertified true, and
                // an actualDriverLength of 0 marks the driver as not installed.
                ci.VRSCertified = ( isVRSCertified == 0 ) ? false : true;
                ci.DriverInstalled = ( actualDriverLength == 0 ) ? false : true;
                ci.VrsSupportType = VrsSupportType;

                ScannerData.Manufacturer mfg = FindManufacturer( ci.Manufacturer );
                if ( mfg != null )
                {
                    /* Found it, just add the scanner */
                    mfg.AddScanner( ci );
                }
                else
                {
                    /* Brand new manufacturer, so create it*/
                    mfg = new ScannerData.Manufacturer( ci.Manufacturer );
                    mfg.AddScanner( ci );
                    AddManufacturer( mfg );
                }

                /* try to read next line */
                errorcode = ScannerConfigUtils.ScannerConfig_GetDriverInfo(
                    firstTime, driver, buffersize, mfgstr, buffersize, desc, buffersize,
                    out actualDriverLength, out isVRSCertified, out VrsSupportType );
            }

            // Sorting happens only on this path; lists loaded by Deserialize keep their file
            // order.
            Sort();
            ScannerConfigUtils.ScannerConfig_Close();

            return 0;
        }

        /// <summary>
        /// Sorts manufacturers by Name with ManufacturerComparer, then each manufacturer's scanners
        /// by display Name with ScannerInfoComparer. Both comparers use String.CompareTo, which is
        /// a culture-sensitive comparison.
        /// </summary>
        private void Sort()
        {
            if ( m_MfgList == null )
            {
                return;
            }

            /* Order Mfg by name */

            ScannerData.ManufacturerComparer mfgCompare = new ScannerData.ManufacturerComparer();
            m_MfgList.Sort( mfgCompare );

            ScannerData.ScannerInfoComparer siCompare = new ScannerData.ScannerInfoComparer();
            foreach ( ScannerData.Manufacturer mfg in m_MfgList )
            {
                if ( mfg.ScannerList != null )
                {
                    mfg.ScannerList.Sort( siCompare );
                    int cnt = mfg.ScannerList.Count;
                    for ( int i = 0; i < cnt; i++ )
                    {
                        ScannerData.ScannerInfo ci = ( ScannerData.ScannerInfo )mfg.ScannerList[i];
                    }
                }
            }


        }

        /// <summary>
        /// Creates the list on first use and adds without checking for duplicates, so callers run
        /// FindManufacturer first.
        /// </summary>
        private void AddManufacturer( ScannerData.Manufacturer mfg )
        {
            if ( m_MfgList == null )
            {
                m_MfgList = new System.Collections.ArrayList();
            }

            m_MfgList.Add( mfg );
        }

        /// <summary>
        /// Linear search using exact, case-sensitive string equality, so "abc" and "ABC" form two
        /// separate groups. Returns the first match, or null when there is no match or no list yet.
        /// </summary>
        private ScannerData.Manufacturer FindManufacturer( string mfgName )
        {
            if ( m_MfgList == null )
            {
                return null;
            }

            foreach ( ScannerData.Manufacturer mfg in m_MfgList )
            {
                if ( mfg.Name == mfgName )
                {
                    return mfg;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches every manufacturer's scanners for an exact, case-sensitive match on the display
        /// Name, not on Driver. Returns false when no list has been built.
        /// </summary>
        public bool ScannerExists( string scannerName )
        {
            if ( m_MfgList == null )
            {
                return false;
            }

            foreach ( ScannerData.Manufacturer mfg in m_MfgList )
            {
                foreach ( ScannerData.ScannerInfo si in mfg.ScannerList )
                {
                    if ( si.Name.Equals( scannerName ) )
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public ArrayList GetManufacturers()
        {
            return m_MfgList;
        }

        #region Manufacturer

        /// <summary>
        /// Groups ScannerInfo records under one manufacturer name; the scanner list is created in
        /// the constructor and is never null.
        /// </summary>
        public class Manufacturer : IComparable
        {
            private string m_strMfgName;
            private ArrayList m_Scanners;

            public Manufacturer( string name )
            {
                m_strMfgName = name;
                m_Scanners = new ArrayList();
            }

            public Manufacturer() : this( null )
            {
            }

            /// <summary>
            /// Non-generic IComparable form: orders by Name, and throws ArgumentException for any
            /// other type, including null, since the is test fails for null.
            /// </summary>
            public int CompareTo( object obj )
            {
                if ( obj is ScannerData.Manufacturer )
                {
                    ScannerData.Manufacturer mfg = obj as ScannerData.Manufacturer;
                    return this.Name.CompareTo( mfg.Name );
                }
                else
                {
                    throw ( new ArgumentException( Resources.Exception_ObjectNotManufacturer ) );
                }
            }

            public int CompareTo( ScannerData.Manufacturer mfg2 )
            {
                return this.Name.CompareTo( mfg2.Name );
            }

            public string Name
            {
                get
                {
                    return m_strMfgName;
                }
            }

            public ArrayList ScannerList
            {
                get
                {
                    return m_Scanners;
                }
            }

            /// <summary>
            /// Appends scanners in arrival order; Sort sets the by-name order later.
            /// </summary>
            public void AddScanner( ScannerData.ScannerInfo ci )
            {
                m_Scanners.Add( ci );
            }
        }
        #endregion

        #region ManufacturerComparer

        /// <summary>
        /// Used by Sort. Throws ArgumentException when either item is null or not a Manufacturer;
        /// otherwise it defers to Manufacturer.CompareTo.
        /// </summary>
        public class ManufacturerComparer : IComparer
        {
            public int Compare( object x, object y )
            {
                ScannerData.Manufacturer mfgx = x as ScannerData.Manufacturer;
                ScannerData.Manufacturer mfgy = y as ScannerData.Manufacturer;

                if ( mfgx == null || mfgy == null )
                {
                    ArgumentException argex = new ArgumentException( Resources.Exception_ObjectNotManufacturer );
                    throw argex;
                }

                return mfgx.CompareTo( mfgy );
            }
        }
        #endregion

        #region ScannerInfo

        /// <summary>
        /// Holds one driver record. Driver is the technical driver name and Name is the display
        /// name; ToString and Parse carry them under the keys Name and PrettyName respectively.
        /// </summary>
        public class ScannerInfo : IComparable
        {
            private string m_strMfg;
            private string m_strName;
            private string m_strDriver;
            private bool m_bVRSCertified;
            private bool m_bDriverInstalled;

            /// <summary>
            /// -1 stands for an unknown or unrecognised support type until the value is set or
            /// parsed.
            /// </summary>
            private int m_nVrsSupportType = -1;

            // The VRS support types of a scanner's driver, as the driver list gives them (Parse
            // takes 1 to 6; FileImport is 7).
            public const int VrsType_ISIS = 1;
            public const int VrsType_TWAIN = 2;
            public const int VrsType_VirtualISIS = 3;
            public const int VrsType_VirtualISIS_Serial = 4;
            public const int VrsType_SDK = 5;
            public const int VrsType_KFXSCSI = 6;
            public const int VrsType_FileImport = 7;

            public ScannerInfo()
            {
            }

            /// <summary>
            /// Produces key=value pairs joined by '$' in a fixed order, for example
            /// Name=d.kpm$Type=2$Mfg=M$PrettyName=P$VRSCert=Yes$Installed=No, which is the value
            /// Serialize stores for each key.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder( "Name=" + this.m_strDriver + '$' );

                sb.Append( "Type=" );
                sb.Append( this.m_nVrsSupportType );
                sb.Append( '$' );

                sb.Append( "Mfg=" + this.m_strMfg + '$' );
                sb.Append( "PrettyName=" + this.m_strName + '$' );
                sb.Append( "VRSCert=" );
                sb.Append( ( this.m_bVRSCertified ? "Yes" : "No" ) );
                sb.Append( '$' );
                sb.Append( "Installed=" );
                sb.Append( ( this.m_bDriverInstalled ? "Yes" : "No" ) );


                return sb.ToString();
            }

            /// <summary>
            /// Splits on both '$' and '=' and walks the tokens, taking the token after each known
            /// key as that key's value. Unknown tokens are skipped, and fields absent from the
            /// string keep their current values. For a round trip, values must contain neither
            /// separator. For example, "Name=d.kpm$Type=3" gives the tokens Name, d.kpm, Type and
            /// 3, which set Driver to d.kpm and VrsSupportType to 3.
            /// </summary>
            public void Parse( string s )
            {
                string[] tokens = s.Split( '$', '=' );
                int cnt = tokens.Length;
                for ( int i = 0; i < cnt; i++ )
                {
                    if ( tokens[i] == "Name" )
                    {
                        i++;
                        if ( i < cnt )
                        {
                            string val = tokens[i];
                            this.m_strDriver = val;
                        }
                    }
                    else if ( tokens[i] == "Type" )
                    {

                        i++;
                        if ( i < cnt )
                        {
                            string val = tokens[i];
                            // Only the exact strings "1" to "6" are accepted; anything else, such
                            // as "7" or " 2", stores -1.
                            if ( val == "1" )
                            {
                                this.m_nVrsSupportType = 1;
                            }
                            else if ( val == "2" )
                            {
                                this.m_nVrsSupportType = 2;
                            }
                            else if ( val == "3" )
                            {
                                this.m_nVrsSupportType = 3;
                            }
                            else if ( val == "4" )
                            {
                                this.m_nVrsSupportType = 4;
                            }
                            else if ( val == "5" )
                            {
                                this.m_nVrsSupportType = 5;
                            }
                            else if ( val == "6" )
                            {
                                this.m_nVrsSupportType = 6;
                            }
                            else
                            {
                                this.m_nVrsSupportType = -1;
                            }
                        }

                    }
                    else if ( tokens[i] == "Mfg" )
                    {
                        i++;
                        if ( i < cnt )
                        {
                            string val = tokens[i];
                            this.m_strMfg = val;
                        }
                    }
                    else if ( tokens[i] == "PrettyName" )
                    {
                        i++;
                        if ( i < cnt )
                        {
                            string val = tokens[i];
                            this.m_strName = val;
                        }
                    }
                    else if ( tokens[i] == "VRSCert" )
                    {
                        i++;
                        if ( i < cnt )
                        {
                            string val = tokens[i];
                            // Only the exact string "Yes" gives true; "yes" or "1" gives false.
                            this.m_bVRSCertified = ( "Yes" == val );
                        }
                    }
                    else if ( tokens[i] == "Installed" )
                    {
                        i++;
                        if ( i < cnt )
                        {
                            string val = tokens[i];
                            this.m_bDriverInstalled = ( "Yes" == val );
                        }
                    }
                }
            }

            public string Manufacturer
            {
                get { return this.m_strMfg; }
                set { this.m_strMfg = value; }
            }

            public string Name
            {
                get { return this.m_strName; }
                set { this.m_strName = value; }
            }

            public string Driver
            {
                get { return this.m_strDriver; }
                set { this.m_strDriver = value; }
            }

            public bool VRSCertified
            {
                get { return this.m_bVRSCertified; }
                set { this.m_bVRSCertified = value; }
            }

            public bool DriverInstalled
            {
                get { return this.m_bDriverInstalled; }
                set { this.m_bDriverInstalled = value; }
            }

            public int VrsSupportType
            {
                get { return this.m_nVrsSupportType; }
                set { this.m_nVrsSupportType = value; }
            }

            /// <summary>
            /// Orders by display Name, and throws ArgumentException for null or any other type.
            /// </summary>
            public int CompareTo( object obj )
            {
                if ( obj is ScannerData.ScannerInfo )
                {
                    ScannerData.ScannerInfo si = obj as ScannerData.ScannerInfo;
                    return this.Name.CompareTo( si.Name );
                }
                else
                {
                    throw ( new ArgumentException( Resources.Exception_ObjectNotScannerInfo ) );
                }
            }

            public int CompareTo( ScannerData.ScannerInfo si2 )
            {
                return this.Name.CompareTo( si2.Name );
            }
        }

        /// <summary>
        /// A fixed entry with support type 7, the VrsType_FileImport value, with both the certified
        /// and installed flags set.
        /// </summary>
        public class FileImport : ScannerData.ScannerInfo
        {
            public FileImport()
            {
                Name = "File Import";
                Driver = "disk.kpm";
                Manufacturer = "Galtarix";
                VRSCertified = true;
                DriverInstalled = true;
                VrsSupportType = 7;
            }
        }

        #endregion

        #region ScannerInfoComparer

        /// <summary>
        /// Used by Sort for each manufacturer's scanners. Throws ArgumentException when either item
        /// is null or not a ScannerInfo; otherwise it compares display Names.
        /// </summary>
        public class ScannerInfoComparer : IComparer
        {
            public int Compare( object x, object y )
            {
                ScannerData.ScannerInfo six = x as ScannerData.ScannerInfo;
                ScannerData.ScannerInfo siy = y as ScannerData.ScannerInfo;

                if ( six == null || siy == null )
                {
                    ArgumentException argex = new ArgumentException( Resources.Exception_ObjectNotScannerInfo );
                    throw argex;
                }

                return six.CompareTo( siy );
            }
        }
        #endregion
    }
}
