using System;
using System.Collections.Generic;
using System.Drawing;

namespace WelraNia.UI.Common.BatchViewer
{
	/// <summary>
	/// BrowserViewer に表示するグループです。
	/// </summary>
	public class Group : System.IComparable<Group>, IGroup, IBrowserObject
	{
		/// <summary>
		/// 指定された ID の項目の縮小画像を返します。
		/// </summary>
		/// <param name="id">縮小画像を取得する項目の ID</param>
		/// <param name="thumbnailSize">縮小画像のサイズ</param>
		/// <returns>Bitmap縮小画像</returns>
		public Bitmap GetThumbnail(ItemId id, int thumbnailSize)
		{
			Item item = GetItem(id);
			if (item != null)
			{
				return item.GetThumbnail(thumbnailSize);
			}
			return null;
		}

		/// <summary>
		/// マークされているかどうかを取得します。
		/// </summary>
		protected bool m_Marked = false;

		/// <summary>
		/// 選択状態かを取得します。
		/// </summary>
		protected bool m_selected = false;

		/// <summary>
		/// 折りたたみ状態かを取得します。
		/// </summary>
		protected bool m_collapsed = false;

		/// <summary>
		/// このグループの ID を取得します。
		/// </summary>
		protected GroupId m_id;

		#region Constructors

		/// <summary>
		/// 指定された ID を設定して、新しい <see cref="Group"/>オブジェクトを作成します。
		/// </summary>
		/// <param name="id">このアイテムに割り当てる値。</param>
		public Group(GroupId id)
		{
			if (id == null)
			{
				throw new System.ArgumentNullException();
			}
			this.m_id = id;
		}

		#endregion Constructors

		#region  Members of IGroup

		/// <summary>
		/// このグループに含まれる Item の List を取得します。
		/// </summary>
		protected List<Item> m_items = new List<Item>();

		/// <summary>
		/// 表示領域の境界情報を取得または設定します。
		/// </summary>
		protected Rectangle m_bounds = Rectangle.Empty;

		/// <summary>
		/// このグループに含まれる Item の List を取得します。
		/// </summary>
		public List<Item> Items
		{
			get
			{
				return this.m_items;
			}
		}

		/// <summary>
		/// 指定された ID を持つ Item を取得します。
		/// </summary>
		/// <param name="id">取得する Item の ID</param>
		/// <returns>Item が見つからない場合は null</returns>
		public Item GetItem(ItemId id)
		{
			if (id == null)
			{
				return null;
			}
			for (int i = 0; i < m_items.Count; ++i)
			{
				if (m_items[i].Id.CompareTo(id) == 0)
				{
					return m_items[i];
				}
			}
			return null;
		}

		/// <summary>
		/// このグループに含まれる Item の数を取得します。
		/// </summary>
		public int ItemCount { get { return m_items.Count; } }

		/// <summary>
		/// 指定された位置の Item を取得します。
		/// </summary>
		/// <param name="position">表示位置</param>
		/// <returns>Item が見つからない場合は null</returns>
		public IItem GetItemAt(int position)
		{
			if (position < 0 || position >= m_items.Count)
			{
				return null;
			}
			else
			{
				return m_items[position];
			}
		}

		/// <summary>
		/// マークされているかどうかを取得または設定します。
		/// </summary>
		public bool Marked { get { return this.m_Marked; } set { this.m_Marked = value; } }

		/// <summary>
		/// 表示領域の境界情報を取得または設定します。
		/// </summary>
		public Rectangle Bounds { get { return this.m_bounds; } set { this.m_bounds = value; } }

		/// <summary>
		/// 表示変更フラグが設定されているかどうかを取得または設定します。
		/// </summary>
		public bool Dirty { get { return this.m_dirty; } set { this.m_dirty = value; } }

		/// <summary>
		/// 表示変更フラグを保持します。
		/// </summary>
		private bool m_dirty = true;

		#endregion Members of IGroup

		#region IDocument Members

		/// <summary>
		/// 選択状態かどうかを取得または設定します。
		/// </summary>
		public bool Selected { get { return this.m_selected; } set { this.m_selected = value; } }

		/// <summary>
		/// 折りたたみ状態かどうかを取得または設定します。
		/// </summary>
		public bool Collapsed { get { return this.m_collapsed; } set { this.m_collapsed = value; } }

		/// <summary>
		/// このグループの ID を取得または設定します。
		/// </summary>
		public GroupId Id { get { return this.m_id; } set { this.m_id = value; } }

		#endregion

		#region IBrowserObject Members

		/// <summary>
		/// 名前を取得または設定します。
		/// </summary>
		protected string m_name = string.Empty;

		/// <summary>
		/// 短い名前を取得または設定します。
		/// </summary>
		protected string m_briefName = string.Empty;

		/// <summary>
		/// 説明を取得または設定します。
		/// </summary>
		protected string m_description = string.Empty;

		/// <summary>
		/// 名前を取得または設定します。
		/// </summary>
		public string Name { get { return this.m_name; } set { this.m_name = value; } }

		/// <summary>
		/// 短い名前を取得または設定します。
		/// </summary>
		public string BriefName { get { return this.m_briefName; } set { this.m_briefName = value; } }

		/// <summary>
		/// 説明を取得または設定します。
		/// </summary>
		public string Description { get { return this.m_description; } set { this.m_description = value; } }

		#endregion

		#region IComparable<Group> メンバ

		/// <summary>
		/// このインスタンスを同じ型の別のオブジェクトと比較し、並べ替え順序でこのインスタンスが他のオブジェクトの前か、後か、または同じ位置に現れるかを指示する数値を返します。
		/// </summary>
		/// <param name="other">このインスタンスと比較するオブジェクト</param>
		/// <returns>このインスタンスの値が obj の値より前になる場合は -1。このインスタンスの値が obj の値と同じ位置になる場合は 0。このインスタンスの値が obj の値より後になる場合は 1</returns>
		public int CompareTo(Group other)
		{
			return this.m_id.CompareTo(other.m_id);
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// すべてのアイテムのサムネイルを更新します。
		/// </summary>
		internal void RefreshAllThumbnails()
		{
			foreach (Item item in m_items)
			{
				item.RefreshThumbnail();
			}
		}

		#endregion Internal Methods
	}
}
