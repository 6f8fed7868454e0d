// Stand-in for Microsoft.Office.Interop.Word: an application with documents made of sections; what is
// inserted (pictures, pasted documents, section breaks) is kept in the sections so a run can show it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop;

namespace Microsoft.Office.Interop.Word
{
    public enum WdBreakType { wdSectionBreakNextPage = 2 }
    public enum WdSectionStart { wdSectionNewPage = 2 }
    public enum WdGutterStyle { wdGutterPosLeft = 0 }
    public enum WdOrientation { wdOrientPortrait = 0 }
    public enum WdPaperTray { wdPrinterDefaultBin = 0 }
    public enum WdVerticalAlignment { wdAlignVerticalTop = 0 }
    public enum WdUnits { wdStory = 6 }
    public enum WdMovementType { wdMove = 0 }
    public enum WdRecoveryType { wdFormatOriginalFormatting = 16 }

    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
            Selection = new Selection(this);
        }

        public Document ActiveDocument { get; internal set; }

        public Documents Documents { get; private set; }

        public Selection Selection { get; private set; }

        public bool ScreenUpdating { get; set; } = true;

        internal List<object> Clipboard { get; set; } = new List<object>();

        public float InchesToPoints(float inches)
        {
            return inches * 72;
        }
    }

    public class Documents : OfficeCollection<Document>
    {
        private readonly Application m_App;

        internal Documents(Application app)
        {
            m_App = app;
        }

        public Document Add()
        {
            var doc = new Document(m_App, "Document" + (Count + 1));
            Items.Add(doc);
            doc.Activate();
            return doc;
        }

        /// <summary>Opens a document file: it stands as one section holding the file.</summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            string path = (string)FileName;
            var doc = new Document(m_App, Path.GetFileName(path));
            doc.Sections.Last.Content.Add(string.Format("document {0} ({1} bytes)", Path.GetFileName(path), new FileInfo(path).Length));
            Items.Add(doc);
            doc.Activate();
            return doc;
        }
    }

    public class Document
    {
        internal Document(Application app, string name)
        {
            Application = app;
            Name = name;
            Sections = new Sections(this);
            Sections.Items.Add(new Section(this));
            Paragraphs = new Paragraphs(this);
        }

        public Application Application { get; private set; }

        public string Name { get; private set; }

        public Sections Sections { get; private set; }

        public Paragraphs Paragraphs { get; private set; }

        /// <summary>Each inserted thing counts one character, and the final paragraph mark one.</summary>
        public Range Content
        {
            get { return new Range(this, Sections.Last); }
        }

        internal int Length
        {
            get { return 1 + Sections.Sum(s => s.Content.Count) + Sections.Count - 1; }
        }

        public Range Range(ref object Start, ref object End)
        {
            // Start and End are ignored and the range is always the last section, whereas Word
            // returns the range between those character positions.
            return new Range(this, Sections.Last);
        }

        public void Activate()
        {
            Application.ActiveDocument = this;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // SaveChanges and the other arguments are ignored, so nothing is saved, unlike Word.
            Application.Documents.Items.Remove(this);
            if (Application.ActiveDocument == this)
            {
                Application.ActiveDocument = Application.Documents.Items.LastOrDefault();
            }
        }
    }

    public class Sections : OfficeCollection<Section>
    {
        private readonly Document m_Doc;

        internal Sections(Document doc)
        {
            m_Doc = doc;
        }

        public Section Last
        {
            get { return Items[Items.Count - 1]; }
        }

        /// <summary>A new section starting at the range (the end of the document here).</summary>
        public Section Add(ref object Range, ref object Start)
        {
            // Range and Start are ignored and the section always goes at the end, where Word
            // inserts it at the given range.
            var section = new Section(m_Doc);
            Items.Add(section);
            return section;
        }
    }

    public class Section
    {
        internal Section(Document doc)
        {
            Document = doc;
        }

        internal Document Document { get; private set; }

        /// <summary>What the section holds, in order.</summary>
        public List<object> Content { get; } = new List<object>();

        public PageSetup PageSetup { get; } = new PageSetup();

        public Range Range
        {
            get { return new Range(Document, this); }
        }
    }

    public class PageSetup
    {
        public float TopMargin { get; set; } = 72;
        public float BottomMargin { get; set; } = 72;
        public float LeftMargin { get; set; } = 90;
        public float RightMargin { get; set; } = 90;
        public float Gutter { get; set; }
        public WdGutterStyle GutterPos { get; set; }
        public LineNumbering LineNumbering { get; } = new LineNumbering();
        public WdOrientation Orientation { get; set; }
        public float HeaderDistance { get; set; }
        public float FooterDistance { get; set; }
        public float PageWidth { get; set; } = 612;
        public float PageHeight { get; set; } = 792;
        public WdPaperTray FirstPageTray { get; set; }
        public WdPaperTray OtherPagesTray { get; set; }
        public WdSectionStart SectionStart { get; set; }
        public int OddAndEvenPagesHeaderFooter { get; set; }
        public int DifferentFirstPageHeaderFooter { get; set; }
        public WdVerticalAlignment VerticalAlignment { get; set; }
        public int SuppressEndnotes { get; set; }
        public int MirrorMargins { get; set; }
        public bool TwoPagesOnOne { get; set; }
        public bool BookFoldPrinting { get; set; }
        public bool BookFoldRevPrinting { get; set; }
        public int BookFoldPrintingSheets { get; set; }
    }

    public class LineNumbering
    {
        public int Active { get; set; }
    }

    public class Paragraphs : OfficeCollection<Paragraph>
    {
        private readonly Document m_Doc;

        internal Paragraphs(Document doc)
        {
            m_Doc = doc;
            Items.Add(new Paragraph(doc));
        }

        public Paragraph Last
        {
            get { return Items[Items.Count - 1]; }
        }

        public Paragraph Add(ref object Range)
        {
            // Only a Paragraph object is added; the document's Length and Text stay as they were,
            // where Word inserts a paragraph mark.
            var paragraph = new Paragraph(m_Doc);
            Items.Add(paragraph);
            return paragraph;
        }
    }

    public class Paragraph
    {
        private readonly Document m_Doc;

        internal Paragraph(Document doc)
        {
            m_Doc = doc;
        }

        public Range Range
        {
            get { return new Range(m_Doc, m_Doc.Sections.Last); }
        }
    }

    /// <summary>A range stands for a section's content (the end of the document, where the add-in works).</summary>
    public class Range
    {
        private readonly Document m_Doc;
        private readonly Section m_Section;

        internal Range(Document doc, Section section)
        {
            m_Doc = doc;
            m_Section = section;
        }

        public int Start
        {
            get { return m_Doc.Length - 1; }
        }

        public int End
        {
            get { return m_Doc.Length; }
        }

        public string Text
        {
            get { return m_Section.Content.Count == 0 ? "\r" : string.Join("\r", m_Section.Content) + "\r"; }
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(m_Section); }
        }

        /// <summary>
        /// These collections always stay empty in this stub, where Word lists the tables, fields
        /// and other objects the range holds.
        /// </summary>
        public OfficeCollection<object> Tables { get; } = new OfficeCollection<object>();
        public OfficeCollection<object> ShapeRange { get; } = new OfficeCollection<object>();
        public OfficeCollection<object> Frames { get; } = new OfficeCollection<object>();
        public OfficeCollection<object> Fields { get; } = new OfficeCollection<object>();
        public OfficeCollection<object> FormFields { get; } = new OfficeCollection<object>();
        public OfficeCollection<object> Hyperlinks { get; } = new OfficeCollection<object>();
        public OfficeCollection<object> OMaths { get; } = new OfficeCollection<object>();
        public OfficeCollection<object> Subdocuments { get; } = new OfficeCollection<object>();

        public Paragraphs Paragraphs
        {
            get { return m_Doc.Paragraphs; }
        }

        public void InsertBreak(ref object Type)
        {
            // Other break types do nothing here, where Word inserts page, column and other breaks.
            if ((WdBreakType)Type == WdBreakType.wdSectionBreakNextPage)
            {
                m_Doc.Sections.Items.Add(new Section(m_Doc));
            }
        }

        /// <summary>Pastes what was copied at the end of the document.</summary>
        public void PasteAndFormat(WdRecoveryType Type)
        {
            m_Doc.Sections.Last.Content.AddRange(m_Doc.Application.Clipboard);
        }

        public void Delete(ref object Unit, ref object Count)
        {
            // Unit and Count are ignored and the whole section is cleared, whereas Word deletes
            // Count units.
            m_Section.Content.Clear();
        }
    }

    public class InlineShapes
    {
        private readonly Section m_Section;

        internal InlineShapes(Section section)
        {
            m_Section = section;
        }

        public int Count
        {
            get { return m_Section.Content.OfType<EmbeddedPicture>().Count(); }
        }

        public EmbeddedPicture AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            var picture = new EmbeddedPicture(FileName);
            m_Section.Content.Add(picture);
            return picture;
        }
    }

    /// <summary>The insertion point, kept at the end of the active document.</summary>
    public class Selection
    {
        private readonly Application m_App;

        internal Selection(Application app)
        {
            m_App = app;
        }

        public int Start
        {
            get { return m_App.ActiveDocument.Length - 1; }
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(m_App.ActiveDocument.Sections.Last); }
        }

        public int EndKey(ref object Unit, ref object Extend)
        {
            // The selection does not move and 0 comes back, where Word moves to the end of the
            // unit and returns the characters moved.
            return 0;
        }

        /// <summary>
        /// An empty body: Word extends the selection to the whole story.
        /// </summary>
        public void WholeStory()
        {
        }

        public void Copy()
        {
            // Every section of the active document is copied whatever is selected, where Word
            // copies only the selection.
            m_App.Clipboard = m_App.ActiveDocument.Sections.SelectMany(s => s.Content).ToList();
        }
    }
}
