/*
 * Panel for time-based history queries: the user enters a tag range, a timestamp range, an
 * optional filter expression, a query mode and an output cell. The OK button writes an array
 * formula, hd_PITimeDat for tags or hd_TimeExpDat when an expression is given, sized from the
 * shapes of the two input ranges. RestorePane works the other way, filling the fields from an
 * existing formula's parameter list through methodDictionary and remembering that list and the
 * target range. IsActivePane uses the remembered list to match a formula, and the clear button
 * uses the range. resultRange, formula and the resize sizes are base-class fields shared between
 * these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace cyveMex
{
    //历史数据抽值控件
    public partial class TimedControl : BasePaneControl
    {
        /// <summary>
        /// Parameter list of the formula last restored into the panel; it is null until RestorePane
        /// runs, which makes IsActivePane return false.
        /// </summary>
        private List<string> PaneParamList;

        public TimedControl()
        {
            InitializeComponent();
            BuildToolTips();
        }

        // 1. 点击搜索的事件
        private void btn_search_Click(object sender, EventArgs e)
        {
            SearchAndFill(tb_tags);
        }

        public override bool IsActivePane(List<string> paramList, string outputRange)
        {
            // Matches only when every parameter is equal in order and the output address text is
            // the same, so the same formula at another cell does not match.
            return PaneParamList != null && PaneParamList.SequenceEqual(paramList) && outputRange == tb_output.Text;
        }

        // 清空按钮的实现
        private void btn_clear_Click(object sender, EventArgs e)
        {
            // resultRange is set by a successful OK or by RestorePane; before either runs, there
            // is nothing to clear.
            if (resultRange != null)
            {
                ClearContents(resultRange);
            }
        }

        /// <summary>
        /// Sizes the output from the two input shapes, and the first matching branch wins. Tags in
        /// one row with timestamps in one column give timestamps × tags, e.g. tags A1:C1 and times
        /// A2:A5 give 4 rows × 3 columns. The mirrored shape gives tags × timestamps. Two vectors
        /// with the same orientation give tag length × timestamp length. A zero row count on one
        /// side gives 1 × 1 when the other side is empty too or has one row. Any other shape is
        /// rejected.
        /// </summary>
        private bool CalculateOutputSize(RangeInfo tagNameInfo, RangeInfo timestampInfo, ref int outputRow, ref int outputColumn)
        {
            // 提取出来的条件：两个范围都为空
            if (tagNameInfo.NumRows == 0 && timestampInfo.NumRows == 0)
            {
                outputRow = 1;
                outputColumn = 1;
                return true; // 返回 true 表示匹配成功
            }

            // 提取出来的条件：行数 为 1 + 至少一列 vs 至少一行 + 列数为 1
            if (tagNameInfo.NumRows == 1 && tagNameInfo.NumColumns >= 1 &&
                timestampInfo.NumRows >= 1 && timestampInfo.NumColumns == 1)
            {
                // Example: tags B1:E1 (1 x 4) and times A2:A3 (2 x 1) give 2 rows and 4 columns. A
                // single cell on both sides also lands here, as 1 x 1.
                outputRow = timestampInfo.NumRows;
                outputColumn = tagNameInfo.NumColumns;
                return true; // 返回 true 表示匹配成功
            }

            // 提取出来的条件：列数 为 1 + 至少一行 vs 至少一列 + 行数为 1
            if (tagNameInfo.NumRows >= 1 && tagNameInfo.NumColumns == 1 &&
                timestampInfo.NumRows == 1 && timestampInfo.NumColumns >= 1)
            {
                outputRow = tagNameInfo.NumRows;
                outputColumn = timestampInfo.NumColumns;
                return true; // 返回 true 表示匹配成功
            }

            // 提取出来的条件：两个范围都是单行或单列
            if ((tagNameInfo.NumRows == 1 || tagNameInfo.NumColumns == 1) && (timestampInfo.NumRows == 1 || timestampInfo.NumColumns == 1))
            {
                // Same-orientation vectors land here, each contributing its longer side: tags
                // A1:A3 (3 x 1) and times B1:B2 (2 x 1) give 3 rows and 2 columns.
                outputRow = tagNameInfo.NumRows > tagNameInfo.NumColumns ? tagNameInfo.NumRows : tagNameInfo.NumColumns;
                outputColumn = timestampInfo.NumRows > timestampInfo.NumColumns ? timestampInfo.NumRows : timestampInfo.NumColumns;
                return true; // 返回 true 表示匹配成功
            }

            //条件：首项1，末项1
            if (tagNameInfo.NumRows == 0 && timestampInfo.NumRows == 1) {
                outputRow = 1;
                outputColumn = 1;
                return true; // 返回 true 表示匹配成功
            } else if (tagNameInfo.NumRows == 1 && timestampInfo.NumRows == 0) {
                outputRow = 1;
                outputColumn = 1;
                return true; // 返回 true 表示匹配成功
            }

            // 如果没有匹配到任何一种情况，返回 false
            return false;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            try
            {
                activeSheet = Globals.ThisAddIn.Application.ActiveSheet;

                // 1. 首先获取所有文本
                string inputText1 = GetInputText(tb_tags);
                string inputText2 = GetInputText(tb_timestamp);

                // 2. 然后再解析得到代表范围的RangeInfo
                RangeInfo tagNameInfo = ParseSelectedRangeAddress(inputText1);
                RangeInfo timestampInfo = ParseSelectedRangeAddress(inputText2);

                // 2. 判断两个输入区域的大小
                if (!CalculateOutputSize(tagNameInfo, timestampInfo, ref resizeRow, ref resizeColumn))
                {
                    MessageBox.Show("点名或时间戳单元格参数错误", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //  3.1 输出单元格未填写时
                string expressionValue = GetInputText(tb_expression);
                // With no output cell entered, a default is placed next to the tags at offset
                // (1,0) from the tag start for a one-row range and (0,1) for a one-column range. A
                // single cell matches both tests, so the second offset is the one kept.
                if (IsNullOrEmpty(GetInputText(tb_output)))
                {
                    if (tagNameInfo.NumRows == 1)
                    {
                        SetText(AdjustCellReference(tagNameInfo.StartCell, 1, 0), tb_output);
                    }
                    if (tagNameInfo.NumColumns == 1)
                    {
                        SetText(AdjustCellReference(tagNameInfo.StartCell, 0, 1), tb_output);
                    }
                }

                // 3.2. 获取输出单元格，读取输出文本框，解析获得输出开始的单元格
                RangeInfo OutputInfo = ParseSelectedRangeAddress(tb_output.Text);
                // An empty start cell means the output text did not parse as a cell address.
                if (OutputInfo.StartCell == "")
                {
                    MessageBox.Show("请选择正确输出单元格。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                startCell = OutputInfo.StartCell;

                // --------------------------------------------
                // 4. 生成公式
                // --------------------------------------------
                string timeFormat = "";
                // The time format argument is always empty, and the mode argument comes from the
                // radio buttons; Restore_hd_PITimeDat reads it back as the fifth parameter. With
                // an expression, the formula takes only the expression and the timestamps, and the
                // mode buttons are not used.
                if (IsNullOrEmpty(GetInputValue(expressionValue)))
                {
                    formula = "=hd_PITimeDat(" + inputText1 + "," + inputText2 + ",\"" + timeFormat + "\", \"" + (rb_raw.Checked ? "exact time" : "interpolated") + "\")";
                }
                else
                {
                    formula = "=hd_TimeExpDat(" + expressionValue + "," + inputText2 + ")";
                }

                // 5. 获取写入公式的结果区域，并把结果区域情况
                activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
                // The output block starts at the output cell and takes the size chosen by
                // CalculateOutputSize, e.g. B2 resized to 4 x 3 is B2:D5.
                resultRange = activeSheet.Range[OutputInfo.StartCell].Resize[resizeRow, resizeColumn];
                
                // 将起始区域全部清空
                if (isSafeClearContents(resultRange))
                {
                    ClearContentsEx(resultRange);
                }
                else 
                {
                    MessageBox.Show("无法修改部分数组。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                resultRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                // FormulaArray enters one array formula for the whole block instead of a formula
                // per cell.
                resultRange.FormulaArray = formula;
                SetOutputFormat(resultRange, false, false);

                // 6. 关闭作用的Pane
                Clear_Controls();
                thisAddIn.CloseAllPane();
            }
            catch (Exception ex)
            {
                // Any exception from parsing or from the Excel calls is shown as a message rather
                // than passed to the caller.
                MessageBox.Show($"参数处理发生异常：{ex.Message}", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        public static void Restore_hd_PITimeDat(List<String> paramList,string outputRange,TimedControl control)
        {
            // Positions follow the formula built in btn_ok_Click: [1] tags, [2] timestamps, [4]
            // mode. Any mode other than "interpolated" selects the raw-value button.
            SetText(paramList[1], control.tb_tags);
            SetText(paramList[2], control.tb_timestamp);
            SetText(outputRange, control.tb_output);
            bool isRaw = paramList[4] != "interpolated";
            control.rb_raw.Checked = isRaw;
            control.rb_inter.Checked = !isRaw;
        }

        public static void Restore_hd_TimeExpDat(List<String> paramList, string outputRange, TimedControl control)
        {
            // [1] is the filter expression and [2] the timestamps; the interpolation button is
            // always selected for this formula.
            SetText(paramList[1], control.tb_expression);
            SetText(paramList[2], control.tb_timestamp);
            SetText(outputRange, control.tb_output);
            control.rb_inter.Checked = true;
        }

        //私有成员
        Dictionary<string, Action<List<string>, string, TimedControl>> methodDictionary = new Dictionary<string, Action<List<string>, string, TimedControl>>
        {
            {"hd_PITimeDat", Restore_hd_PITimeDat },
            {"hd_TimeExpDat", Restore_hd_TimeExpDat }
        };

        public override void RestorePane(List<string> paramList, string outputRange, Excel.Range target)
        {
            // paramList[0] is the formula name, and a name missing from methodDictionary throws
            // KeyNotFoundException. The list and target are stored after the fields are filled,
            // for IsActivePane and the clear button.
            this.methodDictionary[paramList[0]].Invoke(paramList, outputRange, this);
            PaneParamList = paramList;
            this.resultRange = target;
        }

        // 建立控件的tip
        public void BuildToolTips()
        {
            // 常规
            SetTextBoxTips(tb_timestamp, "例:2024-07-01 01:00:00");
            // The text box hint and the hover tooltip both show the expected date-time format.
            toolTipControl.SetToolTip(tb_timestamp, "YYYY-MM-DD hh:mm:ss\ne.g. 2024-07-01 01:00:00");

            SetTextBoxTips(tb_expression, "例:'test'>2");
            toolTipControl.SetToolTip(tb_expression, "例:'test'>2");

            //结果类
            SetTextBoxTips(tb_output, "请选择单元格");
            SetTextBoxTips(tb_tags, "请选择tag点");
        }

        private void tb_output_Enter(object sender, EventArgs e)
        {
            Control_Enter(sender, e);
            // The enter handling runs first, then cell selection for the output box.
            Control_CellSelect(sender, e);
        }

        private void btn_clear_Enter(object sender, EventArgs e)
        {
            Control_Enter(sender, e);
        }

        private void tb_Click(object sender, EventArgs e)
        {
            // Shared by the tag and timestamp boxes; the sender tells the base handler which box
            // started cell selection.
            Control_CellSelect(sender, e);
        }
    }
}
