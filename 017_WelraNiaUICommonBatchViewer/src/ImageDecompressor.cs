using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;

namespace WelraNia.UI.Common.BatchViewer
{
	/// <summary>
	///
	/// 内部的にDecompress を行うクラスです。
	/// 　一度デコメしたらキャッシュする。(OrderedDictionary&lt;string, ThumbData&gt; ：m_readyList)
	/// 　別スレッドでデコンプレスする
	/// 　デコンプレス状態を管理する (Dictionary&lt;string, QueryData&gt; ：m_queryingList)
	/// 　同じキーの処理は無し
	/// 　キーで参照できるように
	/// 　しきい値を超えたら、古いビットマップを破棄する
	///
	/// </summary>
	public class ImageDecompressor
	{
		/// <summary>
		/// The catch bitmaps.
		/// </summary>
		private OrderedDictionary<string, ThumbData> m_readyList;

		private OrderedDictionary<string, QueryData> m_queryList;
		private Dictionary<string, QueryData> m_queryingList;

		/// <summary>
		/// バッチ処理かどうかのステータス
		/// </summary>
		private bool m_batchProcessing;

		/// <summary>
		/// テンポラリースタック
		/// </summary>
		private Stack<QueryData> m_waitingQueries = new Stack<QueryData>();

		/// <summary>
		///
		/// コンストラクター
		///
		/// </summary>
		/// <param name="readyListSize">
		/// ready list の容量。
		/// </param>
		/// <param name="queryListSize">
		/// query list の容量。
		/// </param>
		public ImageDecompressor(int readyListSize, int queryListSize)
		{
			m_readyList = new OrderedDictionary<string, ThumbData>(readyListSize);
			m_queryList = new OrderedDictionary<string, QueryData>(queryListSize);
			m_queryingList = new Dictionary<string, QueryData>();
		}

		/// <summary>
		///
		/// Query
		///
		/// </summary>
		/// <param name="buffer">
		///
		/// 元データ
		///
		/// </param>
		/// <param name="fileName">
		///
		/// ファイル名
		///
		/// </param>
		/// <param name="size">
		///
		/// 要求のビットマップサイズ
		///
		/// </param>
		/// <param name="async">
		///
		/// 非同期か
		///
		/// </param>
		/// <returns>
		///
		/// 指定されたファイル名のビットマップです。
		/// サイズが満足出来なかった場合は、サイズの満足度合いは不明です。
		/// まだ解凍できてなかった場合は nullです。
		///
		/// </returns>
		public Bitmap Query(byte[] buffer, string fileName, int size, bool async)
		{
			if (fileName == null || size == 0)
			{
				return null;
			}

			Bitmap bmp = null;

			// サイズがほとんど同じくらいだったら再作成しない
			bool needRebuildThumb = true;

			lock (this.m_readyList)
			{
				// 既にデコメ済み？
				if (this.m_readyList.ContainsKey(fileName))
				{
					ThumbData data = this.m_readyList.Get(fileName);
					bmp = data.ThumbBitmap;

					if (Math.Abs(size - data.ThumbSize) < 10 || size == -1)
					{	// 近いサイズは作り直さない
						needRebuildThumb = false;
					}
				}
			}

			if (needRebuildThumb)
			{
				if (!m_batchProcessing)
				{
					// キューに入れて終了
					this.PlaceQuery(new QueryData(fileName, size, buffer), async);
				}
				else
				{
					// キューに入れて終了
					this.m_waitingQueries.Push(new QueryData(fileName, size, buffer));
				}
			}

			return bmp;
		}

		/// <summary>
		/// 一回設定したビットマップをキャッシュする。
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <param name="bmp">ビットマップ</param>
		/// <param name="size">サイズ</param>
		public void Inject(string fileName, Bitmap bmp, int size)
		{
			lock (this.m_readyList)
			{
				if (this.m_readyList.ContainsKey(fileName))
				{
					this.m_readyList.Replace(fileName, new ThumbData(bmp, size));
				}
				else
				{
					this.m_readyList.AddLast(fileName, new ThumbData(bmp, size));
				}
				if (this.m_readyList.IsFull)
				{
					// 上限に達していたら、不要な物を破棄する
					this.m_readyList.RemoveFirst();
				}
			}
		}

		/// <summary>
		/// 指定されたビットマップを捨てる。
		/// </summary>
		/// <param name="imageFile">ファイル</param>
		public void Eject(string imageFile)
		{
			lock (this.m_readyList)
			{
				if (this.m_readyList.ContainsKey(imageFile))
				{	// デコメリストに目的の物が存在する。
					this.m_readyList.Remove(imageFile);
				}
			}
		}

