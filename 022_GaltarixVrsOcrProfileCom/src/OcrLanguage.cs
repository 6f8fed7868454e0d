using System;
using System.Runtime.InteropServices;

namespace Galtarix.Vrs.OcrProfileCom
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("fa223b30-c175-11ed-966a-000c29043ee4")]
	[ProgId("Vrs.OcrLanguage")]
	/// <summary>
	/// COM wrapper for a OcrProfile.OcrLanguage.
	/// This class represents an OCR language available or selected for use in an OcrProfile.
	/// </summary>
	public class OcrLanguage : IOcrLanguage
	{
		private Galtarix.Vrs.OcrProfile.Serialization.OcrLanguage m_oLanguage;

		/// <summary>
		/// Initialize the .Net Schema class.
		/// </summary>
		public OcrLanguage()
		{
			this.m_oLanguage = new Galtarix.Vrs.OcrProfile.Serialization.OcrLanguage();
		}//OcrLanguage()

		/// <summary>
		/// Query or set language's ID
		/// </summary>
		public int LangID
		{
			get { return this.m_oLanguage.LID; }
			set { this.m_oLanguage.LID = value; }
		}//LangID

		/// <summary>
		/// Query or set language's name
		/// </summary>
		public string Name
		{
			get { return this.m_oLanguage.Name; }
			set { this.m_oLanguage.Name = value; }
		}//Name

		/// <summary>
		/// Query or set language's description
		/// </summary>
		public string Description
		{
			get { return this.m_oLanguage.Description; }
			set { this.m_oLanguage.Description = value; }
		}//Description

		/// <summary>
		/// Query or set the version of this language.
		/// </summary>
		public int ClassVersion
		{
			get { return this.m_oLanguage.ClassVersion; }
			set { this.m_oLanguage.ClassVersion = value; }
		}//ClassVersion
	}//OcrLanguage
}
