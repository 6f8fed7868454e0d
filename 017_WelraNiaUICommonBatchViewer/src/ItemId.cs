/*
 * Identifies a page within a group by its page and sheet numbers.
 */
using System;

namespace WelraNia.UI.Common.BatchViewer
{
	public class ItemId : IComparable<ItemId>, IEquatable<ItemId>
	{
		private readonly int m_pageNumber;
		private readonly int m_sheetNumber;

		public int PageNumber
		{
			get { return m_pageNumber; }
		}

		public int SheetNumber
		{
			get { return m_sheetNumber; }
		}

		public ItemId(int pageNumber, int sheetNumber)
		{
			m_pageNumber = pageNumber;
			m_sheetNumber = sheetNumber;
		}

		/// <summary>
		/// Orders by page number only, so two ids with the same page but different sheets compare
		/// as 0 yet are not Equal.
		/// </summary>
		public int CompareTo(ItemId other)
		{
			return m_pageNumber.CompareTo(other.m_pageNumber);
		}

		public bool Equals(ItemId other)
		{
			return m_pageNumber == other.m_pageNumber && m_sheetNumber == other.m_sheetNumber;
		}
	}
}