		/// <summary>
		///
		/// キャッシュを削除します。
		///
		/// </summary>
		public void Clear(bool clearQueries)
		{
			lock (this.m_readyList)
			{
				this.m_readyList.Clear();
			}

			if (clearQueries)
			{
				lock (this.m_queryingList)
				{
					this.m_queryingList.Clear();
				}

				lock (this.m_queryList)
				{
					this.m_queryList.Clear();
				}
			}
		}

		/// <summary>
		/// ダウンロードしてきたドキュメント群を
		/// フィードするスタートのメソッド
		/// </summary>
		public void BeginBatchProcess()
		{
			if (this.m_batchProcessing)
			{
				return;
			}
			this.m_waitingQueries.Clear();
			this.m_batchProcessing = true;
		}

		/// <summary>
		/// ダウンロードしてきたドキュメント群を
		/// フィードする処理終了する。
		/// </summary>
		public void EndBatchProcess()
		{
			if (!this.m_batchProcessing)
			{
				return;
			}

			while (this.m_waitingQueries.Count > 0)
			{
				this.PlaceQuery(this.m_waitingQueries.Pop(), true);
			}

			this.m_batchProcessing = false;
		}

		/// <summary>
		/// クエリーを流す
		/// </summary>
		/// <param name="data">QueryData</param>
		/// <param name="async">非同期か</param>
		private void PlaceQuery(QueryData data, bool async)
		{
			lock (this.m_queryingList)
			{
				// 既にデコメ中？
				if (this.m_queryingList.ContainsKey(data.FileName))
				{
					// それならなにもしない
					return;
				}
			}

			lock (this.m_queryList)
			{
				// 直近を要求にする
				if (this.m_queryList.ContainsKey(data.FileName))
				{	// 重複していたら削除
					this.m_queryList.Remove(data.FileName);
				}
				this.m_queryList.AddFirst(data.FileName, data);

				// デコメキューのサイズをオーバした場合は古い物から除去する
				if (this.m_queryList.IsFull)
				{	// 念のため
					this.m_queryList.RemoveLast();
				}
			}

			if (async)
			{	// 別スレッドでデコメ
				ThreadPool.QueueUserWorkItem(new WaitCallback(DecompressImage), this);
			}
			else
			{	// 同期で終わらせる
				DecompressImage(this);
			}
		}

		/// <summary>
		/// Query情報を取得します。
		/// </summary>
		/// <param name="state">Stateinfo</param>
		private static void DecompressImage(object state)
		{
			ImageDecompressor self = state as ImageDecompressor;
			if (self == null)
			{
				return;
			}

			QueryData data;
			lock (self.m_queryList)
			{
				if (self.m_queryList.Count > 0)
				{
					data = self.m_queryList.RemoveFirst();
				}
				else
				{	// 一応
					return;
				}
			}

			lock (self.m_queryingList)
			{
				if (self.m_queryingList.ContainsKey(data.FileName))
				{	// 他のスレッドで処理中
					return;
				}
				else
				{
					self.m_queryingList.Add(data.FileName, data);
				}
			}

			// ビットマップの作成
			Bitmap bmp;
			try
			{
				bmp = ImageUtility.GetThumbnail(data.Buffer, data.ThumbSize);
			}
			catch (Exception)
			{
				lock (self.m_queryingList)
				{
					// 処理中リストから外す
					self.m_queryingList.Remove(data.FileName);
				}
				return;
			}

			lock (self.m_readyList)
			{
				if (self.m_readyList.ContainsKey(data.FileName))
				{
					self.m_readyList.Replace(data.FileName, new ThumbData(bmp, data.ThumbSize));
				}
				else
				{
					self.m_readyList.AddLast(data.FileName, new ThumbData(bmp, data.ThumbSize));
				}

				// デコメリストのサイズをオーバした場合は古い物から除去する
				if (self.m_readyList.IsFull)
				{
					self.m_readyList.RemoveFirst();
				}
			}

			lock (self.m_queryingList)
			{
				// 処理中リストから外す
				self.m_queryingList.Remove(data.FileName);
			}
		}

		/// <summary>
		/// ThumbNail用のData
		/// </summary>
		private class ThumbData
		{
			// ビットマップ1
			private Bitmap m_thumbBitmap;

			/// <summary>
			/// ThumbBitmap を取得します。
			/// </summary>
			public Bitmap ThumbBitmap
			{
				get
				{
					return this.m_thumbBitmap;
				}
			}

			private int m_thumbSize;

			/// <summary>
			/// ThumbSize
			/// </summary>
			public int ThumbSize
			{
				get
				{
					return this.m_thumbSize;
				}
			}

			/// <summary>
			/// ThumbData クラスのコンストラクター
			/// </summary>
			/// <param name="bitmap">ビットマップ</param>
			/// <param name="size">サイズ</param>
			public ThumbData(Bitmap bitmap, int size)
			{
				this.m_thumbBitmap = bitmap;
				this.m_thumbSize = size;
			}
		}

