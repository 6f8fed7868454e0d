using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Workflows;
using Xunit;

namespace WelraNia.Tests
{
    /// <summary>VrsServer (027), the worker process of the toolkit, with this process as its parent.</summary>
    public class VrsServerTests
    {
        private static readonly Assembly Server = Assembly.Load("VrsServer");

        [Fact]
        public void ServerProcessesASheetOfTwoPagesForItsParent()
        {
            string dir = TestImages.NewFolder();
            string front = TestImages.Write(dir, "front.png", 40, 30, Color.Red);
            string back = TestImages.Write(dir, "back.png", 30, 40, Color.Blue);
            string log = Path.Combine(dir, "log");
            string oldLog = ToolkitManager.LogFolder;
            ToolkitManager.LogFolder = log;
            var done = new BlockingCollection<object>();
            var sheet = new Sheet(
                new Page { MasterImage = new Galtarix.Eclipse.Toolkit.Pages.Image(front), OutputImage = new Galtarix.Eclipse.Toolkit.Pages.Image(Path.Combine(dir, "out", "front.png")) },
                new Page { MasterImage = new Galtarix.Eclipse.Toolkit.Pages.Image(back), OutputImage = new Galtarix.Eclipse.Toolkit.Pages.Image(Path.Combine(dir, "out", "back.png")) });
            try
            {
                using (var vrs = new VrsServerComponent())
                {
                    vrs.Output.Delegate = done.Add;
                    vrs.Input.Put(sheet);
                    object item;
                    Assert.True(done.TryTake(out item, TimeSpan.FromSeconds(60)), "no response from VrsServer");
                    Assert.Same(sheet, item);
                }
            }
            finally
            {
                ToolkitManager.LogFolder = oldLog;
            }
            VrsResponse response = sheet.VrsResponse;
            Assert.Equal(1, response.SheetSerialNumber);
            Assert.True(response.ElapsedTime > 0 && response.ElapsedTime < 60);
            Assert.Equal(2, response.StatusData.Split(new[] { "<page " }, StringSplitOptions.None).Length - 1);
            Assert.Equal(File.ReadAllBytes(front), File.ReadAllBytes(Path.Combine(dir, "out", "front.png")));
            Assert.Equal(File.ReadAllBytes(back), File.ReadAllBytes(Path.Combine(dir, "out", "back.png")));
            Assert.Single(Directory.GetFiles(log, "VrsServer*.log"));
        }

        [Fact]
        public void BadArgumentsShowTheirMessageAndEndWithOne()
        {
            string dir = TestImages.NewFolder();
            // An unknown switch stops start-up before the log named before it is opened.
            Assert.Equal(Tuple.Create(1, "Unknown option /bogus"), RunMain("4321", "/log" + dir, "/bogus", "ipc://x/VrsQueue"));
            Assert.Empty(Directory.GetFiles(dir));
            // Switches that use up every argument leave no queue address; the log is open by then.
            Assert.Equal(1, RunMain("4321", "/show", "/idScan2", "/log" + dir).Item1);
            Assert.Single(Directory.GetFiles(dir, "VrsServer*.log"));
            Tuple<int, string> notAPid = RunMain("parent", "ipc://x/VrsQueue");
            Assert.Equal(1, notAPid.Item1);
            Assert.StartsWith("A FormatException exception occurred in the VRS Master.", notAPid.Item2);
        }

        [Fact]
        public void LicenceLevelIsTheLowestUnlessEveryPageValidates()
        {
            string dir = TestImages.NewFolder();
            string image = TestImages.Write(dir, "page.png", 20, 20, Color.White);
            // A page with no image passes; one whose validator does not match its image fails the sheet.
            var request = new VrsRequest();
            request.BackInfo.InputImageFilename = image;
            request.BackInfo.EclipseLicenseLevel = EclipseLicenseLevel.VelnetoOCRAccelerationLicense;
            request.BackInfo.EclipseLicenseValidator = "not the validator";
            Assert.Equal(EclipseLicenseLevel.RecocalLicense, LicenseLevel(request));
            // With no images at all every page passes, and the missing pages' level is the sheet's.
            Assert.Equal(EclipseLicenseLevel.VelnetoModifiedVelnetoOCRStamp, LicenseLevel(new VrsRequest()));
            // A level the settings bag refuses (here: no bag) is a toolkit error carrying the bag's status.
            Type serverType = Server.GetType("VrsServer.Server");
            object server = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(serverType);
            var error = Assert.Throws<ToolkitException>(() => Call(serverType, server, "SetLicense", new VrsRequest()));
            Assert.Equal("Failed to set the license level. [-1]", error.Message);
            Assert.Equal("-1", error.MessageArgs[0]);
        }

        private static EclipseLicenseLevel LicenseLevel(VrsRequest request)
        {
            return (EclipseLicenseLevel)Call(Server.GetType("VrsServer.Server"), null, "GetLicenseLevel", request);
        }

        private static object Call(Type type, object target, string method, params object[] args)
        {
            try
            {
                return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Runs 027's Main on a thread of its own, closes the message box it shows, and gives its result and message.</summary>
        private static Tuple<int, string> RunMain(params string[] args)
        {
            int result = -1;
            // Mono's Windows Forms sends every BackgroundWorker completion to one control, made on the thread
            // that first touches its synchronization context: made here, on the tests' thread, not on Main's.
            bool unused = WindowsFormsSynchronizationContext.AutoInstall;
            var main = new Thread(() => result = (int)Server.EntryPoint.Invoke(null, new object[] { args }));
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            string message = null;
            for (int i = 0; i < 300 && message == null && main.IsAlive; i++)
            {
                Thread.Sleep(100);
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "VRS Master");
                if (box != null)
                {
                    message = box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).First(s => !string.IsNullOrEmpty(s));
                    box.Invoke(new Action(box.Close));
                }
            }
            Assert.True(main.Join(TimeSpan.FromSeconds(30)), "Main did not end");
            return Tuple.Create(result, message);
        }
    }
}
