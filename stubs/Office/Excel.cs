// Stands in for the Excel object model (Microsoft.Office.Interop.Excel): an application with one window and
// one worksheet, the sheet a plain grid of cells that each hold a value or a formula (none is evaluated),
// array formulas as blocks of cells, and the members of Range the add-in calls. Where Excel's interop
// answers with a variant (object/dynamic), these answer with the type the add-in uses it as.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using XlRange = Microsoft.Office.Interop.Excel.Range;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign
    {
        xlHAlignCenter = -4108, xlHAlignCenterAcrossSelection = 7, xlHAlignDistributed = -4117, xlHAlignFill = 5,
        xlHAlignGeneral = 1, xlHAlignJustify = -4130, xlHAlignLeft = -4131, xlHAlignRight = -4152
    }

    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);
    public delegate void DocEvents_ChangeEventHandler(Range Target);

    public class Application
    {
        public const string DefaultPath = @"C:\Program Files\Microsoft Office\root\Office16";

        public Application(string path = DefaultPath)
        {
            Path = path;
            ActiveSheet = new Worksheet(this);
            ActiveWindow = new Window();
            Selection = ActiveSheet.Range["A1"];
        }

        public Worksheet ActiveSheet { get; }
        public Window ActiveWindow { get; }
        /// <summary>The selected cells (Excel types it as a variant; here it is always a Range).</summary>
        public Range Selection { get; internal set; }
        /// <summary>The folder the host is installed in.</summary>
        public string Path { get; }
        public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;

        internal void OnSelect(Range target)
        {
            Selection = target;
            SheetSelectionChange?.Invoke(target.Worksheet, target);
        }
    }

    public class Window
    {
        static int nextHwnd = 0x10010;
        internal Window() { Hwnd = nextHwnd++; }
        public int Hwnd { get; }
    }

    public class Worksheet
    {
        public const int MaxRows = 1048576, MaxColumns = 16384;
        internal readonly Dictionary<(int row, int col), Cell> cells = new Dictionary<(int, int), Cell>();

        internal Worksheet(Application app) { Application = app; }
        public Application Application { get; }
        /// <summary>Range["A1"], Range["A1:C4"], Range["A1", "C4"], Range[cell1, cell2].</summary>
        public RangeIndexer Range => new RangeIndexer(this);
        /// <summary>Cells[row, column], 1-based.</summary>
        public XlRange Cells => new XlRange(this, 1, 1, MaxRows, MaxColumns);
        /// <summary>Raised after cells change (by the add-in or by the user).</summary>
        public event DocEvents_ChangeEventHandler Change;

        internal void OnChange(XlRange r) => Change?.Invoke(r);

        internal Cell Get(int row, int col) => cells.TryGetValue((row, col), out var c) ? c : null;
        internal Cell GetOrAdd(int row, int col)
        {
            if (!cells.TryGetValue((row, col), out var c)) cells[(row, col)] = c = new Cell();
            return c;
        }

        public struct RangeIndexer
        {
            readonly Worksheet sheet;
            internal RangeIndexer(Worksheet s) { sheet = s; }
            public XlRange this[object Cell1, object Cell2 = null]
            {
                get
                {
                    XlRange a = sheet.ToRange(Cell1);
                    if (Cell2 == null || Cell2 == Type.Missing) return a;
                    XlRange b = sheet.ToRange(Cell2);
                    return new XlRange(sheet, Math.Min(a.r1, b.r1), Math.Min(a.c1, b.c1), Math.Max(a.r2, b.r2), Math.Max(a.c2, b.c2));
                }
            }
        }

        internal XlRange ToRange(object cell)
        {
            if (cell is XlRange r) return r;
            if (cell is string s) return Parse(s);
            throw Errors.Invalid();
        }

        static readonly Regex a1 = new Regex(@"^\$?([A-Za-z]{1,3})\$?([0-9]{1,7})$");

        /// <summary>Parses "A1", "$A$1", "A1:C4" (either corner first).</summary>
        internal XlRange Parse(string address)
        {
            string[] parts = address.Trim().Split(':');
            if (parts.Length > 2) throw Errors.Invalid();
            var corners = new List<(int row, int col)>();
            foreach (var p in parts)
            {
                Match m = a1.Match(p.Trim());
                if (!m.Success) throw Errors.Invalid();
                int col = 0;
                foreach (char ch in m.Groups[1].Value.ToUpperInvariant()) col = col * 26 + (ch - 'A' + 1);
                int row = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                if (row < 1 || row > MaxRows || col > MaxColumns) throw Errors.Invalid();
                corners.Add((row, col));
            }
            var (ra, ca) = corners[0];
            var (rb, cb) = corners[corners.Count - 1];
            return new XlRange(this, Math.Min(ra, rb), Math.Min(ca, cb), Math.Max(ra, rb), Math.Max(ca, cb));
        }

        /// <summary>Arrays that share a cell with the rectangle.</summary>
        internal HashSet<ArrayBlock> ArraysTouching(int r1, int c1, int r2, int c2)
        {
            var set = new HashSet<ArrayBlock>();
            foreach (var kv in cells)
                if (kv.Value.Array != null && kv.Key.row >= r1 && kv.Key.row <= r2 && kv.Key.col >= c1 && kv.Key.col <= c2)
                    set.Add(kv.Value.Array);
            return set;
        }
    }

    internal sealed class Cell
    {
        public object Value;          // a constant: string or double (null when empty)
        public string Formula;        // "=..." when the cell holds an ordinary formula
        public ArrayBlock Array;      // set when the cell is part of an array formula
        public XlHAlign HorizontalAlignment = XlHAlign.xlHAlignGeneral;
        public string NumberFormat = "General";
    }

    internal sealed class ArrayBlock
    {
        public int r1, c1, r2, c2;
        public string Formula;
        public bool Within(int R1, int C1, int R2, int C2) => r1 >= R1 && c1 >= C1 && r2 <= R2 && c2 <= C2;
    }

    static class Errors
    {
        // Excel's interop raises COMExceptions with HRESULT 0x800A03EC for these.
        const int E = unchecked((int)0x800A03EC);
        public static Exception Invalid() => new COMException("Exception from HRESULT: 0x800A03EC", E);
        public static Exception PartOfArray() => new COMException("You can't change part of an array.", E);
    }

    /// <summary>A rectangle of cells of one sheet (rows r1..r2, columns c1..c2, 1-based).</summary>
    public class Range
    {
        internal readonly Worksheet sheet;
        internal readonly int r1, c1, r2, c2;
        readonly int countBy; // 0 cells, 1 rows, 2 columns: what Count counts, as for Excel's Rows / Columns

        internal Range(Worksheet s, int row1, int col1, int row2, int col2, int countBy = 0)
        {
            if (row1 < 1 || col1 < 1 || row2 > Worksheet.MaxRows || col2 > Worksheet.MaxColumns || row2 < row1 || col2 < col1)
                throw Errors.Invalid();
            sheet = s; r1 = row1; c1 = col1; r2 = row2; c2 = col2; this.countBy = countBy;
        }

        public Worksheet Worksheet => sheet;
        public int Row => r1;
        public int Column => c1;
        public Range Rows => new Range(sheet, r1, c1, r2, c2, 1);
        public Range Columns => new Range(sheet, r1, c1, r2, c2, 2);
        public int Count => countBy == 1 ? r2 - r1 + 1 : countBy == 2 ? c2 - c1 + 1 : (r2 - r1 + 1) * (c2 - c1 + 1);
        /// <summary>Cells[row, column]: relative to this range's top-left cell (1-based).</summary>
        public Range Cells => new Range(sheet, r1, c1, r2, c2);
        public Range this[int RowIndex, int ColumnIndex] => new Range(sheet, r1 + RowIndex - 1, c1 + ColumnIndex - 1, r1 + RowIndex - 1, c1 + ColumnIndex - 1);
        /// <summary>Resize[rows, columns]: the same top-left cell, the given size.</summary>
        public Resizer Resize => new Resizer(this);

        public struct Resizer
        {
            readonly Range r;
            internal Resizer(Range range) { r = range; }
            public Range this[int RowSize, int ColumnSize]
                => new Range(r.sheet, r.r1, r.c1, r.r1 + RowSize - 1, r.c1 + ColumnSize - 1);
        }

        /// <summary>Excel's default address: absolute, "$B$2" or "$B$2:$D$5".</summary>
        public string Address => get_Address();

        public string get_Address(bool RowAbsolute = true, bool ColumnAbsolute = true)
        {
            string one(int r, int c) => (ColumnAbsolute ? "$" : "") + ColumnName(c) + (RowAbsolute ? "$" : "") + r;
            return r1 == r2 && c1 == c2 ? one(r1, c1) : one(r1, c1) + ":" + one(r2, c2);
        }

        public static string ColumnName(int col)
        {
            string s = "";
            for (; col > 0; col = (col - 1) / 26) s = (char)('A' + (col - 1) % 26) + s;
            return s;
        }

        IEnumerable<(int r, int c)> Coords()
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    yield return (r, c);
        }

        Cell First => sheet.Get(r1, c1);

        /// <summary>True when every cell of the range is part of an array formula.</summary>
        public bool HasArray
        {
            get
            {
                foreach (var (r, c) in Coords()) if (sheet.Get(r, c)?.Array == null) return false;
                return true;
            }
        }

        /// <summary>The whole array the top-left cell belongs to; an error when it belongs to none.</summary>
        public Range CurrentArray
        {
            get
            {
                var a = First?.Array ?? throw Errors.Invalid();
                return new Range(sheet, a.r1, a.c1, a.r2, a.c2);
            }
        }

        /// <summary>Fails as Excel does when an array reaches both inside and outside the range;
        /// otherwise removes the arrays inside it.</summary>
        void TakeArrays()
        {
            var arrays = sheet.ArraysTouching(r1, c1, r2, c2);
            foreach (var a in arrays) if (!a.Within(r1, c1, r2, c2)) throw Errors.PartOfArray();
            foreach (var a in arrays)
                for (int r = a.r1; r <= a.r2; r++)
                    for (int c = a.c1; c <= a.c2; c++)
                        sheet.Get(r, c).Array = null;
        }

        /// <summary>Get: the formula of the array the range lies in (or the single cell's formula). Set: one array over the whole range.</summary>
        public string FormulaArray
        {
            get
            {
                var a = First?.Array;
                if (a != null && HasArray && new Range(sheet, a.r1, a.c1, a.r2, a.c2).Contains(this)) return a.Formula;
                return r1 == r2 && c1 == c2 ? Formula : null;
            }
            set
            {
                TakeArrays();
                var block = new ArrayBlock { r1 = r1, c1 = c1, r2 = r2, c2 = c2, Formula = value };
                foreach (var (r, c) in Coords())
                {
                    var cell = sheet.GetOrAdd(r, c);
                    cell.Value = null; cell.Formula = null; cell.Array = block;
                }
                sheet.OnChange(this);
            }
        }

        bool Contains(Range o) => o.r1 >= r1 && o.c1 >= c1 && o.r2 <= r2 && o.c2 <= c2;

        /// <summary>Get: the cell's formula, or its constant as text, or "" (for several cells: the text
        /// they all share, else null). Set: text starting with '=' is a formula, other text a constant.</summary>
        public string Formula
        {
            get
            {
                string common = null;
                foreach (var (r, c) in Coords())
                {
                    string f = FormulaOf(sheet.Get(r, c));
                    if (common == null) common = f;
                    else if (common != f) return null;
                }
                return common;
            }
            set
            {
                TakeArrays();
                foreach (var (r, c) in Coords())
                {
                    var cell = sheet.GetOrAdd(r, c);
                    if (value != null && value.StartsWith("=")) { cell.Formula = value; cell.Value = null; }
                    else { cell.Formula = null; cell.Value = Constant(value); }
                }
                sheet.OnChange(this);
            }
        }

        static string FormulaOf(Cell cell)
        {
            if (cell == null) return "";
            if (cell.Array != null) return cell.Array.Formula;
            if (cell.Formula != null) return cell.Formula;
            return cell.Value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : cell.Value?.ToString() ?? "";
        }

        static object Constant(object v)
        {
            if (v is string s)
            {
                if (s.Length == 0) return null;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return d;
                return s;
            }
            if (v == null || v is string || v is double || v is bool) return v;
            if (v is DateTime t) return t.ToOADate();
            return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }

        /// <summary>A cell's constant (formula cells have none: nothing is evaluated). Several cells give an
        /// object[,] with 1-based bounds, as Excel does; setting a 2-D array fills cell by cell, anything else every cell.</summary>
        public object Value2
        {
            get
            {
                if (r1 == r2 && c1 == c2) return First?.Value;
                var arr = System.Array.CreateInstance(typeof(object), new[] { r2 - r1 + 1, c2 - c1 + 1 }, new[] { 1, 1 });
                foreach (var (r, c) in Coords()) arr.SetValue(sheet.Get(r, c)?.Value, r - r1 + 1, c - c1 + 1);
                return arr;
            }
            set
            {
                TakeArrays();
                var grid = value as System.Array;
                if (grid != null && grid.Rank != 2) grid = null;
                foreach (var (r, c) in Coords())
                {
                    var cell = sheet.GetOrAdd(r, c);
                    cell.Formula = null;
                    if (grid == null) cell.Value = Constant(value);
                    else
                    {
                        int i = r - r1 + grid.GetLowerBound(0), j = c - c1 + grid.GetLowerBound(1);
                        cell.Value = i <= grid.GetUpperBound(0) && j <= grid.GetUpperBound(1) ? Constant(grid.GetValue(i, j)) : null;
                    }
                }
                sheet.OnChange(this);
            }
        }

        /// <summary>Empties values and formulas (formats stay); an error when it would cut an array.</summary>
        public object ClearContents()
        {
            TakeArrays();
            foreach (var (r, c) in Coords())
            {
                var cell = sheet.Get(r, c);
                if (cell != null) { cell.Value = null; cell.Formula = null; }
            }
            sheet.OnChange(this);
            return true;
        }

        public XlHAlign HorizontalAlignment
        {
            get => First?.HorizontalAlignment ?? XlHAlign.xlHAlignGeneral;
            set { foreach (var (r, c) in Coords()) sheet.GetOrAdd(r, c).HorizontalAlignment = value; sheet.OnChange(this); }
        }

        public string NumberFormat
        {
            get => First?.NumberFormat ?? "General";
            set { foreach (var (r, c) in Coords()) sheet.GetOrAdd(r, c).NumberFormat = value; sheet.OnChange(this); }
        }

        /// <summary>Makes this the selection and raises Application.SheetSelectionChange.</summary>
        public object Select() { sheet.Application.OnSelect(this); return true; }

        public override string ToString() => Address;
    }
}