		/// <summary>
		///
		/// クエリー用のData
		///
		/// </summary>
		private class QueryData
		{
			private string m_fileName;
			/// <summary>
			/// FileName
			/// </summary>
			public string FileName
			{
				get
				{
					return this.m_fileName;
				}
			}

			private int m_thumbSize;
			/// <summary>
			/// ThumbSize
			/// </summary>
			public int ThumbSize
			{
				get
				{
					return this.m_thumbSize;
				}
			}

			private byte[] m_buffer;
			/// <summary>
			/// Buffer
			/// </summary>
			public byte[] Buffer
			{
				get
				{
					return this.m_buffer;
				}
			}

			/// <summary>
			/// QueryData クラスのコンストラクター
			/// </summary>
			/// <param name="fileName">ファイル名</param>
			/// <param name="thumbSize">サムネイルサイズ</param>
			/// <param name="buffer">元データ</param>
			public QueryData(string fileName, int thumbSize, byte[] buffer)
			{
				this.m_fileName = fileName;
				this.m_thumbSize = thumbSize;
				this.m_buffer = buffer;
			}
		}

		/// <summary>
		///
		/// 順番付きのディクショナリ
		///
		/// オペレーションに関しては、.net 4.0 の Queue&lt;T&gt; と Dictionary&lt;TKey, TValue&gt; にならっている。
		///
		/// </summary>
		private class OrderedDictionary<TKey, TValue>
		{
			private Dictionary<TKey, TValue> m_dict;
			private LinkedList<TKey> m_keys;
			private int m_capacity;

			/// <summary>
			/// OrderedDictionary クラスのコンストラクター
			/// </summary>
			/// <param name="capacity">キャパシティ</param>
			public OrderedDictionary(int capacity)
			{
				this.m_dict = new Dictionary<TKey, TValue>(capacity);
				this.m_keys = new LinkedList<TKey>();
				this.m_capacity = capacity;
			}

			/// <summary>
			///
			/// キュー、リストをクリアする
			///
			/// </summary>
			public void Clear()
			{
				this.m_dict.Clear();
				this.m_keys.Clear();
			}

			/// <summary>
			///
			/// リストの最後にキーと値を加える
			///
			/// </summary>
			/// <param name="key">キー</param>
			/// <param name="value">値</param>
			public void AddLast(TKey key, TValue value)
			{
				this.m_dict.Add(key, value);
				this.m_keys.AddLast(key);
			}

			/// <summary>
			///
			/// リストの最初にキーと値を加える
			///
			/// </summary>
			/// <param name="key">キー</param>
			/// <param name="value">値</param>
			public void AddFirst(TKey key, TValue value)
			{
				this.m_dict.Add(key, value);
				this.m_keys.AddFirst(key);
			}

			/// <summary>
			///
			/// キーが同じ値をすげ替える
			///
			/// </summary>
			/// <param name="key">キー</param>
			/// <param name="newValue">値</param>
			public void Replace(TKey key, TValue newValue)
			{
				if (!this.m_keys.Contains(key))
				{
					return;
				}

				this.m_dict[key] = newValue;
			}

			/// <summary>
			///
			/// 指定されたキーに値するノードを除去する
			///
			/// </summary>
			/// <param name="key">リストのキー</param>
			/// <returns>キーに相当する値</returns>
			public TValue Remove(TKey key)
			{
				TValue value = this.m_dict[key];
				this.m_dict.Remove(key);
				this.m_keys.Remove(key);

				return value;
			}

			/// <summary>
			///
			/// リスト中の先頭ノードを除去する
			///
			/// </summary>
			/// <returns>値</returns>
			public TValue RemoveFirst()
			{
				return this.Remove(this.m_keys.First.Value);
			}

			/// <summary>
			///
			/// リスト中の最終ノードを除去する
			///
			/// </summary>
			/// <returns>値</returns>
			public TValue RemoveLast()
			{
				return Remove(this.m_keys.Last.Value);
			}

			/// <summary>
			///
			/// リスト中の指定されたキーの値を取得する
			///
			/// </summary>
			/// <param name="key">キー</param>
			/// <returns>値</returns>
			public TValue Get(TKey key)
			{
				return this.m_dict[key];
			}

			/// <summary>
			/// 指定したキーが 存在するかどうかを判定する
			/// </summary>
			/// <param name="key">リストのキー</param>
			/// <returns>存在するかどうかの値</returns>
			public bool ContainsKey(TKey key)
			{
				if (key == null)
				{
					return false;
				}

				return this.m_dict.ContainsKey(key);
			}

			/// <summary>
			///
			/// リストの件数
			///
			/// </summary>
			public int Count
			{
				get
				{
					return this.m_dict.Count;
				}
			}

			/// <summary>
			///
			/// リストが件数がやばくなっているかどうか
			///
			/// </summary>
			public bool IsFull
			{
				get
				{
					return m_dict.Count > m_capacity;
				}
			}
		}
	}
}
