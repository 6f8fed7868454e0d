/*
 * Lays out, paints and scrolls a list of groups of thumbnail items inside one owner-drawn control,
 * and turns mouse, wheel and keyboard input into requests raised as events. All group and item
 * Bounds are in full-client coordinates computed by PerformCustomLayout; drawing and hit testing
 * convert between those and client coordinates through AutoScrollPosition, which is zero or
 * negative. Mouse handling does not change selection itself: it raises ItemsSelectionRequested and
 * similar events, and the host applies the change through the public SelectItem, SelectGroup and
 * related commands. Each of those commands re-posts itself to the UI thread when called from
 * another thread. The two timers are created in BeginInit and wired in EndInit; the animation
 * timer drives the drag shake offsets, edge auto-scrolling and repeated repaints. Derived classes
 * supply the thumbnails by overriding GetBitmap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using WelraNia.UI.Common.BatchViewer.Properties;

namespace WelraNia.UI.Common.BatchViewer
{
	#region Delagates and Event Argumentss

	/// <summary>
	/// The constructor is protected, so the control is only created through a derived class.
	/// BeginInit must run before the control receives mouse, focus or visibility events, because
	/// those paths use m_hoverTimer and m_animationTimer without checking them for null.
	/// </summary>
	public class ImageBrowser: ScrollableControl, ISupportInitialize
	{
		#region Numeric properties

		/// <summary>
		/// Side, in pixels, of the square cell each thumbnail is fitted into; it also sets the row
		/// pitch, several scroll steps and the drop-mark size. Values of zero or less are ignored.
		/// The setter neither marks groups Dirty nor lays out, so a new size reaches only groups
		/// that PerformGroupLayout later recomputes.
		/// </summary>
		[Category("Layout")]
		public int ItemSize
		{
			get { return m_itemSize; }
			set { if (value > 0) m_itemSize = value; }
		}

		/// <summary>
		/// Width is the horizontal gap between items in a row and Height the extra vertical gap
		/// between rows; a value with either dimension zero or negative is rejected whole.
		/// </summary>
		[Category("Layout")]
		public Size ItemSeparatorSize
		{
			get { return m_itemSeparatorSize; }
			set { if (value.Width > 0 && value.Height > 0) m_itemSeparatorSize = value; }
		}

		/// <summary>
		/// Gap used instead of ItemSeparatorSize.Width before an item whose Linked flag is set, so
		/// chained items sit closer; zero is allowed here. With the defaults both are 10 and linked
		/// items are spaced like any others; with a value of 2, each linked item moves 8 pixels
		/// left.
		/// </summary>
		[Category("Layout")]
		public int LinkedItemSeparatorWidth
		{
			get { return m_linkedItemSeparatorWidth; }
			set { if (value >= 0) m_linkedItemSeparatorWidth = value; }
		}

		/// <summary>
		/// Height of the caption strip under each thumbnail; it is added to every row's height and
		/// to the placeholder height of empty or collapsed groups.
		/// </summary>
		[Category("Layout")]
		public int ItemCaptionHeight
		{
			get { return m_itemCaptionHeight; }
			set { if (value > 0) m_itemCaptionHeight = value; }
		}

		/// <summary>
		/// Margin by which the dashed active-item frame sits outside the item; DrawItem also widens
		/// its visibility test by this amount, so a frame that only reaches into view is still
		/// drawn.
		/// </summary>
		[Category("Layout")]
		public int ActiveItemOverlay
		{
			get { return m_activeItemOverlay; }
			set { if (value > 0) m_activeItemOverlay = value; }
		}

		/// <summary>
		/// Offset of the shadow lines drawn below and right of each thumbnail; the shadow pen is
		/// made depth+2 pixels wide. The pen is built once in InitDrawings, so a change shows only
		/// after ResetDrawings.
		/// </summary>
		[Category("Layout")]
		public int ShadowDepth
		{
			get { return m_shadowDepth; }
			set { if (value > 0) m_shadowDepth = value; }
		}

		/// <summary>
		/// Gaps between neighbouring groups (Width) and between group rows (Height); the
		/// scroll-to-group commands also use them as the margin left above and to the left of the
		/// target group.
		/// </summary>
		[Category("Layout")]
		public Size GroupSeparatorSize
		{
			get { return m_groupSeparatorSize; }
			set { if (value.Width > 0 && value.Height > 0) m_groupSeparatorSize = value; }
		}

		/// <summary>
		/// Height of the title strip at the top of each group; double clicks, hover and drop tests
		/// inside this strip are treated as being on the title.
		/// </summary>
		[Category("Layout")]
		public int GroupCaptionHeight
		{
			get { return m_groupCaptionHeight; }
			set { if (value > 0) m_groupCaptionHeight = value; }
		}

		/// <summary>
		/// When false, double clicking a title does not toggle the group, CollapseAllGroups and
		/// ExpandAllGroups do nothing, and drags never auto-expand groups.
		/// </summary>
		[Category("Layout")]
		public bool AllowCollapsibleGroups
		{
			get { return m_allowCollapsibleGroups; }
			set { m_allowCollapsibleGroups = value; }
		}

		/// <summary>
		/// Takes effect only with AllowCollapsibleGroups also true: a collapsed group that becomes
		/// a valid drop target while dragging is then expanded and the layout redone.
		/// </summary>
		[Category("Layout")]
		public bool AutoExpandGroups
		{
			get { return m_autoExpandGroups; }
			set { m_autoExpandGroups = value; }
		}

		/// <summary>
		/// SelectGroup(Group, ...) returns at once while this is false, so clicks never request
		/// group selection. Setting SingleDocument overwrites this value with its inverse.
		/// </summary>
		[Category("Layout")]
		public bool AllowSelectGroup
		{
			get { return m_allowSelectGroup; }
			set { m_allowSelectGroup = value; }
		}

		/// <summary>
		/// In packed mode groups flow side by side while the next one fits the client width;
		/// otherwise each group gets its own row, stretched to full width. Packed mode with
		/// ItemSize below GroupCaptionLengthThreshold also makes captions show BriefName instead of
		/// Name.
		/// </summary>
		[Category("Layout")]
		public bool PackedGroupLayout
		{
			get { return m_packedGroupLayout; }
			set { m_packedGroupLayout = value; }
		}

		[Category("Layout")]
		public Padding ControlPadding
		{
			get { return m_controlPadding; }
			set { m_controlPadding = value; }
		}

		[Category("Layout")]
		public Padding GroupPadding
		{
			get { return m_groupPadding; }
			set { m_groupPadding = value; }
		}

		/// <summary>
		/// Compared with ItemSize, not with caption text length: with the defaults 100 &lt; 200, so
		/// packed layouts show BriefName; raising ItemSize to 200 switches captions to Name.
		/// </summary>
		[Category("Layout")]
		public int GroupCaptionLengthThreshold
		{
			get { return m_groupCaptionLengthThreshold; }
			set { if (value > 0) m_groupCaptionLengthThreshold = value; }
		}

		// Set the minimum size of the control in order to have a scrollbar
		protected new Size AutoScrollMinSize 
		{
			// Holds the full size of the laid-out content, set by PerformCustomLayout. Hiding the
			// base property keeps the extent in this control's own field instead of the base
			// scrolling logic.
			get { return m_autoScrollMinSize; }
			set
			{
				Size oldSize = m_autoScrollMinSize;
				m_autoScrollMinSize = value;
				// Notify only on a real change, so relayouts that leave the content size alone
				// raise no VScrollPropertiesChanged.
				if (oldSize.Equals(m_autoScrollMinSize)) return;
				RaiseScrollEvents();
			}
		}

		protected new Point AutoScrollPosition 
		{
			// Offset added to full-client coordinates to get client coordinates; both components
			// stay between (client size minus content size) and zero.
			get { return m_autoScrollPosition; }
			set
			{
				// The lower bound is applied first, then zero. Example: content height 1000 in a
				// 400 pixel client allows Y from -600 to 0; with content 300 the lower bound is
				// +100, so the later check forces Y back to 0 and nothing scrolls.
				Point tempPos = value;
				if (tempPos.X < -m_autoScrollMinSize.Width + ClientSize.Width)
					tempPos.X = -m_autoScrollMinSize.Width + ClientSize.Width;
				if (tempPos.Y < -m_autoScrollMinSize.Height + ClientSize.Height) 
					tempPos.Y = -m_autoScrollMinSize.Height + ClientSize.Height;
				if (tempPos.X > 0) tempPos.X = 0;
				if (tempPos.Y > 0) tempPos.Y = 0;
				if (tempPos.Equals(m_autoScrollPosition)) return;
				m_autoScrollPosition = tempPos;
				RaiseScrollEvents();
				// The content moved under a stationary pointer, so the pointer position in
				// full-client coordinates is recomputed; without this the lasso and dragged ghosts
				// would lag behind auto-scrolling.
				m_mouseActionEnd = PointToFullClient(PointToClient(MousePosition));
			}
		}

		/// <summary>
		/// Percentage of the content width scrolled past. Because the offset stops at client minus
		/// content size, the maximum is below 100: content 1000 pixels wide in a 400 pixel client
		/// peaks at 60. Returns 0 when there is no content.
		/// </summary>
		[Browsable(false)]
		public double HorizontalScrollPosition
		{
			get
			{
				if (m_autoScrollMinSize.Width == 0) return 0;
				else return -100.0 * m_autoScrollPosition.X / m_autoScrollMinSize.Width;
			}
		}

		/// <summary>
		/// Same calculation vertically; for example an offset of -250 on 1000 pixels of content
		/// gives 25.
		/// </summary>
		[Browsable(false)]
		public double VerticalScrollPosition
		{
			get
			{
				if (m_autoScrollMinSize.Height == 0) return 0;
				else return -100.0 * m_autoScrollPosition.Y / m_autoScrollMinSize.Height;
			}
		}

		#endregion

		#region Behavioral properties

		/// <summary>
		/// Checked only when a left-button move would start a drag; turning it off leaves lasso
		/// selection from empty space untouched.
		/// </summary>
		[Category("Behavior")]
		public bool AllowDragDrop
		{
			get { return m_allowDragDrop; }
			set { m_allowDragDrop = value; }
		}

		/// <summary>
		/// Target horizontal displacement for items opening a gap at the drop point;
		/// PerformAnimations moves each shaking item toward +ShakeOffset, -ShakeOffset or 0 by
		/// ShakeStep per tick.
		/// </summary>
		[Category("Behavior"), Description("The offset value of which the items will 'shake' during drag-drop operations")]
		public int ShakeOffset
		{
			get { return m_shakeOffset; }
			set { if (value > 0) m_shakeOffset = value; }
		}

		/// <summary>
		/// Accepted only when smaller than the current ShakeOffset, so set ShakeOffset first when
		/// raising both. With 15 and 5 an item reaches its target in three animation ticks.
		/// </summary>
		[Category("Behavior"), Description("The step of which the items will 'shake' during drag-drop operations")]
		public int ShakeStep
		{
			get { return m_shakeStep; }
			set { if (value > 0 && value < m_shakeOffset) m_shakeStep = value; }
		}

		/// <summary>
		/// Copied into the hover timer only in EndInit; later changes do not reach the running
		/// timer.
		/// </summary>
		[Category("Behavior"), Description("The time, in milliseconds, that the mouse pointer has to stay in the hover rectangle before a mouse hover message is generated")]
		public int HoverTime
		{
			get { return m_HoverTime; }
			set { if (value > 0) m_HoverTime = value; }
		}

		/// <summary>
		/// Like HoverTime, read only in EndInit, when the animation timer interval is set.
		/// </summary>
		[Category("Behavior"), Description("The time between animation steps. Shorter delay means smoother movement but higher CPU usage")]
		public int AnimationTime
		{
			get { return m_AnimationTime; }
			set { if (value > 0) m_AnimationTime = value; }
		}

		/// <summary>
		/// Each of these key-list properties is a view onto m_shortcuts: the getter builds a new
		/// list, so editing the returned list changes nothing, and the setter replaces all keys of
		/// that action through Assign, which skips keys already bound to another action.
		/// </summary>
		[Category("Behavior")]
		public List<Keys> CancelActionKey
		{
			get { return ShortcutsOf(Action.CancelMouseAction); }
			set { Assign(value, Action.CancelMouseAction); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollToTopKey
		{
			get { return ShortcutsOf(Action.ScrollToTop); }
			set { Assign(value, Action.ScrollToTop); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollToBottomKey
		{
			get { return ShortcutsOf(Action.ScrollToBottom); }
			set { Assign(value, Action.ScrollToBottom); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollToTopOfGroupKey
		{
			get { return ShortcutsOf(Action.ScrollToTopOfGroup); }
			set { Assign(value, Action.ScrollToTopOfGroup); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollToBottomOfGroupKey
		{
			get { return ShortcutsOf(Action.ScrollToBottomOfGroup); }
			set { Assign(value, Action.ScrollToBottomOfGroup); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollToPreviousGroupKey
		{
			get { return ShortcutsOf(Action.ScrollToPreviousGroup); }
			set { Assign(value, Action.ScrollToPreviousGroup); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollToNextGroupKey
		{
			get { return ShortcutsOf(Action.ScrollToNextGroup); }
			set { Assign(value, Action.ScrollToNextGroup); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollToPreviousRowKey
		{
			get { return ShortcutsOf(Action.ScrollOneRowUp); }
			set { Assign(value, Action.ScrollOneRowUp); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollToNextRowKey
		{
			get { return ShortcutsOf(Action.ScrollOneRowDown); }
			set { Assign(value, Action.ScrollOneRowDown); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollPageUpKey
		{
			get { return ShortcutsOf(Action.ScrollOneScreenPageUp); }
			set { Assign(value, Action.ScrollOneScreenPageUp); }
		}

		[Category("Behavior")]
		public List<Keys> ScrollPageDownKey
		{
			get { return ShortcutsOf(Action.ScrollOneScreenPageDown); }
			set { Assign(value, Action.ScrollOneScreenPageDown); }
		}

		/// <summary>
		/// Actions named Request... are not carried out here; ProcessCmdKey only forwards them
		/// through KeyboardActionRequested.
		/// </summary>
		[Category("Behavior")]
		public List<Keys> RequestMoveToPreviousItemKey
		{
			get { return ShortcutsOf(Action.RequestMoveToPreviousItem); }
			set { Assign(value, Action.RequestMoveToPreviousItem); }
		}

		[Category("Behavior")]
		public List<Keys> RequestMoveToNextItemKey
		{
			get { return ShortcutsOf(Action.RequestMoveToNextItem); }
			set { Assign(value, Action.RequestMoveToNextItem); }
		}

		[Category("Behavior")]
		public List<Keys> RequestSelectAllKey
		{
			get { return ShortcutsOf(Action.RequestSelectAll); }
			set { Assign(value, Action.RequestSelectAll); }
		}

		[Category("Behavior")]
		public List<Keys> RequestDeleteSelectionKey
		{
			get { return ShortcutsOf(Action.RequestDeleteSelection); }
			set { Assign(value, Action.RequestDeleteSelection); }
		}

		[Category("Behavior")]
		public List<Keys> RequestRefreshThumbnailsKey
		{
			get { return ShortcutsOf(Action.RequestRefreshThumbnails); }
			set { Assign(value, Action.RequestRefreshThumbnails); }
		}

		[Category("Behavior")]
		public List<Keys> RequestCopyKey
		{
			get { return ShortcutsOf(Action.RequestCopy); }
			set { Assign(value, Action.RequestCopy); }
		}

		[Category("Behavior")]
		public List<Keys> RequestCutKey
		{
			get { return ShortcutsOf(Action.RequestCut); }
			set { Assign(value, Action.RequestCut); }
		}

		[Category("Behavior")]
		public List<Keys> RequestPasteKey
		{
			get { return ShortcutsOf(Action.RequestPaste); }
			set { Assign(value, Action.RequestPaste); }
		}

		[Category("Behavior")]
		public List<Keys> SwapFrontAndBackSideKey
		{
			get { return ShortcutsOf(Action.SwapFrontAndBackSide); }
			set { Assign(value, Action.SwapFrontAndBackSide); }
		}

		/// <summary>
		/// Drawn by TextRenderer on one line with an end ellipsis, vertically centred and starting
		/// 5 pixels in from the caption's left edge.
		/// </summary>
		[Category("Appearance")]
		public Font GroupCaptionFont
		{
			get { return m_groupCaptionFont; }
			set { m_groupCaptionFont = value; }
		}

		[Category("Appearance")]
		public Color GroupCaptionFontColor
		{
			get { return m_groupCaptionFontColor; }
			set { m_groupCaptionFontColor = value; }
		}

		[Category("Appearance")]
		public Color SelectedGroupCaptionFontColor
		{
			get { return m_selectedGroupCaptionFontColor; }
			set { m_selectedGroupCaptionFontColor = value; }
		}

		[Category("Appearance")]
		public Font ItemCaptionFont
		{
			get { return m_itemCaptionFont; }
			set { m_itemCaptionFont = value; }
		}

		[Category("Appearance")]
		public Color ItemCaptionFontColor
		{
			get { return m_itemCaptionFontColor; }
			set { m_itemCaptionFontColor = value; }
		}

		/// <summary>
		/// Caption colour for items of the active group; items of other groups use
		/// ItemCaptionFontColor.
		/// </summary>
		[Category("Appearance")]
		public Color ItemCaptionFontColorInActiveGroup
		{
			get { return m_itemCaptionFontColorInActiveGroup; }
			set { m_itemCaptionFontColorInActiveGroup = value; }
		}

		/// <summary>
		/// Fill for group bodies. The solid brush for non-active groups is created once in
		/// InitDrawings, so a change shows after ResetDrawings, while the active-group and hatch
		/// brushes read the colour on each paint.
		/// </summary>
		[Category("Appearance")]
		public Color GroupBkgrColor
		{
			get { return m_groupBkgrColor; }
			set { m_groupBkgrColor = value; }
		}

		[Category("Appearance")]
		public Color ActiveGroupBkgrColor
		{
			get { return m_activeGroupBkgrColor; }
			set { m_activeGroupBkgrColor = value; }
		}

		/// <summary>
		/// Colour of the 4 pixel selection frame around selected groups and items and of the drop
		/// mark; the pen is built once, so changes need ResetDrawings.
		/// </summary>
		[Category("Appearance")]
		public Color SelectionMarkColor
		{
			get { return m_selectionMarkColor; }
			set { m_selectionMarkColor = value; }
		}

		[Category("Appearance")]
		public Color ItemBoundsColor
		{
			get { return m_itemBoundsColor; }
			set { m_itemBoundsColor = value; }
		}

		[Category("Appearance")]
		public Color ItemShadowColor
		{
			get { return m_itemShadowColor; }
			set { m_itemShadowColor = value; }
		}

		[Category("Appearance")]
		public Color GroupHeadingBkgrColor
		{
			get { return m_groupHeadingBkgrColorGradient; }
			set { m_groupHeadingBkgrColorGradient = value; }
		}

		[Category("Appearance")]
		public Color GroupHeadingBkgrColorGradient
		{
			get { return m_groupHeadingBkgrColor; }
			set { m_groupHeadingBkgrColor = value; }
		}

		[Category("Appearance")]
		public Color SelectedGroupHeadingBkgrColor
		{
			get { return m_selectedGroupHeadingBkgrColor; }
			set { m_selectedGroupHeadingBkgrColor = value; }
		}

		[Category("Appearance")]
		public Color SelectedGroupHeadingBkgrColorGradient
		{
			get { return m_selectedGroupHeadingBkgrColorGradient; }
			set { m_selectedGroupHeadingBkgrColorGradient = value; }
		}

		/// <summary>
		/// Single-document mode changes several paths: the group is drawn without the scroll offset
		/// while its items still scroll, the content height gets no extra row, right clicks within
		/// the caption height at the top are ignored, and Ctrl+wheel asks for zoom. The setter also
		/// sets AllowSelectGroup to the inverse, so configure AllowSelectGroup after
		/// SingleDocument.
		/// </summary>
		protected bool _singleDocument = false;
		[Browsable(false)]
		public bool SingleDocument
		{
			get { return _singleDocument; }
			set
			{
				_singleDocument = value;
				AllowSelectGroup = !_singleDocument;
			}
		}

		[Category("Appearance")]
		public Color LassoToolColor
		{
			get { return m_lassoToolColor; }
			set { m_lassoToolColor = value; }
		}

		[Category("Appearance"), Description("The normal mouse cursor to be shown to select groups/items")]
		public Cursor CursorSelect
		{
			get { return m_CursorSelect; }
			set { m_CursorSelect = value; }
		}

		[Category("Appearance"), Description("The mouse cursor to be shown when there are item(s) being dragged")]
		public Cursor CursorDragDrop
		{
			get { return m_CursorDragDrop; }
			set { m_CursorDragDrop = value; }
		}

		[Category("Appearance"), Description("The mouse cursor to be shown when the current drag-drop operation is invalid")]
		public Cursor CursorDropInvalid
		{
			get { return m_CursorDropInvalid; }
			set { m_CursorDropInvalid = value; }
		}

		/// <summary>
		/// Null when no group is active; the active group is set by SetActiveGroup and cleared when
		/// that group is removed or the control cleared.
		/// </summary>
		[Browsable(false)]
		public GroupId ActiveGroupId
		{
			get { return m_activeGroup == null ? null : m_activeGroup.Id; }
		}

		/// <summary>
		/// Null when no item is active; SetActiveItem looks the id up only inside the active group.
		/// </summary>
		[Browsable(false)]
		public ItemId ActiveItemId
		{
			get { return m_activeItem == null ? null : m_activeItem.Id; }
		}

		/// <summary>
		/// Snapshot in the order groups were selected, not their display order.
		/// </summary>
		[Browsable(false)]
		public List<GroupId> SelectedGroupIds
		{
			get
			{
				List<GroupId> result = new List<GroupId>(m_selectedGroups.Count);
				for (int i = 0; i < m_selectedGroups.Count; i++) result.Add(m_selectedGroups[i].Id);
				return result;
			}
		}

		/// <summary>
		/// Keyed by group id in GroupId sort order; within a group the ids follow the order the
		/// items were selected.
		/// </summary>
		[Browsable(false)]
		public SortedList<GroupId, List<ItemId>> SelectedItemIds
		{
			get
			{
				SortedList<GroupId, List<ItemId>> result = new SortedList<GroupId, List<ItemId>>();
				for (int i = 0; i < m_selectedItems.Count; i++)
				{
					if (!result.ContainsKey(m_selectedItems[i].Group.Id))
						result[m_selectedItems[i].Group.Id] = new List<ItemId>();
					result[m_selectedItems[i].Group.Id].Add(m_selectedItems[i].Id);
				}
				return result;
			}
		}

		/// <summary>
		/// An item counts as visible when any part of its bounds, shifted by the scroll offset,
		/// overlaps the client area; groups with no such item get no key.
		/// </summary>
		[Browsable(false)]
		public SortedList<GroupId, List<ItemId>> VisibleItemIds
		{
			get
			{
				SortedList<GroupId, List<ItemId>> result = new SortedList<GroupId, List<ItemId>>();
				for (int i = 0; i < m_groups.Count; i++)
				{
					Rectangle rG = m_groups[i].Bounds;
					rG.Offset(AutoScrollPosition);
					if (!rG.IntersectsWith(ClientRectangle)) continue;
					for (int j = 0; j < m_groups[i].Items.Count; j++)
					{
						Rectangle rI = m_groups[i].Items[j].Bounds;
						rI.Offset(AutoScrollPosition);
						if (rI.IntersectsWith(ClientRectangle))
						{
							if (!result.ContainsKey(m_groups[i].Id))
								result[m_groups[i].Id] = new List<ItemId>();
							result[m_groups[i].Id].Add(m_groups[i].Items[j].Id);
						}
					}
				}
				return result;
			}
		}

		[Browsable(false)]
		public int GroupCount
		{
			get { return m_groups.Count; }
		}

		#endregion
		#region Variables
		
		/// <summary>
		/// Pens and brushes are created lazily on the first paint; ResetDrawings disposes them and
		/// clears this flag so the next paint rebuilds them from the current colours.
		/// </summary>
		protected bool m_drawingInitialized = false;
		protected Brush m_controlBkgrBrush, m_groupBkgrBrush;
		protected Pen m_selectionMarkPen, m_insideSelectionMarkPen, m_itemBoundsPen, m_itemShadowPen;
		/// <summary>
		/// Set during a paint when some thumbnail is absent or smaller than ItemSize; while it is
		/// set, each animation tick repaints so thumbnails that arrive later appear.
		/// </summary>
		protected bool m_missingImage = false;
		protected bool m_suspendDrawing = false;	// indicates that custom drawing should be suspended
		/// <summary>
		/// While set, PerformCustomLayout returns at once. There is no nesting count, so one
		/// ResumeCustomLayout ends any number of suspends.
		/// </summary>
		protected bool m_suspendLayout = false;
		protected Timer m_animationTimer;
		protected Timer m_hoverTimer;

		protected List<Group> m_groups = new List<Group>();
		/// <summary>
		/// Items whose drawn offset is still travelling toward its target; entries leave the list
		/// once they come back to rest at zero. Each change to the list is made inside a lock on
		/// the list.
		/// </summary>
		protected List<Item> m_shakingItems = new List<Item>();
		protected List<Group> m_selectedGroups = new List<Group>();
		protected List<Item> m_selectedItems = new List<Item>();
		/// <summary>
		/// Hover target seen on the previous mouse move; a change of group, item or title state
		/// re-enables the hover timer.
		/// </summary>
		protected Group m_lastHoveredGroup;
		protected bool m_lastHoveredGroupTitle;
		protected Item m_lastHoveredItem;
		protected Item m_lastShakingItem;
		/// <summary>
		/// None, Selecting (a lasso started on empty space) or Dragging (moving the selection);
		/// CleanupMouseActions resets it to None.
		/// </summary>
		protected MouseAction m_currentMouseAction = MouseAction.None;
		/// <summary>
		/// Anchors for Shift-click ranges; setting an item anchor clears the group anchor and the
		/// other way round.
		/// </summary>
		protected Group m_lastSelectedGroup;
		protected Item m_lastSelectedItem;
		protected Group m_activeGroup;
		protected Item m_activeItem;
		/// <summary>
		/// Written from GetContinuousSelectionRange when a drag starts; the group index stays -1
		/// unless the selection is one unbroken run in one group, and LocateDropPoint uses it to
		/// reject drops that would not move anything.
		/// </summary>
		protected int m_continousGroupIdx = -1, m_continousStartIdx = -1, m_continousEndIdx = -1;
		/// <summary>
		/// True while a simulated click or drag runs, so real mouse messages arriving meanwhile are
		/// ignored by the On... overrides.
		/// </summary>
		protected bool m_mouseBypass = false;
		/// <summary>
		/// True when the last processed button event was an up. Two downs or two ups in a row make
		/// the handler first run the missing partner, so each down is matched by exactly one up.
		/// </summary>
		protected bool m_mouseBalance = true;
		/// <summary>
		/// Kept in full-client coordinates so they stay valid while scrolling; s_dummyPoint marks a
		/// point as unset.
		/// </summary>
		protected Point m_mouseActionStart = s_dummyPoint, m_mouseActionEnd = s_dummyPoint, m_droppingLocation = s_dummyPoint;
		/// <summary>
		/// Set from the pointer position while a lasso or drag runs and the pointer is outside the
		/// client area; each animation tick scrolls in this direction.
		/// </summary>
		protected DirectionHint m_autoScrollDirection = DirectionHint.None;
		/// <summary>
		/// Maps each key combination to one action; one action may own several keys.
		/// </summary>
		protected SortedList<Keys, Action> m_shortcuts = new SortedList<Keys, Action>();

		// Padding and separator
		protected Padding m_controlPadding = new Padding(20, 20, 20, 20);
		protected Padding m_groupPadding = new Padding(10, 10, 10, 10);
		protected int m_itemSize = 100;
		protected Size m_itemSeparatorSize = new Size(10, 10);
		protected int m_linkedItemSeparatorWidth = 10;
		protected int m_itemCaptionHeight = 20;
		protected int m_activeItemOverlay = 4;
		protected int m_shadowDepth = 2;
		protected int m_groupCaptionLengthThreshold = 200;
		protected Size m_autoScrollMinSize = Size.Empty;
		protected Point m_autoScrollPosition = Point.Empty;
		protected int m_shakeOffset = 15, m_shakeStep = 5;
		/// <summary>
		/// Copied into the timers only in EndInit.
		/// </summary>
		protected int m_HoverTime = 2000, m_AnimationTime = 100;
		protected Size m_groupSeparatorSize = new Size(20, 20);
		protected int m_groupCaptionHeight = 20;
		protected bool m_allowDragDrop = true;
		protected bool m_allowCollapsibleGroups = true;
		protected bool m_autoExpandGroups = false;
		protected bool m_allowSelectGroup = false;
		protected bool m_packedGroupLayout = true;

		// Fonts and colors
		protected Font m_groupCaptionFont = SystemFonts.CaptionFont;
		protected Color m_groupCaptionFontColor = SystemColors.ActiveCaptionText;
		protected Color m_selectedGroupCaptionFontColor = SystemColors.ActiveCaptionText;
		protected Font m_itemCaptionFont = SystemFonts.IconTitleFont;
		protected Color m_itemCaptionFontColor = SystemColors.ControlText;
		protected Color m_itemCaptionFontColorInActiveGroup = SystemColors.ControlText;
		protected Color m_groupBkgrColor = Color.CadetBlue;
		protected Color m_activeGroupBkgrColor = Color.CadetBlue;
		protected Color m_selectionMarkColor = Color.Blue;
		protected Color m_itemBoundsColor = SystemColors.ActiveBorder;
		protected Color m_itemShadowColor = SystemColors.ButtonShadow;
		protected Color m_groupHeadingBkgrColor = SystemColors.ActiveCaption;
		protected Color m_groupHeadingBkgrColorGradient = SystemColors.GradientActiveCaption;
		protected Color m_selectedGroupHeadingBkgrColor = Color.DarkViolet;
		protected Color m_selectedGroupHeadingBkgrColorGradient = Color.Violet;
		protected Color m_lassoToolColor = Color.Blue;
		protected Cursor m_CursorSelect = Cursors.Default;
		protected Cursor m_CursorDragDrop = Cursors.Hand;
		protected Cursor m_CursorDropInvalid = Cursors.No;
		/// <summary>
		/// Configured with s_transMatrix in InitDrawings; used for marked items and for the ghost
		/// copies drawn while dragging.
		/// </summary>
		private ImageAttributes m_ImgAttribs = new ImageAttributes();
		/// <summary>
		/// Sentinel far outside any layout coordinate, meaning no point; GetSelectionRectangle
		/// yields an empty rectangle while either end equals it.
		/// </summary>
		protected static readonly Point s_dummyPoint = new Point(-100000, -100000);
		/// <summary>
		/// Identity on the colour channels with a scaled alpha entry on the diagonal, so images
		/// drawn through it come out partly transparent.
		/// </summary>
		protected static readonly ColorMatrix s_transMatrix = new ColorMatrix(new float[][]
			{ new float[]{1, 0, 0, 0, 0},
			  new float[]{0, 1, 0, 0, 0},
			  new float[]{0, 0, 1, 0, 0},
			  new float[]{0, 0, 0, .55f, 0},
			  new float[]{0, 0, 0, 0, 1} }
		);

		#endregion

		/// <summary>
		/// Opaque means no background erase before OnPaint, which is why OnPaint fills every pixel
		/// itself; double buffering keeps that full repaint from flickering.
		/// </summary>
		protected ImageBrowser()
		{
			SetStyle(ControlStyles.UserPaint // Draw by the control itself
				| ControlStyles.Opaque // Opaque control
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.DoubleBuffer
				| ControlStyles.OptimizedDoubleBuffer,
				true);
		}

		#region Event invocators

		/// <summary>
		/// These delegate types let each public command re-post itself with its arguments through
		/// BeginInvoke when it is called from a non-UI thread.
		/// </summary>
		protected delegate void AddGroupMethodInvoker(Group group);

		protected delegate void AddItemToGroupMethodInvoker(GroupId gId, Item item, int index);

		protected delegate void SetActiveItemMethodInvoker(ItemId id, bool scrollTo);

		protected delegate void BooleanMethodInvoker(bool someValue);

		protected delegate void DoubleMethodInvoker(double someValue);

		protected delegate void GroupItemMethodInvoker(GroupId gId, ItemId iId);

		protected delegate void GroupItemMethodInvokerWithData(GroupId gId, ItemId iId, int index, bool linked);

		protected delegate void GroupItemsMethodInvoker(GroupId gId, SortedList<ItemId, ItemId> ids);

		protected delegate void GroupMethodInvoker(GroupId id);

		protected delegate void GroupsMethodInvoker(SortedList<GroupId, GroupId> ids);

		protected delegate void GroupPropertiesMethodInvoker(GroupId id, string name, string briefName, string desc);

		protected delegate void ItemMethodInvoker(ItemId id);

		protected delegate void IntMethodInvoker(int someValue);

		protected delegate void ItemPropertiesMethodInvoker(GroupId gId, ItemId iId, string name, string desc, double ratio);

		protected delegate void RemoveItemsMethodInvoker(GroupId gId, List<int> pageNumbers);

		/// <summary>
		/// Raised when one or more groups are requested to be selected
		/// </summary>
		public event System.EventHandler<GroupsEventArgs> GroupsSelectionRequested;

		/// <summary>
		/// Raised when one or more groups are requested to be deselected
		/// </summary>
		public event System.EventHandler<GroupsEventArgs> GroupsUnselectionRequested;

		/// <summary>
		/// Raised when one or more items are requested to be selected
		/// </summary>
		public event System.EventHandler<ItemsEventArgs> ItemsSelectionRequested;

		/// <summary>
		/// Raised when one or more items are requested to be deselected
		/// </summary>
		public event System.EventHandler<ItemsEventArgs> ItemsUnselectionRequested;

		/// <summary>
		/// Raised when an item is requested to have focus
		/// </summary>
		public event System.EventHandler<ItemEventArgs> FocusChangeRequested;

		/// <summary>
		/// Raised when one or more items are requested to be moved to a new location
		/// </summary>
		public event System.EventHandler<MouseEventWithItemPositionArgs> MoveSelectedItemsRequested;

		/// <summary>
		/// Raised when the browser background is requested for context menu
		/// </summary>
		public event System.EventHandler<MouseEventArgs> BrowserContextToolbarRequested;

		/// <summary>
		/// Raised when the group background is requested for context menu
		/// </summary>
		public event System.EventHandler<MouseEventWithItemPositionArgs> GroupContextToolbarRequested;
		
		/// <summary>
		/// Raised when an item is requested for context menu
		/// </summary>
		public event System.EventHandler<MouseEventWithItemArgs> ItemContextToolbarRequested;

		/// <summary>
		/// Raised when the mouse hover a group]
		/// </summary>
		public event System.EventHandler<MouseEventWithGroupPositionArgs> GroupHovering;

		/// <summary>
		/// Raised when the mouse hover an item]
		/// </summary>
		public event System.EventHandler<MouseEventWithItemArgs> ItemHovering;

		/// <summary>
		/// Raised when the mouse hover the control background]
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler BrowserHovering;

		/// <summary>
		/// Raised when mouse move to another part, reset hovering
		/// </summary>
		public event System.EventHandler ResetHovering;

		/// <summary>
		/// Raised when an item is double clicked
		/// </summary>
		public event System.EventHandler<ItemEventArgs> ItemDoubleClicked;

		/// <summary>
		/// Raised whenever the scroll properties have changed.
		/// </summary>
		public event System.EventHandler<SimpleScrollEventArgs> VScrollPropertiesChanged;

		/// <summary>
		/// Raise when there is action performed on the control
		/// </summary>
		public event System.EventHandler ProcessingMouseDown;

		/// <summary>
		/// Raised when a keyboard action is requested
		/// </summary>
		public event System.EventHandler<KeyboardActionEventArgs> KeyboardActionRequested;

		#endregion

		#region Overridden methods
        /// <summary>
        /// The timers stop first so no tick runs against disposed pens; ResetDrawings then releases
        /// the GDI objects.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (m_animationTimer != null) m_animationTimer.Stop();
			if (m_hoverTimer != null) m_hoverTimer.Stop();
			ResetDrawings();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Any key found in m_shortcuts is consumed by returning true, even for actions with no
		/// case below. Only unbound keys, and the cancel key while no mouse action runs, go on to
		/// base processing, so the cancel key still reaches the parent when nothing is in progress.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (m_shortcuts.ContainsKey(keyData))
			{
				Action action = m_shortcuts[keyData];
				switch (action)
				{
					case Action.CancelMouseAction:
						if (m_currentMouseAction == MouseAction.None) return base.ProcessCmdKey(ref msg, keyData);
						CleanupMouseActions(true);
						break;
					case Action.ScrollToTop:
						ScrollToTop();
						break;
					case Action.ScrollToBottom:
						ScrollToBottom();
						break;
					case Action.ScrollToTopOfGroup:
						ScrollToTopOfTopGroup();
						break;
					case Action.ScrollToBottomOfGroup:
						ScrollToBottomOfBottomGroup();
						break;
					case Action.ScrollToPreviousGroup:
						ScrollGroupUp();
						break;
					case Action.ScrollToNextGroup:
						ScrollGroupDown();
						break;
					case Action.ScrollOneScreenPageUp:
						ScrollPageUp();
						break;
					case Action.ScrollOneScreenPageDown:
						ScrollPageDown();
						break;
					case Action.ScrollOneRowUp:
						// With an active item, the row keys request a move to the item one row
						// away instead of scrolling; MoveToItemInNextRow needs both the active
						// item and the active group set.
						if (ActiveItemId == null) ScrollRowUp();
						else MoveToItemInNextRow(false);
						break;
					case Action.ScrollOneRowDown:
						if (ActiveItemId == null) ScrollRowDown();
						else MoveToItemInNextRow(true);
						break;
					// The control does nothing with these itself: they are forwarded through
					// KeyboardActionRequested, after which focus returns here.
					case Action.ZoomIn:
					case Action.ZoomIn_2:
					case Action.ZoomOut:
					case Action.ZoomOut_2:
					case Action.Help:
					case Action.RequestMoveToPreviousItem:
					case Action.RequestMoveToNextItem:
					case Action.RequestSelectAll:
					case Action.RequestDeleteSelection:
					case Action.RequestRefreshThumbnails:
					case Action.RequestCopy:
					case Action.RequestCut:
					case Action.RequestPaste:
						RaiseKeyboardActionRequest(action);
						break;
					case Action.PDFCompress:
					case Action.OCR:
					case Action.KeepAsImage:
					case Action.Reverse:
					case Action.RequestGotoDocument:
					case Action.RequestSwitchToBW:
					case Action.RequestSwitchToGrayscale:
					case Action.RequestSwitchToColor:
					case Action.RequestRotate180:
					case Action.RequestRotate180_2:
					case Action.RequestRotateLeft:
					case Action.RequestRotateRight:
					case Action.SwapFrontAndBackSide:
					case Action.RequestSave:
					case Action.RequestMoveNext:
					case Action.RequestMovePrevious:
					case Action.RequestMoveFirstPage:
					case Action.RequestMoveLastPage:
					case Action.RequestSetColorMode:
					case Action.RequestSetBWMode:
					case Action.RequestSetRequestBWMode:
					case Action.RequestSetAutoColorMode:
					case Action.RequestSetFlatbedMode:
					case Action.RequestSetADFMode:
					case Action.RequestSetOneSideMode:
					case Action.RequestSetBothSideMode:
					case Action.RequestSetOneSideMode2:
					case Action.RequestSetBothSideMode2:
					case Action.RequestSelectScanner:
					case Action.RequestSetNormalDetail:
					case Action.RequestSetHighDetail:
					case Action.RequestSetDraftDetail:
					case Action.RequestSetVeryHighDetail:
					case Action.RequestSetPDFType:
					case Action.RequestSetTIFFType:
					case Action.RequestSetAutoDeleteBlank:
						RaiseKeyboardActionRequest(action);
						break;
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Declaring bound keys as input keys keeps them, arrows included if bound, from being used
		/// for dialog navigation before the control sees them.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if (m_shortcuts.ContainsKey(keyData)) return true;
			return base.IsInputKey(keyData);
		}

		/// <summary>
		/// Only a left double click acts, and not while a simulated sequence runs.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			MouseEventArgs me = e as MouseEventArgs;
			if (!m_mouseBypass && me.Button == MouseButtons.Left) ProcessDoubleClick();
			base.OnDoubleClick(e);
		}

		/// <summary>
		/// Uses the current pointer position rather than the event's. A double click inside a
		/// group's title strip toggles Collapsed and lays out again when collapsing is allowed; one
		/// on a thumbnail raises ItemDoubleClicked with its ids.
		/// </summary>
		private void ProcessDoubleClick()
		{
			Point cP = PointToClient(MousePosition);
			Group aGroup;
			Item anItem;
			GetGroupAndItemAt(cP, out aGroup, out anItem, true);
			if (aGroup != null && m_allowCollapsibleGroups)
			{
				Rectangle titleRect = aGroup.Bounds;
				titleRect.Height = m_groupCaptionHeight;
				// Bounds are full-client and the pointer is client, so the title strip is shifted
				// by the scroll offset before the test.
				titleRect.Offset(AutoScrollPosition);
				if (titleRect.Contains(cP))
				{
					aGroup.Collapsed = !aGroup.Collapsed;
					PerformCustomLayout();
					Invalidate();
				}
			}
			if (anItem != null && ItemDoubleClicked != null)
				ItemDoubleClicked(this, new ItemEventArgs(anItem.Group.Id, anItem.Id));
		}

		/// <summary>
		/// ProcessingMouseDown fires for every press, even during simulated input.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (ProcessingMouseDown != null) ProcessingMouseDown(this, new EventArgs());
			if (!m_mouseBypass) ProcessMouseDown(e, ModifierKeys);
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Order matters: pair a missing up, take focus, drop any previous lasso or drag, stop
		/// hover. A press on empty space without Ctrl requests clearing the item selection and
		/// starts a lasso; a press on an item starts nothing yet, since a drag begins only in
		/// ProcessMouseMove after the pointer travels more than 10 pixels.
		/// </summary>
		protected void ProcessMouseDown(MouseEventArgs e, Keys keys)
		{
			if (!m_mouseBalance) ProcessMouseUp(e, keys);
			m_mouseBalance = false;
			if (!Focused) Focus();
			CleanupMouseActions(false);
			m_hoverTimer.Enabled = false;
			RaiseResetHovering();

			Group aGroup;
			Item anItem;
			GetGroupAndItemAt(e.Location, out aGroup, out anItem, true);
			if (anItem == null && (keys & Keys.Control) == 0) ClearItemSelection();
			if (anItem == null) m_currentMouseAction = MouseAction.Selecting;
			// Stored in full-client coordinates so the lasso corner stays on the content while it
			// scrolls.
			m_mouseActionStart = PointToFullClient(e.Location);
			// Capturing keeps move and up messages coming when the pointer leaves the control,
			// which drives edge auto-scrolling.
			Capture = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!m_mouseBypass) ProcessMouseUp(e, ModifierKeys);
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Hit testing comes first: with a lasso rectangle the group and item are only looked up,
		/// otherwise SetCurrentGroupAndItem also raises FocusChangeRequested. Then a lasso toggles
		/// the items inside it or treats the release as a group click, a drag drops, and a plain
		/// click on an item scrolls it into view and selects it. A right button then asks for a
		/// context toolbar, and the method ends in CleanupMouseActions.
		/// </summary>
		protected void ProcessMouseUp(MouseEventArgs e, Keys keys)
		{
			if (m_mouseBalance) ProcessMouseDown(e, keys);
			m_mouseBalance = true;

			Group aGroup;
			Item anItem;
			Rectangle selectRect = GetSelectionRectangle();
			// GetSelectionRectangle returns Empty unless both sides are non-zero, so this test
			// holds only for a real two-dimensional lasso.
			if (selectRect.Width > 0 || selectRect.Height > 0)
				GetGroupAndItemAt(e.Location, out aGroup, out anItem, true);
			else
				SetCurrentGroupAndItem(e, out aGroup, out anItem);

			if (m_currentMouseAction == MouseAction.Selecting)
			{
				if (selectRect.Width > 0 || selectRect.Height > 0) SelectItemsWithin(selectRect);
				else SelectGroup(aGroup, e.Button, keys);
				Invalidate();
			}
			else if (m_currentMouseAction == MouseAction.Dragging)
			{
				DropSelectedItemsAt(e);
				Cursor = m_CursorSelect;
				Invalidate();
			}
			else if (anItem != null)
			{
				Rectangle visibleRect = anItem.Bounds;
				// Widen by the separators so the gap around the clicked item comes into view too.
				visibleRect.Inflate(m_itemSeparatorSize);
				EnsureVisible(visibleRect, visibleRect.Size);
				SelectItem(anItem, e.Button, keys);
			}

			if (e.Button == MouseButtons.Right)
			{
				if (anItem != null)
				{
					Rectangle itemRect = anItem.Bounds;
					itemRect.Offset(AutoScrollPosition);
					// Halves are judged in client coordinates after shifting the item by the
					// scroll offset; a click at x 130 on an item spanning 100 to 200 falls on the
					// left half.
					bool onLeftHalf = e.Location.X < (itemRect.Left + itemRect.Right) / 2;
					bool onTopHalf = e.Location.Y < (itemRect.Top + itemRect.Bottom) / 2;
					RequestItemContextToolbar(new MouseEventWithItemArgs(e, aGroup, anItem, onLeftHalf, onTopHalf));
				}
				else if (SingleDocument)
				{
					// In single-document mode a right click within the caption height from the top
					// of the client area opens nothing.
					if (e.Y > m_groupCaptionHeight) RaiseGroupContextToolbar(e, aGroup, anItem);
				}
				else if (aGroup != null) RaiseGroupContextToolbar(e, aGroup, anItem);
				else RequestBrowserContextToolbar(e);
			}
			CleanupMouseActions(false);
		}

		/// <summary>
		/// The group and item passed in are replaced by the drop-point search. When an insertion
		/// point lies at the pointer, the adjacent chain is shaken to open a gap and the event
		/// carries that group, item and side; otherwise both are null and only the side flag is
		/// passed.
		/// </summary>
		private void RaiseGroupContextToolbar(MouseEventArgs e, Group aGroup, Item anItem)
		{
			bool dropBefore;
			LocateDropPoint(e.Location, out aGroup, out anItem, out dropBefore);
			bool shaken = false;
			// Shakes when the pointer is horizontally within the item, or beside it on the side
			// dropBefore names: left of the item with dropBefore true, or right of it with
			// dropBefore false.
			if (anItem != null && !(e.X > anItem.Bounds.Right && dropBefore) && (e.X >= anItem.Bounds.Left || dropBefore))
			{
				ShakeItem(anItem, dropBefore ? DirectionHint.Right : DirectionHint.Left);
				shaken = true;
			}
			RequestGroupContextToolbar(new MouseEventWithItemPositionArgs(e, shaken ? aGroup : null, shaken ? anItem : null, dropBefore));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!m_mouseBypass) ProcessMouseMove(e, ModifierKeys);
			base.OnMouseMove(e);
		}

		protected void ProcessMouseMove(MouseEventArgs e, Keys keys)
		{
			// The end point is tracked on every move, even without a button pressed, since the
			// drag threshold and the lasso both read it.
			m_mouseActionEnd = PointToFullClient(e.Location);
			Group aGroup;
			Item anItem;

			if (m_currentMouseAction != MouseAction.None)
			{
				Point cP = e.Location;
				// Vertical edges are tested first, so a pointer past a corner auto-scrolls only up
				// or down.
				if (cP.Y < 0) m_autoScrollDirection = DirectionHint.Up;
				else if (cP.Y > ClientSize.Height) m_autoScrollDirection = DirectionHint.Down;
				else if (cP.X < 0) m_autoScrollDirection = DirectionHint.Left;
				else if (cP.X > ClientSize.Width) m_autoScrollDirection = DirectionHint.Right;
				else m_autoScrollDirection = DirectionHint.None;
			}

			// While dragging, the cursor shows whether a valid drop point is under the pointer;
			// outside the client area or over an invalid spot the shaking items are told to
			// settle.
			if (m_currentMouseAction == MouseAction.Dragging)
			{
				if (ClientRectangle.Contains(e.Location) && ShakeItemUnderneath(e.Location))
				{
					Cursor = m_CursorDragDrop;
					return;
				}
				Cursor = m_CursorDropInvalid;
				StopShaking();
				return;
			}

			// A drag starts on a left-button move without Shift, more than 10 pixels from the
			// press, while nothing else runs and drag-drop is allowed. Selection is only requested
			// through events, so the drag starts only if m_selectedItems is non-empty once those
			// handlers have returned.
			if (m_allowDragDrop && m_currentMouseAction == MouseAction.None && e.Button == MouseButtons.Left
				&& (keys & Keys.Shift) == 0 && Distance(m_mouseActionStart, m_mouseActionEnd) > 10)
			{
				SetCurrentGroupAndItem(e, out aGroup, out anItem);
				// The pressed item is made part of the selection before dragging, and
				// ExtendItemSelection pulls in its linked neighbours so chains move whole.
				if (m_activeItem != null && !m_activeItem.Selected) SelectItem(m_activeItem, e.Button, keys);
				ExtendItemSelection();
				if (m_selectedItems.Count > 0)
				{
					// Group index -1 marks a selection that is not one unbroken run;
					// LocateDropPoint then skips its no-op check.
					if (!GetContinuousSelectionRange(out m_continousGroupIdx, out m_continousStartIdx, out m_continousEndIdx))
						m_continousGroupIdx = -1;
					m_droppingLocation = s_dummyPoint;
					m_currentMouseAction = MouseAction.Dragging;
				}
			}
			else if (m_currentMouseAction == MouseAction.None)
			{
				// Idle moves only track hover: when the item, group or title state under the
				// pointer changes, listeners are told to reset and the hover timer is enabled. The
				// tick disables it again, so hover fires at most once per target until the target
				// changes.
				GetGroupAndItemAt(e.Location, out aGroup, out anItem, true);
				bool onTitle;
				if (aGroup != null)
				{
					Rectangle titleRect = aGroup.Bounds;
					titleRect.Height = m_groupCaptionHeight;
					titleRect.Offset(m_autoScrollPosition);
					onTitle = titleRect.Contains(e.Location);
				}
				else onTitle = false;

				if (aGroup != m_lastHoveredGroup || anItem != m_lastHoveredItem || onTitle != m_lastHoveredGroupTitle)
				{
					RaiseResetHovering();
					m_hoverTimer.Enabled = true;
				}
				m_lastHoveredGroup = aGroup;
				m_lastHoveredItem = anItem;
				m_lastHoveredGroupTitle = onTitle;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (!m_mouseBypass) ProcessMouseLeave();
			base.OnMouseLeave(e);
		}

		protected void ProcessMouseLeave()
		{
			// Leaving the control cancels a pending hover.
			m_hoverTimer.Enabled = false;
		}

		/// <summary>
		/// One-shot handler: the timer is disabled first, and nothing fires during a lasso or drag.
		/// An item under the pointer wins over its group, a group reports whether the pointer is on
		/// its title, and empty space raises BrowserHovering.
		/// </summary>
		protected void HoverTimer_Tick(object sender, EventArgs e)
		{
			m_hoverTimer.Enabled = false;
			if (m_currentMouseAction != MouseAction.None) return;

			ResetMouseEventArgs();
			Point cP = PointToClient(MousePosition);
			Group aGroup;
			Item anItem;
			GetGroupAndItemAt(cP, out aGroup, out anItem, true);
			MouseEventArgs args = new MouseEventArgs(MouseButtons.None, 0, cP.X, cP.Y, 0);
			if (anItem != null)
			{
				RaiseItemHovering(new MouseEventWithItemArgs(args, aGroup, anItem));
				return;
			}
			if (aGroup != null)
			{
				Rectangle titleRect = aGroup.Bounds;
				titleRect.Height = m_groupCaptionHeight;
				titleRect.Offset(m_autoScrollPosition);
				RaiseGroupHovering(new MouseEventWithGroupPositionArgs(args, aGroup, titleRect.Contains(cP)));
				return;
			}
			RaiseBrowserHovering(args);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			// Any focus change abandons a running lasso or drag and repaints.
			CleanupMouseActions(true);
			base.OnLostFocus(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			CleanupMouseActions(true);
			base.OnGotFocus(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (!m_mouseBypass) ProcessMouseWheel(e);
			base.OnMouseWheel(e);
		}

		/// <summary>
		/// In single-document mode, Ctrl alone plus the wheel asks for zoom; every other wheel
		/// event scrolls by Delta pixels. One notch up (Delta 120) raises Y by 120, moving the view
		/// toward the top, and the setter clamps at either end.
		/// </summary>
		protected void ProcessMouseWheel(MouseEventArgs e)
		{
			m_hoverTimer.Enabled = false;
			RaiseResetHovering();
			if (SingleDocument && ModifierKeys == Keys.Control)
			{
				Action action = e.Delta < 0 ? Action.ZoomOut : Action.ZoomIn;
				RaiseKeyboardActionRequest(action);
			}
			else
			{
				AutoScrollPosition = new Point(AutoScrollPosition.X, AutoScrollPosition.Y + e.Delta);
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Nothing is drawn while drawing is suspended or the client area has zero size.
			if (m_suspendDrawing || ClientSize.Height == 0 || ClientSize.Width == 0) return;
			if (!m_drawingInitialized)
			{
				InitDrawings();
				m_drawingInitialized = true;
			}

			Rectangle selectionRect = Rectangle.Empty;
			if (m_currentMouseAction == MouseAction.Selecting) selectionRect = GetSelectionRectangle();
			// The lasso rectangle is kept in full-client coordinates and shifted here once for all
			// DrawItem calls.
			selectionRect.Offset(AutoScrollPosition);

			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			BeginOnPaint();
			// The background region starts as the whole client area and each group cuts its
			// rectangle out, so the final fill covers only the gaps, which the Opaque style leaves
			// to this method.
			Region bkgrRegion = new Region(ClientRectangle);
			// Reset before drawing so the flag reflects only this paint.
			m_missingImage = false;
			for (int i = 0; i < m_groups.Count; i++) DrawGroup(g, m_groups[i], selectionRect, ref bkgrRegion);
			g.FillRegion(m_controlBkgrBrush, bkgrRegion);
			// Indicators are drawn last so the lasso and drag ghosts sit on top of items.
			DrawIndicators(g, selectionRect);
			EndOnPaint();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Animation ticks run only while the control is visible.
			m_animationTimer.Enabled = Visible;
			base.OnVisibleChanged(e);
		}

		protected override void OnClientSizeChanged(EventArgs e)
		{
			// Wrapping depends on the client width, so a resize reflows groups before the repaint.
			PerformCustomLayout();
			Invalidate();
			base.OnSizeChanged(e);
		}
		#endregion

		#region ISupportInitialize Members

		/// <summary>
		/// Signals the object that initialization is starting. 
		/// </summary>
		public void BeginInit()
		{
			// BeginInit only creates the timers; EndInit reads HoverTime and AnimationTime and
			// attaches the handlers, so both must run, in this order, before the control is used.
			m_animationTimer = new Timer();
			m_hoverTimer = new Timer();
		}

		/// <summary>
		/// Signals the object that initialization is complete. 
		/// </summary>
		public void EndInit()
		{
			m_animationTimer.Interval = m_AnimationTime;
			m_animationTimer.Tick += new EventHandler(PerformAnimations);

			m_hoverTimer.Interval = m_HoverTime;
			m_hoverTimer.Tick += new EventHandler(HoverTimer_Tick);
		}

		#endregion

		#region Commands

		/// <summary>
		/// Suspends control drawing.
		/// </summary>
		public void SuspendCustomDrawing()
		{	// Only suspend the painting process
			// Pattern shared by the public commands: from another thread the call re-posts itself
			// with BeginInvoke and returns at once, so its effect appears later, in posting order,
			// on the UI thread.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(SuspendCustomDrawing));
				return;
			}

			// Suspend is a flag, not a counter: repeated suspends are no-ops and one resume ends
			// them.
			if (m_suspendDrawing) return;
			m_suspendDrawing = true;
		}

		/// <summary>
		/// Resumes control drawing.
		/// </summary>
		public void ResumeCustomDrawing(bool redraw)
		{
			if(InvokeRequired)
			{
				BeginInvoke(new BooleanMethodInvoker(ResumeCustomDrawing), new object[]{redraw});
				return;
			}
			
			if (!m_suspendDrawing) return;
			m_suspendDrawing = false;
			// With redraw false nothing repaints until something else invalidates.
			if (redraw) Invalidate();
		}

		/// <summary>
		/// Suspends control layout adjustment.
		/// </summary>
		public void SuspendCustomLayout()
		{
			if(InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(SuspendCustomLayout));
				return;
			}

			if (m_suspendLayout) return;
			m_suspendLayout = true;
		}

		/// <summary>
		/// Resumes control layout adjustment.
		/// </summary>
		public void ResumeCustomLayout(bool performLayout)
		{
			if(InvokeRequired)
			{
				BeginInvoke(new BooleanMethodInvoker(ResumeCustomLayout), new object[]{performLayout});
				return;
			}

			if (!m_suspendLayout) return;
			m_suspendLayout = false;
			// With performLayout false the layout stays stale until the next PerformCustomLayout.
			if (performLayout) PerformCustomLayout();
		}

		internal void AddGroup(Group group)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AddGroupMethodInvoker(AddGroup), new object[]{group});
				return;
			}
			// GetGroupAt searches m_groups by position, which matches list order only after
			// layout, hence the immediate layout.
			m_groups.Add(group);
			PerformCustomLayout();
			Invalidate();
		}

		public void SortGroup()
		{
			if(InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(SortGroup));
				return;
			}

			// Reorders the list by Group's own comparison without laying out; positions, and with
			// them the binary search in GetGroupAt, line up with the list again only after the
			// next PerformCustomLayout.
			m_groups.Sort();
		}

		public void ChangeGroupIds(SortedList<GroupId, GroupId> updatedIds)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupsMethodInvoker(ChangeGroupIds), new object[]{updatedIds});
				return;
			}

			// Works in two passes: groups are found under their old ids first, then renamed. With
			// {A to B, B to C} both groups are found before any change, whereas a single pass
			// renaming A to B and then looking up B would hit the former A. Ids not in the control
			// are ignored and the list is not re-sorted.
			List<Group> affectedGroups = new List<Group>();
			foreach (KeyValuePair<GroupId, GroupId> pair in updatedIds)
			{
				Group aGroup = GetGroup(pair.Key);
				if (aGroup != null) affectedGroups.Add(aGroup);
			}
			foreach(Group aGroup in affectedGroups)
			{
				aGroup.Id = updatedIds[aGroup.Id];
			}
			Invalidate();
		}

		public void ChangeItemIds(GroupId gId, SortedList<ItemId, ItemId> updatedIds)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupItemsMethodInvoker(ChangeItemIds), new object[]{gId, updatedIds});
				return;
			}

			Group aGroup = GetGroup(gId);
			if (aGroup == null) return;
			
			// Same two-pass rename for the items of one group; an unknown group id does nothing.
			List<Item> affectedItems = new List<Item>();
			foreach (KeyValuePair<ItemId, ItemId> pair in updatedIds)
			{
				Item anItem = aGroup.GetItem(pair.Key);
				if (anItem != null) affectedItems.Add(anItem);
			}
			foreach(Item anItem in affectedItems)
			{
				anItem.Id = updatedIds[anItem.Id];
			}
			Invalidate();
		}

		/// <summary>
		/// Removes a gorup just by id
		/// </summary>
		public void RemoveGroup(GroupId id)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupMethodInvoker(RemoveGroup), new object[]{id});
				return;
			}
			// Removes the group's items and the group, and first clears every field that still
			// points at them: selection lists, active item and group, hover targets, anchors and
			// the last shaking item.
			Group aGroup = GetGroup(id);
			if (aGroup == null) return;
			for (int i=0; i<aGroup.Items.Count; i++)
			{
				if (aGroup.Items[i].Selected) m_selectedItems.Remove(aGroup.Items[i]);
				if (aGroup.Items[i] == m_activeItem) m_activeItem = null;
				if (aGroup.Items[i] == m_lastHoveredItem) m_lastHoveredItem = null;
				if (aGroup.Items[i] == m_lastSelectedItem) m_lastSelectedItem = null;
				if (aGroup.Items[i] == m_lastShakingItem) m_lastShakingItem = null;
			}
			aGroup.Items.Clear();
			if (aGroup.Selected) m_selectedGroups.Remove(aGroup);
			if (aGroup == m_activeGroup) m_activeGroup = null;
			if (aGroup == m_lastHoveredGroup) m_lastHoveredGroup = null;
			if (aGroup == m_lastSelectedGroup) m_lastSelectedGroup = null;
			m_groups.Remove(aGroup);
			PerformCustomLayout();
			Invalidate();
		}

		public void RemoveItemsInGroup(GroupId groupId, List<int> pageNumbers)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new RemoveItemsMethodInvoker(RemoveItemsInGroup), new object[] { groupId, pageNumbers });
				return;
			}
			Group aGroup = GetGroup(groupId);
			if (aGroup == null) return;
			// Matches items by the page number in their ids; an empty list removes nothing.
			// Matching items are collected first and removed afterwards, so the index loop never
			// skips an element.
			List<Item> residualItems = new List<Item>();
			for (int i = 0; i < aGroup.Items.Count; i++)
			{
				if (pageNumbers.Contains(aGroup.Items[i].Id.PageNumber))
				{
					if (aGroup.Items[i].Selected) m_selectedItems.Remove(aGroup.Items[i]);
					if (aGroup.Items[i] == m_activeItem) m_activeItem = null;
					if (aGroup.Items[i] == m_lastHoveredItem) m_lastHoveredItem = null;
					if (aGroup.Items[i] == m_lastSelectedItem) m_lastSelectedItem = null;
					if (aGroup.Items[i] == m_lastShakingItem) m_lastShakingItem = null;
					residualItems.Add(aGroup.Items[i]);
				}
			}
			foreach (Item anItem in residualItems)
			{
				aGroup.Items.Remove(anItem);
			}
			PerformCustomLayout();
			Invalidate();
		}

		internal void AddItemToGroup(GroupId gId, Item item, int index)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AddItemToGroupMethodInvoker(AddItemToGroup), new object[]{gId, item, index});
				return;
			}

			Group aGroup = GetGroup(gId);
			if (aGroup == null) return;
			// The item's Group is set before insertion because hit testing, drawing and selection
			// read it. A negative index appends; Dirty makes the next layout recompute this
			// group's rows.
			item.Group = aGroup;
			if (index < 0) aGroup.Items.Add(item);
			else aGroup.Items.Insert(index, item);
			aGroup.Dirty = true;
			PerformCustomLayout();
			Invalidate();
		}

		public void SetGroupProperties(GroupId id, string name, string briefName, string description)
		{
			if(InvokeRequired)
			{
				BeginInvoke(new GroupPropertiesMethodInvoker(SetGroupProperties), new object[]{id, name, briefName, description});
				return;
			}
			
			Group aGroup = GetGroup(id);
			if (aGroup == null) return;
			// A null argument keeps the current value, while an empty string replaces it. No
			// relayout follows, since captions do not change bounds.
			if (name != null) aGroup.Name = name;
			if (briefName != null) aGroup.BriefName = briefName;
			if (description != null) aGroup.Description = description;
			Invalidate();
		}

		public void SetItemProperties(GroupId gId, ItemId iId, string name, string description, double ratio)
		{
			if(InvokeRequired)
			{
				BeginInvoke(new ItemPropertiesMethodInvoker(SetItemProperties), new object[]{gId, iId, name, description, ratio});
				return;
			}

			Group aGroup = GetGroup(gId);
			if (aGroup == null) return;
			Item anItem = aGroup.GetItem(iId);
			if (anItem == null) return;
			// The thumbnail is refreshed on every call; a negative ratio keeps the current image
			// ratio and skips the relayout that a new ratio needs.
			anItem.RefreshThumbnail();
			if (name != null) anItem.Name = name;
			if (description != null) anItem.Description = description;
			if (ratio >= 0)
			{
				anItem.ImageSizeRatio = ratio;
				PerformCustomLayout();
			}
			Invalidate();
		}

		/// <summary>
		/// Gets the group and item at current cursor position.
		/// </summary>
		/// <param name="cP">The given point.</param>
		/// <param name="aGroup">The group at the given <paramref>point</paramref>.</param>
		/// <param name="anItem">The item at the given <paramref>point</paramref>.</param>
		/// <param name="imageOnly">True if to exclude the title.</param>
		public void GetGroupAndItemAt(Point cP, out IGroup aGroup, out IItem anItem, bool imageOnly)
		{
			// Public wrapper exposing the interfaces; cP is in client coordinates.
			Group aG;
			Item anI;
			GetGroupAndItemAt(cP, out aG, out anI, imageOnly);
			aGroup = aG; anItem = anI;
		}

		public IGroup GetGroupAt(int position)
		{
			// Out-of-range positions give null instead of throwing.
			if (position < 0 || position >= m_groups.Count) return null;
			return m_groups[position];
		}

		/// <summary>
		/// Gets a reference of an item which is at a given position ina given group.
		/// </summary>
		/// <param name="gPos">The position of the given group.</param>
		/// <param name="iPos">The position of the item.</param>
		public IItem GetItemAt(int gPos, int iPos)
		{
			if (gPos < 0 || gPos >= m_groups.Count) return null;
			return m_groups[gPos].GetItemAt(iPos);
		}

		public void CollapseAllGroups()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(CollapseAllGroups));
				return;
			}
			// Dirty is set only on groups whose state changes, so the layout recomputes just
			// those; each collapsed group shrinks to the one-cell placeholder size.
			if (!m_allowCollapsibleGroups) return;
			for (int i = 0; i < m_groups.Count; i++)
			{
				Group aGroup = m_groups[i];
				if (!aGroup.Collapsed)
				{
					aGroup.Collapsed = true;
					aGroup.Dirty = true;
				}
			}
			PerformCustomLayout();
			Invalidate();
		}

		public void ExpandAllGroups()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ExpandAllGroups));
				return;
			}
			// Mirror of CollapseAllGroups: only groups that change are marked Dirty and get their
			// rows rebuilt.
			if (!m_allowCollapsibleGroups) return;
			for (int i = 0; i < m_groups.Count; i++)
			{
				Group aGroup = m_groups[i];
				if (aGroup.Collapsed)
				{
					aGroup.Collapsed = false;
					aGroup.Dirty = true;
				}
			}
			PerformCustomLayout();
			Invalidate();
		}
		public void ScrollToGroup(GroupId id)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupMethodInvoker(ScrollToGroup), new object[]{id});
				return;
			}

			Group aGroup = GetGroup(id);
			if (aGroup == null) return;

			// Aligns the group's top-left corner with the client corner, leaving the separator
			// minus 2 pixels as margin. Example: a group at (20, 300) with separators of 20 gives
			// (-2, -282); the setter clamps X to 0 when the content fits the width, and the
			// group's top lands at y 18.
			AutoScrollPosition = new Point(m_groupSeparatorSize.Width - aGroup.Bounds.Left - 2, m_groupSeparatorSize.Height - aGroup.Bounds.Top - 2);
			Invalidate();
		}

		public void ScrollToItem(GroupId gId, ItemId iId)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupItemMethodInvoker(ScrollToItem), new object[]{gId, iId});
				return;
			}

			Group aGroup = GetGroup(gId);
			if (aGroup == null) return;
			Item anItem = aGroup.GetItem(iId);
			if (anItem == null) return;
			ScrollToItem(anItem);
		}

		public void ScrollToVerticalPosition(int position)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new IntMethodInvoker(ScrollToVerticalPosition), new object[]{position});
				return;
			}
			// position is a positive distance scrolled down, negated into the offset; an unchanged
			// position returns without repainting.
			if (position == -AutoScrollPosition.Y) return;
			AutoScrollPosition = new Point(AutoScrollPosition.X, -position);
			Invalidate();
		}

		public void ScrollToVerticalPercentage(double percent)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DoubleMethodInvoker(ScrollToVerticalPercentage), new object[]{percent});
				return;
			}
			// Inverse of VerticalScrollPosition: 25 percent of 1000 pixels gives an offset of
			// -250, which the setter then clamps.
			AutoScrollPosition = new Point(AutoScrollPosition.X, (int)(-percent * m_autoScrollMinSize.Height / 100.0));
			Invalidate();
		}

		public void ScrollToTop()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollToTop));
				return;
			}
			AutoScrollPosition = new Point(0, 0);
			Invalidate();
		}

		public void ScrollToBottom()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollToBottom));
				return;
			}
			// Client size minus content size is the most negative allowed offset, so this shows
			// the bottom-right end; content smaller than the client clamps to 0.
			AutoScrollPosition = new Point(ClientSize.Width - AutoScrollMinSize.Width,
				ClientSize.Height - AutoScrollMinSize.Height);
			Invalidate();
		}
		public void ScrollToTopOfTopGroup()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollToTopOfTopGroup));
				return;
			}
			// FindNearestGroup probes downward from the top edge at the left padding x, in client
			// coordinates, so this aligns the first group found in that column.
			Group aGroup = FindNearestGroup(new Point(m_controlPadding.Left, 0), SearchDirectionHint.Down);
			if (aGroup == null) return;

			AutoScrollPosition = new Point(m_groupSeparatorSize.Width - aGroup.Bounds.Left - 2, m_groupSeparatorSize.Height - aGroup.Bounds.Top - 2);
			Invalidate();
		}
		public void ScrollToBottomOfBottomGroup()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollToBottomOfBottomGroup));
				return;
			}
			// Probes upward from the bottom edge. A group already fully shown returns without
			// scrolling; otherwise its bottom-right corner is placed a separator minus 2 pixels
			// inside the client corner.
			Group aGroup = FindNearestGroup(new Point(m_controlPadding.Right, ClientSize.Height), SearchDirectionHint.Up);

			if (aGroup == null) return;
			if (aGroup.Bounds.Bottom + AutoScrollPosition.Y <= ClientSize.Height && 
				aGroup.Bounds.Right + AutoScrollPosition.X <= ClientSize.Width) return;

			AutoScrollPosition = new Point(ClientSize.Width - aGroup.Bounds.Right - m_groupSeparatorSize.Width + 2,
				ClientSize.Height - aGroup.Bounds.Bottom - m_groupSeparatorSize.Height + 2);
			Invalidate();
		}
		public void ScrollPageUp()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollPageUp));
				return;
			}
			// Moves one client height less one item size, so one item of overlap stays: a 600
			// pixel client with ItemSize 100 scrolls 500 pixels.
			AutoScrollPosition = new Point(AutoScrollPosition.X, AutoScrollPosition.Y + this.ClientSize.Height - m_itemSize);
			Invalidate();
		}
		public void ScrollPageDown()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollPageDown));
				return;
			}

			AutoScrollPosition = new Point(AutoScrollPosition.X, AutoScrollPosition.Y - this.ClientSize.Height + m_itemSize);
			Invalidate();
		}
		public void ScrollPageLeft()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollPageLeft));
				return;
			}

			// Horizontal counterparts of the page steps, with the same one-item overlap.
			AutoScrollPosition = new Point(AutoScrollPosition.X + this.ClientSize.Width - m_itemSize, AutoScrollPosition.Y);
			Invalidate();
		}
		public void ScrollPageRight()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollPageRight));
				return;
			}

			AutoScrollPosition = new Point(AutoScrollPosition.X - this.ClientSize.Width + m_itemSize, AutoScrollPosition.Y);
			Invalidate();
		}
		public void ScrollGroupUp()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollGroupUp));
				return;
			}
			Group aGroup = FindNearestGroup(new Point(m_controlPadding.Left, 0), SearchDirectionHint.Down);
			if (aGroup == null) return;

			// When the top edge falls in a gap between groups, the index steps back past every
			// group sharing the found group's top, landing on the last group of the row above;
			// when it falls inside a group, that group's own top is aligned.
			int groupIdx = m_groups.IndexOf(aGroup);
			if (GetGroupAt(new Point(m_controlPadding.Left, 0)) == null)
				while (groupIdx > 0 && m_groups[groupIdx].Bounds.Top == aGroup.Bounds.Top) groupIdx--;

			AutoScrollPosition = new Point(m_groupSeparatorSize.Width - m_groups[groupIdx].Bounds.Left - 2, m_groupSeparatorSize.Height - m_groups[groupIdx].Bounds.Top - 2);
			Invalidate();
		}
		public void ScrollGroupDown()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollGroupDown));
				return;
			}
			Group aGroup = FindNearestGroup(new Point(m_controlPadding.Left, 0), SearchDirectionHint.Down);
			if (aGroup == null) return;

			// Steps forward past all groups sharing the top group's row; with no later row it
			// stops on the last group.
			int groupIdx = m_groups.IndexOf(aGroup);
			while (groupIdx < m_groups.Count - 1 && m_groups[groupIdx].Bounds.Top == aGroup.Bounds.Top) groupIdx++;

			AutoScrollPosition = new Point(m_groupSeparatorSize.Width - m_groups[groupIdx].Bounds.Left - 2, m_groupSeparatorSize.Height - m_groups[groupIdx].Bounds.Top - 2);
			Invalidate();
		}
		public void ScrollRowUp()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollRowUp));
				return;
			}
			
			Group aGroup;
			Item anItem;
			// Rows share one Bottom value, because PerformGroupLayout bottom-aligns every item to
			// its row. Starting from the first item or empty group at the top edge, a fully
			// visible row steps back to the row above by skipping items with the same Bottom; past
			// the group's first row it moves to the previous group row and that group's last item.
			// A row already cut by the top edge is aligned itself.
			FindNearestGroupAndItem(new Point(m_controlPadding.Left + m_groupPadding.Left, 0), SearchDirectionHint.Down, false, true, out aGroup, out anItem);
			if (aGroup == null) return;
			if (anItem != null)
			{
				if (anItem.Bounds.Top + AutoScrollPosition.Y > 0)
				{
					int itemIdx = aGroup.Items.IndexOf(anItem);
					while (itemIdx >= 0 && aGroup.Items[itemIdx].Bounds.Bottom == anItem.Bounds.Bottom) itemIdx--;
					if (itemIdx >= 0) anItem = aGroup.Items[itemIdx];
					else anItem = null;
				}
			}
			if (anItem == null)
			{
				if (aGroup.Bounds.Top + AutoScrollPosition.Y > 0)
				{
					int groupIdx = m_groups.IndexOf(aGroup);
					while (groupIdx >= 0 && m_groups[groupIdx].Bounds.Top == aGroup.Bounds.Top) groupIdx--;
					if (groupIdx < 0) return;
					aGroup = m_groups[groupIdx];
					if (aGroup.Items.Count > 0 && !aGroup.Collapsed) anItem = aGroup.Items[aGroup.Items.Count-1];
					else anItem = null;
				}
			}

			if (anItem != null)
			{
				// The first row of a group ends at group top + padding + caption + ItemSize; with
				// top 300 and the defaults that is 430, and such a row aligns the group's top.
				// Other rows put their cell top at the item separator height minus 2: a second row
				// ending at 560 with separator 10 gives Y -452 and a cell top at 8.
				if (anItem.Bounds.Bottom == aGroup.Bounds.Top + m_groupPadding.Top + m_groupCaptionHeight + m_itemSize)
					AutoScrollPosition = new Point(AutoScrollPosition.X, m_groupSeparatorSize.Height - aGroup.Bounds.Top - 2);
				else
					AutoScrollPosition = new Point(AutoScrollPosition.X, m_itemSeparatorSize.Height - anItem.Bounds.Bottom + m_itemSize - 2);
			}
			else AutoScrollPosition = new Point(AutoScrollPosition.X, m_groupSeparatorSize.Height - aGroup.Bounds.Top - 2);
			Invalidate();
		}

		public void MoveToItemInNextRow(bool bDirectionDown)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MoveItemUpDownInvoker(MoveToItemInNextRow), new object[] { bDirectionDown });
				return;
			}
			// Looks only inside the active group, so it never crosses to another group, and needs
			// both m_activeItem and m_activeGroup set. The probe point is the active item's
			// horizontal centre, one row pitch (ItemSize + separator + caption) below or above its
			// bottom: with bottom 250 and 100, 10, 20 the probe is at y 380 going down or 120
			// going up.
			Rectangle itemBounds = m_activeItem.Bounds;
			Point destPoint = new Point(itemBounds.Left + itemBounds.Width / 2, itemBounds.Bottom);
			if (bDirectionDown)
				destPoint.Offset(0, ItemSize + ItemSeparatorSize.Height + ItemCaptionHeight);
			else
				destPoint.Offset(0, -(ItemSize + ItemSeparatorSize.Height + ItemCaptionHeight));

			Item result = null;
			List<Item> aList = new List<Item>();
			for (int index = 0; index < m_activeGroup.ItemCount; index++)
			{
				// Row in the next+1 step identifies 
				if (
						m_activeGroup.Items[index].Bounds.Bottom >= destPoint.Y &&
						m_activeGroup.Items[index].Bounds.Top <= destPoint.Y
					)
				{
					aList.Add(m_activeGroup.Items[index]);
				}
			}
			if (aList.Count > 0)
			{
				// Candidates are sorted by Left; the first whose right edge reaches the probe's
				// centre wins, and when none does the row's last item is used.
				aList.Sort(delegate(Item item1, Item item2) { return item1.Bounds.Left.CompareTo(item2.Bounds.Left); });
				for (int i = 0; i < aList.Count; i ++)
				{
					if (aList[i].Bounds.Right >= destPoint.X)
					{
						result = aList[i];
						break;
					}
				}
				if (result == null)
				{
					// the next item is not available, select the last item of that row
					result = aList[aList.Count - 1];
				}
			}
			if (result != null)
			{
				// The host receives the target id through KeyboardActionRequested and decides what
				// to do; nothing is selected here.
				KeyUpDownActionEventArgs e = new KeyUpDownActionEventArgs(result.Id);
				if (KeyboardActionRequested != null) KeyboardActionRequested(this, e);
				Focus();
			}
		}

		private delegate void MoveItemUpDownInvoker(bool bDirectionDown);

		public void ScrollRowDown()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollRowDown));
				return;
			}

			Group aGroup; Item anItem;
			// Mirror of ScrollRowUp going down: skip past items sharing the top item's Bottom to
			// the next row, otherwise go to the first group of the next group row and its first
			// item; with no next row the call ends.
			FindNearestGroupAndItem(new Point(m_controlPadding.Left + m_groupPadding.Left, 0), SearchDirectionHint.Down, false, true, out aGroup, out anItem);
			if (aGroup == null) return;
			if (anItem != null)
			{
				int itemIdx = aGroup.Items.IndexOf(anItem);
				while (itemIdx < aGroup.Items.Count && aGroup.Items[itemIdx].Bounds.Bottom == anItem.Bounds.Bottom) itemIdx++;
				if (itemIdx < aGroup.Items.Count) anItem = aGroup.Items[itemIdx];
				else anItem = null;
			}
			if (anItem == null)
			{
				int groupIdx = m_groups.IndexOf(aGroup);
				while (groupIdx < m_groups.Count && m_groups[groupIdx].Bounds.Top == aGroup.Bounds.Top) groupIdx++;
				if (groupIdx == m_groups.Count) return;
				aGroup = m_groups[groupIdx];
				if (aGroup.Items.Count > 0 && !aGroup.Collapsed) anItem = aGroup.Items[0];
				else anItem = null;
			}

			if (anItem != null)
			{
				if (anItem.Bounds.Top == aGroup.Bounds.Top + m_groupPadding.Top + m_groupCaptionHeight + m_itemSize)
					AutoScrollPosition = new Point(AutoScrollPosition.X, m_groupSeparatorSize.Height - aGroup.Bounds.Top - 2);
				else
					AutoScrollPosition = new Point(AutoScrollPosition.X, m_itemSeparatorSize.Height - anItem.Bounds.Bottom + m_itemSize - 2);
			}
			else AutoScrollPosition = new Point(AutoScrollPosition.X, m_groupSeparatorSize.Height - aGroup.Bounds.Top - 2);
			Invalidate();
		}

		public void ScrollToActiveItem()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollToActiveItem));
				return;
			}
			if (m_activeItem == null) return;
			// Skipped while any mouse button is down, so a focus change during a click or drag
			// does not move the view under the pointer.
			if (Control.MouseButtons != MouseButtons.None) return;

			ScrollToItem(m_activeItem);
		}

		public void ScrollToActiveGroup()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ScrollToActiveGroup));
				return;
			}
			if (m_activeGroup == null) return;
			if (Control.MouseButtons != MouseButtons.None) return;

			// Only a quarter of an item cell of the group must show: 25 pixels with ItemSize 100.
			EnsureVisible(m_activeGroup.Bounds, new Size(m_itemSize / 4, m_itemSize / 4));
			Invalidate();
		}

		/// <summary>
		/// Mouse input only requests selection; these commands change it, keeping each Selected
		/// flag and the selection lists in step. Already-selected or unknown targets are ignored,
		/// so duplicates never enter the lists.
		/// </summary>
		public void SelectGroup(GroupId id)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupMethodInvoker(SelectGroup), new object[]{id});
				return;
			}

			Group aGroup = GetGroup(id);
			if (aGroup == null || aGroup.Selected) return;
			aGroup.Selected = true;
			m_selectedGroups.Add(aGroup);
			Invalidate();
		}

		public void DeselectGroup(GroupId id)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupMethodInvoker(DeselectGroup), new object[]{id});
				return;
			}

			Group aGroup = GetGroup(id);
			if (aGroup == null || !aGroup.Selected) return;
			aGroup.Selected = false;
			m_selectedGroups.Remove(aGroup);
			Invalidate();
		}

		public void SelectItem(GroupId gId, ItemId iId)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupItemMethodInvoker(SelectItem), new object[]{gId, iId});
				return;
			}

			Group aGroup = GetGroup(gId);
			if (aGroup == null) return;
			Item anItem = aGroup.GetItem(iId);
			if (anItem == null || anItem.Selected) return;
			anItem.Selected = true;
			m_selectedItems.Add(anItem);
			Invalidate();
		}

		public void DeselectItem(GroupId gId, ItemId iId)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupItemMethodInvoker(DeselectItem), new object[]{gId, iId});
				return;
			}

			Group aGroup = GetGroup(gId);
			if (aGroup == null) return;
			Item anItem = aGroup.GetItem(iId);
			if (anItem == null || !anItem.Selected) return;
			anItem.Selected = false;
			m_selectedItems.Remove(anItem);
			Invalidate();
		}

		/// <summary>
		/// Marked groups are painted with a hatch fill and their items through the translucent
		/// image attributes.
		/// </summary>
		public void MarkGroup(GroupId id)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupMethodInvoker(MarkGroup), new object[]{id});
				return;
			}

			Group aGroup = GetGroup(id);
			if (aGroup == null || aGroup.Marked) return;
			aGroup.Marked = true;
			Invalidate();
		}

		public void UnmarkGroup(GroupId id)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupMethodInvoker(UnmarkGroup), new object[]{id});
				return;
			}

			Group aGroup = GetGroup(id);
			if (aGroup == null || !aGroup.Marked) return;
			aGroup.Marked = false;
			Invalidate();
		}

		public void MarkItem(GroupId gId, ItemId iId)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupItemMethodInvoker(MarkItem), new object[]{gId, iId});
				return;
			}

			Group aGroup = GetGroup(gId);
			if (aGroup == null) return;
			Item anItem = aGroup.GetItem(iId);
			if (anItem == null || anItem.Marked) return;
			anItem.Marked = true;
			Invalidate();
		}

		public void UnmarkItem(GroupId gId, ItemId iId)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupItemMethodInvoker(UnmarkItem), new object[]{gId, iId});
				return;
			}

			Group aGroup = GetGroup(gId);
			if (aGroup == null) return;
			Item anItem = aGroup.GetItem(iId);
			if (anItem == null || !anItem.Marked) return;
			anItem.Marked = false;
			Invalidate();
		}

		public void SetActiveGroup(GroupId groupId)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupMethodInvoker(SetActiveGroup), new object[]{groupId});
				return;
			}
			// An unknown id leaves no active group. SetActiveItem searches only the active group,
			// so call this first.
			m_activeGroup = GetGroup(groupId);
			Invalidate();
		}

		public void SetActiveItem(ItemId itemId, bool scrollTo)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new SetActiveItemMethodInvoker(SetActiveItem), new object[]{itemId, scrollTo});
				return;
			}
			m_activeItem = (m_activeGroup != null) ? m_activeGroup.GetItem(itemId) : null;
			// scrollTo brings the item fully into view, which also repaints; otherwise the control
			// just repaints.
			if (scrollTo && m_activeItem != null) ScrollToItem(m_activeItem);
			else Invalidate();
		}

		#endregion

		#region Keyboard stuff

		public List<Keys> ShortcutsOf(Action action)
		{
			// Linear scan; keys come back in ascending key order because m_shortcuts is sorted.
			List<Keys> result = new List<Keys>();
			foreach (KeyValuePair<Keys, Action> pair in m_shortcuts)
				if (pair.Value == action) result.Add(pair.Key);
			return result;
		}

		public int Assign(List<Keys> keys, Action action)
		{
			// Drops this action's keys first, then adds the new ones, skipping Keys.None and keys
			// another action owns, and returns how many were added. Example: the action owns F1
			// and the list is [F1, F2, None] with F2 bound elsewhere: F1 is removed and re-added,
			// the rest skipped, result 1.
			foreach (Keys theKey in ShortcutsOf(action)) m_shortcuts.Remove(theKey);
			int result = 0;
			foreach (Keys theKey in keys)
				if (theKey != Keys.None && !m_shortcuts.ContainsKey(theKey))
				{
					m_shortcuts.Add(theKey, action);
					result++;
				}
			return result;
		}

		public int Assign(Keys keys, Action action)
		{
			// Single-key form of Assign: it also replaces every key the action had before.
			List<Keys> keyList = new List<Keys>(1);
			keyList.Add(keys);
			return Assign(keyList, action);
		}

		#endregion

		#region Utility methods

		/// <summary>
		/// Resets the control to its fresh state.
		/// </summary>
		public void Clear()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(Clear));
				return;
			}
			// Resets selections, groups, active and hover targets, anchors and the
			// continuous-range indices, then lays out the empty list so the scroll extent shrinks.
			m_selectedGroups.Clear();
			m_selectedItems.Clear();
			for (int i=0; i<m_groups.Count; i++) m_groups[i].Items.Clear();
			m_groups.Clear();
			m_activeGroup = null;
			m_activeItem = null;
			m_lastSelectedGroup = null;
			m_lastSelectedItem = null;
			m_lastShakingItem = null;
			m_continousGroupIdx = -1;
			m_continousStartIdx = -1;
			m_continousEndIdx = -1;
			m_lastHoveredGroup = null;
			m_lastHoveredItem = null;
			m_lastHoveredGroupTitle = false;
			PerformCustomLayout();
			Invalidate();
		}

		/// <summary>
		/// Clears all items of the group with the given id.
		/// </summary>
		public void ClearGroup(GroupId id)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new GroupMethodInvoker(ClearGroup), new object[]{id});
				return;
			}
			// Keeps the group itself and drops only its items; selected items and the active item
			// among them are released first.
			Group aGroup = GetGroup(id);
			if (aGroup == null) return;
			for (int i=0; i<aGroup.Items.Count; i++)
			{
				if (aGroup.Items[i].Selected) m_selectedItems.Remove(aGroup.Items[i]);
				if (aGroup.Items[i] == m_activeItem) m_activeItem = null;
			}
			aGroup.Items.Clear();
			PerformCustomLayout();
			Invalidate();
		}

		public void Enable()
		{
			// No-op when already in the requested state; otherwise marshalled like the other
			// commands.
			if (!this.Enabled)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new MethodInvoker(Enable));
					return;
				}

				this.Enabled = true;
			}
		}

		public void Disable()
		{
			if (this.Enabled)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new MethodInvoker(Disable));
					return;
				}

				this.Enabled = false;
			}
		}

		public void ResetDrawings()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ResetDrawings));
				return;
			}
			// Call after changing BackColor, the group background, the selection, bounds or shadow
			// colours, or ShadowDepth, since the next paint then rebuilds pens and brushes from
			// them.
			if (m_drawingInitialized)
			{
				m_controlBkgrBrush.Dispose();
				m_groupBkgrBrush.Dispose();
				m_selectionMarkPen.Dispose();
				m_insideSelectionMarkPen.Dispose();
				m_itemBoundsPen.Dispose();
				m_itemShadowPen.Dispose();
			}
			m_drawingInitialized = false;
		}

		public void StopAnimations()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(StopAnimations));
				return;
			}
			
			// Items glide back to rest over the next ticks rather than jumping.
			StopShaking();
		}

		public void ClickOnItem(int gIndex, int iIndex, MouseButtons buttons, Keys modifierKeys)
		{
			// Automation helpers address items and groups by index and feed a simulated click in
			// client coordinates; this one clicks the item's top-left corner.
			IItem anItem = GetItemAt(gIndex, iIndex);
			if (anItem == null) return;
			Point p = anItem.Bounds.Location;
			p.Offset(AutoScrollPosition);
			SimulateClick(p, buttons, modifierKeys);
		}

		public void ClickOnGroup(int gIndex, MouseButtons buttons, Keys modifierKeys)
		{
			IGroup aGroup = GetGroupAt(gIndex);
			if (aGroup == null) return;
			// Clicks the group's left edge just under its title strip, on the group body.
			Point p = aGroup.Bounds.Location;
			p.Offset(AutoScrollPosition);
			p.Offset(0, m_groupCaptionHeight);
			SimulateClick(p, buttons, modifierKeys);
		}

		public void ClickOnGroupTitle(int gIndex, MouseButtons buttons, Keys modifierKeys)
		{
			IGroup aGroup = GetGroupAt(gIndex);
			if (aGroup == null) return;
			// Clicks the group's top-left corner, inside its title strip.
			Point p = aGroup.Bounds.Location;
			p.Offset(AutoScrollPosition);
			SimulateClick(p, buttons, modifierKeys);
		}

		public void ClickOnEmptySpace(MouseButtons buttons, Keys modifierKeys)
		{
			// One pixel below the last group in the list at its left edge, or the client origin
			// when there are no groups.
			Point p;
			if (m_groups.Count == 0)
			{
				p = new Point(0, 0);
			}
			else
			{
				p = new Point(m_groups[m_groups.Count-1].Bounds.Left, 
					m_groups[m_groups.Count-1].Bounds.Bottom + 1);
			}
			p.Offset(AutoScrollPosition);
			SimulateClick(p, buttons, modifierKeys);
		}

		public void ClickNDrag(int gStartIndex, int iStartIndex, DirectionHint iStartDirection, 
			MouseButtons startButtons, Keys startModifierKeys, int gStopIndex, int iStopIndex, 
			DirectionHint iStopDirection, MouseButtons stopButtons, Keys stopModifierKeys)
		{
			IItem anItem = GetItemAt(gStartIndex, iStartIndex);
			if (anItem == null) return;
			IItem anotherItem = GetItemAt(gStopIndex, iStopIndex);
			if (anotherItem == null) return;
			// Both end points lie one pixel outside the named side of each item, or at its centre
			// for DirectionHint.None, so a drag can end in the gap before or after an item.
			Rectangle rS = anItem.Bounds;
			rS.Offset(AutoScrollPosition);
			Rectangle rE = anotherItem.Bounds;
			rE.Offset(AutoScrollPosition);
			SimulateDrag(GetReferencePoint(rS, iStartDirection), GetReferencePoint(rE, iStopDirection),
				startButtons, startModifierKeys, stopButtons, stopModifierKeys);
		}

		public void ScrollToItem(int gIndex, int iIndex)
		{
			IItem anItem = GetItemAt(gIndex, iIndex);
			if (anItem == null) return;
			ScrollToItem(GetGroupAt(gIndex).Id, anItem.Id);
		}

		public void ScrollToGroup(int gIndex)
		{
			IGroup aGroup = GetGroupAt(gIndex);
			if (aGroup == null) return;
			ScrollToGroup(aGroup.Id);
		}

		public string GetCaption(int gIndex)
		{
			IGroup aGroup = GetGroupAt(gIndex);
			if (aGroup == null) return string.Empty;
			// Same rule DrawGroupCaption uses, so the returned text matches what is drawn.
			if (!m_packedGroupLayout || m_itemSize >= m_groupCaptionLengthThreshold) return aGroup.Name;
			else return aGroup.BriefName;
		}

		public string GetTooltip(int gIndex)
		{
			IGroup aGroup = GetGroupAt(gIndex);
			if (aGroup == null) return string.Empty;
			return aGroup.Description;
		}

		#endregion

		#region Thread-safe method stuff
		#endregion

		#region Mouse actions and events

		protected void CleanupMouseActions(bool redraw)
		{
			// Releases capture, lets shaking items settle and restores the cursor after a drag,
			// returns to idle and stops auto-scrolling; the start point becomes the sentinel so no
			// lasso survives. m_mouseActionEnd is left alone, since moves keep updating it.
			Capture = false;
			if (m_currentMouseAction == MouseAction.Dragging)
			{
				StopShaking();
				Cursor = m_CursorSelect;
			}
			m_currentMouseAction = MouseAction.None;
			m_autoScrollDirection = DirectionHint.None;
			m_mouseActionStart = s_dummyPoint;
			ResetMouseEventArgs();
			if (redraw) Invalidate();
		}

		protected void RequestBrowserContextToolbar(MouseEventArgs e)
		{
			if (BrowserContextToolbarRequested != null) BrowserContextToolbarRequested(this, e);
		}

		protected void RequestGroupContextToolbar(MouseEventWithItemPositionArgs e)
		{
			if (GroupContextToolbarRequested != null) GroupContextToolbarRequested(this, e);
		}

		protected void RequestItemContextToolbar(MouseEventWithItemArgs e)
		{
			if (ItemContextToolbarRequested != null) ItemContextToolbarRequested(this, e);
		}

		protected void RaiseGroupHovering(MouseEventWithGroupPositionArgs e)
		{
			if (GroupHovering != null) GroupHovering(this, e);
		}

		protected void RaiseItemHovering(MouseEventWithItemArgs e)
		{
			if (ItemHovering != null) ItemHovering(this, e);
		}

		protected void RaiseBrowserHovering(MouseEventArgs e)
		{
			if (BrowserHovering != null) BrowserHovering(this, e);
		}

		protected void RaiseResetHovering()
		{
			if (ResetHovering != null) ResetHovering(this, EventArgs.Empty);
		}

		protected void SimulateClick(Point cP, MouseButtons buttons, Keys keys)
		{
			// Runs later via BeginInvoke, with m_mouseBypass set so real mouse messages are
			// ignored meanwhile. Down, move and up all use the same point, so the move stays under
			// the 10 pixel threshold and neither a drag nor a lasso grows. The key events only
			// notify KeyDown and KeyUp listeners; the modifiers reach the handlers through the
			// keys argument.
			BeginInvoke(new MethodInvoker(delegate
			{
				m_mouseBypass = true;
				OnKeyDown(new KeyEventArgs(keys));
				ProcessMouseDown(new MouseEventArgs(buttons, 0, cP.X, cP.Y, 0), keys);
				ProcessMouseMove(new MouseEventArgs(buttons, 0, cP.X, cP.Y, 0), keys);
				ProcessMouseUp(new MouseEventArgs(buttons, 0, cP.X, cP.Y, 0), keys);
				OnKeyUp(new KeyEventArgs(keys));
				m_mouseBypass = false;
			}));
		}

		protected void SimulateDrag(Point start, Point stop, MouseButtons startButtons, Keys startKeys, MouseButtons stopButtons, Keys stopKeys)
		{
			// The first move, at the start point, changes nothing. The second, at the stop point,
			// starts a drag when it carries the left button without Shift and is more than 10
			// pixels away, or stretches the lasso when the press was on empty space; the release
			// then drops or selects.
			BeginInvoke(new MethodInvoker(delegate
			{
				m_mouseBypass = true;
				OnKeyDown(new KeyEventArgs(startKeys));
				ProcessMouseDown(new MouseEventArgs(startButtons, 0, start.X, start.Y, 0), startKeys);
				ProcessMouseMove(new MouseEventArgs(startButtons, 0, start.X, start.Y, 0), startKeys);
				ProcessMouseMove(new MouseEventArgs(stopButtons, 0, stop.X, stop.Y, 0), stopKeys);
				ProcessMouseUp(new MouseEventArgs(stopButtons, 0, stop.X, stop.Y, 0), stopKeys);
				OnKeyUp(new KeyEventArgs(stopKeys));
				m_mouseBypass = false;
			}));
		}

		protected void ScrollToItem(Item anItem)
		{
			Rectangle r = anItem.Bounds;
			// The rectangle is extended down by caption and separator and, outside single-document
			// mode, moved up by one separator, so the whole item with its gaps is asked to be
			// visible.
			r.Height += m_itemCaptionHeight + m_itemSeparatorSize.Height;
			if (!SingleDocument) r.Offset(0, -m_itemSeparatorSize.Height);
			EnsureVisible(r, r.Size);
			Invalidate();
		}

		protected void EnsureVisible(Rectangle r, Size minimumVisibility)
		{
			// Adjusts only the vertical offset. Entirely above the view: the top goes to the
			// client top; entirely below: the bottom goes to the client bottom; partly above with
			// less than minimumVisibility showing: the bottom moves to that height; partly below:
			// the top moves up likewise. Example: on-screen top -300 and bottom -170 shift by 300,
			// putting the top at 0.
			Rectangle visibleRect = r;
			visibleRect.Offset(AutoScrollPosition);
			Point pos = AutoScrollPosition;
			if (visibleRect.Bottom < 0)
				pos.Y += -visibleRect.Bottom + visibleRect.Height;
			else if (visibleRect.Top > ClientSize.Height)
				pos.Y -= visibleRect.Bottom - ClientSize.Height;
			else if (visibleRect.Bottom < minimumVisibility.Height)
				pos.Y += -visibleRect.Bottom + minimumVisibility.Height;
			else if (ClientSize.Height - visibleRect.Top < minimumVisibility.Height)
				pos.Y -= minimumVisibility.Height - (ClientSize.Height - visibleRect.Top);
			AutoScrollPosition = pos;
		}

		protected void RaiseScrollEvents()
		{
			// Passes 0, the content height (or 0 when it fits in the client), the smaller of
			// client and content height, the smaller of ItemSize and content height, and the
			// distance scrolled down. Example: content 1000, client 400, offset -250 give 0, 1000,
			// 400, 100, 250.
			if (VScrollPropertiesChanged != null)
				VScrollPropertiesChanged(this, new SimpleScrollEventArgs(0,
					AutoScrollMinSize.Height >= ClientSize.Height ? AutoScrollMinSize.Height : 0,
					Math.Min(ClientSize.Height, AutoScrollMinSize.Height),
					Math.Min(m_itemSize, AutoScrollMinSize.Height),
					-AutoScrollPosition.Y));
		}

		#endregion

		#region Drawing

		protected void InitDrawings()
		{
			// Builds the shared tools once per ResetDrawings cycle: a 4 pixel selection pen, a
			// white inner line, a 1 pixel bounds pen and a shadow pen ShadowDepth+2 wide.
			m_controlBkgrBrush = new SolidBrush(BackColor);
			m_groupBkgrBrush = new SolidBrush(m_groupBkgrColor);
			m_selectionMarkPen = new Pen(m_selectionMarkColor, 4);
			m_insideSelectionMarkPen = new Pen(Color.White);
			m_itemBoundsPen = new Pen(m_itemBoundsColor);
			m_itemShadowPen = new Pen(m_itemShadowColor, m_shadowDepth + 2);
			m_ImgAttribs.SetColorMatrix(s_transMatrix, ColorMatrixFlag.Default, ColorAdjustType.Default);
		}

		protected void DrawGroup(Graphics g, Group aGroup, Rectangle selectionRect, ref Region bkgrRegion)
		{
			// In single-document mode the group rectangle ignores the scroll offset and is widened
			// a pixel on each side, so it stays fixed while its items scroll; items are drawn
			// before the caption there so the caption covers items scrolled under it. Otherwise
			// items are drawn after the caption and selection frame. The rectangle is cut from the
			// background even when off screen.
			Rectangle rG = aGroup.Bounds;
			if (SingleDocument)
			{
				rG.Offset(-1, 0);
				rG.Width += 2;
			}
			else rG.Offset(AutoScrollPosition);
			bkgrRegion.Exclude(rG);
			if (!rG.IntersectsWith(ClientRectangle)) return;

			if (aGroup.Marked)
				g.FillRectangle(aGroup == m_activeGroup
					? new HatchBrush(HatchStyle.Percent90, m_activeGroupBkgrColor, m_itemShadowColor)
					: new HatchBrush(HatchStyle.Percent90, m_groupBkgrColor, m_itemShadowColor), rG);
			else
				g.FillRectangle(aGroup == m_activeGroup ? new SolidBrush(m_activeGroupBkgrColor) : m_groupBkgrBrush, rG);

			bool hideSelection = m_currentMouseAction != MouseAction.Selecting && (selectionRect.Width > 0 || selectionRect.Height > 0);
			Rectangle rCaption = rG;
			rCaption.Height = m_groupCaptionHeight;
			// A selected group's caption starts 2 pixels lower so it does not cover the top of the
			// 4 pixel selection frame; single-document captions shift 2 pixels up.
			if (SingleDocument) rCaption.Offset(0, -2);
			else if (aGroup.Selected)
			{
				rCaption.Height -= 2;
				rCaption.Offset(0, 2);
			}

			LinearGradientBrush captionBrush;
			if (aGroup.Selected && !hideSelection)
				captionBrush = new LinearGradientBrush(rCaption, m_selectedGroupHeadingBkgrColor, m_selectedGroupHeadingBkgrColorGradient, LinearGradientMode.Vertical);
			else
				captionBrush = new LinearGradientBrush(rCaption, m_groupHeadingBkgrColor, m_groupHeadingBkgrColorGradient, LinearGradientMode.Vertical);

			if (SingleDocument && !aGroup.Collapsed)
				for (int i = 0; i < aGroup.Items.Count; i++) DrawItem(g, aGroup.Items[i], selectionRect);

			g.FillRectangle(captionBrush, rCaption);
			// Caption text starts 5 pixels in from the left edge.
			rCaption.Width -= 5;
			rCaption.Offset(5, 0);
			DrawGroupCaption(aGroup, rCaption, g);

			if (!SingleDocument)
			{
				if (aGroup.Selected && !hideSelection)
				{
					rG.Inflate(-2, -2);
					g.DrawRectangle(m_selectionMarkPen, rG);
					rG.Inflate(2, 2);
				}
				if (!aGroup.Collapsed)
					for (int i = 0; i < aGroup.Items.Count; i++) DrawItem(g, aGroup.Items[i], selectionRect);
			}
		}

		protected void DrawItem(Graphics g, Item anItem, Rectangle selectionRect)
		{
			Rectangle rI = anItem.Bounds;
			rI.Offset(AutoScrollPosition);
			// Visibility is tested on the rectangle widened by ActiveItemOverlay, so a dashed
			// active frame reaching into view is still drawn; the shake offset is applied only
			// afterwards.
			rI.Inflate(m_activeItemOverlay, m_activeItemOverlay);
			if (!rI.IntersectsWith(ClientRectangle)) return;
			rI.Inflate(-m_activeItemOverlay, -m_activeItemOverlay);
			rI.Offset(anItem.CurrentOffset, 0);

			Image thumbnail = GetBitmap(anItem.Group.Id, anItem.Id);
			if (thumbnail != null)
			{
				// Marked items, and items of a marked group, are drawn through the translucent
				// image attributes.
				if (anItem.Marked || anItem.Group.Marked)
					g.DrawImage(thumbnail, rI, 0, 0, thumbnail.Width, thumbnail.Height, GraphicsUnit.Pixel, m_ImgAttribs);
				else
					g.DrawImage(thumbnail, rI);
				if (SingleDocument && anItem.KeepAsImage)
					g.DrawImage(Resources.KAI16x16, rI.Right - 16, rI.Bottom - 16, 16, 16);
				// A thumbnail whose larger side is under ItemSize counts as missing, which keeps
				// the animation timer repainting until a full-size one arrives.
				if (Math.Max(thumbnail.Size.Width, thumbnail.Size.Height) < m_itemSize) m_missingImage = true;

				// The shadow is an L of two lines along the bottom and right edges, shifted by
				// ShadowDepth.
				rI.Offset(m_shadowDepth, m_shadowDepth);
				g.DrawLines(m_itemShadowPen, new Point[] { new Point(rI.Left, rI.Bottom), new Point(rI.Right, rI.Bottom), new Point(rI.Right, rI.Top) });
				rI.Offset(-m_shadowDepth, -m_shadowDepth);
			}
			else m_missingImage = true;

			g.DrawRectangle(m_itemBoundsPen, rI);
			// XOR with the lasso: items inside a running lasso show the opposite of their state,
			// previewing the toggle SelectItemsWithin requests on release.
			if (anItem.Selected ^ selectionRect.IntersectsWith(rI))
			{
				// Inner white line one pixel inside, 4 pixel frame two pixels outside, then back
				// to the original rectangle.
				rI.Inflate(-1, -1);
				g.DrawRectangle(m_insideSelectionMarkPen, rI);
				rI.Inflate(3, 3);
				g.DrawRectangle(m_selectionMarkPen, rI);
				rI.Inflate(-2, -2);
			}
			if (anItem == m_activeItem)
			{
				// The bounds pen is shared, so its dash style is restored right after.
				m_itemBoundsPen.DashStyle = DashStyle.Dash;
				rI.Inflate(m_activeItemOverlay, m_activeItemOverlay);
				g.DrawRectangle(m_itemBoundsPen, rI);
				rI.Inflate(-m_activeItemOverlay, -m_activeItemOverlay);
				m_itemBoundsPen.DashStyle = DashStyle.Solid;
			}
			// The caption box sits directly under the image, ItemCaptionHeight tall.
			rI.Offset(0, rI.Height);
			rI.Height = m_itemCaptionHeight;
			DrawItemCaption(anItem, rI, g);
		}

		/// <summary>
		/// The lasso gets an outline and a fill at alpha 50. While dragging inside the client area,
		/// a thin bar marks the drop point and translucent copies of each selected item are drawn
		/// shifted by the pointer's travel since the press.
		/// </summary>
		protected void DrawIndicators(Graphics g, Rectangle selectionRect)
		{
			if (m_currentMouseAction == MouseAction.Selecting)
			{
				g.DrawRectangle(new Pen(m_lassoToolColor), selectionRect);
				g.FillRectangle(new SolidBrush(Color.FromArgb(50, m_lassoToolColor)), selectionRect);
				return;
			}
			if (m_currentMouseAction == MouseAction.Dragging && ClientRectangle.Contains(PointToClient(MousePosition)))
			{
				// m_droppingLocation lies ItemSize/3 below the row bottom, so the bar covers the
				// middle third of the cell: with ItemSize 100 and bottom 400 it runs from 333 to
				// 366.
				Point dropMark = new Point(m_droppingLocation.X, m_droppingLocation.Y - m_itemSize);
				dropMark.Offset(AutoScrollPosition);
				g.DrawRectangle(m_selectionMarkPen, dropMark.X, dropMark.Y, 1, m_itemSize / 3);

				Point dragOffset = new Point(m_mouseActionEnd.X - m_mouseActionStart.X, m_mouseActionEnd.Y - m_mouseActionStart.Y);
				foreach (Item anItem in m_selectedItems)
				{
					Rectangle rI = anItem.Bounds;
					rI.Offset(dragOffset);
					rI.Offset(AutoScrollPosition);
					if (!rI.IntersectsWith(ClientRectangle)) continue;
					Bitmap thumbnail = GetBitmap(anItem.Group.Id, anItem.Id);
					if (thumbnail != null)
						g.DrawImage(thumbnail, rI, 0, 0, thumbnail.Width, thumbnail.Height, GraphicsUnit.Pixel, m_ImgAttribs);
				}
			}
		}

		protected void DrawGroupCaption(Group aGroup, Rectangle rG, Graphics g)
		{
			// BriefName is drawn under the same condition GetCaption uses; selected groups use the
			// selected caption colour.
			TextRenderer.DrawText(g,
				m_packedGroupLayout && m_itemSize < m_groupCaptionLengthThreshold ? aGroup.BriefName : aGroup.Name,
				m_groupCaptionFont, rG,
				aGroup.Selected ? m_selectedGroupCaptionFontColor : m_groupCaptionFontColor,
				TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
		}

		protected void DrawItemCaption(Item anItem, Rectangle rI, Graphics g)
		{
			// When the text is wider than the box, the box is widened to the measured width plus
			// one and moved left. Example: box x 100, measured width 161.4, a 10 character name:
			// width 162 and x = 100 - 81 + 8 = 27.
			SizeF textSize = g.MeasureString(anItem.Name, Font);
			if (textSize.Width > rI.Width)
			{
				rI.Width = (int)textSize.Width + 1;
				rI.X = rI.X - rI.Width / 2 + rI.Width / anItem.Name.Length / 2;
			}
			TextRenderer.DrawText(g, anItem.Name, m_itemCaptionFont, rI,
				anItem.Group == m_activeGroup ? m_itemCaptionFontColorInActiveGroup : m_itemCaptionFontColor,
				TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
		}

		/// <summary>
		/// The base has no thumbnails: each item then draws as an empty frame and counts as
		/// missing. Derived classes override this.
		/// </summary>
		protected virtual Bitmap GetBitmap(GroupId gId, ItemId iId)
		{
			return null;
		}

		/// <summary>
		/// Empty hooks a derived class can use to prepare and release resources around each paint.
		/// </summary>
		protected virtual void BeginOnPaint()
		{
		}

		protected virtual void EndOnPaint()
		{
		}

		#endregion

		#region Drag and drop

		/// <summary>
		/// Drops only where ShakeItemUnderneath finds a valid point; the point is then located
		/// again. With no item found in a collapsed, non-empty group, the drop goes after its last
		/// item. The move is only requested through MoveSelectedItemsRequested, and the Shift
		/// anchor is cleared since the items will move.
		/// </summary>
		protected void DropSelectedItemsAt(MouseEventArgs e)
		{
			if (ShakeItemUnderneath(e.Location))
			{
				Group dropGroup;
				Item dropItem;
				bool dropBefore;
				LocateDropPoint(e.Location, out dropGroup, out dropItem, out dropBefore);
				if (dropItem == null && dropGroup != null && dropGroup.Collapsed && dropGroup.Items.Count > 0)
				{
					dropItem = dropGroup.Items[dropGroup.Items.Count - 1];
					dropBefore = false;
				}
				m_lastSelectedItem = null;
				RequestMoveSelectedItems(new MouseEventWithItemPositionArgs(e, dropGroup, dropItem, dropBefore));
			}
			StopShaking();
		}

		protected void StopShaking()
		{
			// Sets every shaking item's target to zero; the items stay listed until the animation
			// brings them back to rest.
			lock (m_shakingItems)
			{
				for (int i = 0; i < m_shakingItems.Count; i++) m_shakingItems[i].Offset = 0;
			}
			m_lastShakingItem = null;
		}

		/// <summary>
		/// A null group means no valid drop: no groups, a gap, the title strip, no item in the hit
		/// row, or a move that changes nothing. A group with a null item means a drop into an empty
		/// or collapsed group; otherwise the item and the side are returned. cp is in client
		/// coordinates.
		/// </summary>
		protected void LocateDropPoint(Point cp, out Group dropGroup, out Item dropItem, out bool dropBefore)
		{
			dropGroup = null;
			dropItem = null;
			dropBefore = true;
			if (m_groups.Count == 0) return;

			Point p = PointToFullClient(new Point(cp.X, cp.Y));
			dropGroup = GetGroupAt(cp);
			if (dropGroup == null) return;

			Rectangle titleRect = dropGroup.Bounds;
			titleRect.Height = m_groupCaptionHeight;
			if (titleRect.Contains(p))
			{
				dropGroup = null;
				return;
			}
			if (dropGroup.Collapsed || dropGroup.Items.Count == 0) return;

			// Binary search over item cells, each taken as the ItemSize-tall band ending at the
			// item's Bottom; it relies on items being in row order, as layout places them. Within
			// the hit row the item whose centre is nearest the pointer is kept.
			int minDistance = ClientSize.Width;
			int lo = 0, hi = dropGroup.Items.Count - 1;
			while (lo <= hi)
			{
				int mid = (lo + hi) / 2;
				Item iMid = dropGroup.Items[mid];
				Rectangle rect = iMid.Bounds;
				rect.Offset(0, rect.Height - m_itemSize);
				rect.Height = m_itemSize;
				if (rect.Top > p.Y)
					hi = mid - 1;
				else if (rect.Bottom < p.Y)
					lo = mid + 1;
				else
				{
					int distance = Math.Abs(rect.Left + rect.Width / 2 - p.X);
					if (minDistance > distance)
					{
						minDistance = distance;
						dropItem = iMid;
					}
					if (rect.Left > p.X) hi = mid - 1;
					else if (rect.Right >= p.X) break;
					else lo = mid + 1;
				}
			}
			if (dropItem == null)
			{
				dropGroup = null;
				return;
			}

			int firstIdx, lastIdx;
			// An item with Linked set is joined to the one before it, so these walks widen the hit
			// to its whole chain and a drop never splits it: left of the chain's midpoint means
			// before its first item, otherwise after its last.
			firstIdx = lastIdx = dropGroup.Items.IndexOf(dropItem);
			while (firstIdx >= 0 && dropGroup.Items[firstIdx].Linked) firstIdx--;
			while (lastIdx < dropGroup.Items.Count - 1 && dropGroup.Items[lastIdx + 1].Linked) lastIdx++;

			if (cp.X < (dropGroup.Items[firstIdx].Bounds.Left + dropGroup.Items[lastIdx].Bounds.Right) / 2)
				dropItem = dropGroup.Items[firstIdx];
			else
			{
				dropItem = dropGroup.Items[lastIdx];
				dropBefore = false;
			}

			// When the dragged selection is one unbroken run in this group, dropping on a selected
			// item or right beside the run would leave the order unchanged, so the drop is
			// reported invalid.
			if (m_continousGroupIdx == m_groups.IndexOf(dropGroup))
			{
				int dropIdx = dropGroup.Items.IndexOf(dropItem);
				if (dropItem.Selected
					|| (dropIdx > 0 && dropBefore && dropGroup.Items[dropIdx - 1].Selected)
					|| (dropIdx < dropGroup.Items.Count - 1 && !dropBefore && dropGroup.Items[dropIdx + 1].Selected))
				{
					dropItem = null;
					dropGroup = null;
				}
			}
		}

		/// <summary>
		/// Runs on each animation tick. Each shaking item's CurrentOffset moves one ShakeStep
		/// toward its target: with 15 and 5 it goes 0, 5, 10, 15 and back the same way, leaving the
		/// list once it returns to 0. Items whose Group is null are dropped. Repaints continue
		/// while anything shakes, a thumbnail is missing or a mouse action runs.
		/// </summary>
		protected void PerformAnimations(object sender, EventArgs e)
		{
			if (!Visible) return;
			bool redraw = false;
			lock (m_shakingItems)
			{
				int idx = 0;
				while (idx < m_shakingItems.Count)
				{
					Item anItem = m_shakingItems[idx];
					if (anItem.Group == null)
					{
						m_shakingItems.RemoveAt(idx);
						continue;
					}
					if (anItem.Offset == ShakeOffset)
						anItem.CurrentOffset = Math.Min(anItem.CurrentOffset + m_shakeStep, ShakeOffset);
					else if (anItem.Offset == -ShakeOffset)
						anItem.CurrentOffset = Math.Max(anItem.CurrentOffset - m_shakeStep, -ShakeOffset);
					else if (anItem.Offset == 0)
					{
						if (anItem.CurrentOffset > 0)
							anItem.CurrentOffset = Math.Max(anItem.CurrentOffset - m_shakeStep, 0);
						else if (anItem.CurrentOffset < 0)
							anItem.CurrentOffset = Math.Min(anItem.CurrentOffset + m_shakeStep, 0);
						if (anItem.CurrentOffset == 0)
						{
							anItem.Moving = false;
							m_shakingItems.RemoveAt(idx);
							redraw = true;
							continue;
						}
					}
					idx++;
				}
				if (m_shakingItems.Count > 0 || m_missingImage || m_currentMouseAction != MouseAction.None) redraw = true;
			}

			// Auto-scroll moves by the pointer's distance past the edge on each tick: 30 pixels
			// above the top raises Y by 30, so the speed grows with distance.
			Point pos = AutoScrollPosition;
			Point cP = PointToClient(MousePosition);
			if (m_autoScrollDirection == DirectionHint.Up) pos.Y += -cP.Y;
			else if (m_autoScrollDirection == DirectionHint.Down) pos.Y -= cP.Y - ClientSize.Height;
			else if (m_autoScrollDirection == DirectionHint.Left) pos.X += -cP.X;
			else if (m_autoScrollDirection == DirectionHint.Right) pos.X -= cP.X - ClientSize.Width;
			AutoScrollPosition = pos;
			if (redraw) Invalidate();
		}

		/// <summary>
		/// Returns whether a valid drop exists and records where to draw the drop mark. Row
		/// neighbours left of the target move left and those right of it move right; the target
		/// moves right when dropping before it and left when dropping after, opening a gap at the
		/// insertion point.
		/// </summary>
		protected bool ShakeItemUnderneath(Point cp)
		{
			Group dropGroup;
			Item dropItem;
			bool dropBefore;
			LocateDropPoint(cp, out dropGroup, out dropItem, out dropBefore);
			if (dropGroup == null)
			{
				StopShaking();
				m_droppingLocation = s_dummyPoint;
				return false;
			}

			if (m_allowCollapsibleGroups && m_autoExpandGroups && dropGroup.Collapsed)
			{
				dropGroup.Collapsed = false;
				dropGroup.Dirty = true;
				PerformCustomLayout();
				Invalidate();
			}

			if (dropItem != null)
			{
				m_droppingLocation = dropItem.Bounds.Location;
				m_droppingLocation.Offset(0, dropItem.Bounds.Height);
				if (dropBefore)
				{
					// The mark sits half a separator left of the item's left edge, or half a
					// separator right of its right edge.
					m_droppingLocation.Offset(-m_itemSeparatorSize.Width / 2, 0);
					dropItem.Offset = ShakeOffset;
				}
				else
				{
					m_droppingLocation.Offset(m_itemSeparatorSize.Width / 2 + dropItem.Bounds.Width, 0);
					dropItem.Offset = -ShakeOffset;
				}
			}
			else
			{
				// For an empty or collapsed group the mark sits at its horizontal centre, one cell
				// below the title.
				m_droppingLocation = dropGroup.Bounds.Location;
				m_droppingLocation.Offset(dropGroup.Bounds.Width / 2, m_groupCaptionHeight + m_groupPadding.Top + m_itemSize);
			}
			m_droppingLocation.Offset(0, m_itemSize / 3);

			// Only a new target re-aims the animation: shaking items on the target's row are
			// pushed away from it and items on other rows head back to zero. Row neighbours are
			// added only while their target is zero, so items already pushed keep their direction.
			if (m_lastShakingItem != dropItem)
			{
				lock (m_shakingItems)
				{
					m_lastShakingItem = dropItem;
					m_shakingItems.Remove(dropItem);
					Rectangle refBounds = dropItem != null ? dropItem.Bounds : dropGroup.Bounds;
					for (int i = 0; i < m_shakingItems.Count; i++)
					{
						Item anItem = m_shakingItems[i];
						Rectangle r = anItem.Bounds;
						if (r.Bottom == refBounds.Bottom) anItem.Offset = r.X < refBounds.X ? -ShakeOffset : ShakeOffset;
						else anItem.Offset = 0;
					}
					if (dropItem != null)
					{
						dropItem.Moving = true;
						m_shakingItems.Add(dropItem);
						int before, after;
						before = after = dropGroup.Items.IndexOf(dropItem);
						while (--before >= 0)
						{
							Item anItem = dropGroup.Items[before];
							if (anItem.Bounds.Bottom != dropItem.Bounds.Bottom) break;
							if (anItem.Offset == 0)
							{
								anItem.Moving = true;
								anItem.Offset = -ShakeOffset;
								m_shakingItems.Add(anItem);
							}
						}
						while (++after < dropGroup.Items.Count)
						{
							Item anItem = dropGroup.Items[after];
							if (anItem.Bounds.Bottom != dropItem.Bounds.Bottom) break;
							if (anItem.Offset == 0)
							{
								anItem.Moving = true;
								anItem.Offset = ShakeOffset;
								m_shakingItems.Add(anItem);
							}
						}
					}
				}
			}

			if (dropItem == null) Invalidate();
			return true;
		}

		/// <summary>
		/// Opens a gap beside a chain for the context toolbar. Right walks back to the chain's
		/// first item and shifts it right; Left walks forward to its last item and shifts it left;
		/// other hints do nothing. The rest matches ShakeItemUnderneath, but runs even when the
		/// target has not changed.
		/// </summary>
		protected void ShakeItem(Item anItem, DirectionHint hint)
		{
			Item target = anItem;
			Group aGroup = target.Group;
			int idx = aGroup.Items.IndexOf(target);
			int offset;
			if (hint == DirectionHint.Right)
			{
				while (idx >= 0 && aGroup.Items[idx].Linked) idx--;
				offset = ShakeOffset;
			}
			else if (hint == DirectionHint.Left)
			{
				while (idx < aGroup.Items.Count - 1 && aGroup.Items[idx + 1].Linked) idx++;
				offset = -ShakeOffset;
			}
			else return;

			target = aGroup.Items[idx];
			target.Offset = offset;
			lock (m_shakingItems)
			{
				m_lastShakingItem = target;
				m_shakingItems.Remove(target);
				Rectangle refBounds = target.Bounds;
				for (int i = 0; i < m_shakingItems.Count; i++)
				{
					Item shaking = m_shakingItems[i];
					Rectangle r = shaking.Bounds;
					if (r.Bottom == refBounds.Bottom) shaking.Offset = r.X < refBounds.X ? -ShakeOffset : ShakeOffset;
					else shaking.Offset = 0;
				}
				target.Moving = true;
				m_shakingItems.Add(target);
				int before, after;
				before = after = target.Group.Items.IndexOf(target);
				while (--before >= 0)
				{
					Item neighbour = target.Group.Items[before];
					if (neighbour.Bounds.Bottom != target.Bounds.Bottom) break;
					if (neighbour.Offset == 0)
					{
						neighbour.Moving = true;
						neighbour.Offset = -ShakeOffset;
						m_shakingItems.Add(neighbour);
					}
				}
				while (++after < target.Group.Items.Count)
				{
					Item neighbour = target.Group.Items[after];
					if (neighbour.Bounds.Bottom != target.Bounds.Bottom) break;
					if (neighbour.Offset == 0)
					{
						neighbour.Moving = true;
						neighbour.Offset = ShakeOffset;
						m_shakingItems.Add(neighbour);
					}
				}
			}
		}

		protected void RequestMoveSelectedItems(MouseEventWithItemPositionArgs e)
		{
			if (MoveSelectedItemsRequested != null) MoveSelectedItemsRequested(this, e);
		}

		#endregion

		#region Layout

		/// <summary>
		/// Computes item and group bounds relative to the group's own origin at (0, 0);
		/// PerformCustomLayout then moves the group into place. An empty or collapsed group gets a
		/// placeholder one cell wide and as tall as both paddings plus both captions: 60 pixels
		/// with the defaults.
		/// </summary>
		protected void PerformGroupLayout(Group g)
		{
			if (g.Items.Count == 0 || g.Collapsed)
			{
				g.Bounds = new Rectangle(0, 0, m_groupPadding.Left + m_groupPadding.Right + m_itemSize,
					m_groupPadding.Top + m_groupPadding.Bottom + m_itemCaptionHeight + m_groupCaptionHeight);
				return;
			}

			for (int i = 0; i < g.Items.Count; i++)
			{
				Item anItem = g.Items[i];
				double ratio = anItem.ImageSizeRatio;
				Rectangle r = new Rectangle(0, 0, m_itemSize, m_itemSize);
				// A ratio above 1 is treated as wider than tall: with ItemSize 100, ratio 1.5
				// gives 100 by 66 and ratio 0.75 gives 75 by 100.
				if (ratio > 1)
				{
					int height = (int)(r.Width / ratio);
					r.Offset(0, r.Height - height);
					r.Height = height;
				}
				else r.Width = (int)(r.Height * ratio);
				anItem.Bounds = r;
			}

			// Items flow left to right and are bottom-aligned to the row base pos.Y + ItemSize, so
			// every item in a row shares one Bottom, which hit testing and row navigation depend
			// on.
			Point pos = new Point(m_groupPadding.Left, m_groupPadding.Top + m_groupCaptionHeight);
			bool wrapped = false;
			for (int i = 0; i < g.Items.Count; i++)
			{
				Item anItem = g.Items[i];
				Rectangle r = anItem.Bounds;
				if (anItem.Linked && pos.X != m_groupPadding.Left)
					pos.X -= m_itemSeparatorSize.Width - m_linkedItemSeparatorWidth;

				// The width of the item plus its following linked items decides the wrap, so a
				// chain moves to the next row whole. Example: client 600, control padding 20+20,
				// group padding 10 and 100 pixel items with separators of 10 fit five per row; the
				// sixth, at x 560, would need 710.
				int chainWidth = r.Width;
				for (int j = i + 1; j < g.Items.Count && g.Items[j].Linked; j++)
					chainWidth += g.Items[j].Bounds.Width + m_linkedItemSeparatorWidth;

				if (pos.X != m_groupPadding.Left && !anItem.Linked
					&& pos.X + chainWidth + m_groupPadding.Right + m_controlPadding.Left + m_controlPadding.Right > ClientSize.Width)
				{
					pos.X = m_groupPadding.Left;
					pos.Y += m_itemSize + m_itemCaptionHeight + m_itemSeparatorSize.Height;
					wrapped = true;
				}
				r.Offset(pos.X - r.Left, pos.Y - r.Top + m_itemSize - r.Height);
				anItem.Bounds = r;
				pos.X += r.Width + m_itemSeparatorSize.Width;
			}
			// A wrapped group takes the full available width; otherwise it ends after the last
			// item's trailing separator. The height reaches below the last row's caption plus the
			// bottom padding.
			g.Bounds = new Rectangle(0, 0,
				wrapped ? ClientSize.Width - m_controlPadding.Left - m_controlPadding.Right : pos.X,
				pos.Y + m_itemSize + m_itemCaptionHeight + m_groupPadding.Bottom);
		}

		protected static void MoveGroup(Group g, Point destPoint)
		{
			// Shifts the group and its items by the same delta, keeping their relative layout.
			Rectangle r = g.Bounds;
			int dx = destPoint.X - r.Location.X;
			int dy = destPoint.Y - r.Location.Y;
			r.Offset(dx, dy);
			g.Bounds = r;
			for (int i = 0; i < g.Items.Count; i++)
			{
				Item anItem = g.Items[i];
				r = anItem.Bounds;
				r.Offset(dx, dy);
				anItem.Bounds = r;
			}
		}

		public void PerformCustomLayout()
		{
			// Keeps the view steady: the active item, or else the first item or group at the top
			// edge, is the anchor. Its client position is recorded, dirty groups are laid out,
			// groups are placed, and the scroll offset is reset so the anchor returns to the same
			// client spot.
			if (m_suspendLayout) return;

			Group anchorGroup;
			Item anchorItem = m_activeItem;
			if (anchorItem == null)
				FindNearestGroupAndItem(new Point(m_controlPadding.Left + m_groupPadding.Left, 0), SearchDirectionHint.Down, false, true, out anchorGroup, out anchorItem);
			else
				anchorGroup = m_activeGroup;

			Point anchorLocation = Point.Empty;
			if (anchorItem != null) anchorLocation = anchorItem.Bounds.Location;
			else if (anchorGroup != null) anchorLocation = anchorGroup.Bounds.Location;
			if (!anchorLocation.Equals(Point.Empty)) anchorLocation.Offset(AutoScrollPosition);

			// Only groups flagged Dirty get their rows recomputed; the others keep their relative
			// layout and are just moved.
			for (int i = 0; i < m_groups.Count; i++)
				if (m_groups[i].Dirty) PerformGroupLayout(m_groups[i]);

			int maxRight = 0, maxBottom = 0;
			Point pos = new Point(m_controlPadding.Left, m_controlPadding.Top);
			for (int i = 0; i < m_groups.Count; i++)
			{
				Group aGroup = m_groups[i];
				MoveGroup(aGroup, pos);
				Rectangle r = aGroup.Bounds;
				pos.X = r.Right + m_groupSeparatorSize.Width;
				if (maxRight < r.Right) maxRight = r.Right;
				if (maxBottom < r.Bottom) maxBottom = r.Bottom;
				// Packed mode keeps the next group on this row while it fits before the right
				// padding. Otherwise the row ends: the next row starts one group separator below
				// this group's bottom, and this group is stretched to the right padding.
				if (m_packedGroupLayout && i < m_groups.Count - 1
					&& pos.X + m_groups[i + 1].Bounds.Width + m_controlPadding.Right <= ClientSize.Width) continue;
				pos.X = m_controlPadding.Left;
				pos.Y = r.Bottom + m_groupSeparatorSize.Height;
				aGroup.Bounds = new Rectangle(r.Left, r.Top, ClientSize.Width - m_controlPadding.Right - r.Left, r.Height);
			}

			// Outside single-document mode the scroll extent gets one extra cell height below the
			// content.
			if (SingleDocument)
				AutoScrollMinSize = new Size(maxRight + m_controlPadding.Right, maxBottom + m_controlPadding.Bottom);
			else
				AutoScrollMinSize = new Size(maxRight + m_controlPadding.Right, maxBottom + m_controlPadding.Bottom + m_itemSize + m_itemCaptionHeight);

			Rectangle anchorBounds = Rectangle.Empty;
			if (anchorItem != null) anchorBounds = anchorItem.Bounds;
			else if (anchorGroup != null) anchorBounds = anchorGroup.Bounds;
			if (!anchorLocation.Equals(Point.Empty) && !anchorBounds.Equals(Rectangle.Empty))
				AutoScrollPosition = new Point(anchorLocation.X - anchorBounds.X, anchorLocation.Y - anchorBounds.Y);

			// If the view would reach past the end of the content, the offset is pinned to show
			// the end, and the setter clamps the rest. The event is raised explicitly because the
			// setters stay silent when nothing changed.
			int x = ClientSize.Width - AutoScrollPosition.X > AutoScrollMinSize.Width ? ClientSize.Width - AutoScrollMinSize.Width : AutoScrollPosition.X;
			int y = ClientSize.Height - AutoScrollPosition.Y > AutoScrollMinSize.Height ? ClientSize.Height - AutoScrollMinSize.Height : AutoScrollPosition.Y;
			AutoScrollPosition = new Point(x, y);
			RaiseScrollEvents();
		}

		#endregion

		#region Invoked methods

		protected Group GetGroupAt(Point cP)
		{
			// The binary search relies on m_groups being in reading order, rows top to bottom and
			// left to right within a row, as PerformCustomLayout places them. Edges count as
			// inside; cP is in client coordinates.
			if (m_groups.Count == 0) return null;
			Point p = PointToFullClient(new Point(cP.X, cP.Y));

			int lo = 0, hi = m_groups.Count-1;
			while (lo <= hi)
			{
				int mid = (lo + hi) / 2;
				Group gMid = m_groups[mid];
				if (gMid.Bounds.Top > p.Y)
					hi = mid - 1;
				else if (gMid.Bounds.Bottom < p.Y)
					lo = mid + 1;
				else if (gMid.Bounds.Left > p.X)
					hi = mid - 1;
				else if (gMid.Bounds.Right < p.X)
					lo = mid + 1;
				else return gMid;
			}
			return null;
		}

		protected void GetGroupAndItemAt(Point cP, out Group aGroup, out Item anItem, bool imageOnly)
		{
			// Same search over the group's items, using each row's ItemSize-tall band ending at
			// Bottom. With imageOnly the final check requires the point inside the fitted image,
			// so the strip above a wide image hits no item; without it the whole cell counts.
			// Collapsed groups return the group with no item.
			aGroup = null; anItem = null;
			if (m_groups.Count == 0) return;
			Point p = PointToFullClient(new Point(cP.X, cP.Y));

			aGroup = GetGroupAt(cP);
			if (aGroup == null) return;
			if (aGroup.Collapsed) return;

			int lo = 0, hi = aGroup.Items.Count-1;
			while (lo <= hi)
			{
				int mid = (lo + hi) / 2;
				Item iMid = aGroup.Items[mid];
				Rectangle rect = iMid.Bounds;
				if (!imageOnly)
				{
					rect.Offset(0, rect.Height - m_itemSize);
					rect.Height = m_itemSize;
				}
				if (rect.Bottom - m_itemSize > p.Y)
					hi = mid - 1;
				else if (rect.Bottom < p.Y)
					lo = mid + 1;
				else if (rect.Left > p.X)
					hi = mid - 1;
				else if (rect.Right < p.X)
					lo = mid + 1;
				else
				{
					if (!imageOnly || rect.Contains(p)) anItem = iMid;
					return;
				}
			}
		}

		protected Item GetItemAt(Point cP, bool imageOnly)
		{
			Group aGroup; Item anItem;
			GetGroupAndItemAt(cP, out aGroup, out anItem, imageOnly);
			return anItem;
		}

		protected void FindNearestGroupAndItem(Point cp, SearchDirectionHint hint, bool imageOnly, bool allowEmptyGroup,
			out Group aGroup, out Item anItem)
		{
			// Probes from cp in the given direction in steps of half ItemSize until an item is hit
			// (or, with allowEmptyGroup, an empty or collapsed group) or the probe leaves the
			// client area; then both outputs are null. From y 0 in a 400 pixel client with
			// ItemSize 100 it probes y 0, 50, ..., 350.
			Point p = new Point(cp.X, cp.Y);
			do
			{
				GetGroupAndItemAt(p, out aGroup, out anItem, imageOnly);
				if (anItem != null) return;
				if ((aGroup != null && (aGroup.Items.Count == 0 || aGroup.Collapsed)) && allowEmptyGroup) return;
				if (hint == SearchDirectionHint.Down) p.Y += m_itemSize / 2;
				else if (hint == SearchDirectionHint.Up) p.Y -= m_itemSize / 2;
				else if (hint == SearchDirectionHint.Left) p.X -= m_itemSize / 2;
				else if (hint == SearchDirectionHint.Right) p.X += m_itemSize / 2;
				if (p.X < 0 || p.Y < 0) break;
				if (p.X >= ClientSize.Width) break;
			} while (p.Y < this.ClientSize.Height);
			aGroup = null;
			anItem = null;
		}

		protected Group FindNearestGroup(Point cp, SearchDirectionHint hint)
		{
			// Same probing for groups only; returns null when nothing is hit.
			Point p = new Point(cp.X, cp.Y);
			Group result;
			do
			{
				result = GetGroupAt(p);
				if (result != null) break;
				if (hint == SearchDirectionHint.Down) p.Y += m_itemSize / 2;
				else if (hint == SearchDirectionHint.Up) p.Y -= m_itemSize / 2;
				else if (hint == SearchDirectionHint.Left) p.X -= m_itemSize / 2;
				else if (hint == SearchDirectionHint.Right) p.X += m_itemSize / 2;
				if (p.X < 0 || p.Y < 0) break;
				if (p.X >= ClientSize.Width) break;
			} while (p.Y < this.ClientSize.Height);

			return result;
		}

		protected Item FindNearestItem(Point cp, SearchDirectionHint hint, bool imageOnly)
		{
			Item anItem; Group aGroup;
			FindNearestGroupAndItem(cp, hint, imageOnly, false, out aGroup, out anItem);
			return anItem;
		}

		/// <summary>
		/// Selects or deselects all items within <paramref>r</paramref>
		/// </summary>
		/// <param name="r">The rectangle to perform selecting and deselecting</param>
		protected void SelectItemsWithin(Rectangle r)
		{
			// r is in full-client coordinates. Items touching r are toggled: unselected ones are
			// requested for selection and selected ones for deselection, in two separate events.
			ItemIdCollection affectedIds = new ItemIdCollection();
			ItemIdCollection affectedIdsToDeselect = new ItemIdCollection();
			for (int i=0; i<m_groups.Count; i++)
			{
				if (m_groups[i].Bounds.IntersectsWith(r))
					for (int j=0; j<m_groups[i].Items.Count; j++)
					{
						if (r.IntersectsWith(m_groups[i].Items[j].Bounds))
						{
							if (!m_groups[i].Items[j].Selected) affectedIds.Add(m_groups[i].Id, m_groups[i].Items[j].Id);
							else affectedIdsToDeselect.Add(m_groups[i].Id, m_groups[i].Items[j].Id);
						}
					}
			}
			RequestItemSelection(affectedIds.Items);
			RequestItemUnselection(affectedIdsToDeselect.Items);
		}

		protected void SetCurrentGroupAndItem(MouseEventArgs e, out Group aGroup, out Item anItem)
		{
			// FocusChangeRequested fires even when nothing is under the pointer, with null ids.
			GetGroupAndItemAt(e.Location, out aGroup, out anItem, true);
			RequestFocusChange(aGroup != null ? aGroup.Id : null, anItem != null ? anItem.Id : null);
		}

		protected void SelectGroup(Group aGroup, MouseButtons buttons, Keys keys)
		{
			// Without Ctrl, or on empty space, the group selection is cleared first, except on a
			// right click on an already selected group, so a context menu can act on the current
			// selection. Shift with an anchor requests the range between anchor and target in list
			// order and keeps the anchor. Otherwise the target becomes the anchor; Ctrl+left on a
			// selected group requests its deselection, and an unselected group is requested
			// selected.
			if (!m_allowSelectGroup) return;
			if ((keys & Keys.Control) == 0 || aGroup == null)
				if (buttons != MouseButtons.Right || aGroup == null || !aGroup.Selected)
					ClearGroupSelection();
			if (aGroup == null) return;
			List<GroupId> gIds = new List<GroupId>();
			gIds.Add(aGroup.Id);
			if ((keys & Keys.Shift) != 0 && m_lastSelectedGroup != null)
			{
				int minIdx = m_groups.IndexOf(m_lastSelectedGroup);
				int maxIdx = m_groups.IndexOf(aGroup);
				if (minIdx > maxIdx)
				{
					int temp = minIdx; minIdx = maxIdx; maxIdx = temp;
				}
				
				for (int i = minIdx; i <= maxIdx; i++)
					if (!m_groups[i].Selected && !gIds.Contains(m_groups[i].Id)) gIds.Add(m_groups[i].Id);
				RequestGroupSelection(gIds);
			}
			else
			{
				m_lastSelectedGroup = aGroup;
				m_lastSelectedItem = null;
				if (aGroup.Selected)
				{
					if ((keys & Keys.Control) != 0 && buttons == MouseButtons.Left)
						RequestGroupDeselection(gIds);
				}
				else
				{
					RequestGroupSelection(gIds);
				}
			}

		}

		protected void SelectItem(Item anItem, MouseButtons buttons, Keys keys)
		{
			// Same click rules as SelectGroup, but Shift ranges can span groups: the walk runs
			// from the earlier to the later item in list order, jumping to the first item of the
			// next non-empty group. Example: anchor on the last of four items in group 0,
			// Shift-click on item 1 of group 2, group 1 empty: requests group 0 item 3 and group 2
			// items 0 and 1, minus any already selected.
			if ((keys & Keys.Control) == 0 || anItem == null)
				if (buttons != MouseButtons.Right || anItem == null || !anItem.Selected)
					ClearItemSelection();
			if (anItem == null) return;
			ItemIdCollection iIds = new ItemIdCollection();
			if ((keys & Keys.Shift) != 0 && m_lastSelectedItem != null)
			{
				Item startItem = anItem;
				Item endItem = m_lastSelectedItem;
				// Swap the 2 items: need to make sure the group containing item1
				// is located before the other
				if ( (m_groups.IndexOf(startItem.Group) > m_groups.IndexOf(endItem.Group)
						// if the 2 groups are the same, item1 must be located before item2 in the group
						|| ((startItem.Group == endItem.Group) 
							&& startItem.Group.Items.IndexOf(startItem) > startItem.Group.Items.IndexOf(endItem))
					))
				{
					Item temp = startItem;
					startItem = endItem;
					endItem = temp;
				}
				// iterate through all items
				do
				{
                    if (!startItem.Selected) iIds.Add(startItem.Group.Id, startItem.Id);
					int index = startItem.Group.Items.IndexOf(startItem);
					if (startItem == endItem) startItem = null;
					else if (index < startItem.Group.Items.Count - 1) startItem = startItem.Group.Items[index + 1];
					else
					{
						int position = m_groups.IndexOf(startItem.Group) + 1;
						startItem = null;
						while (position < m_groups.Count)
						{
							if (m_groups[position].Items.Count > 0)
							{
								startItem = m_groups[position].Items[0];
								break;
							}
							position++;
						}
					}
				} while (startItem != null);

				RequestItemSelection(iIds.Items);
			}
			else
			{
				m_lastSelectedItem = anItem;
				m_lastSelectedGroup = null;
				if (anItem.Selected)
				{
					if ((keys & Keys.Control) != 0 && buttons == MouseButtons.Left)
					{
						iIds.Add(anItem.Group.Id, anItem.Id);
						RequestItemUnselection(iIds.Items);
					}
				}
				else
				{
					iIds.Add(anItem.Group.Id, anItem.Id);
					RequestItemSelection(iIds.Items);
				}
			}
		}

        protected void ClearItemSelection()
        {
            // Requests deselection of the whole current selection; with nothing selected no event
            // is raised.
            ItemIdCollection iIds = new ItemIdCollection();
            for (int i = 0; i < m_selectedItems.Count; ++i)
                iIds.Add(m_selectedItems[i].Group.Id, m_selectedItems[i].Id);

            RequestItemUnselection(iIds.Items);
        }

        protected void ClearGroupSelection()
        {
            List<GroupId> gIds = new List<GroupId>();
            for (int i = 0; i < m_selectedGroups.Count; ++i)
                gIds.Add(m_selectedGroups[i].Id);
            RequestGroupDeselection(gIds);
        }

		protected bool GetContinuousSelectionRange(out int groupIdx, out int starItemIdx, out int endItemIdx)
		{
			// True when all selected items sit in one group at consecutive indices, reporting that
			// group and the first and last index. Selected {2, 3, 4} gives (g, 2, 4); {2, 4}
			// returns false at index 4 because the previous end is 2. An empty selection returns
			// true with all three at -1.
			groupIdx = -1; starItemIdx = -1; endItemIdx = -1;
			for (int i=0; i<m_groups.Count; i++)
			{
				for (int j=0; j<m_groups[i].Items.Count; j++)
				{
					if (m_groups[i].Items[j].Selected)
					{
						if (groupIdx == -1) groupIdx = i;
						else if (groupIdx != i) return false;
						if (starItemIdx == -1) starItemIdx = j;
						if (endItemIdx != -1 && endItemIdx != j-1) return false;
						endItemIdx = j;
					}
				}
			}
			return true;
		}

		protected void ExtendItemSelection()
		{
			// Requests selection of the whole chain around each selected item: forward over the
			// following Linked items, and backward through Linked items down to the chain's first
			// item, which is included.
			ItemIdCollection iIds = new ItemIdCollection();
			foreach (Item anItem in m_selectedItems)
			{
				Group aGroup = anItem.Group;
				int itemIdx = aGroup.Items.IndexOf(anItem);
				while (itemIdx < aGroup.Items.Count-1 && aGroup.Items[itemIdx+1].Linked)
				{
					if (!m_selectedItems.Contains(aGroup.Items[itemIdx+1]))
						iIds.Add(aGroup.Id, aGroup.Items[itemIdx+1].Id);
					itemIdx++;
				}
				itemIdx = aGroup.Items.IndexOf(anItem);
				do
				{
					if (!m_selectedItems.Contains(aGroup.Items[itemIdx]))
						iIds.Add(aGroup.Id, aGroup.Items[itemIdx].Id);
					if (!aGroup.Items[itemIdx].Linked) break;
					itemIdx--;
				}while (itemIdx >= 0);
			}
			RequestItemSelection(iIds.Items);
		}

		protected void RequestItemSelection(SortedList<GroupId, List<ItemId>> affectedIds)
		{
			// Events are raised only when there is something to report.
			if (ItemsSelectionRequested != null && affectedIds.Count > 0) 
				ItemsSelectionRequested(this, new ItemsEventArgs(affectedIds));
		}

		protected void RequestItemUnselection(SortedList<GroupId, List<ItemId>> affectedIds)
		{
			if (ItemsUnselectionRequested != null && affectedIds.Count > 0) 
				ItemsUnselectionRequested(this, new ItemsEventArgs(affectedIds));
		}

		protected void RequestGroupSelection(List<GroupId> affectedIds)
		{
			if (GroupsSelectionRequested != null && affectedIds.Count > 0)
				GroupsSelectionRequested(this, new GroupsEventArgs(affectedIds));
		}

		protected void RequestGroupDeselection(List<GroupId> affectedIds)
		{
			if (GroupsUnselectionRequested != null && affectedIds.Count > 0)
				GroupsUnselectionRequested(this, new GroupsEventArgs(affectedIds));
		}

		protected void RequestFocusChange(GroupId groupId, ItemId itemId)
		{
			if (FocusChangeRequested != null) FocusChangeRequested(this, new ItemEventArgs(groupId, itemId));
		}

		/// <summary>
		/// Compensates scrolling offset
		/// </summary>
		protected Point PointToFullClient(Point cP)
		{
			// Subtracts the scroll offset: with offset (0, -300) a click at client (50, 40) maps
			// to (50, 340).
			Point p = cP;
			p.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
			return p;
		}

		protected static double Distance(Point p1, Point p2)
		{
			return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
		}

		protected Rectangle GetSelectionRectangle()
		{
			// Normalises the two corners: start (100, 50) and end (40, 90) give x 40, y 50, width
			// 60, height 40. A zero width or height yields Rectangle.Empty.
			Rectangle selectRect = Rectangle.Empty;
			if (!m_mouseActionStart.Equals(s_dummyPoint) && !m_mouseActionEnd.Equals(s_dummyPoint))
			{
				selectRect = new Rectangle(
					Math.Min(m_mouseActionStart.X, m_mouseActionEnd.X),
					Math.Min(m_mouseActionStart.Y, m_mouseActionEnd.Y),
					Math.Abs(m_mouseActionStart.X - m_mouseActionEnd.X),
					Math.Abs(m_mouseActionStart.Y - m_mouseActionEnd.Y)
					);
			}
			if (selectRect.Width == 0 || selectRect.Height == 0) selectRect = Rectangle.Empty;
			return selectRect;
		}

		public Group GetGroup(GroupId id)
		{
			// Linear scan comparing ids with CompareTo; a null id gives null.
			if (id == null) return null;
			for (int i=0; i<m_groups.Count; i++)
				if (m_groups[i].Id.CompareTo(id) == 0) return m_groups[i];
			return null;
		}

		protected static Point GetReferencePoint(Rectangle r, DirectionHint direction)
		{
			// Directional points lie one pixel outside the named edge, at its middle; any other
			// value falls back to the top-left corner.
			switch (direction)
			{
				case DirectionHint.None: return new Point((r.Left + r.Right) / 2, (r.Top + r.Bottom) / 2);
				case DirectionHint.Up: return new Point((r.Left + r.Right) / 2, r.Top - 1);
				case DirectionHint.Down: return new Point((r.Left + r.Right) / 2, r.Bottom + 1);
				case DirectionHint.Left: return new Point(r.Left - 1, (r.Top + r.Bottom) / 2);
				case DirectionHint.Right: return new Point(r.Right + 1, (r.Top + r.Bottom) / 2);
			}
			return r.Location;
		}

		protected void RaiseKeyboardActionRequest(Action action)
		{
			if (KeyboardActionRequested != null) KeyboardActionRequested(this, new KeyboardActionEventArgs(action));
			// Focus returns to the control after the handlers have run.
			Focus();
		}
		#endregion
	}

	#endregion
}
