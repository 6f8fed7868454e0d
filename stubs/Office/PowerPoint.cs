// Stand-in for Microsoft.Office.Interop.PowerPoint: an application with presentations of slides; a
// slide keeps its shapes (placeholders, pictures with their place and size) so a run can show them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSlideLayout { ppLayoutTitle = 1, ppLayoutBlank = 12 }
    public enum PpAlertLevel { ppAlertsNone = 1, ppAlertsAll = 2 }

    public class Application
    {
        public Application()
        {
            Presentations = new Presentations(this);
        }

        public Presentations Presentations { get; private set; }

        public Presentation ActivePresentation { get; internal set; }

        public PpAlertLevel DisplayAlerts { get; set; } = PpAlertLevel.ppAlertsAll;

        internal Slide Clipboard { get; set; }
    }

    public class Presentations : OfficeCollection<Presentation>
    {
        private readonly Application m_App;

        internal Presentations(Application app)
        {
            m_App = app;
        }

        /// <summary>A new presentation: one title slide with its two empty placeholders.</summary>
        public Presentation Add()
        {
            var presentation = new Presentation(m_App, "Presentation" + (Count + 1));
            presentation.Slides.Add(1, PpSlideLayout.ppLayoutTitle);
            Items.Add(presentation);
            m_App.ActivePresentation = presentation;
            return presentation;
        }

        /// <summary>Opens a presentation file: one slide whose title names the file.</summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            // PowerPoint loads the file's slides; this stub makes one title slide whose title
            // holds the file name.
            var presentation = new Presentation(m_App, Path.GetFileName(FileName));
            presentation.Slides.Add(1, PpSlideLayout.ppLayoutTitle).Shapes[1].TextFrame.Text = Path.GetFileName(FileName);
            Items.Add(presentation);
            return presentation;
        }
    }

    public class Presentation
    {
        internal Presentation(Application app, string name)
        {
            Application = app;
            Name = name;
            Slides = new Slides(this);
            Windows = new OfficeCollection<DocumentWindow>();
            Windows.Items.Add(new DocumentWindow(this));
        }

        public Application Application { get; private set; }

        public string Name { get; private set; }

        public Slides Slides { get; private set; }

        public OfficeCollection<DocumentWindow> Windows { get; private set; }

        public PageSetup PageSetup { get; } = new PageSetup();

        public void Close()
        {
            Application.Presentations.Items.Remove(this);
        }
    }

    public class DocumentWindow
    {
        private readonly Presentation m_Presentation;

        internal DocumentWindow(Presentation presentation)
        {
            m_Presentation = presentation;
        }

        public void Activate()
        {
            m_Presentation.Application.ActivePresentation = m_Presentation;
        }
    }

    public class PageSetup
    {
        public float SlideWidth { get; set; } = 720;
        public float SlideHeight { get; set; } = 540;
    }

    public class Slides : OfficeCollection<Slide>
    {
        private readonly Presentation m_Presentation;

        internal Slides(Presentation presentation)
        {
            m_Presentation = presentation;
        }

        public Slide Add(int Index, PpSlideLayout Layout)
        {
            var slide = new Slide(m_Presentation, Layout);
            if (Layout == PpSlideLayout.ppLayoutTitle)
            {
                slide.Shapes.Items.Add(new Shape(null));
                slide.Shapes.Items.Add(new Shape(null));
            }
            Items.Insert(Index - 1, slide);
            return slide;
        }

        /// <summary>Pastes the copied slide after the last one (Index -1) or at Index.</summary>
        public Slide Paste(int Index = -1)
        {
            // PowerPoint returns a SlideRange of the pasted slides; this stub returns one Slide.
            Slide copy = m_Presentation.Application.Clipboard.CopyTo(m_Presentation);
            Items.Insert(Index < 1 ? Items.Count : Index - 1, copy);
            return copy;
        }

        public int InsertFromFile(string FileName, int Index, int SlideStart = 1, int SlideEnd = -1)
        {
            Presentation source = m_Presentation.Application.Presentations.Open(FileName, MsoTriState.msoTrue, MsoTriState.msoTrue, MsoTriState.msoFalse);
            source.Close();
            var slides = source.Slides.Items.Skip(SlideStart - 1).Take((SlideEnd < 0 ? source.Slides.Count : SlideEnd) - SlideStart + 1).ToList();
            Items.InsertRange(Index, slides.Select(s => s.CopyTo(m_Presentation)));
            return slides.Count;
        }
    }

    public class Slide
    {
        private readonly Presentation m_Presentation;

        internal Slide(Presentation presentation, PpSlideLayout layout)
        {
            m_Presentation = presentation;
            Layout = layout;
            Shapes = new Shapes();
        }

        public PpSlideLayout Layout { get; private set; }

        public Shapes Shapes { get; private set; }

        public void Copy()
        {
            m_Presentation.Application.Clipboard = this;
        }

        /// <summary>
        /// An empty body: PowerPoint selects the slide in the active window.
        /// </summary>
        public void Select()
        {
        }

        public void Delete()
        {
            m_Presentation.Slides.Items.Remove(this);
        }

        internal Slide CopyTo(Presentation presentation)
        {
            var copy = new Slide(presentation, Layout);
            // The copy shares this slide's Shape objects, where PowerPoint gives a pasted slide
            // shapes of its own.
            copy.Shapes.Items.AddRange(Shapes.Items);
            return copy;
        }

        public override string ToString()
        {
            return Shapes.Count == 0 ? "(empty)" : string.Join(", ", Shapes.Items);
        }
    }

    public class Shapes : OfficeCollection<Shape>
    {
        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1)
        {
            // Width and Height default to -1 and are stored as given, where PowerPoint sizes the
            // picture from the file.
            var shape = new Shape(new EmbeddedPicture(FileName)) { Left = Left, Top = Top, Width = Width, Height = Height };
            Items.Add(shape);
            return shape;
        }
    }

    /// <summary>A placeholder (with or without text) or a picture.</summary>
    public class Shape
    {
        internal Shape(EmbeddedPicture picture)
        {
            Picture = picture;
        }

        public EmbeddedPicture Picture { get; private set; }

        public MsoShapeType Type
        {
            get { return Picture == null ? MsoShapeType.msoPlaceholder : MsoShapeType.msoPicture; }
        }

        public MsoTriState HasChart
        {
            // Always msoFalse here, as is HasTable, whatever the shape is in PowerPoint.
            get { return MsoTriState.msoFalse; }
        }

        public MsoTriState HasTable
        {
            get { return MsoTriState.msoFalse; }
        }

        public MsoTriState HasTextFrame
        {
            get { return Picture == null ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        public TextFrame TextFrame { get; } = new TextFrame();

        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        public override string ToString()
        {
            return Picture == null ? "placeholder \"" + TextFrame.Text + "\"" : string.Format("{0} at {1:0},{2:0} size {3:0}x{4:0}", Picture, Left, Top, Width, Height);
        }
    }

    public class TextFrame
    {
        public string Text { get; set; } = string.Empty;

        public MsoTriState HasText
        {
            get { return string.IsNullOrEmpty(Text) ? MsoTriState.msoFalse : MsoTriState.msoTrue; }
        }
    }
}
