/*
 * Exercises an OCR profile manager and an export-statement builder through their interfaces. The
 * OCR tests point the manager at a per-test XML file through the VRS_OCR_PROFILES environment
 * variable and fill every profile property by reflection. They then save, reload into a fresh
 * manager, and compare text dumps of all profiles, and also check the manager's failure returns
 * and how its collection type treats nulls and bad indexes. The ObroVia tests build SELECT
 * statements from tables, shared WHERE conditions and per-table ORDER BY lists, and check how
 * booleans, dates, strings and GUIDs are written as SQL literals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galtarix.IObroVia;
using Galtarix.ObroVia;
using Galtarix.Vrs.OcrProfileCom;
using Xunit;

namespace WelraNia.Tests
{
    /// <summary>The OCR profile library (022) as its COM client uses it.</summary>
    public class OcrProfileLibraryTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own
        /// uniquely named folder and profile file under the temp directory.
        /// </summary>
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "ocrprofiles-" + Guid.NewGuid().ToString("N"));

        public OcrProfileLibraryTests()
        {
            Directory.CreateDirectory(m_strDir);
            // The manager takes its file path from this process-wide variable, so it has to be set
            // before any OcrProfileMgr loads or saves.
            Environment.SetEnvironmentVariable("VRS_OCR_PROFILES", Path.Combine(m_strDir, "OcrProfiles.xml"));
        }

        public void Dispose()
        {
            // The variable is cleared before the folder is deleted recursively, which also removes
            // the file written by SaveProfiles.
            Environment.SetEnvironmentVariable("VRS_OCR_PROFILES", null);
            Directory.Delete(m_strDir, true);
        }

        /// <summary>
        /// Each language gets a LangID equal to its name's length and a Description of its name
        /// plus "!", so a dump shows every field distinctly. For example, "German" becomes
        /// German/6/German!/2. A plain string is appended after the languages.
        /// </summary>
        private static IDorvolinVrsCollection Languages(params string[] names)
        {
            var langs = new DorvolinVrsCollection();
            foreach (string name in names)
                langs.Add(new OcrLanguage { Name = name, LangID = name.Length, Description = name + "!", ClassVersion = 2 });
            langs.Add("not a language");
            return langs;
        }

        // Sets every plain property of the profile's interface to a value made from its name.
        private static T Filled<T>(T profile, string name, params string[] languages)
        {
            // Strings become "<property>-<name>" and bools become true. An int property with a
            // five-letter name on profile "Sheets" gets 5*7+6=41, so the values differ between
            // profiles.
            foreach (var p in typeof(T).GetProperties())
            {
                if (p.PropertyType == typeof(string)) p.SetValue(profile, p.Name + "-" + name);
                else if (p.PropertyType == typeof(int)) p.SetValue(profile, p.Name.Length * 7 + name.Length);
                else if (p.PropertyType == typeof(bool)) p.SetValue(profile, true);
            }
            // Name is set after the loop because the loop gave it "Name-<name>". Languages is set
            // separately because the loop handles only string, int and bool; with no languages
            // given, it defaults to German, English, Dutch.
            typeof(T).GetProperty("Name").SetValue(profile, name);
            typeof(T).GetProperty("Languages").SetValue(profile, Languages(languages.Length > 0 ? languages : new[] { "German", "English", "Dutch" }));
            return profile;
        }

        private static string Dump(object profile)
        {
            // Only properties of the first interface whose name ends in "OcrProfile" are dumped. A
            // language collection is collapsed to comma-joined
            // Name/LangID/Description/ClassVersion entries.
            var iface = profile.GetType().GetInterfaces().First(i => i.Name.EndsWith("OcrProfile"));
            return string.Join(";", iface.GetProperties().Select(p => p.Name + "=" + (p.GetValue(profile) is IDorvolinVrsCollection langs
                ? string.Join(",", langs.Cast<IOcrLanguage>().Select(l => l.Name + "/" + l.LangID + "/" + l.Description + "/" + l.ClassVersion))
                : p.GetValue(profile))));
        }

        private static List<string> All(IOcrProfileMgr mgr)
        {
            // Dumps are concatenated in Docx, Pdf, Pptx, Xlsx order, so comparing two lists also
            // checks the order within each type.
            return new[] { mgr.GetDocxProfiles(), mgr.GetPdfProfiles(), mgr.GetPptxProfiles(), mgr.GetXlsxProfiles() }
                .SelectMany(c => c.Cast<object>()).Select(Dump).ToList();
        }

        [Fact]
        public void ProfilesOfEachTypeAreSavedAndLoadedWithTheirPropertiesAndLanguages()
        {
            // The folder is fresh and holds no profile file yet, and LoadProfiles is still
            // expected to succeed.
            IOcrProfileMgr mgr = new OcrProfileMgr();
            Assert.True(mgr.LoadProfiles());
            // A non-negative return means the profile was added; a null profile returns -1.
            Assert.True(mgr.AddDocxOcrProfile(Filled<IDocxOcrProfile>(new DocxOcrProfile(), "Letters")) >= 0);
            Assert.True(mgr.AddPdfOcrProfile(Filled<IPdfOcrProfile>(new PdfOcrProfile(), "Archive")) >= 0);
            Assert.True(mgr.AddPptxOcrProfile(Filled<IPptxOcrProfile>(new PptxOcrProfile(), "Slides")) >= 0);
            Assert.True(mgr.AddXlsxOcrProfile(Filled<IXlsxOcrProfile>(new XlsxOcrProfile(), "Sheets")) >= 0);
            Assert.True(mgr.AddXlsxOcrProfile(Filled<IXlsxOcrProfile>(new XlsxOcrProfile(), "Books")) >= 0);

            // Name lookups are per profile type: "Archive" exists only among the Pdf profiles.
            Assert.True(mgr.ProfileNameExists("Archive", Galtarix.Vrs.OcrProfileCom.ProfileType.Pdf));
            Assert.False(mgr.ProfileNameExists("Archive", Galtarix.Vrs.OcrProfileCom.ProfileType.Docx));
            Assert.True(mgr.RemovePptxOcrProfile("Slides"));
            // Removing a name that is already gone returns false instead of throwing.
            Assert.False(mgr.RemovePptxOcrProfile("Slides"));
            Assert.True(mgr.SaveProfiles());

            IOcrProfileMgr loaded = new OcrProfileMgr();
            Assert.True(loaded.LoadProfiles());
            // A second manager reading the saved file must reproduce every profile of the first
            // exactly.
            Assert.Equal(All(mgr), All(loaded));

            IXlsxOcrProfile sheets = loaded.GetXlsxProfiles().Cast<IXlsxOcrProfile>().Single(p => p.Name == "Sheets");
            // Every property as it was set, the languages in name order.
            Assert.Equal(Dump(Filled<IXlsxOcrProfile>(new XlsxOcrProfile(), "Sheets", "Dutch", "English", "German")), Dump(sheets));
            Assert.Equal(Galtarix.Vrs.OcrProfileCom.ProfileType.Xlsx, sheets.ProfileType);
            // The removed "Slides" profile was not saved.
            Assert.Empty(loaded.GetPptxProfiles());
            // "Books" was added after "Sheets" but comes back first, so loaded profiles are in
            // name order.
            Assert.Equal(new[] { "Books", "Sheets" }, loaded.GetXlsxProfiles().Cast<IXlsxOcrProfile>().Select(p => p.Name));
        }

        [Fact]
        public void ManagerReportsWhatItCannotDo()
        {
            IOcrProfileMgr mgr = new OcrProfileMgr();
            Assert.Equal(-1, mgr.AddDocxOcrProfile(null));
            Assert.Equal(-1, mgr.AddPdfOcrProfile(null));

            // A truncated document makes LoadProfiles return false rather than throw.
            File.WriteAllText(Environment.GetEnvironmentVariable("VRS_OCR_PROFILES"), "<OcrProfiles><DocxOcrProfile>");
            Assert.False(mgr.LoadProfiles());

            // With the path pointing at a directory, the file cannot be written and SaveProfiles
            // returns false.
            Environment.SetEnvironmentVariable("VRS_OCR_PROFILES", m_strDir);
            Assert.False(mgr.SaveProfiles());
        }

        [Fact]
        public void CollectionSkipsNullsAndIndexesOutOfRange()
        {
            var coll = new DorvolinVrsCollection();
            // Add returns the new index. A null is not stored and gives -1, and inserting a null
            // or removing at an index past the end leaves the collection unchanged.
            Assert.Equal(0, coll.Add("b"));
            Assert.Equal(-1, coll.Add(null));
            coll.Insert(0, null);
            coll.Insert(0, "c");
            coll.RemoveAt(5);
            Assert.Equal(-1, coll.IndexOf(null));
            coll.Sort();
            Assert.Equal(new object[] { "b", "c" }, coll.Cast<object>());
        }
    }

    /// <summary>ObroVia (029) as its data layer uses it.</summary>
    public class ObroViaTests
    {
        [Fact]
        public void ExportStatementHoldsTablesColumnsConditionsAndOrder()
        {
            IDorvolinSQLFormatterHelper fmt = new DorvolinSqlFormatterHelper();
            var export = new DorvolinExportTables();
            IDorvolinExportTables tables = export;
            // The arguments are table name, column list and ORDER BY list.
            tables.AddTable("docs", "id, title", "scanned, id");
            // Inserting at 0 puts "old_docs" before "docs"; it has no order list, so its statement
            // has no ORDER BY.
            tables.InsertTable(0, "old_docs", "title");
            // Conditions belong to the whole set, not to a table, so every statement gets all
            // three, joined with AND.
            tables.AddWhereCondition("archived = " + fmt.BooleanFormat(false));
            tables.AddWhereCondition("owner = " + fmt.StringFormat("O'Brien"));
            tables.AddWhereCondition("scanned >= " + fmt.DateFormat("2023-06-01"));

            // Each clause is followed by a space even when empty. That is why the statement
            // without ORDER BY ends in two spaces and the one with it ends in one.
            var statements = export.Tables.Cast<IDorvolinExportTable>().Select(tables.FormatExportStatement).ToList();
            Assert.Equal(new[] {
                "SELECT title FROM old_docs WHERE archived = 0 AND owner = N'O''Brien' AND scanned >= '2023-06-01'  ",
                "SELECT id, title FROM docs WHERE archived = 0 AND owner = N'O''Brien' AND scanned >= '2023-06-01' ORDER BY scanned, id ",
            }, statements);
        }

        [Fact]
        public void StatementWithoutConditionsOrOrderHasNeitherClause()
        {
            var export = new DorvolinExportTables();
            export.AddTable("docs", "id,title");
            var table = (IDorvolinExportTable)export.Tables[0];
            // With no conditions and no order, three trailing spaces remain.
            Assert.Equal("SELECT id,title FROM docs   ", export.FormatExportStatement(table));
            // The column list is split at commas and indexed from zero, so field 1 of "id,title"
            // is "title".
            Assert.Equal("title", table.GetFieldName(1));
        }

        [Fact]
        public void FormatterWritesLiterals()
        {
            IDorvolinSQLFormatterHelper fmt = new DorvolinSqlFormatterHelper();
            // A boolean is written as a digit, true as "1".
            Assert.Equal("1", fmt.BooleanFormat(true));
            Assert.Equal("'2023-01-02 10:00'", fmt.DateFormat("2023-01-02 10:00"));
            // A date is quoted as given; null gives an empty quoted literal.
            Assert.Equal("''", fmt.DateFormat(null));
            // Strings get the N prefix and every single quote doubled.
            Assert.Equal("N'it''s ''x'''", fmt.StringFormat("it's 'x'"));
            Assert.Equal("N''", fmt.StringFormat(null));
            // GUIDs are lowercased and quoted, and a quote inside is doubled, as "A'B" shows.
            Assert.Equal("'5f1c2b7e-0a4d-4c8b-9e21-7d3a6b0c4e55'", fmt.GuidFormat("5F1C2B7E-0A4D-4C8B-9E21-7D3A6B0C4E55"));
            Assert.Equal("'a''b'", fmt.GuidFormat("A'B"));
        }
    }
}
