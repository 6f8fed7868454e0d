/*
 * Hashes a salted string of a licence level and an image's size, resolution and sample format into
 * a short text validator, which Server compares with the one a page arrives with.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Galtarix.Eclipse.Toolkit
{
	/// <summary>
	/// Computes the validator that binds a license level to the properties of an image.
	/// </summary>
	internal static class LicenseValidation
	{
		/// <summary>
		/// One shared hash instance serves every caller, so ComputeHash runs only under m_Lock.
		/// </summary>
		static private HashAlgorithm m_CryptoSP = new SHA1CryptoServiceProvider();
		static private object m_Lock = new object();

		internal static string GetImageValidator(Pages.ImageInfo imageInfo, EclipseLicenseLevel eclipseLicenseLevel)
		{
			const string _salt = "<SALT>";
		 
			StringBuilder hashStr = new StringBuilder(_salt);
			// The level is added by its enum name, then the width, height, both DPI values and the
			// sample format, with no separators.
			hashStr.Append(eclipseLicenseLevel.ToString());
			hashStr.Append(imageInfo.Width.ToString());
			hashStr.Append(imageInfo.Height.ToString());
			hashStr.Append(imageInfo.VerticalDPI.ToString());
			hashStr.Append(imageInfo.HorizontalDPI.ToString());
			hashStr.Append(imageInfo.BitsPerSample.ToString());
			hashStr.Append(imageInfo.SamplesPerPixel.ToString());

			System.Text.UnicodeEncoding byteConverter = new System.Text.UnicodeEncoding();
			byte[] hashBytes = byteConverter.GetBytes(hashStr.ToString());

			byte[] computedHash;
			lock (m_Lock)
			{
				computedHash = m_CryptoSP.ComputeHash(hashBytes);
			}

			// SHA-1 gives 20 bytes, so the result is always a 28-character Base64 string.
			return System.Convert.ToBase64String(computedHash); 
		}
	}
}
