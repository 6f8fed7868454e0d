// Example host of the Office add-in (010 with 026), standing in for Word, Excel, PowerPoint and
// Outlook, which can't run here. For each application it loads the add-in's Connect as Office does
// (OnConnection, GetCustomUI for the application's ribbon id), calls the callbacks that the ribbon XML
// names for each control (labels, tips, images, the profile drop-down's items and selection), chooses
// a profile, clicks Fast Scan and Scan with Preview, and prints what ended up in the stand-in
// document. Word's run also starts the fast-scan program itself first and clicks Fast Scan while it
// runs (the add-in gives up; that program runs under a copy of Mono named FastScan, see below). A message box the add-in shows is printed and closed, as a user's OK.
// Usage: OfficeHost [profile item id: BlackAndWhiteOnlyID | ColorOrBlackAndWhiteID | ColorOnlyID]
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using Outlook = Microsoft.Office.Interop.Outlook;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeHost
{
    internal class RibbonControl : IRibbonControl
    {
        public string Id { get; set; }
        public object Context { get; set; }
        public string Tag { get; set; }
    }

    internal class RibbonUI : IRibbonUI
    {
    }

    internal static class Program
    {
        private static string s_Profile = "ColorOnlyID";

        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length > 0)
            {
                s_Profile = args[0];
            }
            // What a user does with a message box: read it and press OK.
            var closer = new System.Windows.Forms.Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                {
                    Console.WriteLine("  message box \"{0}\": {1}", form.Text,
                        string.Join(" ", form.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text).Where(t => t.Length > 0 && t != "OK")));
                    form.Close();
                }
            };
            closer.Start();

            var word = new Word.Application();
            word.Documents.Add();
            Run("Word", "Microsoft.Word.Document", word, () => Show(word), true);

            var excel = new Excel.Application();
            excel.Workbooks.Add();
            Run("Excel", "Microsoft.Excel.Workbook", excel, () => Show(excel), false);

            var powerPoint = new PowerPoint.Application();
            powerPoint.Presentations.Add();
            Run("PowerPoint", "Microsoft.PowerPoint.Presentation", powerPoint, () => Show(powerPoint), false);

            var mail = new Outlook.MailItem { Subject = "Scanned pages" };
            var outlook = new Outlook.Application { Inspector = new Outlook.Inspector { CurrentItem = mail } };
            Run("Outlook", "Microsoft.Outlook.Mail.Compose", outlook, () => Show(mail), false);
            closer.Stop();
            return 0;
        }

        private static void Run(string name, string ribbonId, object application, Action show, bool secondStart)
        {
            Console.WriteLine("=== {0} ===", name);
            var addin = new VrsProductivity.Addin.Connect();
            Array custom = new object[0];
            addin.OnConnection(application, ext_ConnectMode.ext_cm_Startup, addin, ref custom);
            string xml = addin.GetCustomUI(ribbonId);
            Console.WriteLine("GetCustomUI(\"{0}\"): {1} characters", ribbonId, xml.Length);
            if (secondStart)
            {
                Console.WriteLine(xml);
                Console.WriteLine("GetCustomUI(\"Microsoft.Outlook.Explorer\"): \"{0}\"", addin.GetCustomUI("Microsoft.Outlook.Explorer"));
                addin.GetCustomUI(ribbonId);
            }

            XElement ui = XElement.Parse(xml);
            Call(addin, (string)ui.Attribute("onLoad"), new RibbonUI());
            XElement dropDown = null;
            foreach (XElement element in ui.Descendants().Where(e => e.Attribute("id") != null))
            {
                var control = new RibbonControl { Id = (string)element.Attribute("id"), Context = application };
                Console.WriteLine("{0} {1}:", element.Name.LocalName, control.Id);
                foreach (string callback in new[] { "getLabel", "getScreentip", "getSupertip", "getDescription", "getEnabled", "getImage" })
                {
                    if (element.Attribute(callback) != null)
                    {
                        Console.WriteLine("  {0} = {1}", callback, Text(Call(addin, (string)element.Attribute(callback), control)));
                    }
                }
                if (element.Attribute("getItemCount") != null)
                {
                    dropDown = element;
                    int count = (int)Call(addin, (string)element.Attribute("getItemCount"), control);
                    for (int i = 0; i < count; i++)
                    {
                        Console.WriteLine("  item {0}: {1}", i, string.Join(" | ", new[] { "getItemID", "getItemLabel", "getItemScreentip", "getItemSupertip", "getItemImage" }
                            .Select(c => Text(Call(addin, (string)element.Attribute(c), control, i)))));
                    }
                    Console.WriteLine("  getSelectedItemIndex = {0}", Call(addin, (string)element.Attribute("getSelectedItemIndex"), control));
                }
            }

            // The user picks a profile; the ribbon asks again which one is selected.
            var profile = new RibbonControl { Id = (string)dropDown.Attribute("id"), Context = application };
            int items = (int)Call(addin, (string)dropDown.Attribute("getItemCount"), profile);
            int index = Enumerable.Range(0, items).FirstOrDefault(i => (string)Call(addin, (string)dropDown.Attribute("getItemID"), profile, i) == s_Profile);
            Call(addin, (string)dropDown.Attribute("onAction"), profile, s_Profile, index);
            Console.WriteLine("profile {0} chosen (item {1}); getSelectedItemIndex = {2}", s_Profile, index, Call(addin, (string)dropDown.Attribute("getSelectedItemIndex"), profile));

            if (secondStart)
            {
                Console.WriteLine("click Fast Scan while the fast-scan program runs:");
                using (Process running = StartFastScan())
                {
                    Click(addin, ui, "ButtonFscn", application);
                    running.WaitForExit();
                }
                Directory.Delete(Path.Combine(Path.GetTempPath(), "OfficeHostOtherScan"), true);
                show();
            }
            Console.WriteLine("click Fast Scan:");
            Click(addin, ui, "ButtonFscn", application);
            show();
            Console.WriteLine("click Scan with Preview:");
            Click(addin, ui, "ButtonScnPrv", application);
            show();
            addin.OnBeginShutdown(ref custom);
            addin.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        private static void Click(object addin, XElement ui, string id, object application)
        {
            XElement button = ui.Descendants().First(e => (string)e.Attribute("id") == id);
            Call(addin, (string)button.Attribute("onAction"), new RibbonControl { Id = id, Context = application });
        }

        /// <summary>Calls a callback by the name the ribbon XML gives, as Office does through IDispatch.</summary>
        private static object Call(object addin, string callback, params object[] args)
        {
            return addin.GetType().GetMethod(callback, BindingFlags.Public | BindingFlags.Instance).Invoke(addin, args);
        }

        private static string Text(object value)
        {
            var picture = value as stdole.IPictureDisp;
            return picture != null ? string.Format("picture {0}x{1}", picture.Image.Width, picture.Image.Height) : string.Format("\"{0}\"", value);
        }

        /// <summary>Another start of the fast-scan program, from the install directory the add-in reads.</summary>
        private static Process StartFastScan()
        {
            string install;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Galtarix\VirtualReScan"))
            {
                install = (string)key.GetValue("InstallDirectory");
            }
            // A batch of 20 letter-size pages, so that it runs a while.
            string output = Path.Combine(Path.GetTempPath(), "OfficeHostOtherScan");
            string batch = Path.Combine(output, "batch");
            Directory.CreateDirectory(batch);
            using (var page = new System.Drawing.Bitmap(1700, 2200))
            {
                for (int i = 1; i <= 20; i++)
                {
                    page.Save(Path.Combine(batch, i + ".png"));
                }
            }
            // Under Mono a process is named after the runtime's file, not the program's: this one runs
            // under a copy of the runtime named FastScan, as Windows would name the program's process.
            string runtime = Path.Combine(output, "FastScan");
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, runtime, true);
            var start = new ProcessStartInfo(runtime, string.Format("\"{0}\" 1 \"{1}\" \"Other\" \"png\" 5 1033",
                Path.Combine(install, "bin", "FastScan.exe"), output)) { UseShellExecute = false };
            start.EnvironmentVariables["ECLIPSE_SCAN_FOLDER"] = batch;
            Process process = Process.Start(start);
            while (Process.GetProcessesByName("FastScan").Length == 0 && !process.HasExited)
            {
                Thread.Sleep(20);
            }
            return process;
        }

        private static void Show(Word.Application word)
        {
            int n = 0;
            foreach (Word.Section section in word.ActiveDocument.Sections)
            {
                Console.WriteLine("  Word section {0}: {1}", ++n, section.Content.Count == 0 ? "(empty)" : string.Join(", ", section.Content));
            }
        }

        private static void Show(Excel.Application excel)
        {
            foreach (Excel.Worksheet sheet in excel.ActiveWorkbook.Worksheets)
            {
                Console.WriteLine("  Excel sheet {0}: {1}", sheet.Name, sheet.Shapes.Count == 0 ? "(no pictures)" : string.Join(", ", sheet.Shapes));
            }
        }

        private static void Show(PowerPoint.Application powerPoint)
        {
            int n = 0;
            foreach (PowerPoint.Slide slide in powerPoint.ActivePresentation.Slides)
            {
                Console.WriteLine("  PowerPoint slide {0}: {1}", ++n, slide);
            }
        }

        private static void Show(Outlook.MailItem mail)
        {
            Console.WriteLine("  Outlook mail \"{0}\", saved {1} time(s): {2}", mail.Subject, mail.Saved,
                mail.Attachments.Count == 0 ? "(no attachments)" : string.Join(", ", mail.Attachments));
        }
    }
}
