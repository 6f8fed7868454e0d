// Stand-in for FastScan.exe, the scan program without preview that the Office integration (026)
// starts as bin\FastScan.exe; no part of the repository holds it. It takes the same six arguments as
// the fast-scan app (019): <1 colour|2 colour or black and white|3 black and white> "<output folder>"
// "<file name>" "<format[;format]>" <caller app> <LCID>. It scans every sheet of the stand-in scanner
// (the image files of ECLIPSE_SCAN_FOLDER) through the toolkit's scan manager and writes the pages
// into the output folder as <file name>.<format> (one file a page for single-page formats:
// <file name>_0002.<format> ...). Exit code 0 when pages were written, 1 otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Storage;

namespace FastScan
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 6)
            {
                Console.Error.WriteLine("usage: FastScan <1|2|3> <folder> <name> <format[;format]> <app> <lcid>");
                return 1;
            }
            string work = Path.Combine(Path.GetTempPath(), "FastScan" + System.Diagnostics.Process.GetCurrentProcess().Id);
            ToolkitManager.ImageFolder = work;
            ToolkitManager.InitializeToolkit();
            try
            {
                var settings = new ScannerSettingsManager();
                settings.OutputColorMode.Value = args[0] == "1" ? ColorMode.Color : args[0] == "2" ? ColorMode.Grayscale : ColorMode.Bitonal;
                List<string> pages = Scan(settings);
                if (pages.Count == 0)
                {
                    return 1;
                }

                // The first page's file carries the output name.
                string first = Path.Combine(work, args[2] + ".tif");
                File.Move(pages[0], first);
                pages[0] = first;
                Directory.CreateDirectory(args[1]);
                foreach (string format in args[3].Split(';'))
                {
                    int count;
                    string name;
                    int status = ImageStorage.ConvertToOutput(pages.ToArray(), args[1], OutputTypeOf(format), 0, Rotation.None, out count, out name);
                    if (status != 0)
                    {
                        Console.Error.WriteLine("FastScan: {0} not written ({1})", format, ToolkitManager.StatusToErrorText(status));
                        return 1;
                    }
                    Console.WriteLine("FastScan: {0} page(s) written to {1}", count, Path.Combine(args[1], name));
                }
                return 0;
            }
            finally
            {
                ToolkitManager.TerminateToolkit();
                if (Directory.Exists(work))
                {
                    Directory.Delete(work, true);
                }
            }
        }

        /// <summary>Scans all sheets; gives the page image files, front and back of each sheet in turn.</summary>
        private static List<string> Scan(ScannerSettingsManager settings)
        {
            var pages = new List<string>();
            var done = new ManualResetEvent(false);
            ScanManager scanManager = ScanManager.Open();
            scanManager.ScannerSettingsManager = settings;
            scanManager.FolderScan = new FolderScan();
            scanManager.SheetAvailable += (s, e) =>
            {
                pages.Add(e.Sheet.Front.OutputImage.Pathname);
                if (e.Sheet.Back != null)
                {
                    pages.Add(e.Sheet.Back.OutputImage.Pathname);
                }
            };
            scanManager.ScanError += (s, e) => Console.Error.WriteLine("FastScan: {0}", ToolkitManager.StatusToErrorText(e.KerrCode));
            scanManager.ScanCompleted += (s, e) => done.Set();
            scanManager.StartScanBatchSilent();
            done.WaitOne();
            scanManager.Close();
            return pages;
        }

        private static OutputType OutputTypeOf(string format)
        {
            switch (format.Trim(". ".ToCharArray()).ToLowerInvariant())
            {
                case "pdf": return OutputType.PDF;
                case "jpg":
                case "jpeg": return OutputType.JPG;
                case "bmp": return OutputType.BMP;
                case "gif": return OutputType.GIF;
                case "tif":
                case "tiff": return OutputType.MultiTIF;
                default: return OutputType.PNG;
            }
        }
    }
}
