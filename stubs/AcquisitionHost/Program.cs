/*
 * Example acquisition program, standing in for the scan-acquisition host that creates the
 * image-processing handler (018) as a COM object: it opens the handler, hands it page images
 * (simplex, duplex halves, duplex as dual sides), polls GetImageAndResults until each result is
 * done, reports an acquisition error, resubmits and deletes queued pages, lists the files the
 * handler wrote (the "Out" and "rtf" folders) and closes it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Galtarix.McVrsIPHndlr;

static class Program
{
    static readonly string[] Settings =
    {
        "AnalyzeColor", "AnnotateEnable", "AnnotationLeftOffset", "AnnotationOffsetUnits", "AnnotationPageIndexStartValue",
        "AnnotationRotation", "AnnotationTopOffset", "AutoBrightness", "AutoContrast", "AutoCrop", "AutoDeskew",
        "AutoOrientation", "BGSmoothing", "BGSmoothingAggr", "BGSmoothingColor", "BOORTrapEnable", "BOORTrapThreshold",
        "BWBrightness", "BWContrast", "BarEnable", "BlackBG", "BlnkPgCtntSensitivity", "BlnkPgDeletion", "BlnkPgDetectOnly",
        "CDumpImgDumpSrcImages", "CHealthEnable", "COORTrapEnable", "COORTrapThreshold", "ColorBrightness",
        "ColorConfTrapEnable", "ColorConfTrapThreshold", "ColorContentAggr", "ColorContrast", "ColorDetect",
        "ColorDetectColorChoice", "ColorGamma", "ColorMode", "ColorSmallObject", "ColorSmallObjectAggr",
        "ContrastSensitivity", "DDPIH", "DDPIV", "DeleteThisImage", "DeskewContentEnable", "DeskewEdgesEnable",
        "DespeckleEnable", "DespeckleHeight", "DespeckleWidth", "DorvolinSCSIScanner", "DorvolinSCSIVLDEnable",
        "DorvolinScsiErrRecEnable", "EdgeAggr", "EdgeCleanup", "EdgeFill", "FillHoles", "FilterAlg", "GrayBrightness",
        "GrayContrast", "GrayGamma", "Halftone", "HalftoneDensity", "HvrsActiveOperatingMode", "I600Multicore",
        "IgnoreBackgroundColor", "IgnoreHoles", "IgnorePictures", "IntelligentCleanup", "MergeMaxSize", "MergeSides",
        "MultiFeedTrapModeCap", "NoiseSensitivity", "PatchEnable", "PatchSearchDirection", "RawColor", "UserColorMode",
        "WhiteBGThreshold", "AutoProfileEnable", "AutoProfileConfidenceThreshold",
    };

    /// <summary>The batch class's VRS command settings: key|value pairs joined by commas.</summary>
    static string VrsCmdSettings(bool autoProfile)
    {
        var values = Settings.ToDictionary(k => k, k => "0");
        values["DDPIH"] = values["DDPIV"] = "200";
        values["AutoProfileEnable"] = autoProfile ? "1" : "0";
        values["AutoProfileConfidenceThreshold"] = "50";
        values["ScannerName"] = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("Folder Scanner"));
        return string.Join(",", values.Select(kv => kv.Key + "|" + kv.Value));
    }

    static string Page(string folder, string name, Color color)
    {
        string path = Path.Combine(folder, name + ".jpg");
        using (var bitmap = new Bitmap(340, 440))
        using (var g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.White);
            g.FillRectangle(new SolidBrush(color), 20, 20, 300, 60);
            g.DrawString(name, new Font(FontFamily.GenericSansSerif, 20), Brushes.Black, 20, 120);
            bitmap.Save(path, ImageFormat.Jpeg);
        }
        return path;
    }

    static void Check(string call, int code)
    {
        Console.WriteLine("{0} -> {1}", call, code);
        if (code != 0)
            throw new Exception(call + " failed with " + code);
    }

    /// <summary>Polls until the handler has a result (not -155), or only once, and prints it.</summary>
    static int Poll(McVrsIPHndlr handler, bool duplex, bool once = false)
    {
        var clock = Stopwatch.StartNew();
        int polls = 0;
        while (true)
        {
            string inF, inB, outF, outB, clsF, clsB, scoreF, scoreB, classF, classB, resF, resB;
            int resultCode;
            int code = handler.GetImageAndResults(duplex, out inF, out inB, out outF, out outB, out clsF, out clsB,
                out scoreF, out scoreB, out classF, out classB, out resF, out resB, out resultCode);
            polls++;
            if (once || code != 0 || resultCode != -155 || clock.Elapsed > TimeSpan.FromSeconds(60))
            {
                Console.WriteLine("GetImageAndResults({0}) -> {1}, resultCode {2} after {3} polls ({4} of them -155)",
                    duplex, code, resultCode, polls, polls - 1);
                if (resultCode == 0)
                {
                    Console.WriteLine("  front: {0} -> {1}; classifier image {2}, score {3}, class {4}; results {5}", inF, outF, clsF, scoreF, classF ?? "(none)", resF);
                    if (duplex)
                        Console.WriteLine("  back:  {0} -> {1}; classifier image {2}, score {3}, class {4}; results {5}", inB, outB, clsB, scoreB, classB ?? "(none)", resB);
                }
                return resultCode;
            }
            Thread.Sleep(100);
        }
    }

    static void List(string folder)
    {
        Console.WriteLine("{0}: {1}", folder, Directory.Exists(folder)
            ? string.Join(", ", Directory.GetFiles(folder).Select(f => Path.GetFileName(f) + " (" + new FileInfo(f).Length + " bytes)"))
            : "(no folder)");
    }

    static int Main(string[] args)
    {
        string work = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "AcquisitionHost");
        // The handler writes each output beside the acquisition's "McVrsIPHndlr" folder, in "McVrsIPHndlr\Out".
        string images = Path.Combine(work, "McVrsIPHndlr");
        if (Directory.Exists(work))
            Directory.Delete(work, true);
        Directory.CreateDirectory(images);

        // The toolkit's log folder, where the VRS server it starts writes its log.
        Galtarix.Eclipse.Toolkit.ToolkitManager.LogFolder = Path.Combine(work, "log");
        var handler = new McVrsIPHndlr();
        Check("Open(SingleThreadModeAsync)", handler.Open((int)McVrsIPHndlr.eMultiCoreMode.SingleThreadModeAsync));
        // The automatic-profiling log (its file is named in AutoProfileConfig.xml), on for this run.
        handler.Logging = true;
        var config = new AutoProfileConfig();
        config.load();
        long logStart = File.Exists(config.LogFile) ? new FileInfo(config.LogFile).Length : 0;

        Console.WriteLine("-- simplex, the first page auto-profiled");
        Check("ProcessImage simplex 1", handler.ProcessImage(false, VrsCmdSettings(true), Page(images, "simplex1", Color.Red), true, 0, false));
        Check("ProcessImage simplex 2", handler.ProcessImage(false, VrsCmdSettings(false), Page(images, "simplex2", Color.Green), true, 0, false));
        Poll(handler, false);
        Poll(handler, false);

        Console.WriteLine("-- duplex, front and back as halves, auto-profiled");
        Check("ProcessImage duplex front", handler.ProcessImage(true, VrsCmdSettings(true), Page(images, "duplex1f", Color.Blue), true, 0, false));
        Check("ProcessImage duplex back", handler.ProcessImage(true, VrsCmdSettings(true), Page(images, "duplex1b", Color.Yellow), false, 0, false));
        Poll(handler, true);

        Console.WriteLine("-- duplex, dual sides in one sheet");
        Check("ProcessImage dual front", handler.ProcessImage(true, VrsCmdSettings(false), Page(images, "dual1f", Color.Orange), true, 0, true));
        Check("ProcessImage dual back", handler.ProcessImage(true, VrsCmdSettings(false), Page(images, "dual1b", Color.Purple), false, 0, true));
        Poll(handler, true);

        Console.WriteLine("-- an acquisition error (paper jam, -38)");
        Check("ProcessError(-38)", handler.ProcessError(-38));
        Poll(handler, false);

        Console.WriteLine("-- resubmit: two pages processed again");
        Check("ProcessImage simplex 3", handler.ProcessImage(false, VrsCmdSettings(false), Page(images, "simplex3", Color.Gray), true, 0, false));
        Check("ProcessImage simplex 4", handler.ProcessImage(false, VrsCmdSettings(false), Page(images, "simplex4", Color.Cyan), true, 0, false));
        Check("ResubmitAll(30)", handler.ResubmitAll(30));
        Poll(handler, false);
        Poll(handler, false);

        Console.WriteLine("-- delete: two pages dropped");
        Check("ProcessImage simplex 5", handler.ProcessImage(false, VrsCmdSettings(false), Page(images, "simplex5", Color.Pink), true, 0, false));
        Check("ProcessError(-38)", handler.ProcessError(-38));
        Check("DeleteAll(30)", handler.DeleteAll(30));
        Poll(handler, false, true);

        Console.WriteLine("-- files");
        List(images);
        List(Path.Combine(images, "Out"));
        List(Path.Combine(images, "rtf"));
        Check("Close", handler.Close());
        List(Path.Combine(images, "rtf"));
        handler.Logging = false;
        using (var log = new FileStream(config.LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            log.Seek(logStart, SeekOrigin.Begin);
            Console.WriteLine("{0}:\n{1}", config.LogFile, new StreamReader(log).ReadToEnd());
        }
        return 0;
    }
}
