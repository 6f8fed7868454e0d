/*
 * Starts the real administration console and drives its configuration panels from a message-loop
 * timer. The timer runs one scripted step on the console window and answers the dialogs and
 * message boxes that step opens. Each test points the configuration, scanner and user folders at
 * its own temporary home. Several tests run the console twice, so the second run shows what the
 * first one saved. The remaining tests check the trap, scanner record and device reply helpers
 * without any window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Galtarix.TrapSettings;
using WelraNia.Administration.Console;
using WelraNia.Administration.Console.DeviceHealth;
using WelraNia.Administration.Console.Exceptions;
using WelraNia.Administration.Console.ScannerConfiguration;
using WelraNia.Common.UserSettings;
using WelraNia.UI.Common.Utilities;
using Xunit;

namespace WelraNia.Tests
{
    /// <summary>The configuration panels of the administration console, as its window shows them.</summary>
    public class ConsolePanelsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own home folder.
        /// </summary>
        private readonly string m_Home = TestImages.NewFolder();

        public ConsolePanelsTests()
        {
            // These variables are set before any console runs, so all settings it reads or writes
            // land under the test's folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_Home);
            Environment.SetEnvironmentVariable("KCIO_CONFIG", Path.Combine(m_Home, "kcio"));
            Environment.SetEnvironmentVariable("SCANNERCONFIG_DIR", Path.Combine(m_Home, "ScannerConfig"));
        }

        /// <summary>Runs the console with a step on its window; message boxes and dialogs get OK, a question Yes.</summary>
        private static void RunConsole(Action<AdminConsoleForm> step, Action<Form> dialog = null, params string[] arguments)
        {
            // A Forms timer ticks on the UI thread every 100 ms while the console's message loop
            // runs. Each tick visits a snapshot of the open forms, because closing a form changes
            // Application.OpenForms during the walk.
            var timer = new Timer { Interval = 100 };
            Stopwatch watch = Stopwatch.StartNew();
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The && binds tighter than ||. After 40 seconds every open form is answered.
                    // Before that, only message boxes still without a result are answered (a
                    // message box form is one whose type is nested in MessageBox).
                    if (watch.Elapsed > TimeSpan.FromSeconds(40) || form.GetType().DeclaringType == typeof(MessageBox) && form.DialogResult == DialogResult.None)
                    {
                        // Setting DialogResult closes a modal form. Yes is picked whenever the
                        // form has a Yes button, and OK otherwise.
                        form.DialogResult = form.Controls.OfType<Button>().Any(b => b.DialogResult == DialogResult.Yes) ? DialogResult.Yes : DialogResult.OK;
                    }
                    else if (form is AdminConsoleForm && form.Visible && step != null)
                    {
                        // The step is cleared before it is queued, so later ticks never run it a
                        // second time.
                        Action<AdminConsoleForm> run = step;
                        step = null;
                        // BeginInvoke queues the step on the message loop, so this tick returns
                        // first and the timer keeps ticking while the step waits on its own
                        // dialogs.
                        form.BeginInvoke(new Action(() => run((AdminConsoleForm)form)));
                    }
                    else if (dialog != null && !(form is AdminConsoleForm) && form.Visible && form.Modal && form.DialogResult == DialogResult.None)
                    {
                        // The dialog callback sees each still-open modal form other than the
                        // console. It must set DialogResult itself, or it is called again on the
                        // next tick.
                        dialog(form);
                    }
                }
            };
            timer.Start();
            try
            {
                // Run blocks until the console closes. The step or the 40-second fallback must
                // close it, and the timer is disposed even if the run throws.
                VACInvoker.GetInstance().Run(new AppStartupOptions(new[] { "WelraNia.Administration.Console.exe" }.Concat(arguments).ToArray()));
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers all descendants, and Single throws unless exactly one control has
            // the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static IEnumerable<Control> All(Control parent)
        {
            // Depth-first walk: each control comes just before all of its descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>What a user's click or double click raises on the control.</summary>
        internal static void Raise(Control control, string method)
        {
            // Only parameterless protected handlers taking EventArgs fit here, such as OnClick or
            // OnDoubleClick.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static AdminConsoleForm.Panel Show(AdminConsoleForm console, string title)
        {
            // The title must match a panel's title exactly. The panel is shown and then returned.
            int index = console.Panels.Select(p => p.Title).ToList().IndexOf(title);
            console.ShowPanel(index);
            return console.Panels[index];
        }

        /// <summary>The device health agents running now, by process id.</summary>
        private static HashSet<int> Agents()
        {
            var ids = new HashSet<int>();
            // Reads the process table under /proc, where each numeric folder name is a process id.
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int id;
                try
                {
                    // A process can exit between listing and reading its cmdline. Those read
                    // errors are skipped, so the set holds only agents that could be read.
                    if (int.TryParse(Path.GetFileName(dir), out id) && File.ReadAllText(Path.Combine(dir, "cmdline")).Contains("dorvolinDevHealth.exe"))
                    {
                        ids.Add(id);
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            return ids;
        }

        [Fact]
        public void DeviceHealthStartsTheAgentFillsTheBarsAndSendsThresholdsHistoryAndTargetSheet()
        {
            // Agents running before the test are remembered, so the cleanup below kills only the
            // ones the console started.
            HashSet<int> before = Agents();
            string[] shown = null, paperJams = null;
            bool cleared = false;
            try
            {
                RunConsole(console =>
                {
                    var panel = (UserControlDeviceHealth)Show(console, "Device Health").Control;
                    // The six health figures are read from their text controls before anything
                    // else changes them.
                    shown = new[] { "textRollerIntegrity", "textClarity", "textUniformity", "textPaperJams", "textFeederErrors", "textMultifeeds" }.Select(n => Find<Control>(panel, n).Text).ToArray();
                    // A double click on the paper jam bar opens the thresholds; OK sends them and reads all again.
                    var bar = Find<ProgressBarControl>(panel, "progressBarPaperJams");
                    Raise(bar, "OnDoubleClick");
                    // After the dialog closes, the bar's Tag holds the values that were sent. The
                    // assertion expects the upper bound 65 and then the lower bound 35 at
                    // positions 12 and 13.
                    paperJams = (string[])bar.Tag;
                    cleared = panel.ClearHistoryFiles();
                    // The click goes to the inner CheckBox of the check editor, where the user's
                    // click lands.
                    Raise(Find<CheckEdit>(panel, "checkEditEnableTargetSheet").Controls.OfType<CheckBox>().Single(), "OnClick");
                    panel.RefreshData();
                    // Clicking the console's OK button is expected to store the settings and close
                    // the console, which ends RunConsole.
                    All(console).OfType<SimpleButton>().First(b => b.Text == "OK").PerformClick();
                },
                dialog =>
                {
                    // The threshold dialog gets the range 35 to 65 and is closed with OK.
                    Find<RangeTrackBarControl>(dialog, "rangeTrackBarControlThresholds").Value = new TrackBarRange(35, 65);
                    dialog.DialogResult = DialogResult.OK;
                });
            }
            finally
            {
                // This runs even when the console run throws, so no new agent outlives the test.
                foreach (int id in Agents().Except(before))
                {
                    Process.GetProcessById(id).Kill();
                }
            }
            Assert.Equal(Enumerable.Repeat("100", 6), shown);
            Assert.Equal(new[] { "65", "35" }, new[] { paperJams[12], paperJams[13] });
            Assert.True(cleared);
            // The stored configuration is expected to have device health analysis enabled after
            // OK.
            Assert.True(AdminConfig.Load().DevHealthAnalysisEnabled);
        }

        /// <summary>A click on a cell of a tree list: its column's editor opens over the cell.</summary>
        private static Control EditCell(TreeList tree, int row, int column)
        {
            // The tree list is expected to hold exactly one ListView, whose sub-item bounds give
            // each cell's rectangle.
            var view = tree.Controls.OfType<ListView>().Single();
            Rectangle cell = view.Items[row].SubItems[column].Bounds;
            // A left button press 2 pixels inside the cell's top-left corner is raised on the
            // view, which opens that column's editor.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });
            // The editor just opened is taken to be the view's last child control, and the caller
            // casts it to the expected editor type.
            return view.Controls.Cast<Control>().Last();
        }

        private static string[] Row(TreeList tree, int row)
        {
            TreeListNode node = tree.Nodes[row];
            // One string per column, in column order. Convert.ToString turns a null cell into an
            // empty string.
            return tree.Columns.Select(c => Convert.ToString(node.GetValue(c))).ToArray();
        }

        [Fact]
        public void ExceptionsListTheScannersTrapsAndSaveActionThresholdAndZoomForTheNextConsole()
        {
            // A Kodak i5200V lists the skew traps beside the common ones.
            File.WriteAllText(Path.Combine(m_Home, "kcio"), "KFXREGISTRY\\Registry\\HKEY_LOCAL_MACHINE\\Software\\Galtarix\\Condor|OEMCODE=Kodak\nKFXREGISTRY\\Registry\\HKEY_LOCAL_MACHINE\\Software\\Galtarix\\Condor|OEMSUBCODE=Kodak i5200V\n");
            string[] errors = null, error = null, warning = null;
            RunConsole(console =>
            {
                Control panel = Show(console, "Exceptions").Control;
                var errorList = Find<TreeList>(panel, "treeListErrors");
                var warningList = Find<TreeList>(panel, "treeListWarnings");
                errors = errorList.Nodes.Select(n => Convert.ToString(n.GetValue(0))).ToArray();
                ((ComboBoxEdit)EditCell(errorList, 1, 1)).SelectedItem = "Ignore error";
                ((NumericUpDown)EditCell(warningList, 0, 1)).Value = 75;
                // The acceleration track bar at 2 is expected to be saved as a scan zoom of 50 in
                // the configuration file.
                Find<TrackBarControl>(panel, "trackBarAccelScanning").Value = 2;
                Find<SimpleButton>(panel, "simpleButtonSave").PerformClick();
                console.Close();
            });
            // A second console reads the saved rows back, which proves they were written and not
            // just kept in memory.
            RunConsole(console =>
            {
                Control panel = Show(console, "Exceptions").Control;
                error = Row(Find<TreeList>(panel, "treeListErrors"), 1);
                warning = Row(Find<TreeList>(panel, "treeListWarnings"), 0);
                console.Close();
            });
            Assert.Contains(eCondor_SettingID.COR_SID_JOB_MSG_140_SKEW_EXCEPTION.ToString(), errors);
            Assert.Equal("Ignore error", error[1]);
            Assert.Equal("75", warning[1]);
            Assert.Contains("VRSInput|ScanZoom=50", File.ReadAllText(Path.Combine(m_Home, "kcio")));
        }

        [Fact]
        public void ScannerConfigurationSetsTheDefaultScannerAndTheScannerModeSelectsOne()
        {
            string scanner = null, source = null, selected = null;
            RunConsole(console =>
            {
                var panel = (UserControlScannerConfiguration)Show(console, "Scanner Configuration").Control;
                var tree = Find<TreeList>(panel, "treeListScanners");
                tree.FocusedNode = tree.FindNodeByFieldValue("name", "Folder Scanner");
                // The click handler is called directly on the focused "Folder Scanner" node, and
                // the chosen scanner and source are read back from the panel.
                panel.simpleButtonSetDefault_Click(null, EventArgs.Empty);
                scanner = panel.CurrentDefaultScanner;
                source = panel.CurrentDefaultSource;
                console.Close();
            });
            RunConsole(console =>
            {
                var panel = (UserControlScannerConfiguration)console.Panels.Single().Control;
                selected = panel.CurrentDefaultScanner + "/" + Find<TreeList>(panel, "treeListScanners").FocusedNode.GetValue("name");
                console.Close();
            }, null, "scanner", "Folder Scanner Simplex");
            Assert.Equal("Folder Scanner", scanner);
            Assert.Equal("Folder Scanner VRS", source);
            Assert.Equal("Folder Scanner Simplex/Folder Scanner Simplex", selected);
        }

        [Fact]
        public void TrapActionsReadBackByTheirNamesAndAnUnknownNameIsNoAction()
        {
            foreach (eCondor_TrapAction action in new[] { eCondor_TrapAction.COR_TRAP_ACTION_IGNORE_ERROR, eCondor_TrapAction.COR_TRAP_ACTION_RETURN_ERROR, eCondor_TrapAction.COR_TRAP_ACTION_INTERACTIVE,
                eCondor_TrapAction.COR_TRAP_ACTION_AUTORESOLVE, eCondor_TrapAction.COR_TRAP_ACTION_INTERVENTION, eCondor_TrapAction.COR_TRAP_ACTION_RESET_LAUNCHER, eCondor_TrapAction.COR_TRAP_ACTION_DELETE_BLANK_PAGE })
            {
                // Each listed action must survive conversion to its display name and back.
                Assert.Equal(action, ExceptionsUtils.StringToAction(ExceptionsUtils.ActionToString(action)));
            }
            // An unrecognised name maps to the enum's zero value, meaning no action.
            Assert.Equal((eCondor_TrapAction)0, ExceptionsUtils.StringToAction("Shred"));
        }

        [Fact]
        public void AThresholdAbove100IsAppliedAs100()
        {
            var traps = new ErrorTrapList(new TrapSet());
            // Each list is initialised for index 0 and loads its trap settings with false before
            // use. The same steps on a new list read back what Apply stored.
            traps.InitErrorTrapList(0);
            traps.LoadTrapSettings(false);
            ErrorTrap trap = traps.TheErrorTrapList.Values.First(t => t.HasThreshold);
            // 250 is set on the first trap that has a threshold. After Apply and a fresh load it
            // is expected to come back as 100.
            trap.Threshold = 250;
            traps.Apply();
            var again = new ErrorTrapList(new TrapSet());
            again.InitErrorTrapList(0);
            again.LoadTrapSettings(false);
            Assert.Equal(100, again.TheErrorTrapList[trap.ErrorID].Threshold);
        }

        [Fact]
        public void AScannerRecordSurvivesItsTextForm()
        {
            // The expected values show that the SDK support type is 5 and that DriverInstalled
            // defaults to false when not set.
            var scanner = new ScannerData.ScannerInfo { Driver = "drv", Manufacturer = "Maker", Name = "Scanner 1", VrsSupportType = ScannerData.ScannerInfo.VrsType_SDK, VRSCertified = true };
            var parsed = new ScannerData.ScannerInfo();
            parsed.Parse(scanner.ToString());
            Assert.Equal(new object[] { "drv", "Maker", "Scanner 1", 5, true, false }, new object[] { parsed.Driver, parsed.Manufacturer, parsed.Name, parsed.VrsSupportType, parsed.VRSCertified, parsed.DriverInstalled });
            // A type of 9 is expected to be rejected and stored as -1.
            parsed.Parse("Type=9");
            Assert.Equal(-1, parsed.VrsSupportType);
        }

        [Fact]
        public void DeviceHealthRepliesEndAtTheirTerminator()
        {
            // Only the text before the "~" terminator is kept, so "`Y~\0\0garbage" gives "`Y". A
            // reply with no terminator gives an empty string.
            Assert.Equal("`Y", DeviceHealthUtils.ByteArrayToString(Encoding.UTF8.GetBytes("`Y~\0\0garbage")));
            Assert.Equal(string.Empty, DeviceHealthUtils.ByteArrayToString(Encoding.UTF8.GetBytes("`R,1,0,Scanner")));
        }
    }
}
