using System;
using WelraNia.UI.Common.BatchViewer.Properties;

namespace WelraNia.UI.Common.BatchViewer
{
	#region abstract class

	/// <summary>
	/// ThumbnailViewerの例外の基底クラス
	/// </summary>
	public abstract class ThumbnailViewerException : Exception
	{
		/// <summary>
		/// メッセージ
		/// </summary>
		protected string m_message = null;

		/// <summary>
		/// メッセージを生成する
		/// </summary>
		/// <returns>メッセージ</returns>
		protected abstract string CreateMessage();

		/// <summary>
		/// エラーメッセージを取得します。
		/// </summary>
		public override string Message
		{
			get
			{
				if (m_message == null)
				{
					m_message = this.CreateMessage();
				}
				return m_message;
			}
		}

		/// <summary>
		/// 例外の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="cause">例外の原因</param>
		protected ThumbnailViewerException(Exception cause)
			: base(null, cause)
		{
		}

		/// <summary>
		/// 例外の新しいインスタンスを初期化します。
		/// </summary>
		protected ThumbnailViewerException()
			: base()
		{
		}
	}

	#endregion abstract class

	#region implement classes

	/// <summary>
	/// サムネイルファイルの生成に失敗しました。
	/// </summary>
	public class ThumbnailCreateFailedException : ThumbnailViewerException
	{
		/// <summary>
		/// 最後のエラー
		/// </summary>
		public readonly string LastError;

		/// <summary>
		/// 例外の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="lastError">最後のエラー</param>
		public ThumbnailCreateFailedException(string lastError)
			: base() { LastError = lastError; }

		/// <summary>
		/// サムネイル生成失敗メッセージを生成する
		/// </summary>
		/// <returns>メッセージ</returns>
		protected override string CreateMessage()
		{
			return string.Format(Resources.ThumbnailCreateFailed_Error, LastError);
		}
	}

	/// <summary>
	/// サムネイルファイルの読み込みに失敗しました。
	/// </summary>
	public class ThumbnailLoadFailedException : ThumbnailViewerException
	{
		/// <summary>
		/// 最後のエラー
		/// </summary>
		public readonly string LastError;

		/// <summary>
		/// 例外の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="lastError">最後のエラー</param>
		public ThumbnailLoadFailedException(string lastError)
			: base() { LastError = lastError; }

		/// <summary>
		/// サムネイル読み込み失敗メッセージを生成する
		/// </summary>
		/// <returns>メッセージ</returns>
		protected override string CreateMessage()
		{
			return string.Format(Resources.ThumbnailLoadFailed_Error, LastError);
		}
	}

	#endregion Implement classes
}
