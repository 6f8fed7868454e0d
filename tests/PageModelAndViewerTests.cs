/*
 * Builds documents of pages whose master, output and thumbnail images share one generated PNG. It
 * checks the page model's selection, moving, deleting, copying and pasting, its events,
 * thumbnails, image-file removal and text serialization. The last test places the single-image
 * viewer in a 300 by 300 form and checks loading, zoom and scrolling. It also checks a crop drag
 * sent through the control's protected mouse handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using WelraNia.Common;
using WelraNia.UI.Common.JobBaseManager;
using WelraNia.UI.Common.JobBaseManager.Events;
using WelraNia.UI.Common.SingleImageViewer;
using WelraNia.UI.Common.SingleImageViewer.Common;
using WelraNia.UI.Common.SingleImageViewer.ImageViewer;
using Xunit;
using ToolkitImage = Galtarix.Eclipse.Toolkit.Pages.Image;

namespace WelraNia.Tests
{
    public class PageModelAndViewerTests
    {
        /// <summary>
        /// Writes a 60 by 80 image of one colour and uses that one file for the master, output and
        /// thumbnail images of a new page of the document.
        /// </summary>
        private static PageBase NewPage(DocumentBase document, string dir, string name, Color color)
        {
            string file = TestImages.Write(dir, name, 60, 80, color);
            var page = new Page
            {
                MasterImage = new ToolkitImage(file, ColorMode.Color),
                OutputImage = new ToolkitImage(file, ColorMode.Color),
                ThumbnailImage = new ToolkitImage(file, ColorMode.Color),
            };
            return new PageBase(document, page);
        }

        private static List<string> Files(DocumentBase document)
        {
            // File names of the pages' output images, in page order, which identify pages after
            // moves and pastes.
            return document.Pages.ConvertAll(p => Path.GetFileName(p.OutputFileName));
        }

        /// <summary>
        /// Page numbers passed to MovePages, DeletePages and CopyPages count from 1.
        /// </summary>
        [Fact]
        public void DocumentAppendsSelectsMovesDeletesAndCopiesPages()
        {
            string dir = TestImages.NewFolder();
            var document = new DocumentBase("D1");
            var created = new List<int>();
            var moved = new List<PagesMovedEventArgs>();
            var deleted = new List<PagesDeletedEventArgs>();
            document.PageCreated += (s, e) => created.Add(e.Page.Number);
            document.PagesMoved += (s, e) => moved.Add(e);
            document.PagesDeleted += (s, e) => deleted.Add(e);
            foreach (string name in new[] { "a.png", "b.png", "c.png", "d.png" })
            {
                document.AppendPage(NewPage(document, dir, name, Color.Red));
            }
            // PageCreated fires once per appended page with numbers 1 to 4, and the last appended
            // page ends up the only selected page and the current one.
            Assert.Equal(new[] { 1, 2, 3, 4 }, created);
            Assert.Equal(new[] { 4 }, document.GetSelectedPages());
            Assert.Equal(4, document.CurrentPage.Number);

            // Moving page 1 to position 3 turns a, b, c, d into b, c, a, d and raises one
            // PagesMoved.
            document.MovePages(new List<int> { 1 }, 3);
            Assert.Equal(new[] { "b.png", "c.png", "a.png", "d.png" }, Files(document));
            Assert.Single(moved);

            // Deleting page 2 removes c.png, leaving b, a, d, and raises one PagesDeleted.
            document.DeletePages(new List<int> { 2 });
            Assert.Equal(new[] { "b.png", "a.png", "d.png" }, Files(document));
            Assert.Single(deleted);

            List<PageBase> copies = document.CopyPages(new List<int> { 1 });
            // Pasting the copy of page 1 at position 3 with true gives four pages, and the new
            // page 4 has its own output file on disk, not b.png's.
            document.Paste(copies, 3, true);
            Assert.Equal(4, document.PageCount);
            Assert.NotEqual(document.GetPage(1).OutputFileName, document.GetPage(4).OutputFileName);
            Assert.True(File.Exists(document.GetPage(4).OutputFileName));
            // With page 1 current, pasting one page next to it shifts a.png from index 1 to index
            // 2.
            document.SetCurrentPage(1);
            document.Paste(document.CopyPages(new List<int> { 3 }), true);
            Assert.Equal("a.png", Files(document)[2]);
            document.Paste(document.CopyPages(new List<int> { 1 }), false);
            // The paste with false raises a PagesDeleted, the second of the test.
            Assert.Equal(2, deleted.Count);
            // Page 9 does not exist, so the move throws instead of doing nothing.
            Assert.Throws<WelraNia.UI.Common.JobBaseManager.Exceptions.PageNotFoundException>(
                () => document.MovePages(new List<int> { 9 }, 1));
        }

        [Fact]
        public void PageThumbnailIsMadeAndItsImageFilesRemoved()
        {
            string dir = TestImages.NewFolder();
            var document = new DocumentBase("D1");
            PageBase page = NewPage(document, dir, "p.png", Color.Green);
            document.AppendPage(page);

            Bitmap thumbnail = null;
            // Polls up to 100 times, 20 ms apart (about two seconds), until GetThumbnail returns
            // an image.
            for (int i = 0; i < 100 && thumbnail == null; i++)
            {
                thumbnail = page.GetThumbnail(40);
                System.Threading.Thread.Sleep(20);
            }
            using (thumbnail)
            {
                // The longer side is scaled to 40, so the 60 by 80 page gives 30 by 40.
                Assert.Equal(40, Math.Max(thumbnail.Width, thumbnail.Height));
                Color middle = thumbnail.GetPixel(thumbnail.Width / 2, thumbnail.Height / 2);
                // The centre pixel keeps Color.Green, which is (0, 128, 0), within these bounds.
                Assert.True(middle.G > 120 && middle.R < 10 && middle.B < 10);
            }
            // DeleteImages removes the page's image file from disk.
            page.DeleteImages();
            Assert.False(File.Exists(Path.Combine(dir, "p.png")));
        }

        [Fact]
        public void DocumentSurvivesTextSerialization()
        {
            string dir = TestImages.NewFolder();
            var document = new DocumentBase("D1");
            document.AppendPage(NewPage(document, dir, "a.png", Color.Red));
            document.AppendPage(NewPage(document, dir, "b.png", Color.Blue));
            string file = Path.Combine(dir, "doc.txt");
            // The serializer is disposed before the file is read back, so the read sees the whole
            // written document.
            using (var serializer = new TextSerializer(file))
            {
                serializer.Write("Document", document);
            }

            var loaded = new TextDeserializer(file).Read<DocumentBase>("Document");
            Assert.Equal("D1", loaded.Name);
            Assert.Equal(new[] { "a.png", "b.png" }, Files(loaded));
            // The colour mode of a page's output image survives the round trip as well.
            Assert.Equal(ColorMode.Color, loaded.GetPage(2).Page.OutputImage.ColorMode);
        }

        [Fact]
        public void ViewerLoadsZoomsFitsPansAndRequestsCroppingInImagePixels()
        {
            string file = TestImages.Write(TestImages.NewFolder(), "page.png", 400, 600, Color.Navy);
            // Docked to fill, so the fit scale and scroll limits depend on the form's 300 by 300
            // client area.
            var viewer = new SingleImageViewer { Dock = DockStyle.Fill, UseHScroll = true, UseVScroll = true };
            var form = new Form { ClientSize = new Size(300, 300) };
            form.Controls.Add(viewer);
            form.Show();
            using (form)
            {
                viewer.Initialize(null);
                viewer.ShowImage(file, "page", VRSViewMode.VRSViewModeImage, new[] { "Page 1 of 1" });
                // DoEvents processes the messages queued by showing and loading before the sizes
                // are read.
                Application.DoEvents();
                Assert.Equal(400, viewer.ImageViewer.ImageWidth);
                Assert.Equal("Page 1 of 1", viewer.TitleBar.Caption);

                viewer.ZoomMode = ZoomMode.VERSZoomModeFitWindow;
                Application.DoEvents();
                int fitScale = viewer.ZoomScale;
                // Fitting 600 pixels of height into at most 300 gives at most 300 / 600 = 50
                // percent; the title bar takes some height, hence the range 40 to 50.
                Assert.InRange(fitScale, 40, 50);
                viewer.ZoomScale = 200;
                Assert.Equal(200, viewer.ZoomScale);
                viewer.ZoomIn();
                Assert.True(viewer.ZoomScale > 200);

                // At 200 percent or more the image is taller than the view, so the bottom offset
                // is the maximum and above 0.
                viewer.ScrollToBottom();
                Assert.Equal(viewer.ImageViewer.GetMaxVerticalOffset(), viewer.ImageViewer.VerticalOffset);
                Assert.True(viewer.ImageViewer.VerticalOffset > 0);
                viewer.ScrollToTop();
                Assert.Equal(0, viewer.ImageViewer.VerticalOffset);

                // At 100 percent and scrolled to the top, control pixels and image pixels coincide
                // during the drag.
                viewer.ZoomScale = 100;
                Rectangle? requested = null;
                // RequestCropping carries the rectangle the drag selected, in image pixels.
                viewer.ImageViewer.RequestCropping += (s, e) => requested = e.CropRectangle;
                viewer.BandingMode = eBandingMode.Crop;
                // Left-button drag from (20, 30) through (60, 70) to (120, 130).
                Mouse(viewer.ImageViewer, "OnMouseDown", MouseButtons.Left, 20, 30);
                Mouse(viewer.ImageViewer, "OnMouseMove", MouseButtons.Left, 60, 70);
                Mouse(viewer.ImageViewer, "OnMouseMove", MouseButtons.Left, 120, 130);
                Mouse(viewer.ImageViewer, "OnMouseUp", MouseButtons.Left, 120, 130);
                viewer.ImageViewer.CropArea();
                // Corner (20, 30), width 120 − 20 = 100, height 130 − 30 = 100.
                Assert.Equal(new Rectangle(20, 30, 100, 100), requested);
            }
        }

        /// <summary>
        /// Calls a protected mouse handler of Control by name through reflection, with one click
        /// and no wheel delta.
        /// </summary>
        private static void Mouse(Control control, string method, MouseButtons buttons, int x, int y)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(buttons, 1, x, y, 0) });
        }
    }
}
