/*
 * Runs the fast-scan executable through its Main on an STA background thread, inside the
 * application domain this test instance creates. The test then drives the program's main form from
 * code run inside that domain. Static methods reach the domain through InProgram, which passes one
 * value each way through the domain's "value" data slot. Private fields of the main form, and
 * non-public static methods of the program class, are reached by reflection. The tests check the
 * settings the program saves from its command-line arguments, the file type gallery's captions,
 * the files written, the refusal of a second start, the crash handler, and the parsing of a format
 * list.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.FSC.Shared;
using WelraNia.UI.CommandsManagerFS;
using WelraNia.UI.ScanManagerFS;
using Xunit;
using MainForm = WelraNia.UI.MainForm.Forms.MainForm;
using OEMSplashScreen = WelraNia.UI.MainForm.Forms.OEMSplashScreen;

namespace WelraNia.Tests
{
    /// <summary>
    /// The fast-scan app (019) through its Main, on the main form (033) it starts. The program runs in
    /// an application domain of its own for each test, as in its own process: its entry assembly
    /// names it.
    /// </summary>
    public class FastScanTests
    {
        /// <summary>
        /// The folder of the test assembly. It serves as the new domain's base so the program's
        /// assemblies resolve from it, and as the place where the executable is found.
        /// </summary>
        private static readonly string Bin = Path.GetDirectoryName(typeof(FastScanTests).Assembly.Location);
        private readonly AppDomain m_domain = AppDomain.CreateDomain("VRSFastScanUI", null, new AppDomainSetup { ApplicationBase = Bin });

        /// <summary>What a call into the program's domain takes and gives back.</summary>
        private static object Value
        {
            // Reads and writes the current domain's slot. A static method run by DoCallBack is in
            // the program's domain, so it sees what InProgram put there, and its Value write is
            // what InProgram reads back.
            get { return AppDomain.CurrentDomain.GetData("value"); }
            set { AppDomain.CurrentDomain.SetData("value", value); }
        }

        /// <summary>
        /// Runs synchronously: sets the slot in the program domain, runs the action there, then
        /// reads the slot. The value must cross the domain boundary; strings, string arrays and
        /// null do.
        /// </summary>
        private object InProgram(CrossAppDomainDelegate action, object value)
        {
            m_domain.SetData("value", value);
            m_domain.DoCallBack(action);
            return m_domain.GetData("value");
        }

        private static object Call(string method, params object[] args)
        {
            // The type is resolved by its assembly-qualified name in whichever domain runs this,
            // and throwOnError makes a missing type throw. An exception inside the method comes
            // back wrapped in TargetInvocationException.
            Type program = Type.GetType("WelraNia.UI.FastScanApplication.Program, VRSFastScanUI", true);
            return program.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        /// <summary>Runs the action on a UI thread of its own, as the program's main thread.</summary>
        private static Thread OnUiThread(Action action)
        {
            // A background thread: a program left running by a failed test does not keep the test host alive.
            var thread = new Thread(() => action()) { IsBackground = true };
            // WinForms needs a single-threaded apartment on the thread that runs the program's
            // forms.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        private Thread StartMain(params string[] args)
        {
            // ExecuteAssembly runs the executable's entry point in m_domain and blocks until Main
            // returns. Joining the returned thread therefore waits for the program to end.
            return OnUiThread(() => m_domain.ExecuteAssembly(Path.Combine(Bin, "VRSFastScanUI.exe"), args));
        }

        /// <summary>The settings the program saved.</summary>
        private static FscApplicationSettings SavedSettings()
        {
            // A new instance loaded from storage reflects what the program last saved, not any
            // copy held in memory.
            var settings = new FscApplicationSettings();
            settings.LoadSettings();
            return settings;
        }

        private static T WaitForForm<T>(Func<T, bool> match) where T : Form
        {
            // Polls every 100 ms, 600 times, so about 60 seconds in all, and then throws.
            // Application.OpenForms covers the domain the caller runs in, so callers run this
            // through InProgram.
            for (int i = 0; i < 600; i++)
            {
                T form;
                try
                {
                    form = Application.OpenForms.OfType<T>().FirstOrDefault(match);
                }
                catch (InvalidOperationException)
                {
                    // The program's thread opened or closed a form meanwhile: look again.
                    form = null;
                }
                if (form != null)
                {
                    return form;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no " + typeof(T).Name);
        }

        /// <summary>In the program: waits for its message box and closes it.</summary>
        private static void CloseMessage()
        {
            // The message form is matched by type name alone. It is closed through Invoke so Close
            // runs on the form's own thread.
            Form message = WaitForForm<Form>(f => f.GetType().Name == "MessageBoxForm");
            message.Invoke((Action)message.Close);
        }

        private static T Field<T>(MainForm form, string name)
        {
            // Reads a private instance field by name and casts it to T. A wrong name makes
            // GetField return null, and the next call throws.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// In the program: scans the stand-in scanner's sheets, picks the file type of the caption
        /// given (if any) and the compression item named after a '|', clicks Save All and closes the
        /// window; gives back the captions of the file type gallery as the window opened, the checked
        /// one starred.
        /// </summary>
        private static void ScanAndSave()
        {
            // Value arrives as null or a string split on '|'. For example,
            // "TIFF|barButtonItem_Home_File_Type_LZW" gives the caption "TIFF" and the name of the
            // compression item field.
            string[] fileType = ((string)Value)?.Split('|');
            // The window is shown in taskbar once its load ends with a fade-in: it is used once it is opaque.
            MainForm form = WaitForForm<MainForm>(f => f.ShowInTaskbar && f.Opacity >= 1 && !Application.OpenForms.OfType<OEMSplashScreen>().Any());
            var gallery = Field<GalleryDropDown>(form, "galleryDropDown_Home_File_Type");
            GalleryItemCollection items = gallery.Gallery.Groups[0].Items;
            // The captions are taken before any scan or click, so they show the gallery as the
            // window opened. This Value write is what the test gets back.
            Value = items.Select(item => (item.Checked ? "*" : "") + item.Caption).ToArray();

            var scanned = new AutoResetEvent(false);
            // The test runs on a thread of its own, so all form work goes through Invoke onto the
            // program's UI thread.
            form.Invoke((Action)(() =>
            {
                // The handler is attached before the scan starts, so its end cannot be missed.
                Field<VscScanManager>(form, "_scanMgr").ScanCompleted += (s, e) => scanned.Set();
                ToolkitManager.CreateSelectScannerDialog = null;
                Commands commands = Field<Commands>(form, "_commandsManager");
                commands.ShowScannerSelection();
                commands.ScanAll();
            }));
            Assert.True(scanned.WaitOne(TimeSpan.FromSeconds(60)), "no end of scan");
            // The form takes the end of the scan on its own thread; Save All is clicked once it is enabled.
            var saveAll = Field<BarButtonItem>(form, "barButtonItem_Home_File_SaveAll");
            // Asks the UI thread for Enabled every 100 ms, up to 600 times. If the button never
            // becomes enabled, the loop just ends and the click is still attempted.
            for (int i = 0; i < 600 && !(bool)form.Invoke((Func<bool>)(() => saveAll.Enabled)); i++)
            {
                Thread.Sleep(100);
            }
            form.Invoke((Action)(() =>
            {
                if (fileType != null)
                {
                    // Single throws if no gallery item, or more than one, has the caption.
                    gallery.PerformItemClick(items.Single(item => item.Caption == fileType[0]));
                }
                if (fileType?.Length > 1)
                {
                    // The second part of the split is the name of a private button field on the
                    // form, which is then clicked.
                    Field<BarButtonItem>(form, fileType[1]).PerformClick();
                }
                saveAll.PerformClick();
            }));
            form.Invoke((Action)form.Close);
        }

        /// <summary>Runs the program with the arguments through a scan and a save; gives back the gallery's captions.</summary>
        private string[] ScanAndSave(string[] args, string fileType)
        {
            // Environment variables belong to the whole process, so the program's domain sees this
            // two-sheet folder.
            Environment.SetEnvironmentVariable(FolderScan.FolderVariable, ScanningTests.Paper(2));
            // Deletes the saved scan settings file before the run starts.
            File.Delete(Path.Combine(SavedSettings().ApplicationDataPath, "ScanSettings.ssp"));
            Thread main = StartMain(args);
            // Runs the static ScanAndSave in the program's domain with fileType as its input. The
            // gallery captions come back.
            var captions = (string[])InProgram(ScanAndSave, fileType);
            Assert.True(main.Join(TimeSpan.FromSeconds(60)), "the program did not end");
            return captions;
        }

        [Fact]
        public void ThreeArgumentsOfferTheCallersFileTypesAndSaveIntoItsFolder()
        {
            string output = Path.Combine(TestImages.NewFolder(), "out");

            // The asserts below tie the first argument, "3", to AdhocProfile, and the third, "2",
            // to the MsExcel output app type. The two sheets give two JPG files in the folder
            // named by the second argument.
            string[] captions = ScanAndSave(new[] { "3", output, "2" }, null);

            FscApplicationSettings settings = SavedSettings();
            Assert.Equal(3, settings.AdhocProfile);
            Assert.Equal(FastScanOutputAppType.MsExcel, settings.ScanOutputAppType);
            // Among the first five captions, only JPG is checked. There are ten captions in all.
            Assert.Equal(new[] { "*JPG", "TXT", "Pdfa", "BMP", "PDF" }, captions.Take(5));
            Assert.Equal(10, captions.Length);
            Assert.Equal(2, Directory.GetFiles(output, "*.jpg").Length);
        }

        [Fact]
        public void SixArgumentsTakeTheNameAndTheCallersFormatsAndAnOcrFormatSavesThroughTheEngine()
        {
            string output = TestImages.NewFolder();

            // Choosing XPdfa with the OCR-capable format list saves one file, named from the third
            // argument, as Report.pdf with both pages. The gallery offers only PDF, which is
            // checked, and XPdfa.
            string[] captions = ScanAndSave(new[] { "7", output, "Report", "tif;pdf", "6", "1033" }, "XPdfa");

            FscApplicationSettings settings = SavedSettings();
            Assert.Equal("Report", settings.DefaultOutputScannedImageName);
            Assert.Equal(FastScanOutputAppType.DocumentConversion, settings.ScanOutputAppType);
            Assert.Equal(new[] { "*PDF", "XPdfa" }, captions);
            Assert.Equal(new[] { "Report.pdf" }, Directory.GetFiles(output).Select(Path.GetFileName));
            using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(output, "Report.pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, pdf.PageCount);
            }
        }

        [Fact]
        public void TheTiffItemTakesATiffCompressionAndSavesOneMultiPageTiff()
        {
            string output = TestImages.NewFolder();

            // Picking TIFF and then the LZW item saves a single two-page file. Its Compression tag
            // (259) reads 5, which is LZW in the TIFF standard.
            ScanAndSave(new[] { "1", output, "5" }, "TIFF|barButtonItem_Home_File_Type_LZW");

            using (var image = System.Drawing.Image.FromFile(Directory.GetFiles(output).Single()))
            {
                Assert.Equal(2, image.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page));
                Assert.Equal(5, BitConverter.ToUInt16(image.GetPropertyItem(259).Value, 0));
            }
        }

        [Fact]
        public void TheOfficeAddinsFormatIsOfferedCheckedAndSaved()
        {
            string output = TestImages.NewFolder();

            string[] captions = ScanAndSave(new[] { "1", output, "Untitled", "png", "5", "1033" }, null);

            // With "png" as the format argument and the "5" type, PNG is the only checked caption
            // out of eleven, and the two pages become two Untitled*.png files.
            Assert.Equal(new[] { "*PNG" }, captions.Where(c => c.StartsWith("*")));
            Assert.Equal(11, captions.Length);
            Assert.Equal(2, Directory.GetFiles(output, "Untitled*.png").Length);
        }

        [Fact]
        public void OtherArgumentCountsEndAtOnceWithNothingSaved()
        {
            string output = Path.Combine(TestImages.NewFolder(), "out");

            // Zero, two and five arguments each make Main return within 30 seconds without
            // scanning. The asserts after the loop check that no output folder was made and the
            // saved output path was not changed to it.
            foreach (string[] args in new[] { new string[0], new[] { "1", output }, new[] { "1", output, "Name", "pdf", "5" } })
            {
                Assert.True(StartMain(args).Join(TimeSpan.FromSeconds(30)));
            }

            Assert.False(Directory.Exists(output));
            Assert.NotEqual(output, SavedSettings().OutputScannedImagePath);
        }

        [Fact]
        public void ASecondStartIsRefused()
        {
            string output = Path.Combine(TestImages.NewFolder(), "out");
            // The test owns a mutex under the program's AppID, so the program sees itself as
            // already running. It shows a message, which CloseMessage dismisses, and then ends. A
            // mutex must be released by the thread that owns it, which is why the finally block
            // releases it on this thread.
            var running = new Mutex(true, FastScanConsoleResources.GetInstance().AppID);
            try
            {
                Thread main = StartMain("1", output, "5");
                InProgram(CloseMessage, null);
                Assert.True(main.Join(TimeSpan.FromSeconds(30)));
            }
            finally
            {
                running.ReleaseMutex();
                running.Dispose();
            }

            Assert.False(Directory.Exists(output));
        }

        private static void Crash()
        {
            // The outer exception wraps an IOException, so the log order of inner and outer
            // messages can be checked.
            Call("HandleUnknownException", new Exception("outer", new IOException("disk gone")));
        }

        [Fact]
        public void TheCrashHandlerShowsLogsAndDeletesTheImagesFolder()
        {
            // A run with no arguments ends at once. Only after it are the settings and their paths
            // read.
            Assert.True(StartMain().Join(TimeSpan.FromSeconds(30)));
            FscApplicationSettings settings = SavedSettings();
            // Creating a subfolder makes sure the images folder exists, so its deletion can be
            // seen.
            Directory.CreateDirectory(Path.Combine(settings.ApplicationImagesPath, "R"));

            // The handler shows a message that blocks its thread, so it runs on a thread of its
            // own while this thread closes the message in the program's domain.
            Thread handler = OnUiThread(() => InProgram(Crash, null));
            InProgram(CloseMessage, null);
            Assert.True(handler.Join(TimeSpan.FromSeconds(30)));

            Assert.False(Directory.Exists(settings.ApplicationImagesPath));
            string log = File.ReadAllText(Path.Combine(settings.ApplicationDataPath, "log.txt"));
            // Only the text after the last "Application crashed" entry is checked, which leaves
            // out entries from earlier crashes in the same log. "disk gone" must appear before
            // "outer".
            string crash = log.Substring(log.LastIndexOf("Application crashed"));
            Assert.True(crash.IndexOf("disk gone") < crash.IndexOf("outer"), "innermost first");
        }

        [Fact]
        public void TheFormatListIsSplitOnItsSeparatorsInOrder()
        {
            // The list splits on ';', ',' and '.', and empty pieces are dropped:
            // "tif;pdf,.jpeg;;xpdfa.doc" gives tif, pdf, jpeg, xpdfa and doc in order. These map
            // to SingleTIF, PDF, JPG and XPdfa, and "doc" becomes eUNKNOWN. An empty string gives
            // an empty array.
            Assert.Equal(new[] { OutputType.SingleTIF, OutputType.PDF, OutputType.JPG, OutputType.XPdfa, OutputType.eUNKNOWN },
                         (OutputType[])Call("GetOutputTypes", "tif;pdf,.jpeg;;xpdfa.doc"));
            Assert.Empty((OutputType[])Call("GetOutputTypes", ""));
        }
    }
}
