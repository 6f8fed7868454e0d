/*
 * Drives the scanning add-in the way Office would: it connects the add-in to a Word, Excel,
 * PowerPoint or Outlook application, requests its ribbon and clicks its buttons. The constructor
 * points the install-directory registry value at a temporary folder and writes the profile ini. It
 * also puts two shell scripts named like the scan programs into that folder's bin. Each script
 * appends its name and first six arguments to a log, copies the prepared pages whose extension is
 * its fourth argument into the folder named by its second, and exits with the code in the exitcode
 * file. Tests then read the log and the host document, and Dispose restores the registry value and
 * the ini.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;
using VrsProductivity.Addin;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Outlook = Microsoft.Office.Interop.Outlook;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace WelraNia.Tests
{
    /// <summary>
    /// The Office add-in (010 with 026) as Office calls it. The install directory in the registry holds
    /// bin/FastScan.exe and bin/VRSFastScanUI.exe as scripts that log their name and arguments, put the
    /// prepared pages into the folder they are given and end with the exit code of the test's choice.
    /// </summary>
    public class OfficeAddinTests : IDisposable
    {
        /// <summary>
        /// Machine-wide key whose InstallDirectory value is pointed at the test folder for each
        /// test and put back afterwards.
        /// </summary>
        private const string InstallKey = @"SOFTWARE\Wow6432Node\Galtarix\VirtualReScan";
        /// <summary>
        /// Per-user settings key where the chosen profile index is stored as OfficeProfileID.
        /// </summary>
        private const string AddinKey = @"Software\Galtarix\Condor\1.0\Settings\VrsProductivity.Addin";

        // The pages the scan programs put into the folder: more than two, so that the folder's own order is not name order.
        private static readonly string[] Pages = { "Untitled.png", "Untitled_0002.png", "Untitled_0003.png", "Untitled_0004.png", "Untitled_0005.png" };

        /// <summary>
        /// Temporary folder standing in as install directory; it holds pages, bin, log and
        /// exitcode.
        /// </summary>
        private readonly string m_Dir = TestImages.NewFolder();
        /// <summary>
        /// Ini under the common application data folder; its Profiles mask limits which scan
        /// profiles the drop-down offers.
        /// </summary>
        private readonly string m_Ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galtarix", "Vrs", "galtarix200.ini");
        /// <summary>
        /// InstallDirectory before the test, or null if it had none, so Dispose can restore the
        /// machine's state.
        /// </summary>
        private readonly object m_OldInstall;
        /// <summary>
        /// The ini's text before the test, or null when it did not exist, in which case Dispose
        /// deletes the test's ini.
        /// </summary>
        private readonly string m_OldIni;

        /// <summary>
        /// Minimal ribbon control: the add-in's callbacks get one carrying just the Id of the
        /// button or drop-down.
        /// </summary>
        private class Control : IRibbonControl
        {
            public string Id { get; set; }
            public object Context { get; set; }
            public string Tag { get; set; }
        }

        public OfficeAddinTests()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
            {
                // Read before it is overwritten so Dispose can restore it.
                m_OldInstall = key.GetValue("InstallDirectory");
                key.SetValue("InstallDirectory", m_Dir);
            }
            // Creates the per-user key empty if it is absent, so it exists before the add-in reads
            // or writes the profile.
            Registry.CurrentUser.CreateSubKey(AddinKey).Close();
            m_OldIni = File.Exists(m_Ini) ? File.ReadAllText(m_Ini) : null;
            // Mask 7 lets the drop-down list all three profiles, as
            // ChosenProfileIsStoredAndReadBack expects.
            Profiles(7);

            string bin = Path.Combine(m_Dir, "bin");
            Directory.CreateDirectory(Path.Combine(m_Dir, "pages"));
            Directory.CreateDirectory(bin);
            foreach (string page in Pages)
                TestImages.Write(Path.Combine(m_Dir, "pages"), page, 40, 60, Color.Red);
            // A file with only a PDF header, copied when the fourth argument is pdf, as in the
            // Outlook test.
            File.WriteAllText(Path.Combine(m_Dir, "pages", "Untitled.pdf"), "%PDF-1.4");
            // Exit code 0 stands for a successful scan; AFailedScanInsertsNothing rewrites it to
            // 1.
            File.WriteAllText(Path.Combine(m_Dir, "exitcode"), "0");
            foreach (string name in new[] { "FastScan.exe", "VRSFastScanUI.exe" })
            {
                string script = Path.Combine(bin, name);
                File.WriteAllText(script, string.Format("#!/bin/sh\necho \"$(basename \"$0\")|$1|$2|$3|$4|$5|$6\" >> \"{0}/log\"\ncp \"{0}\"/pages/*.$4 \"$2\"/\nexit $(cat \"{0}/exitcode\")\n", m_Dir));
                // Made executable so that starting these .exe-named files runs them as scripts.
                Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            }
        }

        /// <summary>
        /// Restores the registry value and the ini, or removes what the test created, then deletes
        /// the folder with its pages, scripts and log.
        /// </summary>
        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
            {
                if (m_OldInstall != null) key.SetValue("InstallDirectory", m_OldInstall);
                else key.DeleteValue("InstallDirectory", false);
            }
            if (m_OldIni != null) File.WriteAllText(m_Ini, m_OldIni);
            else File.Delete(m_Ini);
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// Replaces the whole ini with only the DesktopProductivity section and the given mask.
        /// </summary>
        private void Profiles(int mask)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_Ini));
            File.WriteAllText(m_Ini, "[DesktopProductivity]\nProfiles=" + mask + "\n");
        }

        private string[] Log()
        {
            string log = Path.Combine(m_Dir, "log");
            // An empty array when no script ran, so tests can assert an empty log.
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        /// <summary>Connects the add-in to the application as Office does and loads its ribbon.</summary>
        private static Connect Connected(object application, string ribbonId)
        {
            var addin = new Connect();
            Array custom = new object[0];
            // Startup mode, the add-in passed as its own add-in instance, and an empty custom
            // array.
            addin.OnConnection(application, ext_ConnectMode.ext_cm_Startup, addin, ref custom);
            addin.GetCustomUI(ribbonId);
            return addin;
        }

        private static void Click(Connect addin, string id)
        {
            // Every click goes through the one button handler and is told apart only by the
            // control's Id.
            addin.VrsScanButtonHandler(new Control { Id = id });
        }

        /// <summary>
        /// Each of the five ribbon ids gets XML whose elements with an id are, in order, the tab,
        /// the group, the profile drop-down and the two scan buttons; the Outlook explorer gets an
        /// empty string.
        /// </summary>
        [Fact]
        public void RibbonXmlIsGivenForWordExcelPowerPointAndOutlookOnly()
        {
            var addin = new Connect();
            foreach (string ribbon in new[] { "Microsoft.Word.Document", "Microsoft.Excel.Workbook", "Microsoft.PowerPoint.Presentation", "Microsoft.Outlook.Mail.Compose", "Microsoft.Outlook.Appointment" })
            {
                XElement ui = XElement.Parse(addin.GetCustomUI(ribbon));
                // Callback attributes are those whose names begin with get or on. Each value must
                // name a public method of Connect, since Type.GetMethod(string) searches public
                // members only.
                Assert.Equal(new[] { "DorvolinCustomScanTab", "DorvolinScanGroup0", "ProfileDropDown", "ButtonFscn", "ButtonScnPrv" },
                    ui.Descendants().Select(e => (string)e.Attribute("id")).Where(id => id != null));
                // Every callback the ribbon names is a public method of the add-in.
                foreach (XAttribute callback in ui.DescendantsAndSelf().Attributes().Where(a => a.Name.LocalName.StartsWith("get") || a.Name.LocalName.StartsWith("on")))
                    Assert.NotNull(typeof(Connect).GetMethod(callback.Value));
            }
            Assert.Equal(string.Empty, addin.GetCustomUI("Microsoft.Outlook.Explorer"));
        }

        /// <summary>
        /// Every control has a label, and the drop-down and both buttons have screen and super
        /// tips. Only the buttons have a description and an image; the drop-down returns an empty
        /// description and a null image.
        /// </summary>
        [Fact]
        public void ControlsHaveLabelsTipsAndImages()
        {
            var addin = new Connect();
            foreach (string id in new[] { "DorvolinCustomScanTab", "DorvolinScanGroup0", "ProfileDropDown", "ButtonFscn", "ButtonScnPrv" })
                Assert.NotEmpty(addin.GetLabel(new Control { Id = id }));
            foreach (string id in new[] { "ProfileDropDown", "ButtonFscn", "ButtonScnPrv" })
            {
                Assert.NotEmpty(addin.GetScreentip(new Control { Id = id }));
                Assert.NotEmpty(addin.GetSupertip(new Control { Id = id }));
            }
            foreach (string id in new[] { "ButtonFscn", "ButtonScnPrv" })
            {
                Assert.NotEmpty(addin.GetDescription(new Control { Id = id }));
                Assert.NotNull(addin.GetImage(new Control { Id = id }).Image);
            }
            Assert.Null(addin.GetImage(new Control { Id = "ProfileDropDown" }));
            Assert.Equal("", addin.GetDescription(new Control { Id = "ProfileDropDown" }));
        }

        [Fact]
        public void ChosenProfileIsStoredAndReadBack()
        {
            var dropDown = new Control { Id = "ProfileDropDown" };
            var addin = new Connect();
            // The item count sets the range, so under mask 7 the drop-down must list exactly these
            // three ids in this order.
            Assert.Equal(new[] { "ColorOnlyID", "ColorOrBlackAndWhiteID", "BlackAndWhiteOnlyID" }, Enumerable.Range(0, addin.GetItemCount(dropDown)).Select(i => addin.GetItemID(dropDown, i)));
            Assert.Equal(new[] { "Colour", "Colour or black and white", "Black and white" }, Enumerable.Range(0, 3).Select(i => addin.GetItemLabel(dropDown, i)));
            Assert.NotNull(addin.GetItemImage(dropDown, 2));

            // Choosing BlackAndWhiteOnlyID at index 2 stores 2 as OfficeProfileID.
            addin.VrsScanProfileHandler(dropDown, "BlackAndWhiteOnlyID", 2);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AddinKey))
                Assert.Equal(2, key.GetValue("OfficeProfileID"));
            // A fresh Connect reports the stored choice, so the selection is read from the
            // registry and not kept in the instance that made it.
            Assert.Equal(2, new Connect().GetSelectedItemIndex(dropDown));
            addin.VrsScanProfileHandler(dropDown, "ColorOrBlackAndWhiteID", 1);
            Assert.Equal(1, new Connect().GetSelectedItemIndex(dropDown));
        }

        /// <summary>
        /// Fast Scan in Word runs FastScan.exe on a temporary folder, puts one picture per page
        /// into its own section, then deletes the folder.
        /// </summary>
        [Fact]
        public void FastScanPutsThePagesIntoWordSections()
        {
            var word = new Word.Application();
            word.Documents.Add();
            Click(Connected(word, "Microsoft.Word.Document"), "ButtonFscn");

            // Second argument: the temporary folder named after the ribbon id; fourth: png; first:
            // profile argument 3; fifth: 5 for Word.
            Assert.Equal(new[] { "FastScan.exe|3|" + Path.Combine(Path.GetTempPath(), "Microsoft.Word.Document") + "|Untitled|png|5|1033" }, Log());
            // Pictures follow file name order, from Untitled.png to Untitled_0005.png.
            Assert.Equal(Pages, word.ActiveDocument.Sections.SelectMany(s => s.Content).Cast<Microsoft.Office.Interop.EmbeddedPicture>().Select(p => p.Name));
            Assert.Equal(5, word.ActiveDocument.Sections.Count);
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "Microsoft.Word.Document")));
        }

        /// <summary>
        /// Scan with Preview starts VRSFastScanUI.exe instead, with 2 as the fifth argument, and
        /// stacks the pictures down the sheet.
        /// </summary>
        [Fact]
        public void ScanWithPreviewRunsTheFastScanAppAndPutsThePagesBelowEachOtherInExcel()
        {
            var excel = new Excel.Application();
            excel.Workbooks.Add();
            Click(Connected(excel, "Microsoft.Excel.Workbook"), "ButtonScnPrv");

            Assert.Equal("VRSFastScanUI.exe|3|" + Path.Combine(Path.GetTempPath(), "Microsoft.Excel.Workbook") + "|Untitled|png|2|1033", Log().Single());
            var shapes = ((Excel.Worksheet)excel.ActiveSheet).Shapes.ToList();
            Assert.Equal(Pages, shapes.Select(s => s.Picture.Name));
            Assert.Equal(0, shapes[0].Top);
            // The second picture's top is the row number of the cell under the first picture's
            // bottom-right corner times 15, so it starts past the first picture instead of
            // overlapping it.
            Assert.Equal(shapes[0].BottomRightCell.Row * 15, shapes[1].Top);
        }

        /// <summary>
        /// Fast Scan in PowerPoint puts each of the five pages on its own slide.
        /// </summary>
        [Fact]
        public void FastScanPutsEachPageOnAFittedSlide()
        {
            var powerPoint = new PowerPoint.Application();
            powerPoint.Presentations.Add();
            Click(Connected(powerPoint, "Microsoft.PowerPoint.Presentation"), "ButtonFscn");

            // PowerPoint gets 4 as the fifth argument; the other arguments are not checked here.
            Assert.EndsWith("|png|4|1033", Log().Single());
            PowerPoint.Slides slides = powerPoint.ActivePresentation.Slides;
            Assert.Equal(5, slides.Count);
            // The first page goes on the blank title slide, the second on a new one; 40x60 fits unscaled, centred.
            PowerPoint.Shape picture = slides[2].Shapes[1];
            Assert.Equal("Untitled_0002.png", picture.Picture.Name);
            // If the picture is centred, these values imply a 720 by 540 slide: (720 − 40) / 2 =
            // 340 and (540 − 60) / 2 = 240, with the page kept at 40 by 60.
            Assert.Equal(new[] { 340f, 240f, 40f, 60f }, new[] { picture.Left, picture.Top, picture.Width, picture.Height });
            // The first page is added to slide 1 after the shapes already on it, hence Last.
            Assert.Equal("Untitled.png", slides[1].Shapes.Last().Picture.Name);
        }

        /// <summary>
        /// Outlook gets the pdf form with 3 as the fifth argument; the PDF is attached to the
        /// inspector's current item, which is then saved.
        /// </summary>
        [Fact]
        public void FastScanAttachesThePdfToTheOutlookItemAndSavesIt()
        {
            var appointment = new Outlook.AppointmentItem();
            // The add-in attaches to the inspector's CurrentItem, here the appointment.
            var outlook = new Outlook.Application { Inspector = new Outlook.Inspector { CurrentItem = appointment } };
            Click(Connected(outlook, "Microsoft.Outlook.Appointment"), "ButtonFscn");

            Assert.Equal("FastScan.exe|3|" + Path.Combine(Path.GetTempPath(), "Microsoft.Outlook.Appointment") + "|Untitled|pdf|3|1033", Log().Single());
            Assert.Equal("Untitled.pdf", appointment.Attachments.Single().FileName);
            // Saved reads 1 once the add-in has saved the item.
            Assert.Equal(1, appointment.Saved);
        }

        /// <summary>
        /// Fast Scan gives up while a process named FastScan runs, but Scan with Preview does not.
        /// </summary>
        [Fact]
        public void ASecondStartWhileTheFastScanProgramRunsGivesUp()
        {
            // A process named FastScan, as the running program's would be.
            string other = Path.Combine(m_Dir, "FastScan");
            // A copy of sleep named FastScan yields a process of that name for as long as it
            // sleeps.
            File.Copy("/bin/sleep", other);
            var word = new Word.Application();
            word.Documents.Add();
            // Ten seconds covers the click; Kill ends the process before the next step.
            using (Process running = Process.Start(other, "10"))
            {
                Click(Connected(word, "Microsoft.Word.Document"), "ButtonFscn");
                running.Kill();
            }
            // No log line and an empty document: the scan program was not started.
            Assert.Empty(Log());
            Assert.Empty(word.ActiveDocument.Sections.Last.Content);

            // VRSFastScanUI is another program: Scan with Preview still runs.
            using (Process running = Process.Start(other, "10"))
            {
                Click(Connected(word, "Microsoft.Word.Document"), "ButtonScnPrv");
                running.Kill();
            }
            // The running FastScan process did not stop VRSFastScanUI.exe, which left the only log
            // line.
            Assert.Single(Log());
        }

        /// <summary>
        /// The chosen profile becomes the first argument, and the ini mask limits which profiles
        /// are listed.
        /// </summary>
        [Fact]
        public void ProfileChoiceIsTheFirstArgumentAndTheIniLimitsTheProfiles()
        {
            var dropDown = new Control { Id = "ProfileDropDown" };
            var word = new Word.Application();
            word.Documents.Add();
            Connect addin = Connected(word, "Microsoft.Word.Document");
            foreach (string id in new[] { "ColorOnlyID", "ColorOrBlackAndWhiteID", "BlackAndWhiteOnlyID" })
            {
                // The index passed is 0 each time, yet the logged first arguments are 1, 2 and 3,
                // so the argument follows the chosen id.
                addin.VrsScanProfileHandler(dropDown, id, 0);
                Click(addin, "ButtonFscn");
            }
            Assert.Equal(new[] { "1", "2", "3" }, Log().Select(l => l.Split('|')[1]));

            // Profiles = colour (1) + black and white (4); the stored colour-or-B/W is not offered.
            addin.VrsScanProfileHandler(dropDown, "ColorOrBlackAndWhiteID", 1);
            // With mask 5 the stored colour-or-black-and-white choice is no longer among the
            // offered profiles.
            Profiles(5);
            // A new add-in reads the new mask, and with the stored choice missing the selected
            // index falls back to 0.
            addin = new Connect();
            Assert.Equal(new[] { "ColorOnlyID", "BlackAndWhiteOnlyID" }, Enumerable.Range(0, addin.GetItemCount(dropDown)).Select(i => addin.GetItemID(dropDown, i)));
            Assert.Equal(0, addin.GetSelectedItemIndex(dropDown));
        }

        [Fact]
        public void AFailedScanInsertsNothing()
        {
            // Exit code 1: the script still logs and copies the pages, yet the add-in inserts
            // nothing.
            File.WriteAllText(Path.Combine(m_Dir, "exitcode"), "1");
            var word = new Word.Application();
            word.Documents.Add();
            Click(Connected(word, "Microsoft.Word.Document"), "ButtonFscn");
            Assert.Single(Log());
            Assert.Empty(word.ActiveDocument.Sections.Last.Content);
        }
    }
}
