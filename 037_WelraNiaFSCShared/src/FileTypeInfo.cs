using System;

namespace WelraNia.FSC.Shared
{
	/// <summary>
	/// Class to hold output file type information
	/// </summary>
	/// 
	public class FileTypeInfo
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="strExtension">File type extension</param>
		/// <param name="strDescription">File type description</param>
		public FileTypeInfo(String strExtension, String strDescription)
		{
			Extension = strExtension;
			Description = strDescription;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="fileType"></param>
		public FileTypeInfo(FileTypeInfo fileType)
		{
			Extension = fileType.Extension;
			Description = fileType.Description;
		}

		private String m_strExtension;
		private String m_strDescription;

		/// <summary>
		/// Get or set the extension
		/// </summary>
		public String Extension
		{
			set
			{
				m_strExtension = value;
			}
			get
			{
				return m_strExtension;
			}
		}

		/// <summary>
		/// Get or set the description
		/// </summary>
		public String Description
		{
			set
			{
				m_strDescription = value;
			}
			get
			{
				return m_strDescription;
			}
		}


		/// <summary>
		///  Display the format description on the ToString call
		/// </summary>
		/// <returns>The format description</returns>
		public override string ToString()
		{
			return m_strDescription;
		}


	}
}
