/*
 * Hosts the repository service over WCF at the client's fixed address and runs the administration
 * console under a timer-driven operator. The operator clicks through the Profiles panel, fills in
 * Save As dialogs and answers message boxes, recording their texts. Environment variables point
 * the console's settings at a test folder. Workstation rewrites the single settings file, so each
 * console run or proxy acts as the named workstation. The tests cover saving, reordering and
 * deleting profiles, publishing profiles and training data and downloading them elsewhere, and
 * publishing with no repository running. They also cover deletion and local profiles on download,
 * and the service's path and password checks called directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using VRSRepositoryServer.Services;
using WelraNia.Administration.Console;
using WelraNia.Administration.Console.ProfileManager;
using WelraNia.Administration.Console.VRSRepository;
using WelraNia.UI.Common.Utilities;
using Xunit;

namespace WelraNia.Tests
{
    /// <summary>
    /// The Profiles panel and the repository client (021) as the console joins them, against the
    /// repository service (014) hosted here at the client's address (http://localhost:3581).
    /// </summary>
    public class ProfileRepositoryTests
    {
        /// <summary>
        /// Written as the selected scanner; published profiles are stored under Profiles/ plus this
        /// name.
        /// </summary>
        private const string c_Scanner = "Folder Scanner";
        /// <summary>
        /// Test folder used as the configuration home; it holds the kcio settings file and the
        /// workstation folders.
        /// </summary>
        private readonly string m_Home = TestImages.NewFolder();

        public ProfileRepositoryTests()
        {
            // Both variables are process-wide, so every console and proxy in the test reads its
            // settings from m_Home.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_Home);
            Environment.SetEnvironmentVariable("KCIO_CONFIG", Path.Combine(m_Home, "kcio"));
            Workstation("ws1");
        }

        /// <summary>Makes the settings of a workstation whose installation folder is under the test's folder.</summary>
        private string Workstation(string name)
        {
            // Each settings line is this prefix, a key path, a bar, then name=value.
            const string category = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\";
            string installDir = Path.Combine(m_Home, name);
            // WriteAllLines replaces the file, so the most recent Workstation call decides the
            // install directory and scanner seen next.
            File.WriteAllLines(Path.Combine(m_Home, "kcio"), new[]
            {
                category + "VirtualRescan|InstallDirectory=" + installDir,
                category + "VirtualRescan|InstallType=Workstation",
                category + @"Condor\V1.0\ScannerID|Selected=" + c_Scanner
            });
            // Profiles live under bin/Profiles of the workstation's install directory.
            return Path.Combine(installDir, "bin", "Profiles");
        }

        /// <summary>The repository service, hosted as the server's configuration hosts it.</summary>
        private sealed class Repository : IDisposable
        {
            /// <summary>
            /// Repository directory of the service; published files land under it.
            /// </summary>
            public readonly string Folder = TestImages.NewFolder();
            /// <summary>
            /// One entry per raised service event: the event name, a space, then the event's info
            /// text.
            /// </summary>
            public readonly List<string> Events = new List<string>();
            public readonly VRSRepositoryService Service;
            private readonly ServiceHost m_Host;

            public Repository()
            {
                // The one service instance the host serves, which the test can also inspect.
                Service = new VRSRepositoryService { RepositoryDirectory = Folder };
                // Every public event gets a handler through reflection, so no event name needs
                // listing.
                foreach (EventInfo e in typeof(VRSRepositoryService).GetEvents())
                {
                    // Copied into a local so each handler records its own event's name.
                    string name = e.Name;
                    e.AddEventHandler(Service, new VRSRepositoryServerEventHandler((s, a) => Events.Add(name + " " + a.Info)));
                }
                m_Host = new ServiceHost(Service, new Uri("http://localhost:3581"));
                // Streamed transfer and the largest message size let files of any size through;
                // the empty relative address puts the endpoint at the base address.
                m_Host.AddServiceEndpoint(typeof(IVRSRepositoryService),
                    new BasicHttpBinding { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = int.MaxValue }, "");
                m_Host.Open();
            }

            /// <summary>
            /// Stops the service and drops the clients' kept-alive connections to it, which a later
            /// request to that address would otherwise wait on until its timeout.
            /// </summary>
            public void Dispose()
            {
                m_Host.Close();
                // Null names the default connection group, the one ordinary HTTP requests use.
                ServicePointManager.FindServicePoint(new Uri("http://localhost:3581")).CloseConnectionGroup(null);
            }
        }

        /// <summary>
        /// Runs the steps on the console once it shows, gives each Save As dialog the next name,
        /// answers each message box in turn (OK when no answer is left) and records its text.
        /// </summary>
        private sealed class Operator : IDisposable
        {
            /// <summary>
            /// Handle for the private msgbox_text field of the nested MessageBoxForm type, read to
            /// record each box's text.
            /// </summary>
            private static readonly FieldInfo s_Text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, so Check touches forms directly and
            /// keeps ticking inside modal message loops.
            /// </summary>
            private readonly Timer m_Timer = new Timer { Interval = 100 };
            private readonly Stopwatch m_Watch = Stopwatch.StartNew();
            private readonly Queue<string> m_Names;
            private readonly Queue<DialogResult> m_Answers;
            /// <summary>
            /// Steps run once; Check sets this to null when it queues them.
            /// </summary>
            private Action<AdminConsoleForm> m_Steps;
            /// <summary>
            /// True while a typed name and its OK click are queued, so later ticks do not start a
            /// second name for the same dialog.
            /// </summary>
            private bool m_Typing;
            /// <summary>
            /// Texts of the message boxes in the order they appeared.
            /// </summary>
            public readonly List<string> Shown = new List<string>();

            public Operator(Action<AdminConsoleForm> steps, string[] names, params DialogResult[] answers)
            {
                m_Steps = steps;
                m_Names = new Queue<string>(names);
                m_Answers = new Queue<DialogResult>(answers);
                m_Timer.Tick += (s, e) => Check();
                m_Timer.Start();
            }

            private void Check()
            {
                // After 60 seconds every open form is closed, so a run stuck on an unexpected
                // dialog still ends.
                if (m_Watch.Elapsed > TimeSpan.FromSeconds(60))
                {
                    Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
                }
                // ToList takes a snapshot, since answering and closing forms changes OpenForms
                // during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A form nested in MessageBox with no result yet is an unanswered box. Setting
                    // DialogResult closes it, and the None check keeps a box from being answered
                    // twice.
                    if (form.GetType().DeclaringType == typeof(MessageBox) && form.DialogResult == DialogResult.None)
                    {
                        Shown.Add((string)s_Text.GetValue(form));
                        // Answers are used in queue order; once the queue is empty every box gets
                        // OK.
                        form.DialogResult = m_Answers.Count > 0 ? m_Answers.Dequeue() : DialogResult.OK;
                    }
                    else if (form is NewProfile && form.Visible && m_Names.Count > 0 && !m_Typing)
                    {
                        string name = m_Names.Dequeue();
                        m_Typing = true;
                        // BeginInvoke runs the typing after this tick returns, so a message box
                        // opened by the OK click runs its own loop outside Check.
                        form.BeginInvoke(new Action(() =>
                        {
                            form.Controls.Find("textProfileName", true)[0].Text = name;
                            ((Button)form.Controls.Find("simpleButtonOK", true)[0]).PerformClick();
                            m_Typing = false;
                        }));
                    }
                    else if (form is AdminConsoleForm && form.Visible && m_Steps != null)
                    {
                        // Cleared before queuing, so ticks arriving while the steps run do not
                        // start them again.
                        Action<AdminConsoleForm> steps = m_Steps;
                        m_Steps = null;
                        form.BeginInvoke(new Action(() => steps((AdminConsoleForm)form)));
                    }
                }
            }

            public void Dispose()
            {
                m_Timer.Dispose();
            }
        }

        /// <summary>
        /// The operator starts before the console; the recorded texts are returned once Run
        /// returns.
        /// </summary>
        private static List<string> RunConsole(Action<AdminConsoleForm> steps, string[] names, params DialogResult[] answers)
        {
            using (var operate = new Operator(steps, names, answers))
            {
                VACInvoker.GetInstance().Run(new AppStartupOptions((Galtarix.CondorCentral.ICondorAll)null, null, null, "Office 2010 Blue"));
                return operate.Shown;
            }
        }

        private static UserControlProfileManager ShowProfiles(AdminConsoleForm console)
        {
            // The panel is found by its title, so the index does not depend on panel order.
            int index = console.Panels.Select(p => p.Title).ToList().IndexOf("Profiles");
            console.ShowPanel(index);
            return (UserControlProfileManager)console.Panels[index].Control;
        }

        private static ListBox Profiles(Control panel)
        {
            return (ListBox)panel.Controls.Find("listBoxProfiles", true)[0];
        }

        private static void Click(Control panel, string name)
        {
            ((Button)panel.Controls.Find(name, true)[0]).PerformClick();
        }

        /// <summary>
        /// Clears the selection first so only the named item ends up selected; a missing item gives
        /// index -1, which SetSelected rejects with an exception.
        /// </summary>
        private static void Select(Control panel, string item)
        {
            ListBox list = Profiles(panel);
            list.ClearSelected();
            list.SetSelected(list.Items.IndexOf(item), true);
        }

        [Fact]
        public void ProfilesAreSavedAsReorderedAndDeletedAndStayInANewConsole()
        {
            bool refusedStays = false;
            // The queued names go to the four Save As dialogs in order. Bad, Letters and Receipts
            // join Default settings, and letters clashes with Letters. The first answer, No, keeps
            // the existing profile; the second, Yes, confirms deleting Receipts.
            List<string> shown = RunConsole(console =>
            {
                UserControlProfileManager panel = ShowProfiles(console);
                Click(panel, "simpleButtonSaveAs");
                Click(panel, "simpleButtonSaveAs");
                Click(panel, "simpleButtonSaveAs");
                Click(panel, "simpleButtonSaveAs");   // taken: asks, No keeps the profile
                // Moving Letters up gives Default settings, Letters, Bad, Receipts.
                Select(panel, "Letters");
                Click(panel, "simpleButtonUp");
                Select(panel, "Receipts");
                Click(panel, "simpleButtonDelete");
                Select(panel, "Bad");
                // Bad is saved and then loaded, making it the active profile the next console
                // sees.
                Click(panel, "simpleButtonSave");
                Click(panel, "simpleButtonLoad");
                // an empty name and one with a dot are refused, and the modal dialog stays
                using (var dialog = new NewProfile(panel.ProfileList))
                using (var look = new Timer { Interval = 300 })
                {
                    // After 300 ms the dialog must still be visible with no result, showing that
                    // both refusals kept it open; then it is closed.
                    look.Tick += (s, e) => { look.Stop(); refusedStays = dialog.Visible && dialog.DialogResult == DialogResult.None; dialog.Close(); };
                    // Both names are tried once the dialog shows, and with the answer queue empty
                    // each refusal's box is answered OK.
                    dialog.Shown += (s, e) =>
                    {
                        foreach (string name in new[] { "", "Bad.Name" })
                        {
                            dialog.Controls.Find("textProfileName", true)[0].Text = name;
                            Click(dialog, "simpleButtonOK");
                        }
                        look.Start();
                    };
                    // Modal, so the console steps continue only after the timer closes the dialog.
                    dialog.ShowDialog(console);
                }
                ((Button)console.CancelButton).PerformClick();
            }, new[] { "Bad", "Letters", "Receipts", "letters" }, DialogResult.No, DialogResult.Yes);
            Assert.True(refusedStays);
            // In order: the replace question, the delete question, then the two name refusals.
            Assert.Equal(new[] { "A profile with the name \"letters\" already exists. Would you like to replace it with the current profile?", "Are you sure you want to delete this profile from Central?",
                                 "The profile name cannot be empty! Please enter a valid name.", "The profile name cannot contain dots (.) or any of the following characters: [  :  \\ /  *  ?  |  ;  &  .  ^  <  >  ' ]" }, shown);

            object[] items = null;
            object active = null;
            bool deleteDefault = true;
            // A second console reads back the profile list, the active profile and whether Default
            // settings can be deleted.
            RunConsole(console =>
            {
                UserControlProfileManager panel = ShowProfiles(console);
                items = Profiles(panel).Items.Cast<object>().ToArray();
                active = Profiles(panel).SelectedItem;
                Select(panel, "Default settings");
                deleteDefault = panel.Controls.Find("simpleButtonDelete", true)[0].Enabled;
                ((Button)console.CancelButton).PerformClick();
            }, new string[0]);
            // Receipts is gone and Letters stands above Bad, as the first console left them.
            Assert.Equal(new object[] { "Default settings", "Letters", "Bad" }, items);
            Assert.Equal("Bad", active);
            // Default settings cannot be deleted.
            Assert.False(deleteDefault);
        }

        [Fact]
        public void PublishedProfilesAndTrainingDataAreDownloadedOnAnotherWorkstation()
        {
            // Training data in the APC folder of ws1's profiles is published along with the
            // profile.
            string apc = Path.Combine(Workstation("ws1"), "APC");
            Directory.CreateDirectory(apc);
            File.WriteAllText(Path.Combine(apc, "form.dat"), "training");
            using (var repository = new Repository())
            {
                List<string> shown = RunConsole(console =>
                {
                    UserControlProfileManager panel = ShowProfiles(console);
                    Click(panel, "simpleButtonSaveAs");
                    Click(panel, "simpleButtonPublish");
                    ((Button)console.CancelButton).PerformClick();
                }, new[] { "Invoices" });
                // One message for the profile and one for its training data.
                Assert.Equal(new[] { "Profile successfully published on the server.", "Training data successfully published on the server." }, shown);
                string published = Path.Combine(repository.Folder, "Profiles", c_Scanner);
                Assert.True(File.Exists(Path.Combine(published, "Invoices.cps")));
                Assert.Equal("training", File.ReadAllText(Path.Combine(published, "APC", "form.dat")));
                // Only the profile published goes to the server, not Default settings.
                Assert.False(File.Exists(Path.Combine(published, "Default settings.cps")));

                // Switching the settings to ws2, whose folders are empty, stands for another
                // workstation.
                string profiles = Workstation("ws2");
                object[] items = null;
                shown = RunConsole(console =>
                {
                    // The download is started by the Update button on the Preferences panel.
                    console.ShowPanel(console.Panels.Select(p => p.Title).ToList().IndexOf("Preferences"));
                    ((Button)console.Controls.Find("simpleButtonUpdate", true)[0]).PerformClick();
                    items = Profiles(ShowProfiles(console)).Items.Cast<object>().ToArray();
                    ((Button)console.CancelButton).PerformClick();
                }, new string[0]);
                Assert.Equal(new[] { "Profiles successfully downloaded from the server.\nPlease set a publish profile in the local machine using profile manager." }, shown);
                Assert.True(File.Exists(Path.Combine(profiles, "Invoices.cps")));
                Assert.Equal("training", File.ReadAllText(Path.Combine(profiles, "APC", "form.dat")));
                // The downloaded profile is listed with the mark <S> after its name.
                Assert.Equal(new object[] { "Default settings", "Invoices <S>" }, items);
                // The event log holds ws1's upload and ws2's request under the scanner's profile
                // path.
                Assert.Contains("FileUploaded Profiles/" + c_Scanner + "/Invoices.cps", repository.Events);
                Assert.Contains("FileRequested Profiles/" + c_Scanner + "/Invoices.cps", repository.Events);

                // published again after the download, the profile replaces the server's
                File.WriteAllText(Path.Combine(Workstation("ws1"), "Invoices.cps"), "changed");
                // The settings point at ws1 again and its Invoices.cps is changed; publishing
                // again needs no Save As.
                shown = RunConsole(console =>
                {
                    Click(ShowProfiles(console), "simpleButtonPublish");
                    ((Button)console.CancelButton).PerformClick();
                }, new string[0]);
                Assert.Equal("Profile successfully published on the server.", shown[0]);
                // The server's copy now holds the changed text.
                Assert.Equal("changed", File.ReadAllText(Path.Combine(published, "Invoices.cps")));
            }
        }

        /// <summary>
        /// No Repository is hosted, so both publish steps fail. The first message also tells the
        /// user to run the console with the server URL; only the start of the second is checked.
        /// </summary>
        [Fact]
        public void PublishWithTheRepositoryStoppedReportsIt()
        {
            List<string> shown = RunConsole(console =>
            {
                UserControlProfileManager panel = ShowProfiles(console);
                Click(panel, "simpleButtonSaveAs");
                Click(panel, "simpleButtonPublish");
                ((Button)console.CancelButton).PerformClick();
            }, new[] { "Invoices" });
            Assert.Equal(2, shown.Count);
            Assert.StartsWith("Could not publish the ", shown[0]);
            Assert.EndsWith("Please run the WelraNia Administration console with the required server URL.", shown[0]);
            Assert.StartsWith("Could not publish the ", shown[1]);
        }

        /// <summary>
        /// A profile deleted from the repository goes from the other workstations at their next
        /// download, a profile kept locally (.local) is neither overwritten nor deleted, and a
        /// download is required again only after a new publish.
        /// </summary>
        [Fact]
        public void DeletedProfilesGoAndLocalProfilesStayOnDownload()
        {
            string ws1 = Workstation("ws1");
            Directory.CreateDirectory(ws1);
            File.WriteAllText(Path.Combine(ws1, "A.cps"), "a");
            File.WriteAllText(Path.Combine(ws1, "B.cps"), "b");
            using (new Repository())
            {
                // The proxy is used without the console and is initialized as a workstation while
                // the settings describe ws1.
                var proxy = VRSRepositoryServiceProxy.CreateInstance();
                proxy.Initialize(InstallationType.Workstation);
                string message;
                // Publishes A and B from ws1's profiles folder for the test scanner.
                Assert.Equal(RepositoryActionResult.SUCCESS, proxy.PublishProfile(new System.Collections.ArrayList { "A", "B" }, ws1, c_Scanner, out message));

                // From here the settings describe ws2, and the same proxy downloads into ws2's
                // folder.
                string ws2 = Workstation("ws2");
                Directory.CreateDirectory(ws2);
                // B.local marks B as kept locally, so the download leaves ws2's own B.cps holding
                // mine.
                File.WriteAllText(Path.Combine(ws2, "B.local"), string.Empty);
                File.WriteAllText(Path.Combine(ws2, "B.cps"), "mine");
                // A download is required before the first download and not after it.
                Assert.True(proxy.DownloadRequired(c_Scanner, out message));
                Assert.Equal(RepositoryActionResult.SUCCESS, proxy.DownloadProfiles(c_Scanner, out message));
                Assert.Equal("a", File.ReadAllText(Path.Combine(ws2, "A.cps")));
                Assert.Equal("mine", File.ReadAllText(Path.Combine(ws2, "B.cps")));
                Assert.False(proxy.DownloadRequired(c_Scanner, out message));

                Assert.Equal(RepositoryActionResult.SUCCESS, proxy.DeletePublishedProfile(c_Scanner, "A", out message));
                Assert.Equal(RepositoryActionResult.SUCCESS, proxy.DeletePublishedProfile(c_Scanner, "B", out message));
                // After both deletions the download removes A.cps and leaves no A.shared, while
                // the local B.cps stays.
                proxy.DownloadProfiles(c_Scanner, out message);
                Assert.False(File.Exists(Path.Combine(ws2, "A.cps")));
                Assert.False(File.Exists(Path.Combine(ws2, "A.shared")));
                Assert.True(File.Exists(Path.Combine(ws2, "B.cps")));

                // published again, the profile is no longer deleted
                Assert.Equal(RepositoryActionResult.SUCCESS, proxy.PublishProfile(new System.Collections.ArrayList { "A" }, ws1, c_Scanner, out message));
                // Publishing A again makes a download required once more, and it brings A.cps
                // back.
                Assert.True(proxy.DownloadRequired(c_Scanner, out message));
                proxy.DownloadProfiles(c_Scanner, out message);
                Assert.True(File.Exists(Path.Combine(ws2, "A.cps")));
                proxy.Terminate();
            }
        }

        [Fact]
        public void TheRepositoryKeepsItsFilesInsideAndChecksItsPassword()
        {
            // The service is called directly, without hosting.
            var service = new VRSRepositoryService { RepositoryDirectory = TestImages.NewFolder() };
            // Paths leading out of the repository folder are refused with a FaultException,
            // whether written with backslashes or slashes.
            Assert.Throws<FaultException>(() => service.PutFile(new FileUploadMessage { VirtualPath = @"..\outside.cps", DataStream = new MemoryStream(new byte[1]) }));
            Assert.Throws<FaultException>(() => service.List("../.."));
            // An unknown scanner gives an empty list, a null file and DateTime.MinValue as its
            // last publish time.
            Assert.Empty(service.List(@"Profiles\nobody"));
            Assert.Null(service.GetFile(new StorageFileInfo { VirtualPath = "none", ScannerName = "nobody", Profile = true }));
            Assert.Equal(DateTime.MinValue, service.LastPublish("nobody"));

            // Without a password any text is accepted. An empty result means accepted, and any
            // other text is a refusal.
            Assert.False(service.IsPasswordProtected());
            Assert.Equal(string.Empty, service.CheckPassword("anything"));
            Assert.True(service.SetPassword("secret"));
            Assert.True(service.IsPasswordProtected());
            Assert.Equal(string.Empty, service.CheckPassword("secret"));
            // The password check is case-sensitive.
            Assert.NotEqual(string.Empty, service.CheckPassword("Secret"));
            // Setting an empty password removes the protection.
            service.SetPassword(string.Empty);
            Assert.False(service.IsPasswordProtected());
        }
    }
}
