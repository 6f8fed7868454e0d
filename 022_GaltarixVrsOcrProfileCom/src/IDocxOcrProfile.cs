/*
 * Declares the COM contracts that script and native clients use to read and edit OCR settings: one
 * language entry, a sortable untyped list that carries languages and profiles, and the full option
 * set of a Word-output profile. All three are dual interfaces with fixed GUIDs. Clients can
 * therefore bind late through IDispatch or early through the vtable, and the same identity stays
 * registered across builds.
 */
using System;
using System.Runtime.InteropServices;

namespace Galtarix.Vrs.OcrProfileCom
{
    #region Application Helper Interfaces

    /// <summary>
    /// Each language is a plain property bag, and nothing in this contract links LangID, Name and
    /// Description to each other.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("fa223b2a-c175-11ed-966a-000c29043ee4")]
    public interface IOcrLanguage
    {
        int ClassVersion { get; set; }
        int LangID { get; set; }
        string Name { get; set; }
        string Description { get; set; }
    }


    /// <summary>
    /// Inherits the non-generic IList, so elements travel as object and callers must cast them. The
    /// same collection type carries profiles out of the manager's Get methods and language lists
    /// through the Languages properties.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("fa223b36-c175-11ed-966a-000c29043ee4")]
    public interface IDorvolinVrsCollection : System.Collections.IList
    {
        void Sort();
    }

    #endregion

    #region Docx Interface

    /// <summary>
    /// Early-bound clients depend on the vtable order of these members under this GUID. Reordering,
    /// inserting or retyping members changes that layout for them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("fa223b2b-c175-11ed-966a-000c29043ee4")]
    public interface IDocxOcrProfile
    {
        int ClassVersion { get; set; }
        string Name { get; set; }
        ProfileType ProfileType { get; set; }

        int EnginePerformance { get; set; }
        bool OcrEnabled { get; set; }
        IDorvolinVrsCollection Languages { get; set; }

        string DocAuthor { get; set; }
        string DocCategory { get; set; }
        string DocComments { get; set; }
        string DocCompany { get; set; }
        string DocKeywords { get; set; }
        string DocManager { get; set; }
        string DocSubject { get; set; }
        string DocTitle { get; set; }

        bool RemovePictures { get; set; }
        int Pictures { get; set; }
        int RetainColor { get; set; }

        int TextDirection { get; set; }
        int TextType { get; set; }
        string CodePage { get; set; }
        bool SystemCodePage { get; set; }
        int ImageRotation { get; set; }
        int ImageResolutionEnhancement { get; set; }

        bool LineBreaks { get; set; }
        bool PageBreaks { get; set; }
        int OutputMode { get; set; }
        bool Bullets { get; set; }
        bool CharColors { get; set; }
        bool CharScaling { get; set; }
        bool CharSpacing { get; set; }
        bool ColumnBreaks { get; set; }
        bool ConsolidatePages { get; set; }
        bool Crossrefs { get; set; }
        bool DropCaps { get; set; }
        bool FieldCodes { get; set; }
        int HeadersFooters { get; set; }
        bool PageColor { get; set; }
        bool LineNumberingZones { get; set; }
        bool RuleLines { get; set; }
        int SplitMaxPages { get; set; }
        int SplitMaxSize { get; set; }
        bool Styles { get; set; }
        int Tables { get; set; }
        bool Tabs { get; set; }
    }
    #endregion

}
