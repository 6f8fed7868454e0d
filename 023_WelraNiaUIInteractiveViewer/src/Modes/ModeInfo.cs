/*
 * Describes one viewer mode. Its type selects a localized name, full name, short description and
 * large icon from resources, and it carries the three button managers the mode uses. Two ModeInfo
 * objects count as equal when their types match, so a mode can be found in collections by type
 * alone.
 */
using System;
using System.Drawing;

using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using WelraNia.UI.Common;
using ImageResources = WelraNia.UI.Common.ImageResources;

namespace WelraNia.UI.InteractiveViewer.Modes
{
	class ModeInfo
	{
		// private read-only fields
		ModeType m_oType;

		// private fields
		private ButtonManager _okButton;
		private ButtonManager _cancelButton;
		private ButtonManager _trainButton;

		public ModeInfo(ModeType type)
		{
			m_oType = type;
		}

		// public property
		public ModeType Type
		{
			get { return m_oType; }
		}

		public string Name
		{
			get
			{
				// Mode types outside the six listed get an empty name; FullName and
				// ShortDescription follow the same rule.
				switch (m_oType)
				{
					case ModeType.Preview:
						return Resources.Preview_Name;
					case ModeType.AdjustFirstPage:
						return Resources.AdjustFirstPage_Name;
					case ModeType.EditEveryPage:
						return Resources.EditEveryPage_Name;
					case ModeType.QualityWarning:
						return Resources.QualityWarning_Name;
                    case ModeType.EditProfile:
                        return Resources.EditProfile_Name;
                    case ModeType.AutoResolve:
                        return Resources.AutoResolve_Name;
                    default:
						return string.Empty;
				}
			}
		}

		public string FullName
		{
			get
			{
				switch (m_oType)
				{
					case ModeType.Preview:
						return Resources.Preview_FullName;
					case ModeType.AdjustFirstPage:
						return Resources.AdjustFirstPage_FullName;
					case ModeType.EditEveryPage:
						return Resources.EditEveryPage_FullName;
					case ModeType.QualityWarning:
						return Resources.QualityWarning_FullName;
                    case ModeType.EditProfile:
                        return Resources.EditProfile_FullName;
                    case ModeType.AutoResolve:
                        return Resources.AutoResolve_FullName;
                    default:
						return string.Empty;
				}
			}
		}

			public string ShortDescription
			{
				get
				{
					switch (m_oType)
					{
						case ModeType.Preview:
							return Resources.Preview_ShortDesc;
						case ModeType.AdjustFirstPage:
							return Resources.AdjustFirstPage_ShortDesc;
						case ModeType.EditEveryPage:
							return Resources.EditEveryPage_ShortDesc;
						case ModeType.QualityWarning:
							return Resources.QualityWarning_ShortDesc;
                    case ModeType.EditProfile:
                        return Resources.EditProfile_ShortDesc;
                    case ModeType.AutoResolve:
                        return Resources.AutoResolve_ShortDesc;
                    default:
							return string.Empty;
					}
				}
			}

			public Image LargeIcon
			{
				get
				{
					// EditProfile reuses the save image, and AutoResolve shares the warning image
					// with QualityWarning; unlisted types return null.
					switch (m_oType)
					{
						case ModeType.Preview:
							return ImageResources.File.preview_32x32;
						case ModeType.AdjustFirstPage:
							return ImageResources.File.Adjust_First_Page_32x32;
						case ModeType.EditEveryPage:
							return ImageResources.File.Edit_Every_Page_32x32;
						case ModeType.QualityWarning:
							return ImageResources.File.warning_32x32;
                    case ModeType.EditProfile:
                        return ImageResources.File.save_32x32;
                    case ModeType.AutoResolve:
                        return ImageResources.File.warning_32x32;
                    default:
							return null;
					}
				}
			}

		/// <summary>
		/// The button managers start null and nothing in this class sets them; they are assigned
		/// from outside after construction.
		/// </summary>
		public ButtonManager OkButton
		{
			get { return _okButton; }
			set { _okButton = value; }
		}

		public ButtonManager CancelButton
		{
			get { return _cancelButton; }
			set { _cancelButton = value; }
		}
		public ButtonManager TrainButton
		{
			get { return _trainButton; }
			set { _trainButton = value; }
		}

		public override bool Equals(object obj)
		{
			// Any object that is not a ModeInfo, null included, compares unequal.
			if (obj is ModeInfo)
			{
				return this.Type.Equals(((ModeInfo)obj).Type);
			}

			return false;
		}

		public override int GetHashCode()
		{
			// Hashing FullName keeps GetHashCode consistent with Equals, because equal types
			// always map to the same full name. Types with no entry all hash the empty string and
			// so collide, and Equals still tells them apart.
			string _Name = this.FullName;

			return _Name.GetHashCode();
		}
	}
}
