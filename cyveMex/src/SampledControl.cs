/*
 * Builds an hd_PISampDat array formula for one tag, sampled from a start time to an end time at a
 * fixed step, and refills the pane when such a formula is selected. Confirming checks the four
 * inputs with the static parsers, counts the steps to size the result, and checks and clears the
 * target. It then writes the formula and hides the panes. The checks run on GetInputValue results
 * while the formula receives the typed texts. RestorePane and IsActivePane work as in the
 * current-value pane, with five arguments instead of one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace cyveMex
{
    //插补数据控件
    public partial class SampledControl : BasePaneControl
    {
        /// <summary>
        /// Split formula last restored; it stays null until RestorePane runs, so IsActivePane is
        /// false before any restore.
        /// </summary>
        private List<string> PaneParamList;

        // 间隔: 正整数加单位 s/m/h/d, 例 30m, 1h, 1d
        private static readonly Regex intervalRegex = new Regex(@"^\s*(\d+)\s*([smhd])\s*$", RegexOptions.IgnoreCase);

        public SampledControl()
        {
            InitializeComponent();
            BuildToolTips();
        }

        // 功能区预设
        public override void SetTimeRange(string startTime, string endTime)
        {
            // Only fills the boxes; nothing is checked until confirming.
            SetText(startTime, tb_start);
            SetText(endTime, tb_end);
        }

        public override void SetInterval(string interval)
        {
            SetText(interval, tb_interval);
        }

        // 1. 点击搜索的事件
        private void btn_search_Click(object sender, EventArgs e)
        {
            SearchAndFill(tb_tag);
        }

        public override bool IsActivePane(List<string> paramList, string outputRange)
        {
            // The list must match item by item (tag, start, end, interval, flag), and so must the
            // output address text.
            return PaneParamList != null && PaneParamList.SequenceEqual(paramList) && outputRange == tb_output.Text;
        }

        // 清空按钮的实现
        private void btn_clear_Click(object sender, EventArgs e)
        {
            // resultRange is set only after a write or a restore, so before either one the button
            // does nothing.
            if (resultRange != null)
            {
                ClearContents(resultRange);
            }
        }

        /// <summary>
        /// A time input's value (GetInputValue): date-time text, or a cell's date serial number.
        /// Shared with the archive, compressed and calculated panes.
        /// </summary>
        internal static bool TryParseTime(string value, out DateTime time)
        {
            // The culture-dependent parse is tried first; only text it rejects reaches the numeric
            // fallback.
            if (DateTime.TryParse(value, out time)) return true;
            double serial;
            // The serial is read with the invariant culture, so its decimal point is '.', and it
            // must lie strictly between 0 and 2958466; the fractional part is the time of day, so
            // .5 is noon.
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out serial) && serial > 0 && serial < 2958466)
            {
                time = DateTime.FromOADate(serial);
                return true;
            }
            return false;
        }

        /// <summary>"30s", "10m", "1h", "1d": a positive whole number and a unit. Shared with the calculated pane.</summary>
        internal static bool TryParseInterval(string value, out TimeSpan step)
        {
            // Set first, so every false return leaves a zero step.
            step = TimeSpan.Zero;
            // A null value is matched as empty text, which fails.
            Match m = intervalRegex.Match(value ?? "");
            int n;
            // Zero and counts over 100000 are rejected, so "0h" and "100001s" both give false.
            if (!m.Success || !int.TryParse(m.Groups[1].Value, out n) || n <= 0 || n > 100000) return false;
            switch (char.ToLowerInvariant(m.Groups[2].Value[0]))
            {
                case 's': step = TimeSpan.FromSeconds(n); break;
                case 'm': step = TimeSpan.FromMinutes(n); break;
                case 'h': step = TimeSpan.FromHours(n); break;
                // The pattern admits only s, m, h or d, so anything reaching default is d; "90m"
                // gives 90 minutes and "2d" gives two days.
                default: step = TimeSpan.FromDays(n); break;
            }
            return true;
        }

        /// <summary>Start and end values that parse, start not after end; otherwise says why and gives false.</summary>
        internal static bool TryParseTimeRange(string startValue, string endValue, out DateTime start, out DateTime end)
        {
            // An out parameter needs a value on every path, including when the start fails and end
            // is never parsed.
            end = DateTime.MinValue;
            string error = null;
            if (!TryParseTime(startValue, out start)) error = "开始时间格式错误：" + startValue;
            else if (!TryParseTime(endValue, out end)) error = "结束时间格式错误：" + endValue;
            else if (start > end) error = "开始时间不能晚于结束时间。";
            // Equal start and end pass, which later gives a single row.
            if (error == null) return true;
            // The message is shown here, so callers only return on false.
            MessageBox.Show(error, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// One row per step from start to end, both ends included (yesterday 0:00 to today 0:00 by
        /// "1h" gives 25 rows); a value column, after a timestamp column when 显示时间戳 is checked.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            try
            {
                activeSheet = Globals.ThisAddIn.Application.ActiveSheet;

                // 1. 读取输入
                string tagText = GetInputText(tb_tag);
                string startText = GetInputText(tb_start);
                string endText = GetInputText(tb_end);
                string intervalText = GetInputText(tb_interval);
                if (IsNullOrEmpty(tagText) || IsNullOrEmpty(startText) || IsNullOrEmpty(endText) || IsNullOrEmpty(intervalText))
                {
                    MessageBox.Show("请输入tag点、开始时间、结束时间和插补间隔。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                RangeInfo tagNameInfo = ParseSelectedRangeAddress(tagText);
                // A range of more than one cell is refused; a parse with zero rows gives a product
                // of 0 and passes.
                if (tagNameInfo.NumRows * tagNameInfo.NumColumns > 1)
                {
                    MessageBox.Show("只能选择一个tag点。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                DateTime start, end;
                // The times are checked on GetInputValue results, while the formula below gets the
                // box text.
                if (!TryParseTimeRange(GetInputValue(startText), GetInputValue(endText), out start, out end))
                {
                    return;
                }
                TimeSpan step;
                if (!TryParseInterval(GetInputValue(intervalText), out step))
                {
                    MessageBox.Show("插补间隔格式错误(数字加 s/m/h/d, 例: 1h)：" + GetInputValue(intervalText), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 2. 计算结果区域大小
                long rows = (end - start).Ticks / step.Ticks + 1;
                // Compared as a long before the cast to int, so an oversized count never reaches
                // the cast.
                if (rows > MaxRows)
                {
                    MessageBox.Show("结果行数过多(" + rows + ")，请增大插补间隔。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                resizeRow = (int)rows;
                resizeColumn = cb_timestamp.Checked ? 2 : 1;

                // 3. 输出单元格未填写时写在点名单元格下方
                if (IsNullOrEmpty(GetInputText(tb_output)) && tagNameInfo.NumRows == 1)
                {
                    SetText(AdjustCellReference(tagNameInfo.StartCell, 1, 0), tb_output);
                }
                RangeInfo OutputInfo = ParseSelectedRangeAddress(tb_output.Text);
                if (OutputInfo.StartCell == "")
                {
                    MessageBox.Show("请选择正确输出单元格。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                startCell = OutputInfo.StartCell;

                // 4. 生成公式
                formula = "=hd_PISampDat(" + tagText + "," + startText + "," + endText + "," + intervalText + ","
                    + (cb_timestamp.Checked ? "TRUE" : "FALSE") + ")";

                // 5. 检查并清空结果区域, 写入数组公式
                Excel.Range target = activeSheet.Range[startCell].Resize[resizeRow, resizeColumn];
                // Tested before clearing, so a refused target leaves the sheet and resultRange as
                // they were.
                if (!isSafeClearContents(target))
                {
                    MessageBox.Show("无法修改部分数组。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ClearContentsEx(target);
                resultRange = target;
                resultRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                resultRange.FormulaArray = formula;
                // Receives the same checkbox state that chose two columns.
                SetOutputFormat(resultRange, cb_timestamp.Checked, false);

                // 6. 关闭作用的Pane
                Clear_Controls();
                thisAddIn.CloseAllPane();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"参数处理发生异常：{ex.Message}", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void Restore_hd_PISampDat(List<string> paramList, string outputRange, SampledControl control)
        {
            // "=hd_PISampDat(A1,B1,B2,B3,TRUE)" splits into [hd_PISampDat, A1, B1, B2, B3, TRUE],
            // so items 1 to 4 fill the four boxes.
            SetText(paramList[1], control.tb_tag);
            SetText(paramList[2], control.tb_start);
            SetText(paramList[3], control.tb_end);
            SetText(paramList[4], control.tb_interval);
            SetText(outputRange, control.tb_output);
            // Any flag text other than TRUE, in any case, unchecks the box.
            control.cb_timestamp.Checked = string.Equals(paramList[5], "TRUE", StringComparison.OrdinalIgnoreCase);
        }

        //私有成员
        Dictionary<string, Action<List<string>, string, SampledControl>> methodDictionary = new Dictionary<string, Action<List<string>, string, SampledControl>>
        {
            {"hd_PISampDat", Restore_hd_PISampDat }
        };

        public override void RestorePane(List<string> paramList, string outputRange, Excel.Range target)
        {
            // Item 0 picks the restore method. A name with no entry throws KeyNotFoundException,
            // and fewer than six items throw from the list indexer, both before the parameters are
            // stored.
            this.methodDictionary[paramList[0]].Invoke(paramList, outputRange, this);
            PaneParamList = paramList;
            // Keeps the formula's existing range so the clear button works without confirming
            // again.
            this.resultRange = target;
        }

        // 建立控件的tip
        public void BuildToolTips()
        {
            SetTextBoxTips(tb_start, "例:2024-07-01 00:00:00");
            toolTipControl.SetToolTip(tb_start, "YYYY-MM-DD hh:mm:ss\ne.g. 2024-07-01 00:00:00");
            SetTextBoxTips(tb_end, "例:2024-07-02 00:00:00");
            toolTipControl.SetToolTip(tb_end, "YYYY-MM-DD hh:mm:ss\ne.g. 2024-07-02 00:00:00");
            SetTextBoxTips(tb_interval, "例:1h");
            toolTipControl.SetToolTip(tb_interval, "数字加单位 s/m/h/d\ne.g. 30s, 10m, 1h, 1d");

            SetTextBoxTips(tb_output, "请选择单元格");
            SetTextBoxTips(tb_tag, "请选择tag点");
        }

        private void tb_output_Enter(object sender, EventArgs e)
        {
            Control_Enter(sender, e);
            Control_CellSelect(sender, e);
        }

        private void btn_clear_Enter(object sender, EventArgs e)
        {
            Control_Enter(sender, e);
        }

        private void tb_Click(object sender, EventArgs e)
        {
            Control_CellSelect(sender, e);
        }
    }
}
