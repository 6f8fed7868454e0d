/*
 * Drives the scan console's main form and the interactive viewer it opens. It reaches private
 * fields and non-public methods by reflection, with helpers imported from ScanConsoleTests. The
 * viewer test scans two pages, opens the viewer, then rotates, crops and changes two ribbon
 * settings, undoing through the Undo list and the keyboard. Each image step is checked by the size
 * of the current page's file on disk. It also sends a notification over the tray's named pipe,
 * reopens the viewer after closing it, and after saving and closing the console checks that the
 * message-bar state was stored. A second test parses a device-health trap string.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.Common;
using WelraNia.Common.UI.UndoRedo;
using WelraNia.UI.Common.SingleImageViewer.ImageViewer;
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
            // The image is disposed before returning, so the file is not kept locked by GDI+ while
            // the viewer rewrites it between polls.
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
            // A scanner is selected first; ScanAll is clicked only once it becomes enabled.
            Field<BarButtonItem>(form, "barButtonItem_Home_Scanner_Select").PerformClick();
            WaitFor(() => scanAll.Enabled, "a scanner");
            scanAll.PerformClick();
            // The viewer is opened only after both pages exist and the application is back in the
            // Normal state.
            WaitFor(() => documents.PageCount == 2 && commands.GetCurrentApplicationState() == ApplicationState.Normal, "two scanned pages");

            Field<BarButtonItem>(form, "barButtonItem_Home_ImageQuality_VRSSettings").PerformClick();
            // The viewer form is taken from the VIVFacade instance rather than from the console.
            Form viewer = VIVFacade.GetInstance().MainForm;
            WaitFor(() => viewer.Visible, "the viewer");
            return viewer;
        }

        [Fact]
        public void VrsSettingsOpensTheViewerOnTheCurrentPageWhoseChangesUndoAndRedoShowInTheConsole()
        {
            MainForm form = Open(ScanningTests.Paper(2));
            bool? messageBarShown = null;
            try
            {
                Form viewer = OpenViewer(form);
                string page = Field<DocumentManager>(form, "_documentManager").CurrentPage.OutputFileName;
                // Enabled by the viewer, the gamma setting keeps its value.
                Assert.Equal(0, Field<VrsImageManager>(Field<object>(VIVFacade.GetInstance(), "m_oVIVMan"), "m_oVRSImgMan").GammaRaw.Value);
                Size before = ImageSize(page);

                MethodInfo rotate = viewer.GetType().GetMethod("Rotate", BindingFlags.Instance | BindingFlags.NonPublic);
                rotate.Invoke(viewer, new object[] { Rotation.RotateCCW90 });
                // A 90-degree turn swaps width and height; an 80x60 page becomes 60x80.
                Size turned = new Size(before.Height, before.Width);
                WaitFor(() => ImageSize(page) == turned, "the page turned");

                // A crop, then a turn: the cropped area turned.
                var area = new Rectangle(0, 0, turned.Width / 2, turned.Height);
                viewer.GetType().GetMethod("ImageViewer_RequestCropping", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewer, new object[] { null, new RequestCroppingEventArgs(area) });
                WaitFor(() => ImageSize(page) == area.Size, "the page cropped");
                // Turning by 270 degrees swaps the cropped area's sides again.
                rotate.Invoke(viewer, new object[] { Rotation.RotateCCW270 });
                WaitFor(() => ImageSize(page) == new Size(area.Height, area.Width), "the cropped area turned");

                // Two ribbon settings, then the third entry of the undo list, opened from the Undo button's arrow, takes them and the turn back.
                var autoCrop = Field<BarCheckItem>(viewer, "chkAutoCrop");
                var edgeCleanup = Field<BarCheckItem>(viewer, "chkEdgeCleanup");
                // The initial states are recorded so the undo can be checked against them.
                bool crop = autoCrop.Down, edges = edgeCleanup.Checked;
                autoCrop.PerformClick();
                edgeCleanup.PerformClick();
                Control undo = viewer.Controls.Find("btnUndo", true).First();
                // Pressing two pixels inside the right edge of the Undo button, then raising its
                // protected OnClick, opens the undo list.
                Mouse(undo, "OnMouseDown", undo.Width - 2, 2);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(undo, new object[] { EventArgs.Empty });
                var list = Field<UndoRedoMenu>(viewer, "UndoMenu").UndoRedoActionList;
                WaitFor(() => list.Visible, "the undo list");
                // Item rectangles are indexed from zero, so index 2 is the third entry.
                Rectangle third = list.GetItemRectangle(2);
                Mouse(list, "OnMouseMove", third.X + 5, third.Y + 5);
                Mouse(list, "OnMouseDown", third.X + 5, third.Y + 5);
                WaitFor(() => autoCrop.Down == crop && edgeCleanup.Checked == edges && ImageSize(page) == area.Size, "both settings and the turn back");

                // Ctrl+Z and Ctrl+Y in the viewer undo and redo.
                MethodInfo processCmdKey = typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
                // 0x100 is WM_KEYDOWN; ProcessCmdKey is non-public, so it is called by reflection.
                // Undoing the crop brings back the turned size.
                processCmdKey.Invoke(viewer, new object[] { Message.Create(viewer.Handle, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Control | Keys.Z });
                WaitFor(() => ImageSize(page) == turned, "the crop undone");
                processCmdKey.Invoke(viewer, new object[] { Message.Create(viewer.Handle, 0x100, IntPtr.Zero, IntPtr.Zero), Keys.Control | Keys.Y });
                WaitFor(() => ImageSize(page) == area.Size, "the crop redone");
                // Redoing the crop leaves AutoCrop at its original state.
                Assert.Equal(crop, autoCrop.Down);

                // A status message on the tray pipe becomes the tray's tooltip.
                using (var pipe = new NamedPipeClientStream(".", BalloonTipServer.PIPE_NAME, PipeDirection.Out))
                {
                    // Connect waits up to 10000 ms for the tray's pipe server.
                    pipe.Connect(10000);
                    byte[] message = new NotificationData { TipType = 0, TipTitle = "Scanner", TipText = "Scanner idle", TipIcon = 1 }.Encode();
                    pipe.Write(message, 0, message.Length);
                }
                var tray = Field<NotifyIcon>(WelraNia.UI.Tray.VrsTrayManager.GetInstance(), "m_oNotifyIcon");
                WaitFor(() => tray.Text == "Scanner idle", "the tray's tooltip");

                // Closing hides the viewer; VRS Settings shows it again.
                viewer.Close();
                // After Close, the viewer is neither visible nor disposed, so it can be shown
                // again.
                Assert.False(viewer.Visible || viewer.IsDisposed);
                Field<BarButtonItem>(form, "barButtonItem_Home_ImageQuality_VRSSettings").PerformClick();
                WaitFor(() => viewer.Visible, "the viewer again");
                // The message bar switched while shown is kept when the console's exit ends the viewer.
                var messageBar = Field<BarButtonItem>(viewer, "barItem_MsgBar");
                messageBar.PerformClick();
                messageBarShown = messageBar.Down;
            }
            finally
            {
                // Saved, the document closes without the save question.
                VscApplicationSettings settings = VscApplicationSettings.GetInstance();
                // The document is saved as scan.pdf in a fresh folder before the console closes.
                settings.OutputScannedImagePath = TestImages.NewFolder();
                settings.OutputScannedImageName = "scan.pdf";
                Field<Commands>(form, "_commandsManager").Save(OutputType.PDF, CompressionFormat.Default, true, true);
                Close(form);
            }
            // A new settings object loaded after the console closed must hold the message-bar
            // state recorded in the viewer.
            var saved = new VivApplicationSettings();
            saved.LoadSettings();
            Assert.Equal(messageBarShown, saved.MessageBarVisible);
        }

        private static void Mouse(Control control, string method, int x, int y)
        {
            // Raises a protected mouse handler with one left-button click at (x, y) in the
            // control's coordinates.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void ADeviceHealthTrapReadsAsItsIndicatorsValueAndOtherTextAsNothing()
        {
            string trap = DeviceHealthUtils.ByteArrayToString(Encoding.ASCII.GetBytes("`A,T,C,007,0100,0250~"));

            // The trailing "~" is dropped from the returned text.
            Assert.Equal("`A,T,C,007,0100,0250", trap);
            string text = DeviceHealthUtils.ParseMessage(trap, false);
            Assert.Contains("250", text);
            // The parsed text holds both numbers, 250 before 100.
            Assert.True(text.IndexOf("250") < text.IndexOf("100"), text);
            // Text that is not a trap parses to an empty string.
            Assert.Empty(DeviceHealthUtils.ParseMessage("hello", false));
            // A trap cut short after its first fields also yields an empty string.
            Assert.Empty(DeviceHealthUtils.ByteArrayToString(Encoding.ASCII.GetBytes("`A,T,C")));
        }
    }
}
