using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using WelraNia.Administration.Console;
using WelraNia.Administration.Console.DeviceHealth;
using WelraNia.Common.UserSettings;
using WelraNia.UI.Common.Utilities;
using Xunit;

namespace WelraNia.Tests
{
    /// <summary>The configuration panels of the administration console, as its window shows them.</summary>
    public class ConsolePanelsTests
    {
        public ConsolePanelsTests()
        {
            string home = TestImages.NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("KCIO_CONFIG", Path.Combine(home, "kcio"));
        }

        /// <summary>Runs the console with a step on its window; message boxes and dialogs get OK, a question Yes.</summary>
        private static void RunConsole(Action<AdminConsoleForm> step, Action<Form> dialog = null)
        {
            var timer = new Timer { Interval = 100 };
            Stopwatch watch = Stopwatch.StartNew();
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (watch.Elapsed > TimeSpan.FromSeconds(40) || form.GetType().DeclaringType == typeof(MessageBox) && form.DialogResult == DialogResult.None)
                    {
                        form.DialogResult = form.Controls.OfType<Button>().Any(b => b.DialogResult == DialogResult.Yes) ? DialogResult.Yes : DialogResult.OK;
                    }
                    else if (form is AdminConsoleForm && form.Visible && step != null)
                    {
                        Action<AdminConsoleForm> run = step;
                        step = null;
                        form.BeginInvoke(new Action(() => run((AdminConsoleForm)form)));
                    }
                    else if (dialog != null && !(form is AdminConsoleForm) && form.Visible && form.Modal && form.DialogResult == DialogResult.None)
                    {
                        dialog(form);
                    }
                }
            };
            timer.Start();
            try
            {
                VACInvoker.GetInstance().Run(new AppStartupOptions(new[] { "WelraNia.Administration.Console.exe" }));
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>What a user's click or double click raises on the control.</summary>
        private static void Raise(Control control, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static AdminConsoleForm.Panel Show(AdminConsoleForm console, string title)
        {
            int index = console.Panels.Select(p => p.Title).ToList().IndexOf(title);
            console.ShowPanel(index);
            return console.Panels[index];
        }

        /// <summary>The device health agents running now, by process id.</summary>
        private static HashSet<int> Agents()
        {
            var ids = new HashSet<int>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int id;
                try
                {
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
            HashSet<int> before = Agents();
            string[] shown = null, paperJams = null;
            bool cleared = false;
            try
            {
                RunConsole(console =>
                {
                    var panel = (UserControlDeviceHealth)Show(console, "Device Health").Control;
                    shown = new[] { "textRollerIntegrity", "textClarity", "textUniformity", "textPaperJams", "textFeederErrors", "textMultifeeds" }.Select(n => Find<Control>(panel, n).Text).ToArray();
                    // A double click on the paper jam bar opens the thresholds; OK sends them and reads all again.
                    var bar = Find<ProgressBarControl>(panel, "progressBarPaperJams");
                    Raise(bar, "OnDoubleClick");
                    paperJams = (string[])bar.Tag;
                    cleared = panel.ClearHistoryFiles();
                    Raise(Find<CheckEdit>(panel, "checkEditEnableTargetSheet"), "OnClick");
                    panel.RefreshData();
                    All(console).OfType<SimpleButton>().First(b => b.Text == "OK").PerformClick();
                },
                dialog =>
                {
                    Find<RangeTrackBarControl>(dialog, "rangeTrackBarControlThresholds").Value = new TrackBarRange(35, 65);
                    dialog.DialogResult = DialogResult.OK;
                });
            }
            finally
            {
                foreach (int id in Agents().Except(before))
                {
                    Process.GetProcessById(id).Kill();
                }
            }
            Assert.Equal(Enumerable.Repeat("100", 6), shown);
            Assert.Equal(new[] { "65", "35" }, new[] { paperJams[12], paperJams[13] });
            Assert.True(cleared);
            Assert.True(AdminConfig.Load().DevHealthAnalysisEnabled);
        }

        [Fact]
        public void DeviceHealthRepliesEndAtTheirTerminator()
        {
            Assert.Equal("`Y", DeviceHealthUtils.ByteArrayToString(Encoding.UTF8.GetBytes("`Y~\0\0garbage")));
            Assert.Equal(string.Empty, DeviceHealthUtils.ByteArrayToString(Encoding.UTF8.GetBytes("`R,1,0,Scanner")));
        }
    }
}
