/*
 * Exercises the batch thumbnail viewer inside a real, shown form. A helper builds one group named
 * D1 holding a chosen number of page images. The tests then select, mark, remove, click, drag and
 * send keys through the viewer and its browser control, and they check the item flags and the
 * request events the browser raises. Each test owns the form it gets back and disposes it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WelraNia.UI.Common.BatchViewer;
using WelraNia.UI.ThumbnailManager;
using Xunit;
using BrowserAction = WelraNia.UI.Common.BatchViewer.Action;

namespace WelraNia.Tests
{
    public class BatchViewerTests
    {
        /// <summary>
        /// Returns the form, the viewer and its browser, and the caller must dispose the form.
        /// Showing the form before items are added creates the window handles and the real client
        /// size that layout and message handling work against.
        /// </summary>
        private static (Form, BatchThumbnailViewerUI, EclipseImageBrowser) Open(int pages)
        {
            var ui = new BatchThumbnailViewerUI { Dock = DockStyle.Fill };
            ui.Initialize(new GaltarixToolTipController(), null, null, null, new GaltarixVScrollBar());
            var form = new Form { Size = new Size(900, 700) };
            form.Controls.Add(ui);
            form.Show();
            string dir = TestImages.NewFolder();
            ui.AddGroup(new Group(new GroupId("D1")) { Name = "D1", BriefName = "D1" });
            for (int i = 1; i <= pages; i++)
            {
                // Page i gets ItemId(i, 0) and is inserted at index i - 1, so pages 1..n sit in
                // order. Each page points at its own 40×60 image file in the fresh folder.
                var item = new Item(new ItemId(i, 0)) { Name = "P" + i, ImageSizeRatio = 1.0 };
                item.OutputFileName = TestImages.Write(dir, i + ".png", 40, 60, Color.Red);
                ui.AddItemToGroup(new GroupId("D1"), item, i - 1);
            }
            // The browser is expected to be the viewer's first child control, and the cast throws
            // if it is not.
            var browser = (EclipseImageBrowser)ui.Controls[0];
            browser.PerformCustomLayout();
            // Layout is forced first, then pending window messages are pumped, so thumbnails have
            // positions before any test clicks or drags.
            Application.DoEvents();
            return (form, ui, browser);
        }

        [Fact]
        public void SelectsAndMarksPagesByDocumentName()
        {
            var (form, ui, browser) = Open(3);
            using (form)
            {
                // Page numbers here are 1-based: pages 1 and 3 map to the items at indexes 0 and
                // 2, as the first assertion checks.
                var pages = new Dictionary<string, List<int>> { { "D1", new List<int> { 1, 3 } } };
                ui.SelectPages(pages);
                ui.MarkPages(new Dictionary<string, List<int>> { { "D1", new List<int> { 2 } } });
                var group = ui.GetGroups()[0];
                Assert.Equal(new[] { true, false, true }, group.Items.ConvertAll(i => i.Selected));
                Assert.Equal(new[] { false, true, false }, group.Items.ConvertAll(i => i.Marked));

                ui.DeselectPages(pages);
                ui.UnmarkPages(new Dictionary<string, List<int>> { { "D1", new List<int> { 2 } } });
                Assert.DoesNotContain(group.Items, i => i.Selected || i.Marked);

                // RemoveItem takes page numbers, not indexes, so removing page 2 leaves pages 1
                // and 3.
                ui.RemoveItem(new GroupId("D1"), new List<int> { 2 });
                Assert.Equal(new[] { 1, 3 }, ui.GetGroups()[0].Items.ConvertAll(i => i.Id.PageNumber));
            }
        }

        [Fact]
        public void ClickAndDragRaiseRequests()
        {
            var (form, ui, browser) = Open(3);
            using (form)
            {
                var selected = new List<ItemId>();
                browser.ItemsSelectionRequested += (s, e) => { foreach (var ids in e.ItemIds.Values) selected.AddRange(ids); };
                MouseEventWithItemPositionArgs moved = null;
                browser.MoveSelectedItemsRequested += (s, e) => moved = e;

                // Group 0, item index 1 is page 2. The click raises a selection request, and the
                // handler above gathers the requested ids.
                browser.ClickOnItem(0, 1, MouseButtons.Left, Keys.None);
                Application.DoEvents();
                Assert.Contains(new ItemId(2, 0), selected);

                ui.SelectPages(new Dictionary<string, List<int>> { { "D1", new List<int> { 1 } } });
                // With page 1 selected, a left drag from item 0 to item 2 with a rightward hint is
                // expected to raise a move request.
                browser.ClickNDrag(0, 0, DirectionHint.None, MouseButtons.Left, Keys.None,
                    0, 2, DirectionHint.Right, MouseButtons.Left, Keys.None);
                Application.DoEvents();
                Assert.NotNull(moved);
            }
        }

        [Fact]
        public void ShortcutListsFromResourcesRaiseKeyboardActions()
        {
            var (form, ui, browser) = Open(1);
            using (form)
            {
                // The test expects Ctrl+C among the copy keys with no setup of its own.
                Assert.Contains(Keys.Control | Keys.C, browser.RequestCopyKey);
                var actions = new List<BrowserAction>();
                browser.KeyboardActionRequested += (s, e) => actions.Add(e.Action);
                // F5 is wrapped in a raw window message addressed to the browser's handle and
                // passed through PreProcessMessage. It must yield exactly one action, the
                // thumbnail refresh.
                var msg = Message.Create(browser.Handle, 0x100, (System.IntPtr)(int)Keys.F5, System.IntPtr.Zero);
                browser.PreProcessMessage(ref msg);
                Assert.Equal(new List<BrowserAction> { BrowserAction.RequestRefreshThumbnails }, actions);
            }
        }
    }
}
