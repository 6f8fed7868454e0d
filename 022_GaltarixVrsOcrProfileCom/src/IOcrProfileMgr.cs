using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Galtarix.Vrs.OcrProfileCom
{
    /// <summary>
    /// @addtogroup OCRPROFILECOMM
    /// @{
    /// 
    /// Implements Stand-alone DOCX OCR profile manager
    /// </summary>
    [ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("FA223B2F-C175-11ed-966A-000C29043EE4")]
    public interface IOcrProfileMgr
    {

        /// <summary>
        /// Add DOCX OCR profile
        /// </summary>
        /// <param name="profile">IDorvolinOcrProfile object</param>
        /// <returns></returns>
        int AddDocxOcrProfile(IDocxOcrProfile profile);

        /// <summary>
        /// Remove DOCX OCR profile
        /// </summary>
        /// <param name="strProfileName"> Name of profile</param>
        /// <returns></returns>
        bool RemoveDocxOcrProfile(string strProfileName);

        /// <summary>
        /// Add PDF OCR profile
        /// </summary>
        /// <param name="profile">IDorvolinOcrProfile object</param>
        /// <returns></returns>
        int AddPdfOcrProfile(IPdfOcrProfile profile);

        /// <summary>
        /// Remove PDF OCR profile
        /// </summary>
        /// <param name="strProfileName"> Name of profile</param>
        /// <returns></returns>
        bool RemovePdfOcrProfile(string strProfileName);

        /// <summary>
        /// Add PPTX OCR profile
        /// </summary>
        /// <param name="profile">IDorvolinOcrProfile object</param>
        /// <returns></returns>
        int AddPptxOcrProfile(IPptxOcrProfile profile);

        /// <summary>
        /// Remove PPTX OCR profile
        /// </summary>
        /// <param name="strProfileName"> Name of profile</param>
        /// <returns></returns>
        bool RemovePptxOcrProfile(string strProfileName);

        /// <summary>
        /// Add XLSX OCR profile
        /// </summary>
        /// <param name="profile">IDorvolinOcrProfile object</param>
        /// <returns></returns>
        int AddXlsxOcrProfile(IXlsxOcrProfile profile);

        /// <summary>
        /// Remove XLSX OCR profile
        /// </summary>
        /// <param name="strProfileName"> Name of profile</param>
        /// <returns></returns>
        bool RemoveXlsxOcrProfile(string strProfileName);

        /// <summary>
        /// Check if profile name exists in any profile type
        /// </summary>
        /// <param name="strProfileName"> Name of profile</param>
        /// <param name="comProfileType"> profile type to look for if profile exists</param>
        /// <returns></returns>
        bool ProfileNameExists(string strProfileName, ProfileType comProfileType);

        /// <summary>
        /// Load stored profile file contents to manager.
        /// </summary>
        /// <returns></returns>
        bool LoadProfiles();

        /// <summary>
        /// Get DOCX profiles from profile manager.
        /// </summary>
        /// <returns></returns>
        IDorvolinVrsCollection GetDocxProfiles();

        /// <summary>
        /// Get PDF profiles from profile manager.
        /// </summary>
        /// <returns></returns>
        IDorvolinVrsCollection GetPdfProfiles();

        /// <summary>
        /// Get PPTX profiles from profile manager.
        /// </summary>
        /// <returns></returns>
        IDorvolinVrsCollection GetPptxProfiles();

        /// <summary>
        /// Get XLSX profiles from profile manager.
        /// </summary>
        /// <returns></returns>
        IDorvolinVrsCollection GetXlsxProfiles();

        /// <summary>
        /// Save profiles to XML file
        /// </summary>
        /// <returns></returns>
        bool SaveProfiles();
    }
}
