/*
 * Supplies thumbnails to the base browser from the groups it holds, and lets the batch viewer
 * change per-item flags and refresh every thumbnail.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace WelraNia.UI.Common.BatchViewer
{
	public class EclipseImageBrowser : ImageBrowser
	{
		/// <summary>
		/// Asks the group for the item's thumbnail at the current item size; returns null when the
		/// group is not found.
		/// </summary>
		protected override Bitmap GetBitmap(GroupId gId, ItemId iId)
		{
			Group group = GetGroup(gId);
			if (group != null)
			{
				return group.GetThumbnail(iId, m_itemSize);
			}
			return null;
		}

		internal void UpdateKeepAsImageForItem(GroupId groupId, ItemId itemId, bool val)
		{
			GetGroup(groupId).GetItem(itemId).KeepAsImage = val;
		}

		internal void UpdateMarkAsCutForItem(GroupId groupId, ItemId itemId, bool val)
		{
			GetGroup(groupId).GetItem(itemId).Marked = val;
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EclipseImageBrowser));
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.CancelActionKey = ((List<Keys>)(resources.GetObject("$this.CancelActionKey")));
			this.RequestCopyKey = ((List<Keys>)(resources.GetObject("$this.RequestCopyKey")));
			this.RequestCutKey = ((List<Keys>)(resources.GetObject("$this.RequestCutKey")));
			this.RequestDeleteSelectionKey = ((List<Keys>)(resources.GetObject("$this.RequestDeleteSelectionKey")));
			this.RequestMoveToNextItemKey = ((List<Keys>)(resources.GetObject("$this.RequestMoveToNextItemKey")));
			this.RequestMoveToPreviousItemKey = ((List<Keys>)(resources.GetObject("$this.RequestMoveToPreviousItemKey")));
			this.RequestPasteKey = ((List<Keys>)(resources.GetObject("$this.RequestPasteKey")));
			this.RequestRefreshThumbnailsKey = ((List<Keys>)(resources.GetObject("$this.RequestRefreshThumbnailsKey")));
			this.RequestSelectAllKey = ((List<Keys>)(resources.GetObject("$this.RequestSelectAllKey")));
			this.ScrollPageDownKey = ((List<Keys>)(resources.GetObject("$this.ScrollPageDownKey")));
			this.ScrollPageUpKey = ((List<Keys>)(resources.GetObject("$this.ScrollPageUpKey")));
			this.ScrollToBottomKey = ((List<Keys>)(resources.GetObject("$this.ScrollToBottomKey")));
			this.ScrollToBottomOfGroupKey = ((List<Keys>)(resources.GetObject("$this.ScrollToBottomOfGroupKey")));
			this.ScrollToNextGroupKey = ((List<Keys>)(resources.GetObject("$this.ScrollToNextGroupKey")));
			this.ScrollToNextRowKey = ((List<Keys>)(resources.GetObject("$this.ScrollToNextRowKey")));
			this.ScrollToPreviousGroupKey = ((List<Keys>)(resources.GetObject("$this.ScrollToPreviousGroupKey")));
			this.ScrollToPreviousRowKey = ((List<Keys>)(resources.GetObject("$this.ScrollToPreviousRowKey")));
			this.ScrollToTopKey = ((List<Keys>)(resources.GetObject("$this.ScrollToTopKey")));
			this.ScrollToTopOfGroupKey = ((List<Keys>)(resources.GetObject("$this.ScrollToTopOfGroupKey")));
			((ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		internal void RefreshThumbnails()
		{
			foreach (Group group in this.m_groups)
			{
				group.RefreshAllThumbnails();
			}
		}

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		public EclipseImageBrowser()
			: base()
		{
		}
	}
}
