using System;
using System.Drawing;

namespace WelraNia.UI.Common.BatchViewer
{
	/// <summary>
	/// IItem
	/// </summary>
	public class Item : IItem, IBrowserObject
	{
		/// <summary>
		/// 指定された size のサイズでサムネイルを作成します。
		/// </summary>
		/// <param name="thumbnailSize">サムネイルのサイズ</param>
		/// <returns>Bitmap縮小画像</returns>
		public Bitmap GetThumbnail(int thumbnailSize)
		{
			if (this.m_ThumbnailBuffer == null)
			{
				this.m_ThumbnailBuffer = ImageUtility.CreateThumbnailBuffer(this.OutputFileName);
				ImageUtility.DiscardThumbnail(this.OutputFileName);
			}

			return ImageUtility.QueryThumbnail(this.m_ThumbnailBuffer, this.OutputFileName, thumbnailSize);
		}

		/// <summary>
		/// サムネイルを更新します。
		/// </summary>
		public bool RefreshThumbnail()
		{
			this.m_ThumbnailBuffer = ImageUtility.CreateThumbnailBuffer(this.OutputFileName);
			ImageUtility.DiscardThumbnail(this.OutputFileName);

			return true;
		}

		/// <summary>
		/// 生成日付を取得または設定します。
		/// </summary>
		public DateTime CreationDateTime
		{
			get { return this.m_CreationDateTime; }
			set { this.m_CreationDateTime = value; }
		}
		private DateTime m_CreationDateTime = DateTime.MinValue;

		/// <summary>
		/// サムネイルデータ格納バッファを取得または設定します。
		/// </summary>
		private byte[] m_ThumbnailBuffer;

		/// <summary>
		/// 出力ファイル名を取得または設定します。
		/// </summary>
		public string OutputFileName
		{
			get { return this.m_filename; }
			set { this.m_filename = value; }
		}
		private string m_filename = string.Empty;

		#region Constructors

		/// <summary>
		/// 指定された ID を設定して、新しい <see cref="Item"/>オブジェクトを作成します。
		/// </summary>
		/// <param name="id">このアイテムに割り当てる値。</param>
		public Item(ItemId id)
		{
			if (id == null)
			{
				throw new System.ArgumentNullException();
			}
			this.m_id = id;
		}

		#endregion Constructors

		#region Members of IItem

		/// <summary>
		/// 位置とサイズを取得または設定します。
		/// </summary>
		protected Rectangle m_bounds = new Rectangle();

		/// <summary>
		/// 選択状態を取得または設定します。
		/// 初期値はありません。
		/// </summary>
		protected bool m_selected;

		/// <summary>
		/// リンク状態かを取得します。
		/// 初期値はありません。
		/// </summary>
		protected bool m_linked;

		/// <summary>
		/// 画像保持フラグを示す値を取得または設定します。
		/// 初期値はありません。
		/// </summary>
		protected bool m_keepAsImage;

		/// <summary>
		/// マーク状態を取得または設定します。
		/// 初期値はありません。
		/// </summary>
		protected bool m_Marked;

		/// <summary>
		/// このアイテムが所属するグループへの参照を取得または設定します。
		/// 初期値を設定していません。
		/// </summary>
		protected Group m_group;

		/// <summary>
		/// イメージの幅と高さの比を取得または設定します。
		/// </summary>
		protected double m_imageSizeRatio = 0.0;

		/// <summary>
		/// 現在のオフセットを取得または設定します。
		/// </summary>
		protected int m_currentOffset = 0;

		/// <summary>
		/// Item 間のドラッグ時のオフセットを取得または設定します。
		/// </summary>
		protected int m_offset = 0;

		/// <summary>
		/// Item が移動中かどうかを取得または設定します。
		/// </summary>
		protected bool m_moving = false;

		/// <summary>
		/// 位置とサイズを取得または設定します。
		/// </summary>
		public Rectangle Bounds { get { return this.m_bounds; } set { this.m_bounds = value; } }

		/// <summary>
		/// 選択状態を取得または設定します。
		/// </summary>
		public bool Selected { get { return this.m_selected; } set { this.m_selected = value; } }

		/// <summary>
		/// リンク状態かを取得または設定します。
		/// </summary>
		public bool Linked { get { return this.m_linked; } set { this.m_linked = value; } }

		/// <summary>
		/// 画像保持フラグを示す値を取得または設定します。
		/// </summary>
		public bool KeepAsImage { get { return this.m_keepAsImage; } set { this.m_keepAsImage = value; } }

		/// <summary>
		/// マーク状態を取得または設定します。
		/// </summary>
		public bool Marked { get { return this.m_Marked; } set { this.m_Marked = value; } }

		/// <summary>
		/// このアイテムが所属するグループへの参照を取得または設定します。
		/// </summary>
		public Group Group { get { return this.m_group; } set { this.m_group = value; } }

		/// <summary>
		/// イメージの幅と高さの比を取得または設定します。
		/// </summary>
		public double ImageSizeRatio { get { return this.m_imageSizeRatio; } set { this.m_imageSizeRatio = value; } }

		/// <summary>
		/// 現在のオフセットを取得または設定します。
		/// </summary>
		public int CurrentOffset { get { return this.m_currentOffset; } set { this.m_currentOffset = value; } }

		/// <summary>
		/// Item 間のドラッグ時のオフセットを取得または設定します。
		/// </summary>
		public int Offset { get { return this.m_offset; } set { this.m_offset = value; } }

		/// <summary>
		/// Item が移動中かどうかを取得または設定します。
		/// </summary>
		public bool Moving { get { return this.m_moving; } set { this.m_moving = value; } }

		#endregion

		#region IDocument Members

		/// <summary>
		/// このアイテムの ID を保持します。
		/// </summary>
		protected ItemId m_id;

		/// <summary>
		/// このアイテムの ID を取得または設定します。
		/// </summary>
		public ItemId Id { get { return this.m_id; } set { this.m_id = value; } }

		#endregion

		#region IBrowserObject Members

		/// <summary>
		/// 名前を取得または設定します。
		/// </summary>
		protected string m_name = string.Empty;

		/// <summary>
		/// 名前を取得または設定します。
		/// </summary>
		public string Name { get { return this.m_name; } set { this.m_name = value; } }

		/// <summary>
		/// 説明を取得または設定します。
		/// </summary>
		protected string m_description = string.Empty;

		/// <summary>
		/// 説明を取得または設定します。
		/// </summary>
		public string Description { get { return this.m_description; } set { this.m_description = value; } }

		#endregion
	}
}
