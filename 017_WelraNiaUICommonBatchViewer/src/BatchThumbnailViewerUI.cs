/*
 * Wraps an EclipseImageBrowser and a separately supplied vertical scroll bar in a user control
 * that callers drive by document name and page number. The host must call Initialize before
 * anything else, because only Initialize builds the browser, wires its events and applies the
 * colour scheme. The scroll bar and the browser keep each other in step: moving the bar scrolls
 * the browser, and the browser's range changes are copied back to the bar. Browser mouse events
 * open the injected page, document or batch toolbars and show or hide hover hints through the
 * tooltip controller.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace WelraNia.UI.Common.BatchViewer
{
	public class BatchThumbnailViewerUI : UserControl
	{
		#region Public Properties
		#region Singe document
		/// <summary>
		/// Reads false and ignores writes until Initialize has created the browser, so the host can
		/// touch it before initialization without a null reference.
		/// </summary>
		public bool SingleDocument
		{
			get
			{
				return eclipseImageBrowser1 != null && eclipseImageBrowser1.SingleDocument;
			}
			set
			{
				if (eclipseImageBrowser1 != null)
				{
					eclipseImageBrowser1.SingleDocument = value;
				}
			}
		}
		#endregion

		#region ScrollToActive
		private bool _scrollToActive = true;
		public bool ScrollToActive { get { return _scrollToActive; } set { _scrollToActive = value; } }
		#endregion
		#endregion

		/// <remarks>
		/// Required for Windows.Forms Class Composition Designer support
		/// </remarks>
		public BatchThumbnailViewerUI()
			: base()
		{
		}

		#region Public methods
		/// <summary>
		/// Stores the injected collaborators before InitializeComponent runs, because that method
		/// adds vScrollBar1 to the browser's controls and subscribes to its ValueChanged event, so
		/// the scroll bar must already be assigned. The colours and Tahoma fonts set afterwards
		/// replace the designer's Arial fonts and empty selection colours, so changes to the look
		/// belong here, not in InitializeComponent. The constructor builds nothing.
		/// </summary>
		public void Initialize(IToolTipController tooltipControler, IPageMiniToolbar pageMiniToolbar, IDocumentMiniToolbar documentMiniToolbar, IBatchMiniToolbar batchMiniToolbar, IVScrollBar scrollBar)
		{
			toolTipController1 = tooltipControler;
			pageMiniToolbar1 = pageMiniToolbar;
			documentMiniToolbar1 = documentMiniToolbar;
			batchMiniToolbar1 = batchMiniToolbar;
			vScrollBar1 = scrollBar;

			InitializeComponent();

			eclipseImageBrowser1.BackColor = Color.FromArgb(255, 230, 240, 250);
			eclipseImageBrowser1.ActiveGroupBkgrColor = Color.FromArgb(255, 230, 240, 250);
			eclipseImageBrowser1.GroupBkgrColor = Color.FromArgb(255, 198, 219, 247);
			eclipseImageBrowser1.GroupCaptionFontColor = Color.FromArgb(255, 0, 74, 140);
			eclipseImageBrowser1.GroupCaptionFont = new Font("Tahoma", 8.25f, FontStyle.Regular);

			eclipseImageBrowser1.GroupHeadingBkgrColor = Color.FromArgb(255, 247, 250, 253);
			eclipseImageBrowser1.GroupHeadingBkgrColorGradient = Color.FromArgb(255, 203, 222, 247);

			eclipseImageBrowser1.SelectedGroupCaptionFontColor = Color.FromArgb(255, 0, 74, 140);
			eclipseImageBrowser1.SelectedGroupHeadingBkgrColor = Color.FromArgb(255, 248, 176, 80);
			eclipseImageBrowser1.SelectedGroupHeadingBkgrColorGradient = Color.FromArgb(255, 254, 242, 228);

			eclipseImageBrowser1.ItemBoundsColor = Color.FromArgb(255, 50, 50, 50);
			eclipseImageBrowser1.ItemCaptionFontColor = Color.FromArgb(255, 0, 74, 140);
			eclipseImageBrowser1.ItemCaptionFontColorInActiveGroup = Color.FromArgb(255, 0, 74, 140);
			eclipseImageBrowser1.ItemCaptionFont = new Font("Tahoma", 8.25f, FontStyle.Regular);

			eclipseImageBrowser1.SelectionMarkColor = Color.FromArgb(255, 255, 140, 10);
			eclipseImageBrowser1.LassoToolColor = Color.FromArgb(255, 255, 140, 10);
			eclipseImageBrowser1.ItemShadowColor = Color.FromArgb(255, 128, 128, 128);

			vScrollBar1.BackColor = Color.FromArgb(255, 227, 239, 255);
		}
		#endregion
		#region Events

		/// <summary>
		/// Scrolling the bar moves the browser's view to the bar's value; the opposite direction is
		/// handled in eclipseImageBrowser1_VScrollPropertiesChanged.
		/// </summary>
		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			eclipseImageBrowser1.ScrollToVerticalPosition(vScrollBar1.Value);
		}

		/// <summary>
		/// Mirrors the browser's scroll range onto the bar whenever the browser reports new scroll
		/// properties. The range is set before Value so that the new value is checked against the
		/// updated Minimum and Maximum.
		/// </summary>
		private void eclipseImageBrowser1_VScrollPropertiesChanged(object sender, SimpleScrollEventArgs e)
		{
			vScrollBar1.Minimum = e.Minimum;
			vScrollBar1.Maximum = e.Maximum;
			vScrollBar1.LargeChange = e.LargeChange;
			vScrollBar1.SmallChange = e.SmallChange;

			// Any exception from assigning the value is ignored, so the bar keeps its previous
			// value while the range update and the repaint below still happen.
			try
			{
				vScrollBar1.Value = e.Value;
			}
			catch (Exception) { }

			Invalidate();
		}

		/// <summary>
		/// Returns the items whose Selected flag is set, in the group's item order; the list is
		/// empty when none are selected.
		/// </summary>
		private List<Item> GetSelectedItems(Group groupView)
		{
			var res = new List<Item>();
			foreach (Item item in groupView.Items)
			{
				if (item.Selected) res.Add(item);
			}
			return res;
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Passes a fresh GroupId built from the document name, or null to clear the active group,
		/// and then always scrolls to the active group. Drawing is suspended around both calls so
		/// the change is painted once, when ResumeCustomDrawing(true) runs.
		/// </summary>
		public void SetActiveGroup(GroupId groupId)
		{
			eclipseImageBrowser1.SuspendCustomDrawing();
			eclipseImageBrowser1.SetActiveGroup(groupId != null ? new GroupId(groupId.DocName) : null);
			eclipseImageBrowser1.ScrollToActiveGroup();
			eclipseImageBrowser1.ResumeCustomDrawing(true);
		}

		/// <summary>
		/// Copies the page and sheet numbers into a new ItemId; whether the view scrolls is decided
		/// by the argument alone.
		/// </summary>
		public void SetActiveItem(ItemId itemId, bool scrollToActive)
		{
			eclipseImageBrowser1.SuspendCustomDrawing();
			eclipseImageBrowser1.SetActiveItem(itemId != null ? new ItemId(itemId.PageNumber, itemId.SheetNumber) : null, scrollToActive);
			eclipseImageBrowser1.ResumeCustomDrawing(true);
		}

		/// <summary>
		/// Keys are document names and values are page numbers; each page is addressed with sheet
		/// number 0. For example, {"D1": [1, 3]} selects items (1, 0) and (3, 0) in group D1. An
		/// empty dictionary only suspends and resumes drawing.
		/// </summary>
		public void SelectPages(IDictionary<string, List<int>> affectedPageNumbers)
		{
			eclipseImageBrowser1.SuspendCustomDrawing();
			foreach (var docAndPage in affectedPageNumbers)
			{
				foreach (var pageNumber in docAndPage.Value)
				{
					eclipseImageBrowser1.SelectItem(new GroupId(docAndPage.Key), new ItemId(pageNumber, 0));
				}
			}
			eclipseImageBrowser1.ResumeCustomDrawing(true);
		}

		/// <summary>
		/// Mirrors SelectPages: the same key and page layout, sheet number always 0, and one
		/// repaint at the end.
		/// </summary>
		public void DeselectPages(IDictionary<string, List<int>> affectedPageNumbers)
		{
			eclipseImageBrowser1.SuspendCustomDrawing();
			foreach (var docAndPage in affectedPageNumbers)
			{
				foreach (var pageNumber in docAndPage.Value)
				{
					eclipseImageBrowser1.DeselectItem(new GroupId(docAndPage.Key), new ItemId(pageNumber, 0));
				}
			}
			eclipseImageBrowser1.ResumeCustomDrawing(true);
		}
		#endregion

		#region Context Toolbar
		/// <summary>
		/// Shows the document toolbar only when the request carries an item. It passes the group,
		/// the click point in screen coordinates, the item id and whether the click fell before
		/// that item. The hint is hidden in every case, so an open hint does not stay over the
		/// toolbar.
		/// </summary>
		private void eclipseImageBrowser1_GroupContextToolbarRequested(object sender, MouseEventWithItemPositionArgs e)
		{
			if (e.Item != null && documentMiniToolbar1 != null)
			{
				var docGroup = eclipseImageBrowser1.GetGroup(e.Group.Id);

				documentMiniToolbar1.UpdateToolbar(docGroup, eclipseImageBrowser1.PointToScreen(e.Location), e.Item.Id, e.BeforeItem);
				documentMiniToolbar1.ShowToolbar();
			}
			toolTipController1.HideHint();
		}

		/// <summary>
		/// Unlike the group handler, this does not check e.Item, so the browser has to supply an
		/// item with this event. The side flags tell the toolbar which part of the page was
		/// clicked.
		/// </summary>
		private void eclipseImageBrowser1_ItemContextToolbarRequested(object sender, MouseEventWithItemArgs e)
		{
			if (pageMiniToolbar1 != null)
			{
				var docGroup = eclipseImageBrowser1.GetGroup(e.Group.Id);
				pageMiniToolbar1.UpdateToolbar(docGroup, eclipseImageBrowser1.PointToScreen(e.Location), e.Item.Id, e.AtLeftOfItem, e.AtTopOfItem);
				pageMiniToolbar1.ShowToolbar();
			}
			toolTipController1.HideHint();
		}

		/// <summary>
		/// Hints are suppressed while the page toolbar is open or when the hovered group cannot be
		/// found. The item is looked up again in the group to read its current Description.
		/// </summary>
		private void eclipseImageBrowser1_ItemHovering(object sender, MouseEventWithItemArgs e)
		{
			var docGroup = eclipseImageBrowser1.GetGroup(e.Group.Id);
			if (docGroup == null || (pageMiniToolbar1 != null && pageMiniToolbar1.Visible))
				return;
			Item item = docGroup.GetItem(e.Item.Id);
			toolTipController1.ShowHint(item.Description);
		}

		private void eclipseImageBrowser1_ResetHovering(object sender, EventArgs e)
		{
			toolTipController1.HideHint();
		}

		/// <summary>
		/// The position is converted to screen coordinates once and handed to each visible toolbar
		/// so it can decide whether to stay open. Browser animations are stopped only while the
		/// document toolbar is visible.
		/// </summary>
		private void eclipseImageBrowser1_MouseMove(object sender, MouseEventArgs e)
		{
			var p = eclipseImageBrowser1.PointToScreen(e.Location);
			if (documentMiniToolbar1 != null && documentMiniToolbar1.Visible)
			{
				eclipseImageBrowser1.StopAnimations();
				documentMiniToolbar1.UpdateShowHide(p);
			}
			if (batchMiniToolbar1 != null && batchMiniToolbar1.Visible)
			{
				batchMiniToolbar1.UpdateShowHide(p);
			}
			if (pageMiniToolbar1 != null && pageMiniToolbar1.Visible)
			{
				pageMiniToolbar1.UpdateShowHide(p);
			}
		}

		private void eclipseImageBrowser1_MouseLeave(object sender, EventArgs e)
		{
			toolTipController1.HideHint();
		}

		/// <summary>
		/// Opens the batch toolbar at the request point converted to screen coordinates, and hides
		/// any hint.
		/// </summary>
		private void eclipseImageBrowser1_BrowserContextToolbarRequested(object sender, MouseEventArgs e)
		{
			if (batchMiniToolbar1 != null)
			{
				batchMiniToolbar1.UpdateToolbar(eclipseImageBrowser1.PointToScreen(e.Location));
				batchMiniToolbar1.ShowToolbar();
			}
			toolTipController1.HideHint();
		}
		#endregion

		/// <summary>
		/// Selects each named document's group in list order, inside one suspend/resume pair so the
		/// view repaints once.
		/// </summary>
		public void SelectDocuments(IList<string> iList)
		{
			eclipseImageBrowser1.SuspendCustomDrawing();
			for (int j = 0; j < iList.Count; j++)
			{
				eclipseImageBrowser1.SelectGroup(new GroupId(iList[j]));
			}
			eclipseImageBrowser1.ResumeCustomDrawing(true);
		}

		/// <summary>
		/// Deselects each named group, with a single repaint at the end.
		/// </summary>
		public void DeselectDocuments(IList<string> iList)
		{
			eclipseImageBrowser1.SuspendCustomDrawing();
			for (int j = 0; j < iList.Count; j++)
			{
				eclipseImageBrowser1.DeselectGroup(new GroupId(iList[j]));
			}
			eclipseImageBrowser1.ResumeCustomDrawing(true);
		}

		/// <summary>
		/// Changes no Marked flag. It reads each named group's current Marked value and pushes it
		/// to the browser as MarkGroup or UnmarkGroup, so the caller sets Group.Marked first and
		/// then calls this to redraw.
		/// </summary>
		public void MarkDocuments(IList<string> documentNumbers)
		{
			var groupList = GetGroups(documentNumbers);
			eclipseImageBrowser1.SuspendCustomDrawing();
			foreach (Group groupView in groupList)
			{
				if (groupView.Marked)
				{
					eclipseImageBrowser1.MarkGroup(groupView.Id);
				}
				else
				{
					eclipseImageBrowser1.UnmarkGroup(groupView.Id);
				}
			}
			eclipseImageBrowser1.ResumeCustomDrawing(true);
		}

		/// <summary>
		/// Looks up each name with a new GroupId and keeps the browser's result, in the order of
		/// the input list.
		/// </summary>
		private List<Group> GetGroups(IList<string> documentNames)
		{
			var items = new List<Group>();

			foreach (string docName in documentNames)
			{
				items.Add(eclipseImageBrowser1.GetGroup(new GroupId(docName)));
			}
			return items;
		}

		/// <summary>
		/// Walks the browser's groups by index from 0 to GroupCount - 1 and casts each one to
		/// Group.
		/// </summary>
		public List<Group> GetGroups()
		{
			var items = new List<Group>();

			for (var i = 0; i < eclipseImageBrowser1.GroupCount; ++i)
			{
				items.Add((Group)eclipseImageBrowser1.GetGroupAt(i));
			}
			return items;
		}

		public void MarkPages(IDictionary<string, List<int>> pages)
		{
			MarkPages(pages, true);
		}

		public void UnmarkPages(IDictionary<string, List<int>> pages)
		{
			MarkPages(pages, false);
		}

		/// <summary>
		/// Writes the flag onto the item itself and then tells the browser to mark or unmark it, so
		/// the item and the view agree. Pages are addressed with sheet number 0, and a page whose
		/// item lookup returns null is skipped.
		/// </summary>
		private void MarkPages(IDictionary<string, List<int>> pages, bool marked)
		{
			// Suspend custom drawing to make the whole operation a bit faster
			eclipseImageBrowser1.SuspendCustomDrawing();
			foreach (var docNum_PageNumsList in pages)
			{
				foreach (var pageNum in docNum_PageNumsList.Value)
				{
					var docGroup = eclipseImageBrowser1.GetGroup(new GroupId(docNum_PageNumsList.Key));
					var item = docGroup != null ? docGroup.GetItem(new ItemId(pageNum, 0)) : null;
					if (item != null)
					{
						item.Marked = marked;
						if (item.Marked)
						{
							eclipseImageBrowser1.MarkItem(new GroupId(docNum_PageNumsList.Key), new ItemId(pageNum, 0));
						}
						else
						{
							eclipseImageBrowser1.UnmarkItem(new GroupId(docNum_PageNumsList.Key), new ItemId(pageNum, 0));
						}
					}
				}
			}
			eclipseImageBrowser1.ResumeCustomDrawing(true);
		}

		public void AddGroup(Group group)
		{
			eclipseImageBrowser1.AddGroup(group);
		}

		public void AddItemToGroup(GroupId gId, Item item, int p)
		{
			eclipseImageBrowser1.AddItemToGroup(gId, item, p);
		}

		/// <summary>
		/// Removes all the listed page numbers from the one group in a single browser call.
		/// </summary>
		public void RemoveItem(GroupId gId, List<int> pageNumbers)
		{
			eclipseImageBrowser1.RemoveItemsInGroup(gId, pageNumbers);
		}

		public void RefreshThumbnails()
		{
			eclipseImageBrowser1.RefreshThumbnails();
		}

		/// <summary>
		/// Pushes the item's name, description and image size ratio to the browser entry found by
		/// gId and the item's Id; no other item fields are sent.
		/// </summary>
		public void SetItemProperties(GroupId gId, Item item)
		{
			eclipseImageBrowser1.SetItemProperties(gId, item.Id, item.Name, item.Description, item.ImageSizeRatio);
		}

		/// <remarks>
		/// Clean up any resources being used.
		/// </remarks>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. The injected toolbars and tooltip
			// controller are not disposed by this class.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <remarks>
		/// Required method for Windows.Forms Class Composition Designer support.
		/// Do not modify the contents of this method with the code editor.
		/// </remarks>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchThumbnailViewerUI));
			this.eclipseImageBrowser1 = new EclipseImageBrowser();
			((System.ComponentModel.ISupportInitialize)(this.eclipseImageBrowser1)).BeginInit();
			this.eclipseImageBrowser1.SuspendLayout();
			this.SuspendLayout();
			// 
			// eclipseImageBrowser1
			// 
			this.eclipseImageBrowser1.ActiveItemOverlay = 6;
			this.eclipseImageBrowser1.AllowCollapsibleGroups = false;
			this.eclipseImageBrowser1.AllowDrop = true;
			this.eclipseImageBrowser1.AllowSelectGroup = true;
			this.eclipseImageBrowser1.AnimationTime = 100;
			this.eclipseImageBrowser1.AutoExpandGroups = false;
			this.eclipseImageBrowser1.CancelActionKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.CancelActionKey")));
			this.eclipseImageBrowser1.ControlPadding = new System.Windows.Forms.Padding(0);
			this.eclipseImageBrowser1.Controls.Add(this.vScrollBar1 as System.Windows.Forms.Control);
			this.eclipseImageBrowser1.CursorDragDrop = System.Windows.Forms.Cursors.Hand;
			this.eclipseImageBrowser1.CursorDropInvalid = System.Windows.Forms.Cursors.No;
			this.eclipseImageBrowser1.CursorSelect = System.Windows.Forms.Cursors.Default;
			this.eclipseImageBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.eclipseImageBrowser1.GroupCaptionFont = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
			this.eclipseImageBrowser1.GroupCaptionHeight = 20;
			this.eclipseImageBrowser1.GroupCaptionLengthThreshold = 100;
			this.eclipseImageBrowser1.GroupPadding = new System.Windows.Forms.Padding(30, 10, 30, 10);
			this.eclipseImageBrowser1.GroupSeparatorSize = new System.Drawing.Size(5, 5);
			this.eclipseImageBrowser1.HoverTime = 750;
			this.eclipseImageBrowser1.ItemCaptionFont = new System.Drawing.Font("Arial", 8F);
			this.eclipseImageBrowser1.ItemCaptionHeight = 20;
			this.eclipseImageBrowser1.ItemSeparatorSize = new System.Drawing.Size(35, 10);
			this.eclipseImageBrowser1.ItemSize = 192;
			this.eclipseImageBrowser1.LinkedItemSeparatorWidth = 15;
			this.eclipseImageBrowser1.Location = new System.Drawing.Point(0, 0);
			this.eclipseImageBrowser1.Name = "eclipseImageBrowser1";
			this.eclipseImageBrowser1.PackedGroupLayout = false;
			this.eclipseImageBrowser1.RequestCopyKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.RequestCopyKey")));
			this.eclipseImageBrowser1.RequestCutKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.RequestCutKey")));
			this.eclipseImageBrowser1.RequestDeleteSelectionKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.RequestDeleteSelectionKey")));
			this.eclipseImageBrowser1.RequestMoveToNextItemKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.RequestMoveToNextItemKey")));
			this.eclipseImageBrowser1.RequestMoveToPreviousItemKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.RequestMoveToPreviousItemKey")));
			this.eclipseImageBrowser1.RequestPasteKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.RequestPasteKey")));
			this.eclipseImageBrowser1.RequestRefreshThumbnailsKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.RequestRefreshThumbnailsKey")));
			this.eclipseImageBrowser1.RequestSelectAllKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.RequestSelectAllKey")));
			this.eclipseImageBrowser1.ScrollPageDownKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollPageDownKey")));
			this.eclipseImageBrowser1.ScrollPageUpKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollPageUpKey")));
			this.eclipseImageBrowser1.ScrollToBottomKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollToBottomKey")));
			this.eclipseImageBrowser1.ScrollToBottomOfGroupKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollToBottomOfGroupKey")));
			this.eclipseImageBrowser1.ScrollToNextGroupKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollToNextGroupKey")));
			this.eclipseImageBrowser1.ScrollToNextRowKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollToNextRowKey")));
			this.eclipseImageBrowser1.ScrollToPreviousGroupKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollToPreviousGroupKey")));
			this.eclipseImageBrowser1.ScrollToPreviousRowKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollToPreviousRowKey")));
			this.eclipseImageBrowser1.ScrollToTopKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollToTopKey")));
			this.eclipseImageBrowser1.ScrollToTopOfGroupKey = ((System.Collections.Generic.List<System.Windows.Forms.Keys>)(resources.GetObject("eclipseImageBrowser1.ScrollToTopOfGroupKey")));
			this.eclipseImageBrowser1.SelectedGroupCaptionFontColor = System.Drawing.Color.Empty;
			this.eclipseImageBrowser1.SelectedGroupHeadingBkgrColor = System.Drawing.Color.Empty;
			this.eclipseImageBrowser1.SelectedGroupHeadingBkgrColorGradient = System.Drawing.Color.Empty;
			this.eclipseImageBrowser1.SelectionMarkColor = System.Drawing.Color.Empty;
			this.eclipseImageBrowser1.ShadowDepth = 2;
			this.eclipseImageBrowser1.ShakeOffset = 15;
			this.eclipseImageBrowser1.ShakeStep = 5;
			this.eclipseImageBrowser1.Size = new System.Drawing.Size(640, 480);
			this.eclipseImageBrowser1.TabIndex = 0;
			this.eclipseImageBrowser1.Text = "eclipseImageBrowser1";
			this.eclipseImageBrowser1.VScrollPropertiesChanged += new System.EventHandler<WelraNia.UI.Common.BatchViewer.SimpleScrollEventArgs>(this.eclipseImageBrowser1_VScrollPropertiesChanged);
			this.eclipseImageBrowser1.ItemContextToolbarRequested += new System.EventHandler<WelraNia.UI.Common.BatchViewer.MouseEventWithItemArgs>(this.eclipseImageBrowser1_ItemContextToolbarRequested);
			this.eclipseImageBrowser1.GroupContextToolbarRequested += new System.EventHandler<WelraNia.UI.Common.BatchViewer.MouseEventWithItemPositionArgs>(this.eclipseImageBrowser1_GroupContextToolbarRequested);
			this.eclipseImageBrowser1.BrowserContextToolbarRequested += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.eclipseImageBrowser1_BrowserContextToolbarRequested);
			this.eclipseImageBrowser1.ItemHovering += new System.EventHandler<WelraNia.UI.Common.BatchViewer.MouseEventWithItemArgs>(this.eclipseImageBrowser1_ItemHovering);
			this.eclipseImageBrowser1.ResetHovering += new System.EventHandler(this.eclipseImageBrowser1_ResetHovering);
			this.eclipseImageBrowser1.MouseLeave += new System.EventHandler(this.eclipseImageBrowser1_MouseLeave);
			this.eclipseImageBrowser1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.eclipseImageBrowser1_MouseMove);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar1.Location = new System.Drawing.Point(623, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 480);
			this.vScrollBar1.TabIndex = 0;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// BatchThumbnailViewerUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(198, 219, 247);
			this.Controls.Add(this.eclipseImageBrowser1);
			this.Name = "BatchThumbnailViewerUI";
			this.Size = new System.Drawing.Size(640, 480);
			((System.ComponentModel.ISupportInitialize)(this.eclipseImageBrowser1)).EndInit();
			this.eclipseImageBrowser1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Components

		/// <summary>
		/// Assigned by Initialize. The toolbars may be null, and every use checks for that; the
		/// tooltip controller is called without a check and must be set.
		/// </summary>
		public IPageMiniToolbar pageMiniToolbar1;
		public IDocumentMiniToolbar documentMiniToolbar1;
		public IBatchMiniToolbar batchMiniToolbar1;
		public IToolTipController toolTipController1;

		#endregion

		#region Variables

		/// <remarks>
		/// Required for Windows.Forms Class Composition Designer support
		/// </remarks>
		private IContainer components;

		/// <summary>
		/// Created in InitializeComponent, so it is null until Initialize runs.
		/// </summary>
		public EclipseImageBrowser eclipseImageBrowser1;
		/// <summary>
		/// Supplied by Initialize and added as a child of the browser; its value and range are kept
		/// in step with the browser's scroll state.
		/// </summary>
		public IVScrollBar vScrollBar1;

		#endregion
	}
}
