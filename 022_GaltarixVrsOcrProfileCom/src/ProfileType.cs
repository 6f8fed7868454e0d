using System;
using System.Runtime.InteropServices;

namespace Galtarix.Vrs.OcrProfileCom
{
    /// <summary>
    /// @addtogroup OCRPROFILECOMM
    /// @{
    /// 
    /// Enumeration types to represent OCR Document type profiles. 
    /// 
    /// <see cref="OcrProfileMgrCom.CDorvolinOcrProfileMgr"/>
    /// 
    /// </summary>
    [ComVisible(true),
    Flags, Guid("FA223B29-C175-11ed-966A-000C29043EE4")]
    public enum ProfileType
    {
        Unknown = -1,
        Docx = 0,
        Pdf,
        Pptx,
        Xlsx
    }
}
