using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace cyveMex
{
    // 选中区域解析结果：起始单元格与行列数
    public class RangeInfo
    {
        /// <summary>Top-left cell without "$" or sheet name, e.g. "B2"; empty when the text is no cell or range.</summary>
        public string StartCell { get; set; } = "";
        public int NumRows { get; set; }
        public int NumColumns { get; set; }
    }

    /// <summary>
    /// What every pane control shares: the ribbon's presets (SetTime/SetTimeRange/SetInterval), restoring a
    /// pane from a selected formula (IsActivePane/RestorePane), the input boxes' placeholders and addresses,
    /// and writing and clearing the output range. A pane overrides only the virtual members it supports.
    /// </summary>
    public class BasePaneControl : UserControl
    {
        private static log4net.ILog logger = log4net.LogManager.GetLogger(typeof(BasePaneControl));

        protected ThisAddIn thisAddIn;
        protected Excel.Worksheet activeSheet;
        //写入公式的结果区域
        protected Excel.Range resultRange;
        protected int resizeRow;
        protected int resizeColumn;
        protected string formula;
        protected string startCell;
        protected ToolTip toolTipControl;

        //输入框的灰色提示文字
        private readonly Dictionary<Control, string> tips = new Dictionary<Control, string>();

        // A1 or A1:C4, "$" allowed, optionally after a sheet name ("Sheet1!" or "'My sheet'!").
        private static readonly Regex addressRegex = new Regex(@"^(?:(?:'[^']+'|[^'!:\s]+)!)?(\$?[A-Za-z]{1,3}\$?\d{1,7})(?::(\$?[A-Za-z]{1,3}\$?\d{1,7}))?$");
        private static readonly Regex cellRegex = new Regex(@"^(\$?)([A-Za-z]{1,3})(\$?)(\d{1,7})$");
        protected const int MaxRows = 1048576, MaxColumns = 16384;

        public BasePaneControl()
        {
            toolTipControl = new ToolTip();
            thisAddIn = Globals.ThisAddIn;
        }

        /// <summary>Called each time the pane is shown: picks up the add-in and the sheet the user is in now.</summary>
        public void Init()
        {
            thisAddIn = Globals.ThisAddIn;
            activeSheet = thisAddIn?.Application.ActiveSheet;
        }

        // 功能区预设：没有对应输入框的面板忽略
        public virtual void SetTime(string time) { }
        public virtual void SetTimeRange(string startTime, string endTime) { }
        public virtual void SetInterval(string interval) { }

        /// <summary>True when the pane already shows this formula (same parameters, same output range).</summary>
        public virtual bool IsActivePane(List<string> paramList, string outputRange) { return false; }

        /// <summary>Fills the pane's inputs from a formula split by ThisAddIn.SplitFormula; target is the formula's array.</summary>
        public virtual void RestorePane(List<string> paramList, string outputRange, Excel.Range target) { resultRange = target; }

        // 关于
        public static void SdkdialogAbout() { MessageBox.Show(AboutText("Microsoft Excel"), "关于", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        public static void SdkdialogAboutWPS() { MessageBox.Show(AboutText("WPS 表格"), "关于", MessageBoxButtons.OK, MessageBoxIcon.Information); }

        private static string AboutText(string host)
        {
            AssemblyName name = typeof(BasePaneControl).Assembly.GetName();
            return name.Name + " " + name.Version + "\n实时历史数据库 " + host + " 加载项";
        }

        /// <summary>
        /// "B1:D1" gives StartCell "B1", 1 row, 3 columns; "$D$5:B2" gives "B2", 4 rows, 3 columns. Text that is no
        /// cell or range (a quoted string, a tag name, "") gives an empty StartCell and 0 rows and columns.
        /// </summary>
        public static RangeInfo ParseSelectedRangeAddress(string text)
        {
            RangeInfo info = new RangeInfo();
            Match m = addressRegex.Match((text ?? "").Trim());
            if (!m.Success) return info;
            int r1, c1, r2, c2;
            if (!ParseCell(m.Groups[1].Value, out r1, out c1)) return info;
            if (!ParseCell(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[1].Value, out r2, out c2)) return info;
            info.StartCell = ColumnName(Math.Min(c1, c2)) + Math.Min(r1, r2);
            info.NumRows = Math.Abs(r2 - r1) + 1;
            info.NumColumns = Math.Abs(c2 - c1) + 1;
            return info;
        }

        private static bool IsAddress(string text) { return ParseSelectedRangeAddress(text).NumRows > 0; }

        private static bool ParseCell(string cell, out int row, out int col)
        {
            Match m = cellRegex.Match(cell);
            row = 0; col = 0;
            if (!m.Success) return false;
            foreach (char ch in m.Groups[2].Value.ToUpperInvariant()) col = col * 26 + (ch - 'A' + 1);
            row = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture);
            return row >= 1 && row <= MaxRows && col <= MaxColumns;
        }

        private static string ColumnName(int col)
        {
            string s = "";
            for (; col > 0; col = (col - 1) / 26) s = (char)('A' + (col - 1) % 26) + s;
            return s;
        }

        /// <summary>
        /// The cell moved by the offsets, keeping "$" marks: ("B1", 1, 0) gives "B2", ("$B$1", 0, 2) gives "$D$1".
        /// Empty when the cell is not a cell or the result falls off the sheet.
        /// </summary>
        public static string AdjustCellReference(string cell, int rowOffset, int colOffset)
        {
            int row, col;
            if (cell == null || !ParseCell(cell.Trim(), out row, out col)) return "";
            Match m = cellRegex.Match(cell.Trim());
            row += rowOffset; col += colOffset;
            if (row < 1 || row > MaxRows || col < 1 || col > MaxColumns) return "";
            return m.Groups[1].Value + ColumnName(col) + m.Groups[3].Value + row;
        }

        /// <summary>
        /// The box's text as a formula argument: a cell or range address as it is, any other text quoted as a
        /// formula string ("a" → "\"a\"", inner quotes doubled), an empty box or its placeholder as "".
        /// </summary>
        protected string GetInputText(Control box)
        {
            string text = IsTip(box) ? "" : box.Text.Trim();
            if (text.Length == 0 || IsAddress(text)) return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The value behind a GetInputText result: for an address the first cell's value as text ("" when empty),
        /// for a quoted string the string itself, otherwise the text.
        /// </summary>
        protected string GetInputValue(string inputText)
        {
            string text = (inputText ?? "").Trim();
            RangeInfo info = ParseSelectedRangeAddress(text);
            if (info.NumRows > 0)
            {
                Excel.Worksheet sheet = Globals.ThisAddIn.Application.ActiveSheet;
                return Convert.ToString(sheet.Range[info.StartCell].Value2, CultureInfo.InvariantCulture) ?? "";
            }
            if (text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\"")) return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            return text;
        }

        /// <summary>Puts text into the box as the user's input (not as its placeholder).</summary>
        protected static void SetText(string text, Control box)
        {
            box.Text = text ?? "";
            box.ForeColor = SystemColors.WindowText;
        }

        /// <summary>Shows tip in grey while the box is empty; it goes when the box is entered and comes back when left empty.</summary>
        protected void SetTextBoxTips(Control box, string tip)
        {
            if (!tips.ContainsKey(box))
            {
                box.Enter += (s, e) => { if (IsTip(box)) SetText("", box); };
                box.Leave += (s, e) => ShowTip(box);
                box.TextChanged += (s, e) => { if (box.Text != tips[box]) box.ForeColor = SystemColors.WindowText; };
            }
            bool showing = IsTip(box);
            tips[box] = tip;
            if (showing) box.Text = "";
            ShowTip(box);
        }

        private bool IsTip(Control box)
        {
            string tip;
            return tips.TryGetValue(box, out tip) && box.ForeColor == SystemColors.GrayText && box.Text == tip;
        }

        private void ShowTip(Control box)
        {
            string tip;
            if (box.Text.Length > 0 || !tips.TryGetValue(box, out tip)) return;
            box.Text = tip;
            box.ForeColor = SystemColors.GrayText;
        }

        /// <summary>Entering an input or button: work on the sheet the user is in now.</summary>
        protected void Control_Enter(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>Writes the sheet's selected address ("B1:D1", no "$") into the box that raised the event.</summary>
        protected void Control_CellSelect(object sender, EventArgs e)
        {
            Excel.Range selection = Globals.ThisAddIn?.Application.Selection as Excel.Range;
            if (sender is Control box && selection != null) SetText(selection.get_Address(false, false), box);
        }

        /// <summary>Null, blank, or an empty formula string ("\"\"").</summary>
        public static bool IsNullOrEmpty(string text)
        {
            return string.IsNullOrWhiteSpace(text) || text.Trim() == "\"\"";
        }

        /// <summary>
        /// Right-aligns the output; with showTimestamp its first column is a date-time, with showQuality its last
        /// column a whole number (layout: [timestamp,] value[, quality]).
        /// </summary>
        protected void SetOutputFormat(Excel.Range range, bool showTimestamp, bool showQuality)
        {
            int rows = range.Rows.Count, cols = range.Columns.Count;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
            if (showTimestamp) range.Resize[rows, 1].NumberFormat = "yyyy-mm-dd hh:mm:ss";
            if (showQuality && cols > 1) range.Cells[1, cols].Resize[rows, 1].NumberFormat = "0";
        }

        /// <summary>
        /// False when an array formula reaches both inside and outside the range (Excel refuses to change part of
        /// an array). Such an array always holds a cell on the range's border, so only those are looked at.
        /// </summary>
        protected bool isSafeClearContents(Excel.Range range)
        {
            int rows = range.Rows.Count, cols = range.Columns.Count, row = range.Row, col = range.Column;
            for (int r = 1; r <= rows; r++)
            {
                for (int c = 1; c <= cols; c += (r == 1 || r == rows) ? 1 : Math.Max(1, cols - 1))
                {
                    Excel.Range cell = range.Cells[r, c];
                    if (!true.Equals(cell.HasArray)) continue;
                    Excel.Range array = cell.CurrentArray;
                    if (array.Row < row || array.Column < col || array.Row + array.Rows.Count > row + rows
                        || array.Column + array.Columns.Count > col + cols) return false;
                }
            }
            return true;
        }

        /// <summary>Clears the range's values and formulas, whole arrays inside it included (check isSafeClearContents first).</summary>
        protected void ClearContentsEx(Excel.Range range)
        {
            range.ClearContents();
        }

        /// <summary>The 清空 button: clears the range unless that would cut an array, which is refused with a message.</summary>
        protected void ClearContents(Excel.Range range)
        {
            if (isSafeClearContents(range))
            {
                ClearContentsEx(range);
                return;
            }
            MessageBox.Show("无法修改部分数组。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Empties every text box of the pane (placeholders come back) and unchecks its check boxes; radio buttons and lists keep their choice.</summary>
        protected void Clear_Controls()
        {
            Stack<Control> todo = new Stack<Control>();
            todo.Push(this);
            while (todo.Count > 0)
            {
                foreach (Control ctl in todo.Pop().Controls)
                {
                    if (ctl is TextBox) { SetText("", ctl); ShowTip(ctl); }
                    else if (ctl is CheckBox) ((CheckBox)ctl).Checked = false;
                    todo.Push(ctl);
                }
            }
        }

        /// <summary>
        /// The 查询 button: looks the box's tag name up (KingAPIAdapter.queryId) and writes back the name the
        /// server returns (getTagName); an empty box or an unknown tag is told in a message and the box kept.
        /// </summary>
        protected void SearchAndFill(Control box)
        {
            string name = IsTip(box) ? "" : box.Text.Trim().Trim('"');
            if (name.Length == 0)
            {
                MessageBox.Show("请输入tag点名。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            uint id = KingAPIAdapter.queryId(name);
            string found = id == 0 ? "" : KingAPIAdapter.getTagName(id);
            logger.Info("SearchAndFill " + name + " -> " + id + " " + found);
            if (string.IsNullOrEmpty(found))
            {
                MessageBox.Show("tag点不存在：" + name, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SetText(found, box);
        }
    }
}
