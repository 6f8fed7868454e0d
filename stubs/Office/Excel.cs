// Stand-in for Microsoft.Office.Interop.Excel: an application with workbooks of worksheets; a sheet
// keeps its cell values and the pictures placed on it (rows 15 points high, columns 48 points wide)
// so a run can show what was inserted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlWindows = 2 }
    public enum XlLookAt { xlPart = 2 }
    public enum XlSearchOrder { xlByRows = 1 }
    public enum XlSearchDirection { xlPrevious = 2 }
    public enum XlPasteType { xlPasteAll = -4104, xlPasteColumnWidths = 8 }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; private set; }

        public Workbook ActiveWorkbook { get; internal set; }

        public object ActiveSheet
        {
            get { return ActiveWorkbook?.ActiveSheet; }
        }

        public bool ScreenUpdating { get; set; } = true;

        public bool DisplayAlerts { get; set; } = true;

        internal List<KeyValuePair<int[], object>> Clipboard { get; set; }
    }

    public class Workbooks : OfficeCollection<Workbook>
    {
        private readonly Application m_App;

        internal Workbooks(Application app)
        {
            m_App = app;
        }

        public Workbook Add()
        {
            var book = new Workbook(m_App, "Book" + (Count + 1));
            book.Worksheets.Items.Add(new Worksheet(book, "Sheet1"));
            Items.Add(book);
            m_App.ActiveWorkbook = book;
            return book;
        }

        /// <summary>Opens a workbook file: one sheet, named after the file, whose first cell names it.</summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            // Unlike Excel, which loads the file's own sheets and makes the opened workbook
            // active, this stub builds one sheet whose A1 holds the file name and leaves
            // ActiveWorkbook as it was.
            var book = new Workbook(m_App, Path.GetFileName(Filename));
            var sheet = new Worksheet(book, Path.GetFileNameWithoutExtension(Filename));
            sheet.Cells[1, 1].Value = Path.GetFileName(Filename);
            book.Worksheets.Items.Add(sheet);
            Items.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        internal Workbook(Application app, string name)
        {
            Application = app;
            Name = name;
        }

        public Application Application { get; private set; }

        public string Name { get; private set; }

        public Sheets Worksheets { get; } = new Sheets();

        public object ActiveSheet
        {
            get { return Worksheets.Items.FirstOrDefault(s => s.Active) ?? Worksheets.Items.FirstOrDefault(); }
        }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // Every argument is ignored and nothing is saved, whereas Excel saves when SaveChanges
            // is true.
            Application.Workbooks.Items.Remove(this);
        }
    }

    public class Sheets : OfficeCollection<Worksheet>
    {
    }

    public class Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();

        internal Worksheet(Workbook book, string name)
        {
            Workbook = book;
            Name = name;
            Cells = new Range(this, 1, 1, int.MaxValue, int.MaxValue);
            Shapes = new Shapes(this);
        }

        internal Workbook Workbook { get; set; }

        internal bool Active { get; private set; }

        public string Name { get; private set; }

        public Application Application
        {
            get { return Workbook.Application; }
        }

        public Range Cells { get; private set; }

        public Shapes Shapes { get; private set; }

        /// <summary>The cells from the first to the last that hold a value.</summary>
        public Range UsedRange
        {
            get
            {
                if (Values.Count == 0)
                {
                    return new Range(this, 1, 1, 1, 1);
                }
                return new Range(this, Values.Keys.Min(k => k.Item1), Values.Keys.Min(k => k.Item2),
                    Values.Keys.Max(k => k.Item1), Values.Keys.Max(k => k.Item2));
            }
        }

        public void Activate()
        {
            Workbook.Worksheets.Items.ForEach(s => s.Active = s == this);
            Application.ActiveWorkbook = Workbook;
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            // Both cells must be Range objects here; Excel also accepts addresses such as strings,
            // which make these casts throw.
            var first = (Range)Cell1;
            var last = (Range)Cell2;
            return new Range(this, first.Row, first.Column, last.Row, last.Column);
        }

        /// <summary>A copy of the sheet goes into the workbook of Before or After, beside it.</summary>
        public void Copy(object Before, object After)
        {
            // The copy keeps the same name, which Excel never allows twice in a workbook, and it
            // shares this sheet's Shape objects instead of getting new ones.
            var copy = new Worksheet(null, Name);
            foreach (var value in Values)
            {
                copy.Values[value.Key] = value.Value;
            }
            copy.Shapes.Items.AddRange(Shapes.Items);
            PlaceBeside(copy, Before, After);
        }

        public void Move(object Before, object After)
        {
            Workbook.Worksheets.Items.Remove(this);
            PlaceBeside(this, Before, After);
        }

        private static void PlaceBeside(Worksheet sheet, object Before, object After)
        {
            // With Before and After both null, anchor is null and this throws, where Excel puts
            // the sheet into a new workbook.
            var anchor = (After ?? Before) as Worksheet;
            sheet.Workbook = anchor.Workbook;
            var list = anchor.Workbook.Worksheets.Items;
            list.Insert(list.IndexOf(anchor) + (After is Worksheet ? 1 : 0), sheet);
        }

        public void Delete()
        {
            // Any sheet is removed here, even a workbook's only one, which Excel refuses to
            // delete.
            Workbook.Worksheets.Items.Remove(this);
        }
    }

    public class Range
    {
        internal const double RowHeight = 15;
        internal const double ColumnWidth = 48;

        private readonly Worksheet m_Sheet;
        private readonly int m_LastRow;
        private readonly int m_LastColumn;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            m_Sheet = sheet;
            Row = row;
            Column = column;
            m_LastRow = lastRow;
            m_LastColumn = lastColumn;
        }

        public Range this[int RowIndex, int ColumnIndex]
        {
            get
            {
                int row = Row + RowIndex - 1;
                int column = Column + ColumnIndex - 1;
                return new Range(m_Sheet, row, column, row, column);
            }
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public double Left
        {
            get { return (Column - 1) * ColumnWidth; }
        }

        public double Top
        {
            get { return (Row - 1) * RowHeight; }
        }

        public int Count
        {
            get { return (m_LastRow - Row + 1) * (m_LastColumn - Column + 1); }
        }

        public object MergeCells
        {
            // Always false here, whereas Excel reports whether the cells are merged.
            get { return false; }
        }

        private IEnumerable<KeyValuePair<Tuple<int, int>, object>> Inside
        {
            get
            {
                return m_Sheet.Values.Where(v => v.Key.Item1 >= Row && v.Key.Item1 <= m_LastRow && v.Key.Item2 >= Column && v.Key.Item2 <= m_LastColumn);
            }
        }

        /// <summary>The value of the range's first cell (null when the range holds none).</summary>
        public object Value
        {
            get
            {
                object value;
                if (Count == 1)
                {
                    return m_Sheet.Values.TryGetValue(Tuple.Create(Row, Column), out value) ? value : null;
                }
                // Excel gives a two-dimensional array of values for a multi-cell range; this stub
                // gives a single value.
                return Inside.Any() ? Inside.First().Value : null;
            }
            set
            {
                // Only the first cell is set, whereas Excel sets every cell of the range.
                m_Sheet.Values[Tuple.Create(Row, Column)] = value;
            }
        }

        /// <summary>The last cell with a value, searching by rows backwards (what "*" with xlPrevious finds).</summary>
        public Range Find(object What, object After, object LookIn, XlLookAt LookAt, XlSearchOrder SearchOrder,
            XlSearchDirection SearchDirection, bool MatchCase, bool MatchByte)
        {
            // What and the search options are all ignored: the stub always returns the last
            // non-empty cell by rows, where Excel searches for What.
            var last = Inside.Where(v => v.Value != null && v.Value.ToString().Length > 0)
                .OrderBy(v => v.Key.Item1).ThenBy(v => v.Key.Item2).LastOrDefault();
            return last.Key == null ? null : new Range(m_Sheet, last.Key.Item1, last.Key.Item2, last.Key.Item1, last.Key.Item2);
        }

        public void Copy(object Destination)
        {
            // Destination is ignored and the values wait for PasteSpecial, whereas Excel copies
            // straight into Destination when one is given.
            m_Sheet.Application.Clipboard = Inside.Select(v => new KeyValuePair<int[], object>(new[] { v.Key.Item1 - Row, v.Key.Item2 - Column }, v.Value)).ToList();
        }

        public void PasteSpecial(XlPasteType Paste)
        {
            // xlPasteColumnWidths does nothing here, where Excel applies the copied column widths.
            if (Paste == XlPasteType.xlPasteAll && m_Sheet.Application.Clipboard != null)
            {
                foreach (var value in m_Sheet.Application.Clipboard)
                {
                    m_Sheet.Values[Tuple.Create(Row + value.Key[0], Column + value.Key[1])] = value.Value;
                }
            }
        }
    }

    public class Shapes : OfficeCollection<Shape>
    {
        private readonly Worksheet m_Sheet;

        internal Shapes(Worksheet sheet)
        {
            m_Sheet = sheet;
        }

        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            // Width and Height are kept as given, even -1, where Excel uses the picture's own size
            // for -1.
            var shape = new Shape(m_Sheet, new EmbeddedPicture(Filename), Left, Top, Width, Height);
            Items.Add(shape);
            return shape;
        }
    }

    public class Shape
    {
        private readonly Worksheet m_Sheet;

        internal Shape(Worksheet sheet, EmbeddedPicture picture, float left, float top, float width, float height)
        {
            m_Sheet = sheet;
            Picture = picture;
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public EmbeddedPicture Picture { get; private set; }
        public float Left { get; private set; }
        public float Top { get; private set; }
        public float Width { get; private set; }
        public float Height { get; private set; }

        /// <summary>The cell under the picture's bottom right corner.</summary>
        public Range BottomRightCell
        {
            get
            {
                int row = (int)((Top + Height) / Range.RowHeight) + 1;
                int column = (int)((Left + Width) / Range.ColumnWidth) + 1;
                return new Range(m_Sheet, row, column, row, column);
            }
        }

        public override string ToString()
        {
            return string.Format("{0} at rows {1}-{2}", Picture, (int)(Top / Range.RowHeight) + 1, BottomRightCell.Row);
        }
    }
}
