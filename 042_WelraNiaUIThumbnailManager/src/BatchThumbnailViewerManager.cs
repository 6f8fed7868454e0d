/*
 * Keeps a thumbnail browser in step with a document's pages and turns the browser's user requests
 * into calls on the commands object. Initialize must run first: it hooks document, browser and
 * status-bar events, creates one group keyed by the document's name and fills it. Exit unhooks
 * them all and nulls the references. Document events pass through PostToUI, so browser work runs
 * on the browser's thread, and UpdateThumbnails rebuilds the group from a page list while m_items
 * carries each page's Item between rebuilds. Zoom requests clamp the item size to the status bar's
 * pixel range, and key presses go to the shared shortcut manager with this object as actor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelraNia.Common;
using WelraNia.Common.UI;
using WelraNia.UI.Common.BatchViewer;
using WelraNia.UI.Common.JobBaseManager;
using WelraNia.UI.Common.JobBaseManager.Events;
using WelraNia.UI.Common.Utilities;
using BrowserAction = WelraNia.UI.Common.BatchViewer.Action;

namespace WelraNia.UI.ThumbnailManager
{
    /// <summary>
    /// Ties the thumbnail view to the document, the commands and the status bar's zoom: the
    /// document's pages are the items of one group, the browser's requests go to the commands,
    /// and the thumbnail size is the zoom value of the thumbnail view.
    /// </summary>
    public class BatchThumbnailViewerManager : IKeyboardActor
    {
        /// <summary>
        /// Pixels added or taken per zoom step, e.g. size 96 becomes 112 on zoom in, before
        /// clamping.
        /// </summary>
        private const int c_zoomStep = 16;

        /// <summary>
        /// Each CreateInstance call replaces it with a new manager, and that new one is returned.
        /// </summary>
        private static BatchThumbnailViewerManager _instance;

        private CommandsManagerFS.Commands m_commandsMan;
        private DocumentManager.DocumentManager m_documentMan;
        private BatchThumbnailViewerUI m_thumbnailUI;
        private Form m_mainForm;
        private GaltarixRibbonStatusBar m_ribbonStatusBar;
        private GroupId m_groupId;
        /// <summary>
        /// Keyed by page object rather than number, so an item survives renumbering;
        /// UpdateThumbnails replaces the whole map.
        /// </summary>
        private Dictionary<PageBase, Item> m_items = new Dictionary<PageBase, Item>();

        /// <summary>
        /// Asks the host to show ThumbnailDisplaySize on the zoom control.
        /// </summary>
        public event EventHandler RequestUpdateZoomScaleUI;

        private BatchThumbnailViewerManager()
        {
        }

        /// <summary>
        /// All fields of the new manager start unset, so Initialize must be called before any other
        /// member is used.
        /// </summary>
        public static BatchThumbnailViewerManager CreateInstance()
        {
            _instance = new BatchThumbnailViewerManager();
            return _instance;
        }

        /// <summary>
        /// The size of a thumbnail in pixels, the zoom value of the thumbnail view.
        /// </summary>
        public int ThumbnailDisplaySize
        {
            // Reads the browser directly, so it throws before Initialize or after Exit, when
            // m_thumbnailUI is null.
            get { return m_thumbnailUI.eclipseImageBrowser1.ItemSize; }
            set
            {
                m_thumbnailUI.eclipseImageBrowser1.ItemSize = value;
                // A new item size needs a new layout before the repaint, or the items would be
                // drawn at their old positions.
                m_thumbnailUI.eclipseImageBrowser1.PerformCustomLayout();
                m_thumbnailUI.eclipseImageBrowser1.Invalidate();
            }
        }

        public void Initialize(CommandsManagerFS.Commands commandsMan, DocumentManager.DocumentManager documentManager,
                               BatchThumbnailViewerUI thumbnailUI, Form mainForm, GaltarixRibbonStatusBar ribbonStatusBar)
        {
            m_commandsMan = commandsMan;
            m_mainForm = mainForm;

            m_documentMan = documentManager;
            m_documentMan.PagesListChanged += m_documentMan_PagesListChanged;
            m_documentMan.PagesMoved += m_documentMan_PagesMoved;
            m_documentMan.SideChanged += m_documentMan_SideChanged;
            m_documentMan.CurrentPageChanged += m_documentMan_CurrentPageChanged;
            m_documentMan.PagesSelected += m_documentMan_PagesSelected;
            m_documentMan.PagesUnselected += m_documentMan_PagesUnselected;
            m_documentMan.PagesMarked += m_documentMan_PagesMarked;
            m_documentMan.PagesUnmarked += m_documentMan_PagesUnmarked;

            m_thumbnailUI = thumbnailUI;
            // The document's name is the group key and also the key of the selection and mark
            // dictionaries built below.
            m_groupId = new GroupId(m_documentMan.Name);
            m_thumbnailUI.AddGroup(new Group(m_groupId) { Name = m_documentMan.Name, BriefName = m_documentMan.Name });
            m_thumbnailUI.SetActiveGroup(m_groupId);

            var browser = m_thumbnailUI.eclipseImageBrowser1;
            browser.ItemsSelectionRequested += Browser_ItemsSelectionRequested;
            browser.ItemsUnselectionRequested += Browser_ItemsUnselectionRequested;
            browser.FocusChangeRequested += Browser_FocusChangeRequested;
            browser.MoveSelectedItemsRequested += Browser_MoveSelectedItemsRequested;
            browser.ItemDoubleClicked += Browser_ItemDoubleClicked;
            browser.KeyboardActionRequested += Browser_KeyboardActionRequested;
            browser.PreviewKeyDown += Browser_PreviewKeyDown;
            browser.KeyDown += Browser_KeyDown;

            m_ribbonStatusBar = ribbonStatusBar;
            m_ribbonStatusBar.ViewModeChanged += RibbonStatusBar_ViewModeChanged;
            m_ribbonStatusBar.ZoomScaleChanged += RibbonStatusBar_ZoomScaleChanged;
            m_ribbonStatusBar.ZoomButtonClicked += RibbonStatusBar_ZoomButtonClicked;

            // A copy is passed so the list stays fixed while the update runs, including when it is
            // posted to the UI thread.
            UpdateThumbnails(new List<PageBase>(m_documentMan.Pages));
        }

        public void Exit()
        {
            // Handlers are removed from the same objects they were added to in Initialize; the
            // fields are nulled afterwards, so a second Exit would throw.
            m_ribbonStatusBar.ViewModeChanged -= RibbonStatusBar_ViewModeChanged;
            m_ribbonStatusBar.ZoomScaleChanged -= RibbonStatusBar_ZoomScaleChanged;
            m_ribbonStatusBar.ZoomButtonClicked -= RibbonStatusBar_ZoomButtonClicked;
            m_ribbonStatusBar = null;

            var browser = m_thumbnailUI.eclipseImageBrowser1;
            browser.ItemsSelectionRequested -= Browser_ItemsSelectionRequested;
            browser.ItemsUnselectionRequested -= Browser_ItemsUnselectionRequested;
            browser.FocusChangeRequested -= Browser_FocusChangeRequested;
            browser.MoveSelectedItemsRequested -= Browser_MoveSelectedItemsRequested;
            browser.ItemDoubleClicked -= Browser_ItemDoubleClicked;
            browser.KeyboardActionRequested -= Browser_KeyboardActionRequested;
            browser.PreviewKeyDown -= Browser_PreviewKeyDown;
            browser.KeyDown -= Browser_KeyDown;
            m_thumbnailUI = null;

            m_documentMan.PagesListChanged -= m_documentMan_PagesListChanged;
            m_documentMan.PagesMoved -= m_documentMan_PagesMoved;
            m_documentMan.SideChanged -= m_documentMan_SideChanged;
            m_documentMan.CurrentPageChanged -= m_documentMan_CurrentPageChanged;
            m_documentMan.PagesSelected -= m_documentMan_PagesSelected;
            m_documentMan.PagesUnselected -= m_documentMan_PagesUnselected;
            m_documentMan.PagesMarked -= m_documentMan_PagesMarked;
            m_documentMan.PagesUnmarked -= m_documentMan_PagesUnmarked;
            m_documentMan = null;

            // With the map cleared, a later Initialize builds every item anew.
            m_items.Clear();
            m_commandsMan = null;
            m_mainForm = null;
        }

        #region Zoom

        public void Zoom_ZoomIn(bool requestUpdateUI)
        {
            Zoom(c_zoomStep, requestUpdateUI);
        }

        public void Zoom_ZoomOut(bool requestUpdateUI)
        {
            Zoom(-c_zoomStep, requestUpdateUI);
        }

        /// <summary>
        /// Changes the thumbnail size by the step, within the status bar's pixel range.
        /// </summary>
        private void Zoom(int step, bool requestUpdateUI)
        {
            // Clamped to the range, e.g. with a range of 32..256 and size 250, zooming in gives
            // 256, not 266.
            ThumbnailDisplaySize = Math.Max(m_ribbonStatusBar.ZoomScalePixelMin,
                                            Math.Min(m_ribbonStatusBar.ZoomScalePixelMax, ThumbnailDisplaySize + step));
            // With requestUpdateUI false the host is not told, so its zoom control keeps the value
            // it had.
            if (requestUpdateUI && RequestUpdateZoomScaleUI != null)
            {
                RequestUpdateZoomScaleUI(this, EventArgs.Empty);
            }
        }

        private bool IsThumbnailViewActive()
        {
            // Any view mode other than Image counts as the thumbnail view.
            return m_ribbonStatusBar.ViewMode != ViewModeEnum.Image;
        }

        private void RibbonStatusBar_ZoomScaleChanged(object sender, ZoomScaleChangedEventArgs e)
        {
            // Ignored in Image mode and when the scale equals the current size, so an unchanged
            // value causes no relayout.
            if (IsThumbnailViewActive() && e.ZoomScale != ThumbnailDisplaySize)
            {
                ThumbnailDisplaySize = e.ZoomScale;
            }
        }

        private void RibbonStatusBar_ZoomButtonClicked(object sender, ZoomButtonClickedEventArgs e)
        {
            if (IsThumbnailViewActive())
            {
                if (e.ZoomIn)
                    Zoom_ZoomIn(true);
                else
                    Zoom_ZoomOut(true);
            }
        }

        private void RibbonStatusBar_ViewModeChanged(object sender, ViewModeChangedEventArgs e)
        {
            if (IsThumbnailViewActive())
            {
                // In thumbnail mode the current page becomes the active item; a null current page
                // clears it.
                var current_page = m_documentMan.CurrentPage;
                Item item;
                if (current_page != null && m_items.TryGetValue(current_page, out item))
                {
                    // The current page's thumbnail is read again (see Commands.SwitchToThumbnail).
                    item.ImageSizeRatio = ImageSizeRatio(current_page);
                    m_thumbnailUI.SetItemProperties(m_groupId, item);
                }
                // Here the active item is always scrolled to, whereas document updates follow the
                // UI's ScrollToActive setting.
                m_thumbnailUI.SetActiveItem(current_page != null ? new ItemId(current_page.Number, 0) : null, true);
                m_thumbnailUI.Show();
                m_thumbnailUI.Focus();
            }
            else
            {
                // Leaving thumbnail mode only hides the browser; its items and event handlers stay
                // in place.
                m_thumbnailUI.Visible = false;
            }
        }

        #endregion

        #region Document to thumbnails

        /// <summary>
        /// Document events may come from the scanning thread; the browser is handled on its own.
        /// </summary>
        private bool PostToUI(MethodInvoker method)
        {
            // Returns false when no thread switch is needed or after Exit nulled the UI; callers
            // then either run directly or stop on their own null check.
            if (m_thumbnailUI == null || !m_thumbnailUI.InvokeRequired)
            {
                return false;
            }
            // BeginInvoke does not wait: the caller returns at once, and the handler later runs
            // again on the UI thread, where InvokeRequired is false.
            m_thumbnailUI.BeginInvoke(method);
            return true;
        }

        private void m_documentMan_PagesListChanged(object sender, PagesListChangedEventArgs e)
        {
            // Uses the event's own page list, while the moved and side-changed handlers read the
            // manager's full list.
            UpdateThumbnails(new List<PageBase>(e.Pages));
        }

        private void m_documentMan_PagesMoved(object sender, PagesMovedEventArgs e)
        {
            UpdateThumbnails(new List<PageBase>(m_documentMan.Pages));
        }

        private void m_documentMan_SideChanged(object sender, SideChangedEventArgs e)
        {
            UpdateThumbnails(new List<PageBase>(m_documentMan.Pages));
        }

        /// <summary>
        /// Makes the group's items the pages, in their order and with their numbers, selection,
        /// marks and current page. A page keeps its item, and so its thumbnail, while it stays.
        /// </summary>
        private void UpdateThumbnails(List<PageBase> pages)
        {
            // Re-enters itself on the UI thread with the same captured list and then stops; the
            // null check covers an Exit that happens before the posted call runs.
            if (PostToUI(delegate { UpdateThumbnails(pages); }) || m_thumbnailUI == null)
            {
                return;
            }

            var group = m_thumbnailUI.eclipseImageBrowser1.GetGroup(m_groupId);
            // All current items are removed by page number and added back in the new order, so the
            // group's order follows the list.
            m_thumbnailUI.RemoveItem(m_groupId, group.Items.ConvertAll(i => i.Id.PageNumber));

            var items = new Dictionary<PageBase, Item>();
            var selected = new List<int>();
            foreach (var page in pages)
            {
                Item item;
                // A new item is made only for a page not seen before; its file name, date, tooltip
                // and ratio are set once here and not refreshed for items that are kept.
                if (!m_items.TryGetValue(page, out item))
                {
                    item = new Item(new ItemId(page.Number, 0))
                    {
                        OutputFileName = page.OutputFileName,
                        CreationDateTime = page.CreationDateTime,
                        Description = UtilityHelper.PageTooltip(page.Page),
                        ImageSizeRatio = ImageSizeRatio(page)
                    };
                }
                // Id and name are reset for kept items too, since page numbers shift, e.g. the old
                // page 3 becomes 2 once page 1 is gone.
                item.Id = new ItemId(page.Number, 0);
                item.Name = page.Number.ToString();
                // Selection is not set on the item; the numbers collected below are applied in one
                // SelectPages call after all items are added.
                item.Selected = false;
                item.Marked = page.Marked;
                m_thumbnailUI.AddItemToGroup(m_groupId, item, -1);
                items[page] = item;
                if (page.Selected)
                {
                    selected.Add(page.Number);
                }
            }
            // Pages missing from the list drop out of the map with this swap.
            m_items = items;

            m_thumbnailUI.SelectPages(new Dictionary<string, List<int>> { { m_groupId.DocName, selected } });
            var current_page = m_documentMan.CurrentPage;
            m_thumbnailUI.SetActiveItem(current_page != null ? new ItemId(current_page.Number, 0) : null, m_thumbnailUI.ScrollToActive);
        }

        private static double ImageSizeRatio(PageBase page)
        {
            // A page without an image or with zero height gets a ratio of 1.0, which avoids a
            // division by zero; e.g. a 2480x3508 output gives about 0.707.
            if (page.Page == null || page.OutputImageSize.Height == 0)
            {
                return 1.0;
            }
            return (double)page.OutputImageSize.Width / page.OutputImageSize.Height;
        }

        private void m_documentMan_CurrentPageChanged(object sender, CurrentPageChangedEventArgs e)
        {
            if (PostToUI(delegate { m_documentMan_CurrentPageChanged(sender, e); }) || m_thumbnailUI == null)
            {
                return;
            }
            // A number of 0 or below clears the active item.
            m_thumbnailUI.SetActiveItem(e.CurrentPageNumber > 0 ? new ItemId(e.CurrentPageNumber, 0) : null, m_thumbnailUI.ScrollToActive);
        }

        private void m_documentMan_PagesSelected(object sender, PagesSelectedEventArgs e)
        {
            if (PostToUI(delegate { m_documentMan_PagesSelected(sender, e); }) || m_thumbnailUI == null)
            {
                return;
            }
            // e.Pages is passed as it is, while the mark handlers wrap their page list under this
            // group's name.
            m_thumbnailUI.SelectPages(e.Pages);
        }

        private void m_documentMan_PagesUnselected(object sender, PagesUnselectedEventArgs e)
        {
            if (PostToUI(delegate { m_documentMan_PagesUnselected(sender, e); }) || m_thumbnailUI == null)
            {
                return;
            }
            m_thumbnailUI.DeselectPages(e.Pages);
        }

        private void m_documentMan_PagesMarked(object sender, PagesMarkedEventArgs e)
        {
            if (PostToUI(delegate { m_documentMan_PagesMarked(sender, e); }) || m_thumbnailUI == null)
            {
                return;
            }
            m_thumbnailUI.MarkPages(new Dictionary<string, List<int>> { { m_groupId.DocName, e.Pages } });
        }

        private void m_documentMan_PagesUnmarked(object sender, PagesUnmarkedEventArgs e)
        {
            if (PostToUI(delegate { m_documentMan_PagesUnmarked(sender, e); }) || m_thumbnailUI == null)
            {
                return;
            }
            m_thumbnailUI.UnmarkPages(new Dictionary<string, List<int>> { { m_groupId.DocName, e.Pages } });
        }

        #endregion

        #region Thumbnails to commands

        /// <summary>
        /// Joins the page numbers of every group in the event into one list.
        /// </summary>
        private static List<int> PageNumbers(ItemsEventArgs e)
        {
            var pages = new List<int>();
            foreach (var itemIds in e.ItemIds.Values)
            {
                pages.AddRange(itemIds.ConvertAll(i => i.PageNumber));
            }
            return pages;
        }

        private void Browser_ItemsSelectionRequested(object sender, ItemsEventArgs e)
        {
            // The browser is not changed here; its selection is set when the document's
            // PagesSelected handler runs.
            m_commandsMan.SelectPages(PageNumbers(e));
        }

        private void Browser_ItemsUnselectionRequested(object sender, ItemsEventArgs e)
        {
            m_commandsMan.UnselectPages(PageNumbers(e));
        }

        /// <summary>
        /// A click goes to the page; a Ctrl+click only adds the page to the selection or takes it
        /// out, since going to a page selects it alone.
        /// </summary>
        private void Browser_FocusChangeRequested(object sender, ItemEventArgs e)
        {
            // With Ctrl held or no item given, the current page stays as it is.
            if (e.ItemId != null && (Control.ModifierKeys & Keys.Control) == 0)
            {
                m_commandsMan.SetCurrentPage(e.ItemId.PageNumber);
            }
        }

        /// <summary>
        /// The selected pages go after the page dropped on, or before it; into an empty place of
        /// the group they go to the end.
        /// </summary>
        private void Browser_MoveSelectedItemsRequested(object sender, MouseEventWithItemPositionArgs e)
        {
            if (e.Group == null)
            {
                return;
            }
            // E.g. with 5 pages, dropping before page 3 gives afterPage 2, after page 3 gives 3,
            // and on empty space in the group gives 5.
            int afterPage = m_documentMan.PageCount;
            if (e.Item != null)
            {
                afterPage = e.BeforeItem ? e.Item.Id.PageNumber - 1 : e.Item.Id.PageNumber;
            }
            // What moves is the document's current selection, not the item ids carried by the
            // event.
            m_commandsMan.MovePages(m_documentMan.GetSelectedPages(), afterPage);
        }

        private void Browser_ItemDoubleClicked(object sender, ItemEventArgs e)
        {
            // Whatever item was double-clicked, only SwitchToSIV is called; the current page is
            // not set here.
            m_commandsMan.SwitchToSIV();
        }

        private void Browser_KeyboardActionRequested(object sender, KeyboardActionEventArgs e)
        {
            try
            {
                // Actions not listed are ignored; an exception from any of them is logged and
                // shown over the main form instead of reaching the browser.
                switch (e.Action)
                {
                    case BrowserAction.RequestMoveToPreviousItem:
                        m_commandsMan.GotoPreviousPage();
                        break;
                    case BrowserAction.RequestMoveToNextItem:
                        m_commandsMan.GotoNextPage();
                        break;
                    case BrowserAction.RequestSelectAll:
                        m_commandsMan.SelectPages(m_documentMan.PageNumbers);
                        break;
                    case BrowserAction.RequestDeleteSelection:
                        m_commandsMan.Delete();
                        break;
                    case BrowserAction.RequestRefreshThumbnails:
                        // The thumbnails are refreshed, then Invalidate(true) repaints the UI
                        // together with its child controls.
                        m_thumbnailUI.RefreshThumbnails();
                        m_thumbnailUI.Invalidate(true);
                        break;
                    case BrowserAction.RequestCopy:
                        // Clipboard actions are skipped without a message while the document is
                        // locked.
                        if (!m_documentMan.LockDocument)
                            m_documentMan.CopyPages();
                        break;
                    case BrowserAction.RequestCut:
                        if (!m_documentMan.LockDocument)
                            m_documentMan.CutPages();
                        break;
                    case BrowserAction.RequestPaste:
                        if (!m_documentMan.LockDocument)
                            m_documentMan.PastePages();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(m_mainForm, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }
        }

        #endregion

        #region Keyboard

        public ShortcutKeysManager SKManager
        { get { return ShortcutKeysManager.GetInstance(); } }

        /// <summary>
        /// Keys mapped for this actor reach KeyDown, arrow keys included.
        /// </summary>
        private void Browser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Setting IsInputKey lets a mapped key such as an arrow raise KeyDown instead of being
            // taken by WinForms for focus navigation.
            var mappings = SKManager.GetMappingListOf(this);
            if (mappings != null && mappings.Contains(e.KeyData))
            {
                e.IsInputKey = true;
            }
        }

        private void Browser_KeyDown(object sender, KeyEventArgs e)
        {
            // The key counts as handled exactly when ProcessCmdKeys returns true.
            e.Handled = SKManager.ProcessCmdKeys(this, e.KeyData);
        }

        public string GetActorName()
        {
            return "ThumbnailViewer";
        }

        public bool HandleKeyboardAction(KeyboardAction action)
        {
            // The four checks are independent and each matches at most one action; true is
            // returned even when none of them matched.
            if (action == KeyboardAction.GotoNextPage)
                m_commandsMan.GotoNextPage();

            if (action == KeyboardAction.GotoPreviousPage)
                m_commandsMan.GotoPreviousPage();

            if (action == KeyboardAction.GotoBeginOfDocument)
                m_commandsMan.GotoFirstPage();

            if (action == KeyboardAction.GotoEndOfDocument)
                m_commandsMan.GotoLastPage();

            return true;
        }

        #endregion
    }
}
