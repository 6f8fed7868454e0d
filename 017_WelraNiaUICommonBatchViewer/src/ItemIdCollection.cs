/*
 * Collects item IDs under their group ID in a sorted list, creating a group's list the first time
 * that group is added and ignoring an item ID already held in that group.
 */
using System;
using System.Collections.Generic;

namespace WelraNia.UI.Common.BatchViewer
{
	/// <summary>
	/// ItemIdを保持するクラスです。
	/// </summary>
	public class ItemIdCollection
	{
		/// <summary>
		/// グループIDとグループ中に選択されたItemIDを関連つけて、保持します。
		/// </summary>
		public SortedList<GroupId, List<ItemId>> Items
		{
			// Returns the stored collection itself, so changes made through it skip the duplicate
			// check in Add.
			get
			{
				return this.m_items;
			}
		}

		/// <summary>
		/// アイテムを追加します。
		/// </summary>
		/// <param name="gId">グループID</param>
		/// <param name="iId">アイテムID</param>
		public void Add(GroupId gId, ItemId iId)
		{
			if (!this.m_items.ContainsKey(gId))
			{
				this.m_items.Add(gId, new List<ItemId>());
			}

			// Contains scans the whole list, so each Add costs time in proportion to the group's
			// item count.
			if (this.m_items[gId].Contains(iId))
			{
				return;
			}
			this.m_items[gId].Add(iId);
		}

		/// <summary>
		/// グループIDとグループ中に選択されたItemIDを関連つけて、保持するコレクションを保持します。
		/// </summary>
		protected SortedList<GroupId, List<ItemId>> m_items = new SortedList<GroupId, List<ItemId>>();
	}
}
