/*
 * Tests the administration console by driving the real console form: an Operator answers each
 * message box on a WinForms timer, records its text, and runs one step on the console once it
 * shows. Each test then asserts on panel titles, control texts, the recorded box texts, return
 * codes of command-line runs, or what AdminConfig.Load reads back. The constructor points the
 * configuration variables at a new folder before any console code runs, so each test's saved
 * configuration stays apart. The remaining tests call startup-option parsing, AdminConfig,
 * LicenseState and LicenseUtils directly without opening a window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galtarix.GaltarixLicensing.KLC;
using WelraNia.Administration.Console;
using WelraNia.Administration.Console.Licensing;
using WelraNia.Administration.Console.Tools;
using WelraNia.Common;
using WelraNia.Common.UI;
using WelraNia.Common.UserSettings;
using WelraNia.UI.CommandsManagerFS;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.Common.Utilities;
using Xunit;
using DocumentManager = WelraNia.UI.DocumentManager.DocumentManager;

namespace WelraNia.Tests
{
    public class AdminConsoleTests
    {
        public AdminConsoleTests()
        {
            // AdminConfigSurvivesSaveAndLoadAndDefaultsWithoutAFile expects Load to find no
            // LogFilePath here, and the first test reads back what its OK saved, so the folder has
            // to be set before the test body runs.
            string home = TestImages.NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("KCIO_CONFIG", Path.Combine(home, "kcio"));
        }

        /// <summary>
        /// Answers each message box in turn (OK when no answer is left) and records its text, and
        /// runs a step on the console window once it shows.
        /// </summary>
        private sealed class Operator : IDisposable
        {
            /// <summary>
            /// The message text sits in a non-public field of the MessageBox's nested form type,
            /// read by reflection; if that nested type is absent, GetField is called on null and
            /// the type's static initialization fails.
            /// </summary>
            private static readonly FieldInfo s_Text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            /// <summary>
            /// Answers go to the boxes in the order they appear; once the queue is empty every
            /// further box gets OK.
            /// </summary>
            private readonly Queue<DialogResult> m_Answers;
            /// <summary>
            /// A System.Windows.Forms.Timer ticks through the UI thread's message loop, so Check
            /// keeps running while Run or ShowAdminConsole blocks in a modal loop.
            /// </summary>
            private readonly Timer m_Timer = new Timer { Interval = 100 };
            private readonly Stopwatch m_Watch = Stopwatch.StartNew();
            /// <summary>
            /// Handed to the console only once, then cleared.
            /// </summary>
            private Action<AdminConsoleForm> m_Step;
            public readonly List<string> Shown = new List<string>();

            public Operator(Action<AdminConsoleForm> step, params DialogResult[] answers)
            {
                m_Step = step;
                m_Answers = new Queue<DialogResult>(answers);
                m_Timer.Tick += (s, e) => Check();
                m_Timer.Start();
            }

            private void Check()
            {
                // 30 seconds after construction, each tick closes every open form, so a step that
                // hangs or throws ends the console run instead of blocking the test.
                if (m_Watch.Elapsed > TimeSpan.FromSeconds(30))
                {
                    // A step that failed leaves no window open for the next test.
                    Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A box counts as unanswered while its DialogResult is None; setting
                    // DialogResult closes a modal form, and the check keeps a box that is still
                    // closing from being recorded twice on a later tick.
                    if (form.GetType().DeclaringType == typeof(MessageBox) && form.DialogResult == DialogResult.None)
                    {
                        Shown.Add((string)s_Text.GetValue(form));
                        // With the answers OK, OK, No, the third box gets No and any fourth gets
                        // OK.
                        form.DialogResult = m_Answers.Count > 0 ? m_Answers.Dequeue() : DialogResult.OK;
                    }
                    else if (form is AdminConsoleForm && form.Visible && m_Step != null)
                    {
                        // Cleared before queuing, so ticks that arrive while the step runs do not
                        // start it again.
                        Action<AdminConsoleForm> step = m_Step;
                        m_Step = null;
                        // BeginInvoke queues the step on the console's UI thread and lets this
                        // tick return first; message boxes the step opens are then answered by
                        // later ticks.
                        form.BeginInvoke(new Action(() => step((AdminConsoleForm)form)));
                    }
                }
            }

            public void Dispose()
            {
                // Stops the ticks; answers still left in the queue are dropped.
                m_Timer.Dispose();
            }
        }

        /// <summary>The options the scan console's app menu gives.</summary>
        private static AppStartupOptions FromScanConsole()
        {
            // The theme in the fourth argument makes the console start on About; the viewer's
            // options in
            // OrganizeProfilesOpensTheConsoleOnItsProfilesPanelWhereTheScanConsoleOpensItOnAbout
            // put it in the third and start on Profiles.
            return new AppStartupOptions((Galtarix.CondorCentral.ICondorAll)null, null, null, "Office 2010 Blue");
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant; Single throws when the name matches no control or more
            // than one, so a renamed or duplicated control fails the test here.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Click(AdminConsoleForm console, string text)
        {
            // Takes the first button with exactly this text anywhere in the tree; PerformClick
            // raises Click as a user's click would.
            All(console).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Depth first, each control listed before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void ConsoleOpensFromTheScanConsoleAndSavesWhatAPanelChangedOnOK()
        {
            string logFolder = TestImages.NewFolder();
            string[] titles = null;
            string state = null;
            // The scan manager stays running until the console has closed and is exited
            // afterwards.
            VscScanManager scanManager = ScanningTests.Start(ScanningTests.Paper(1));
            using (var mainForm = new Form())
            using (var operate = new Operator(console =>
            {
                titles = console.Panels.Select(p => p.Title).ToArray();
                console.ShowPanel(0);
                state = Find<Label>(console, "labelStateValue").Text;
                // By the asserted title order, panel 2 is Preferences; the folder typed here is
                // what AdminConfig.Load must return after OK.
                console.ShowPanel(2);
                Find<Control>(console, "txtLogFilePath").Text = logFolder;
                Click(console, "Update Now");
                Click(console, "OK");
            }))
            {
                var documents = DocumentManager.CreateInstance(scanManager, mainForm, new OEMResourceManager());
                var printManager = new PrintManager();
                printManager.Initialize(documents);
                // ShowAdminConsole returns only after the step's OK closes the console, so the
                // asserts below see everything the step did.
                new Commands(scanManager, documents, new GaltarixRibbonStatusBar(), new PerformancePanelManager(new PerformanceUI()), mainForm, printManager,
                    WelraNia.VSC.Shared.VscApplicationSettings.GetInstance()).ShowAdminConsole();
                // Update Now reaches the console's update, not the panel's "no update" error.
                Assert.Single(operate.Shown);
                Assert.NotEqual("Shared elements cannot be updated from here.", operate.Shown[0]);
            }
            scanManager.Exit();
            Assert.Equal(new[] { "About", "Licensing", "Preferences", "Registration", "Profiles", "Exceptions", "Scanner Configuration", "Device Health" }, titles);
            Assert.Equal("Standalone", state);
            // OK wrote the path into this test's configuration folder.
            Assert.Equal(logFolder, AdminConfig.Load().LogFilePath);

            string shown = null;
            // A second start through the command line with only the program's name: Preferences
            // must show the saved path, and Cancel ends Run with 0.
            using (new Operator(console =>
            {
                console.ShowPanel(2);
                shown = Find<Control>(console, "txtLogFilePath").Text;
                Click(console, "Cancel");
            }))
            {
                Assert.Equal(0, VACInvoker.GetInstance().Run(new AppStartupOptions(new[] { "WelraNia.Administration.Console.exe" })));
            }
            Assert.Equal(logFolder, shown);
        }

        [Fact]
        public void ActivationIsRefusedAndDeactivationFindsNoLicense()
        {
            using (var operate = new Operator(console =>
            {
                console.ShowPanel(1);
                var fields = new Dictionary<string, string>
                {
                    { "textName", "Jo" }, { "textCompany", "Acme" }, { "textEmail", "jo@acme.example" }, { "textPartNumber1", "VP" },
                    { "textPartNumber2", "P005" }, { "textPartNumber3", "0001" }, { "textSerialNumber", "SN1" }, { "textProductCode", "PC1" }
                };
                foreach (var field in fields)
                {
                    Find<Control>(console, field.Key).Text = field.Value;
                }
                // Called directly rather than through a button; it must return false, and its box
                // about the product code is the first one recorded.
                Assert.False(console.Licensing.TryLicenseActivate(null, EventArgs.Empty));
                Click(console, "Deactivate");
                Click(console, "Cancel");
            }, DialogResult.OK, DialogResult.OK, DialogResult.No))
            {
                // The third box, asking to stay on the page after Cancel, is answered No so the
                // console closes and Run returns.
                VACInvoker.GetInstance().Run(FromScanConsole());
                Assert.Equal(new[] { "The product code does not match the part number and serial number.", "No license is activated on this computer.",
                                     "The license is not activated. Do you want to stay on this page?" }, operate.Shown);
            }
        }

        [Fact]
        public void RegistrationRefusesAWrongCodeAfterTheWaitAndLaterAsksTwice()
        {
            var watch = new Stopwatch();
            using (var operate = new Operator(console =>
            {
                console.ShowPanel(3);
                Find<DevExpress.XtraEditors.CheckEdit>(console, "checkEditAcceptEULA").Checked = true;
                Control code = Find<Control>(console, "textRegistrationCode");
                code.Text = "WRONG";
                watch.Start();
                // OnKeyPress is protected, so reflection raises an Enter key press on the code
                // box; the stopwatch around this call must see at least 3000 ms, a wait that runs
                // before the refusal.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(code, new object[] { new KeyPressEventArgs('\r') });
                watch.Stop();
                Click(console, "Register Later");
                Click(console, "Cancel");
            }, DialogResult.OK, DialogResult.OK, DialogResult.Yes, DialogResult.Yes))
            {
                VACInvoker.GetInstance().Run(FromScanConsole());
                Assert.True(watch.ElapsedMilliseconds >= 3000);
                // Only the second and fourth of the four recorded texts are checked; both Yes
                // answers go to the third and fourth boxes.
                Assert.Equal("The registration code is not valid.", operate.Shown[1]);
                Assert.Equal("Are you sure you want to skip the registration?", operate.Shown[3]);
                Assert.Equal(4, operate.Shown.Count);
            }
        }

        [Fact]
        public void OrganizeProfilesOpensTheConsoleOnItsProfilesPanelWhereTheScanConsoleOpensItOnAbout()
        {
            // The options of the interactive viewer's Organize profiles, then those of the scan console's app menu.
            var viewer = new AppStartupOptions((Galtarix.CondorCentral.ICondorAll)null, null, "Office 2010 Blue", null);
            // Each pair holds startup options and the title of the panel expected to be the only
            // one with a created Control.
            foreach (var start in new[] { Tuple.Create(viewer, "Profiles"), Tuple.Create(FromScanConsole(), "About") })
            {
                using (var console = new AdminConsoleForm(start.Item1))
                {
                    // All eight panels are listed either way; only the starting one has its
                    // Control built.
                    Assert.Equal(8, console.Panels.Count);
                    Assert.Equal(start.Item2, console.Panels.Single(p => p.Control != null).Title);
                }
            }
        }

        [Fact]
        public void CommandLineModesEndWithThePanelsResult()
        {
            // The program's name leads the arguments, as in StartupOptionsParseTheCommandLine,
            // where the first argument is never read as an option.
            Func<string[], int> run = args => VACInvoker.GetInstance().Run(new AppStartupOptions(new[] { "WelraNia.Administration.Console.exe" }.Concat(args).ToArray()));
            // A registration with a code returns -3, one with an empty code -1, and a deactivation
            // 0.
            Assert.Equal(-3, run(new[] { "register", "Acme", "ABCD-1234" }));
            Assert.Equal(-1, run(new[] { "/register", "Acme", "" }));
            Assert.Equal(0, run(new[] { "-deactivate" }));

            // Read before the toggle, so the assert afterwards checks the flag flipped; the toggle
            // shows two boxes, the first answered Yes and the second OK.
            bool demoMode = Commons.VRSEliteDemoMode;
            using (var operate = new Operator(null, DialogResult.Yes))
            {
                Assert.Equal(0, run(new[] { "toggledemomode" }));
                Assert.Equal(2, operate.Shown.Count);
            }
            Assert.NotEqual(demoMode, Commons.VRSEliteDemoMode);
        }

        [Fact]
        public void StartupOptionsParseTheCommandLine()
        {
            var activate = new AppStartupOptions(new[] { "exe", "/Activate" });
            Assert.True(activate.Activate);
            Assert.Equal(StartupSource.Installer, activate.Source);

            var scanner = new AppStartupOptions(new[] { "exe", "-scanner", "Folder Scanner" });
            Assert.True(scanner.Scanner);
            Assert.Equal("Folder Scanner", scanner.DefaultScanner);
            Assert.Equal(StartupSource.ConfigFromVrsCapture, new AppStartupOptions(new[] { "exe", "kc10" }).Source);
            Assert.Equal(StartupSource.AddScanner, new AppStartupOptions(new[] { "exe", "addscanner" }).Source);
            Assert.Equal(StartupSource.ConfigFromVrsAdmin, new AppStartupOptions(new[] { "exe", "admin" }).Source);

            // Register alone counts as coming from VRS; with a name and a code it counts as the
            // installer's and carries both.
            Assert.Equal(StartupSource.VRS, new AppStartupOptions(new[] { "exe", "register" }).Source);
            var register = new AppStartupOptions(new[] { "exe", "register", "Acme", "CODE" });
            Assert.Equal(StartupSource.Installer, register.Source);
            Assert.Equal("Acme", register.RegName);
            Assert.Equal("CODE", register.RegCode);

            var none = new AppStartupOptions(new[] { "exe" });
            Assert.Equal(StartupSource.Default, none.Source);
            Assert.False(none.Activate || none.Deactivate || none.Scanner || none.Register || none.ToggleDemoMode || none.VRSAdminUtility);
        }

        [Fact]
        public void AdminConfigSurvivesSaveAndLoadAndDefaultsWithoutAFile()
        {
            // Holds only while this test's configuration folder has no saved file yet.
            Assert.Null(AdminConfig.Load().LogFilePath);
            var config = new AdminConfig { LogFilePath = "/var/log/vrs", DevHealthAnalysisEnabled = true, LastUsedProfile = "Invoices" };
            config.Save();

            AdminConfig loaded = AdminConfig.Load();
            Assert.Equal("/var/log/vrs", loaded.LogFilePath);
            Assert.True(loaded.DevHealthAnalysisEnabled);
            Assert.Equal("Invoices", loaded.LastUsedProfile);
            // Never set here, yet it loads as the theme the scan console's options pass.
            Assert.Equal("Office 2010 Blue", loaded.LastUsedTheme);
        }

        [Fact]
        public void LicenseStateAndAboutDataFollowTheInstallation()
        {
            var state = new LicenseState();
            state.UpdateLicenseState(true, false, null);
            Assert.Equal(TheLicenseState.LicenseExpired, state.TheLicenseState);
            Assert.False(state.LicenseInUse || state.OEMInstalled);

            string[] about = state.GetAboutBoxData(InstallationType.Workstation, null);
            // With this state a workstation shows the licence as needing activation, while a
            // server shows Server.
            Assert.Equal("Needs activation", about[(int)AdminConsoleLicenseData.LicenseState]);
            Assert.Equal("yes", about[(int)AdminConsoleLicenseData.ShowLevel]);
            Assert.Equal("Server", state.GetAboutBoxData(InstallationType.Server, null)[(int)AdminConsoleLicenseData.LicenseState]);

            // The OEM name is set for the whole process; finally clears it so later tests see no
            // OEM even when an assert fails.
            KAdminServices.SetOEMName("Canon");
            try
            {
                Commons.VRSEliteDemoMode = true;
                about = state.GetAboutBoxData(InstallationType.Standalone, null);
                Assert.Equal(TheLicenseState.OEMLicense, state.TheLicenseState);
                Assert.Equal("Canon license", about[(int)AdminConsoleLicenseData.LicenseState]);
                Assert.Equal("Unknown (Elite demo)", about[(int)AdminConsoleLicenseData.LicenseLevel]);
                Assert.Equal("Canon", about[(int)AdminConsoleLicenseData.RegistrationKit]);
                Assert.Equal("Unregistered", about[(int)AdminConsoleLicenseData.RegistrationNumber]);
                Assert.Equal("B", about[(int)AdminConsoleLicenseData.LicenseType]);
            }
            finally
            {
                KAdminServices.SetOEMName(string.Empty);
            }
        }

        [Fact]
        public void PartNumbersGiveTheirLevelAndEmailAddressesAreChecked()
        {
            // D in the middle group gives Desktop and P gives Production; X, or a number with no
            // full middle group, gives Invalid.
            Assert.Equal(LicenseLevel.Desktop, LicenseUtils.GetPartNumberLevel("VP-D005-0001"));
            Assert.Equal(LicenseLevel.Production, LicenseUtils.GetPartNumberLevel("VP-P005-0001"));
            Assert.Equal(LicenseLevel.Invalid, LicenseUtils.GetPartNumberLevel("VP-X005-0001"));
            Assert.Equal(LicenseLevel.Invalid, LicenseUtils.GetPartNumberLevel("VP-D"));
            // An address with no dot after the at sign, or with nothing before it, is refused.
            Assert.True(LicenseUtils.ValidEmailAddress("jo.admin@acme.example"));
            Assert.False(LicenseUtils.ValidEmailAddress("jo@acme"));
            Assert.False(LicenseUtils.ValidEmailAddress("@acme.example"));
        }
    }
}
