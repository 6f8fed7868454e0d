/*
 * Holds, for one node of the scanner tree, a node-type code and the manufacturer and scanner that
 * node refers to. Two sets of constant names give the same codes 0 through 4, so tagType can be
 * set or tested with either name.
 */
using System;

namespace WelraNia.Administration.Console.ScannerConfiguration
{
    public class DeviceListNodeTag
    {
        public const int c_scannersRootNode = 0;
        public const int c_otherRootNode = 1;
        public const int c_mfgNode = 2;
        public const int c_scannerNode = 3;
        public const int c_fileImportNode = 4;

        // The names the scanner tree uses for the same node types.
        public const int Scanners = c_scannersRootNode;
        public const int Others = c_otherRootNode;
        public const int ManufacturerNode = c_mfgNode;
        public const int ScannerOrConfiguredSourceNode = c_scannerNode;
        public const int FileImport = c_fileImportNode;

        public ScannerData.Manufacturer tagMfg = null;
        public ScannerData.ScannerInfo tagScanner = null;
        public int tagType = c_scannersRootNode;

        /// <summary>
        /// DeviceListNodeTag constructor.
        /// </summary>
        public DeviceListNodeTag(int typIn, ScannerData.Manufacturer mfgIn, ScannerData.ScannerInfo scannerIn)
        {
            // Stores the three arguments unchanged and unchecked, so the field initialisers are
            // always overwritten.
            tagType = typIn;
            tagMfg = mfgIn;
            tagScanner = scannerIn;
        }
    }
}
