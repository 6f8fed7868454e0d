/*
 * Example COM client of the OCR profile library (022), standing in for the outside program that
 * creates Vrs.* objects: it adds a profile of each type through OcrProfileMgr, lists them, checks a
 * taken name, removes one, saves, loads the file again in a new manager and compares.
 * The file is the one ProfilesStorageMgr uses (VRS_OCR_PROFILES, see README).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galtarix.Vrs.OcrProfileCom;

/// <summary>
/// The exit code tells whether a save and reload kept every profile. List renders each profile
/// through the first interface of its type whose name ends in OcrProfile, giving every property as
/// name=value and each language collection as name/id/description, where a language's id is its
/// name's length, so German gets 6. The lines taken before SaveProfiles are compared, in order,
/// with those of the reloaded manager. Print keeps Name and drops ClassVersion and any part ending
/// like a default (=0, =False, =(null), =[]).
/// </summary>
static class Program
{
    static IDorvolinVrsCollection Languages(params string[] names)
    {
        var langs = new DorvolinVrsCollection();
        foreach (string name in names)
            langs.Add(new OcrLanguage { Name = name, LangID = name.Length, Description = name + " text" });
        return langs;
    }

    // Every property of each listed profile, as text, in list order.
    static List<string> List(IOcrProfileMgr mgr)
    {
        var lines = new List<string>();
        foreach (var coll in new[] { mgr.GetDocxProfiles(), mgr.GetPdfProfiles(), mgr.GetPptxProfiles(), mgr.GetXlsxProfiles() })
            foreach (object profile in coll)
            {
                var iface = profile.GetType().GetInterfaces().First(i => i.Name.EndsWith("OcrProfile"));
                var props = iface.GetProperties().Select(p => p.Name + "=" + Text(p.GetValue(profile)));
                lines.Add(string.Join("; ", props));
            }
        return lines;
    }

    // The properties that differ from a new profile's.
    static void Print(List<string> lines)
    {
        var defaults = new[] { "=0", "=False", "=(null)", "=[]" };
        foreach (string line in lines)
            Console.WriteLine("  " + string.Join("; ", line.Split(new[] { "; " }, StringSplitOptions.None)
                .Where(p => p.StartsWith("Name=") || !p.StartsWith("ClassVersion=") && !defaults.Any(d => p.EndsWith(d)))));
    }

    static string Text(object value)
    {
        if (value is IDorvolinVrsCollection langs)
            return "[" + string.Join(", ", langs.Cast<IOcrLanguage>().Select(l => l.Name + "/" + l.LangID + "/" + l.Description)) + "]";
        return value == null ? "(null)" : value.ToString();
    }

    static int Main()
    {
        IOcrProfileMgr mgr = new OcrProfileMgr();
        Console.WriteLine("LoadProfiles: " + mgr.LoadProfiles());

        Console.WriteLine("AddDocxOcrProfile Letters: " + mgr.AddDocxOcrProfile(new DocxOcrProfile
            { Name = "Letters", DocAuthor = "Front office", OcrEnabled = true, Tables = 2, Styles = true, Languages = Languages("German", "English") }));
        Console.WriteLine("AddDocxOcrProfile Contracts: " + mgr.AddDocxOcrProfile(new DocxOcrProfile
            { Name = "Contracts", DocTitle = "Contract", PageBreaks = true, Languages = Languages("French") }));
        Console.WriteLine("AddPdfOcrProfile Archive: " + mgr.AddPdfOcrProfile(new PdfOcrProfile
            { Name = "Archive", OpenPassword = "open", PermissionPassword = "perm", SecurityMode = 1, AllowPrint = true, Compatibility = 3, Languages = Languages("Spanish", "English") }));
        Console.WriteLine("AddPptxOcrProfile Slides: " + mgr.AddPptxOcrProfile(new PptxOcrProfile
            { Name = "Slides", Bullets = true, SplitMaxPages = 10, Languages = Languages("English") }));
        Console.WriteLine("AddXlsxOcrProfile Sheets: " + mgr.AddXlsxOcrProfile(new XlsxOcrProfile
            { Name = "Sheets", OverviewSheetName = "Overview", SheetNamePrefix = "Page ", Languages = Languages("Italian", "Dutch") }));

        Console.WriteLine("AddDocxOcrProfile letters again: " + mgr.AddDocxOcrProfile(new DocxOcrProfile { Name = "letters" }));
        Console.WriteLine("ProfileNameExists(\"LETTERS\", Docx): " + mgr.ProfileNameExists("LETTERS", ProfileType.Docx));
        Console.WriteLine("ProfileNameExists(\"Letters\", Pdf): " + mgr.ProfileNameExists("Letters", ProfileType.Pdf));

        Console.WriteLine("Profiles:");
        Print(List(mgr));

        Console.WriteLine("RemovePptxOcrProfile Slides: " + mgr.RemovePptxOcrProfile("Slides"));
        Console.WriteLine("RemovePptxOcrProfile Slides again: " + mgr.RemovePptxOcrProfile("Slides"));
        List<string> before = List(mgr);
        Console.WriteLine("SaveProfiles: " + mgr.SaveProfiles());

        IOcrProfileMgr mgr2 = new OcrProfileMgr();
        Console.WriteLine("LoadProfiles (new manager): " + mgr2.LoadProfiles());
        List<string> after = List(mgr2);
        Console.WriteLine("Loaded profiles:");
        Print(after);
        bool same = before.SequenceEqual(after);
        Console.WriteLine("Loaded profiles equal the saved ones: " + same);
        return same ? 0 : 1;
    }
}
