using System;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.Common;
using WelraNia.Common.UI.UndoRedo;
using WelraNia.UI.CommandsManagerFS;
using WelraNia.UI.InteractiveViewer;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.UI.MainForm.Forms;
using WelraNia.VSC.Shared;
using Xunit;
using DocumentManager = WelraNia.UI.DocumentManager.DocumentManager;
using static WelraNia.Tests.ScanConsoleTests;

namespace WelraNia.Tests
{
    /// <summary>
    /// The interactive viewer (023) as the scan console opens it: Home > VRS Settings. The console's
    /// exit ends the viewer for the whole process (Terminate), so one test opens it.
    /// </summary>
    public class InteractiveViewerTests
    {
        private static Size ImageSize(string file)
        {
            using (var image = System.Drawing.Image.FromFile(file))
            {
                return image.Size;
            }
        }

        /// <summary>The console with two scanned pages, and the viewer it opened on the current one.</summary>
        private static Form OpenViewer(MainForm form)
        {
            var commands = Field<Commands>(form, "_commandsManager");
            var documents = Field<DocumentManager>(form, "_documentManager");
            BarButtonItem scanAll = Field<BarButtonItem>(form, "barButtonItem_Home_Scan_ScanAll");
            Field<BarButtonItem>(form, "barButtonItem_Home_Scanner_Select").PerformClick();
            WaitFor(() => scanAll.Enabled, "a scanner");
            scanAll.PerformClick();
            WaitFor(() => documents.PageCount == 2 && commands.GetCurrentApplicationState() == ApplicationState.Normal, "two scanned pages");

            Field<BarButtonItem>(form, "barButtonItem_Home_ImageQuality_VRSSettings").PerformClick();
            Form viewer = VIVFacade.GetInstance().MainForm;
            WaitFor(() => viewer.Visible, "the viewer");
            return viewer;
        }

        [Fact]
        public void VrsSettingsOpensTheViewerOnTheCurrentPageWhoseChangesUndoAndRedoShowInTheConsole()
        {
            MainForm form = Open(ScanningTests.Paper(2));
            try
            {
                Form viewer = OpenViewer(form);
                string page = Field<DocumentManager>(form, "_documentManager").CurrentPage.OutputFileName;
                Size before = ImageSize(page);

                viewer.GetType().GetMethod("Rotate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewer, new object[] { Rotation.RotateCCW90 });
                Size turned = new Size(before.Height, before.Width);
                WaitFor(() => ImageSize(page) == turned, "the page turned");

                // Two ribbon settings, then the undo menu's second entry takes both back.
                var autoCrop = Field<BarCheckItem>(viewer, "chkAutoCrop");
                var edgeCleanup = Field<BarCheckItem>(viewer, "chkEdgeCleanup");
                bool crop = autoCrop.Down, edges = edgeCleanup.Checked;
                autoCrop.PerformClick();
                edgeCleanup.PerformClick();
                var menu = Field<UndoRedoMenu>(viewer, "UndoMenu");
                menu.CurrentIndex = 1;
                typeof(UndoRedoMenu).GetMethod("UndoRedoActionList_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(menu, new object[] { menu, new KeyEventArgs(Keys.Enter) });
                WaitFor(() => autoCrop.Down == crop && edgeCleanup.Checked == edges, "both settings back on the ribbon");

                Field<BarButtonItem>(viewer, "btnUndo").PerformClick();
                WaitFor(() => ImageSize(page) == before, "the page turned back");
                Field<BarButtonItem>(viewer, "btnRedo").PerformClick();
                WaitFor(() => ImageSize(page) == turned, "the turn redone");
                Assert.Equal(crop, autoCrop.Down);

                // A status message on the tray pipe becomes the tray's tooltip.
                using (var pipe = new NamedPipeClientStream(".", BalloonTipServer.PIPE_NAME, PipeDirection.Out))
                {
                    pipe.Connect(10000);
                    byte[] message = new NotificationData { TipType = 0, TipTitle = "Scanner", TipText = "Scanner idle", TipIcon = 1 }.Encode();
                    pipe.Write(message, 0, message.Length);
                }
                var tray = Field<NotifyIcon>(WelraNia.UI.Tray.VrsTrayManager.GetInstance(), "m_oNotifyIcon");
                WaitFor(() => tray.Text == "Scanner idle", "the tray's tooltip");

                // Closing hides the viewer; VRS Settings shows it again.
                viewer.Close();
                Assert.False(viewer.Visible || viewer.IsDisposed);
                Field<BarButtonItem>(form, "barButtonItem_Home_ImageQuality_VRSSettings").PerformClick();
                WaitFor(() => viewer.Visible, "the viewer again");
            }
            finally
            {
                // Saved, the document closes without the save question.
                VscApplicationSettings settings = VscApplicationSettings.GetInstance();
                settings.OutputScannedImagePath = TestImages.NewFolder();
                settings.OutputScannedImageName = "scan.pdf";
                Field<Commands>(form, "_commandsManager").Save(OutputType.PDF, CompressionFormat.Default, true, true);
                Close(form);
            }
        }

        [Fact]
        public void ADeviceHealthTrapReadsAsItsIndicatorsValueAndOtherTextAsNothing()
        {
            string trap = DeviceHealthUtils.ByteArrayToString(Encoding.ASCII.GetBytes("`A,T,C,0100,0250~"));

            Assert.Equal("`A,T,C,0100,0250", trap);
            string text = DeviceHealthUtils.ParseMessage(trap, false);
            Assert.True(text.IndexOf("250") < text.IndexOf("100"), text);
            Assert.Empty(DeviceHealthUtils.ParseMessage("hello", false));
            Assert.Empty(DeviceHealthUtils.ByteArrayToString(Encoding.ASCII.GetBytes("`A,T,C")));
        }
    }
}
