using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelraNia.UI.Common.BatchViewer
{
	/// <summary>
	/// 各種画像操作メソッドの実装を行います。
	/// </summary>
	public sealed class ImageUtility
	{
		/// <summary>
		/// 初期化したかどうか。
		/// </summary>
		private static bool m_initialized = false;

		/// <summary>
		/// 初期化したかどうか。
		/// </summary>
		public static bool Initialized
		{
			get
			{
				return m_initialized;
			}
		}

		/// <summary>
		/// 画像の初期化を行います。
		/// </summary>
		private static void Initialize()
		{
			if (!m_initialized)
			{
				m_initialized = true;
			}
		}

		/// <summary>
		/// 画像の終了処理を行います。
		/// </summary>
		public static void Close()
		{
			m_initialized = false;
		}

		/// <summary>
		/// 指定された size のサイズのビットマップを作成して返します。
		/// </summary>
		/// <param name="buffer">元となるJPEG データ</param>
		/// <param name="size">サムネイルのサイズ</param>
		/// <returns>指定された size のサイズのビットマップ</returns>
		public static Bitmap IFGetThumbnail(byte[] buffer, int size)
		{
			return ImageUtility.GetThumbnail(buffer, size);
		}

		/// <summary>
		/// 指定された size のサイズのビットマップを作成して返します。
		/// </summary>
		/// <param name="buffer">元となるJPEG データ</param>
		/// <param name="size">サムネイルのサイズ</param>
		/// <returns>指定された size のサイズのビットマップ</returns>
		public static Bitmap GetThumbnail(byte[] buffer, int size)
		{
			Bitmap orgBmp;
			using (MemoryStream ms = new MemoryStream(buffer))
			{
				using (orgBmp = (Bitmap)Image.FromStream(ms))
				{
					return ImageUtility.GetThumbnail(orgBmp, size);
				}
			}
		}

		/// <summary>
		/// 指定された size のサイズのビットマップを作成して返します。
		/// </summary>
		/// <param name="aBitmap">元となるビットマップ</param>
		/// <param name="size">サムネイルのサイズ</param>
		/// <returns>指定された size のサイズのビットマップ</returns>
		public static Bitmap GetThumbnail(Bitmap aBitmap, int size)
		{
			// Vywrn146341 Enable the thumbnail to be the same with actual image ratio.
			if (aBitmap == null)
			{
				return null;
			}

			double zoom = (double)size / Math.Max(aBitmap.Width, aBitmap.Height);
			int width = (int)(aBitmap.Width * zoom);
			int height = (int)(aBitmap.Height * zoom);
			if (width <= 0)
			{
				width = 1;
			}
			if (height <= 0)
			{
				height = 1;
			}

			Bitmap tempBmp = new Bitmap(width, height, (aBitmap.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : aBitmap.PixelFormat);

			using (Graphics graphics = Graphics.FromImage(tempBmp))
			{
				graphics.SmoothingMode = SmoothingMode.HighQuality;
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(aBitmap, 0, 0, tempBmp.Width, tempBmp.Height);
			}
			return tempBmp;
		}

		/// <summary>
		/// ビットマップ縮小画像作成デリゲート型
		/// </summary>
		public delegate byte[] CreateThumbnailBufferDelegate(string fileName);

		/// <summary>
		/// サムネイルデータ作成に使用するメソッド
		/// </summary>
		public static CreateThumbnailBufferDelegate CreateThumbnailBuffer;

		/// <summary>
		/// 指定された fileName のサムネイル作成
		/// </summary>
		/// <param name="fileName">サムネイル作成元のイメージファイル名</param>
		/// <returns>JPEG 形式のサムネイル</returns>
		public static byte[] IFCreateThumbnailBuffer(string fileName)
		{
			byte[] thumbnail = null;

			if (File.Exists(fileName))
			{
				using (Image fullimage = Image.FromFile(fileName))
				{
					Image.GetThumbnailImageAbort dummyCallBack = new Image.GetThumbnailImageAbort(ThumbnailCallback);

					using (Image imThumbnail = fullimage.GetThumbnailImage(FullThumbnailSize, FullThumbnailSize, dummyCallBack, IntPtr.Zero))
					{
						using (MemoryStream output = new MemoryStream())
						{
							imThumbnail.Save(output, ImageFormat.Jpeg);
							thumbnail = output.ToArray();
						}
					}
				}
			}

			return thumbnail;
		}

		private static Stream OpenFileAsMemoryStream(string strFileName)
		{
			MemoryStream ms = null;

			if (File.Exists(strFileName))
			{
				ms = new MemoryStream();
				using
					(FileStream fs = File.OpenRead(strFileName))
				{
					byte[] buf = new byte[1024];
					int count = 0;
					do
					{
						count = fs.Read(buf, 0, buf.Length);
						if (count <= 0)
							break;

						ms.Write(buf, 0, count);
					}
					while (true);
					ms.Seek(0, SeekOrigin.Begin);
				}
			}
			return ms;
		}
		public static bool ThumbnailCallback()
		{
			return false;
		}

		/// <summary>
		/// 指定された fileName のサムネイル作成
		/// </summary>
		/// <param name="fileName">サムネイル作成元のイメージファイル名</param>
		/// <returns>JPEG 形式のサムネイル</returns>
		public static byte[] GDICreateThumbnailBuffer(string fileName)
		{

			using (Bitmap thumbnailBitmap = IFCreateThumbnail(fileName))
			{
				if (thumbnailBitmap == null)
				{
					return null;
				}
				using (MemoryStream output = new MemoryStream())
				{
					thumbnailBitmap.Save(output, ImageFormat.Jpeg);
					return output.ToArray();
				}
			}
		}

		public static Bitmap IFCreateThumbnail(string fileName)
		{
			Bitmap thumbnail = null;

			if (File.Exists(fileName))
			{
				using (Image fullimage = Image.FromFile(fileName))
				{
					Image.GetThumbnailImageAbort dummyCallBack = new Image.GetThumbnailImageAbort(ThumbnailCallback);

					thumbnail = (Bitmap)fullimage.GetThumbnailImage(FullThumbnailSize, FullThumbnailSize, dummyCallBack, IntPtr.Zero);
				}
			}

			return thumbnail;
		}

		/// <summary>
		/// 指定された fileName のイメージ読み込み
		/// </summary>
		/// <param name="fileName">イメージファイル名</param>
		/// <returns>読み込んだイメージ</returns>
		public static Image IFLoadImage(string fileName)
		{
			if (File.Exists(fileName))
			{
				return Image.FromFile(fileName);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		///
		/// サムネイルクエリー
		///
		/// QueryThumbnail の非同期指定版。
		///
		/// </summary>
		/// <param name="buffer">元データ</param>
		/// <param name="fileName">
		/// キャッシュのキー 及び、サムネイル化する元になる完全なファイル パス
		/// </param>
		/// <param name="size">
		/// サムネイルサイズ
		/// </param>
		/// <param name="async">
		/// 非同期かどうか
		/// </param>
		/// <returns>
		/// サムネイル用の Bitmap
		/// </returns>
		public static Bitmap QueryThumbnail(byte[] buffer, string fileName, int size, bool async)
		{
			return decompressor.Query(buffer, fileName, size, async);
		}

		/// <summary>
		///
		/// サムネイルクエリー
		///
		/// </summary>
		/// <param name="buffer">元データ</param>
		/// <param name="fileName">
		/// キャッシュのキー 及び、サムネイル化する元になる完全なファイル パス
		/// </param>
		/// <param name="size">
		/// サムネイルサイズ
		/// </param>
		/// <returns>
		/// サムネイル用の Bitmap
		/// </returns>
		public static Bitmap QueryThumbnail(byte[] buffer, string fileName, int size)
		{
			return decompressor.Query(buffer, fileName, size, true);
		}

		/// <summary>
		/// サムネイルのキャッシュ削除
		/// </summary>
		public static void ClearThumbnails()
		{
			decompressor.Clear(true);
		}

		/// <summary>
		/// 指定されたサムネイルを捨てる。
		/// </summary>
		/// <param name="fileName">サムネイル元となるファイル</param>
		public static void DiscardThumbnail(string fileName)
		{
			decompressor.Eject(fileName);
		}

		/// <summary>
		///
		/// ダウンロードしてきたドキュメント群を
		/// バックグラウンドでフィードするスタートのメソッド
		///
		/// </summary>
		public static void BeginBatchProcess()
		{
			decompressor.BeginBatchProcess();
		}

		/// <summary>
		///
		/// ダウンロードしてきたドキュメント群を
		/// バックグラウンドでフィードする処理終了する。
		///
		/// </summary>
		public static void EndBatchProcess()
		{
			decompressor.EndBatchProcess();
		}

		/// <summary>
		/// サムネイル縮小画像のサイズ
		/// </summary>
		public static readonly int FullThumbnailSize;

		static readonly ImageDecompressor decompressor;

		static ImageUtility()
		{
			FullThumbnailSize =
			320;

			// 内部デコンプレスのキャッシュを作成する
			decompressor = new ImageDecompressor(500, 200);
			CreateThumbnailBuffer = GDICreateThumbnailBuffer;
		}
	}
}
