/*
 * Turns a tag cell, a start and end time and two column options into an hd_PICompDat array formula
 * on the active sheet. Unlike the interval pane, the row count is not computed locally:
 * KingAPIAdapter.queryId resolves the tag name to an id, and getRawCount asks the server how many
 * records the range holds. btn_ok_Click checks the inputs, sizes and clears the block, writes the
 * formula and closes the panes. RestorePane refills the controls from a parameter list through
 * methodDictionary and records the list and range. IsActivePane and the clear button rely on that
 * recorded list and range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace cyveMex
{
    //压缩数据(原始记录)控件
    public partial class CompressedControl : BasePaneControl
    {
        /// <summary>
        /// Null until RestorePane runs, which keeps IsActivePane false for a pane opened fresh.
        /// </summary>
        private List<string> PaneParamList;

        public CompressedControl()
        {
            InitializeComponent();
            BuildToolTips();
        }

        // 功能区预设(昨日/今日/过去 24 小时)
        public override void SetTimeRange(string startTime, string endTime)
        {
            SetText(startTime, tb_start);
            SetText(endTime, tb_end);
        }

        // 1. 点击搜索的事件
        private void btn_search_Click(object sender, EventArgs e)
        {
            SearchAndFill(tb_tag);
        }

        public override bool IsActivePane(List<string> paramList, string outputRange)
        {
            // Requires an item-by-item equal list in the same order and the same output text in
            // the box.
            return PaneParamList != null && PaneParamList.SequenceEqual(paramList) && outputRange == tb_output.Text;
        }

        // 清空按钮的实现
        private void btn_clear_Click(object sender, EventArgs e)
        {
            // Without an earlier write or restore there is no block to clear, and the click is
            // ignored.
            if (resultRange != null)
            {
                ClearContents(resultRange);
            }
        }

        /// <summary>
        /// One row per raw record of the tag in (start, end], counted by the server; columns
        /// [timestamp,] value[, quality] as the two check boxes ask. An unknown tag or a range
        /// without records is told to the user and nothing is written.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Taken anew on each click, so the block lands on the sheet active at that moment.
                activeSheet = Globals.ThisAddIn.Application.ActiveSheet;

                // 1. 读取输入
                string tagText = GetInputText(tb_tag);
                string startText = GetInputText(tb_start);
                string endText = GetInputText(tb_end);
                // Only three texts are needed here; no interval or method applies to raw records.
                if (IsNullOrEmpty(tagText) || IsNullOrEmpty(startText) || IsNullOrEmpty(endText))
                {
                    MessageBox.Show("请输入tag点、开始时间和结束时间。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                RangeInfo tagNameInfo = ParseSelectedRangeAddress(tagText);
                // More than one cell, as with A1:A2 giving 2 × 1 = 2, is refused.
                if (tagNameInfo.NumRows * tagNameInfo.NumColumns > 1)
                {
                    MessageBox.Show("只能选择一个tag点。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                DateTime start, end;
                // No message is shown here when parsing fails.
                if (!SampledControl.TryParseTimeRange(GetInputValue(startText), GetInputValue(endText), out start, out end))
                {
                    return;
                }

                // 2. 向服务器查询记录数, 得到结果区域大小
                string tagName = GetInputValue(tagText);
                // An empty name skips the server lookup and yields 0, so the next check reports it
                // as a missing tag.
                uint tagId = IsNullOrEmpty(tagName) ? 0 : KingAPIAdapter.queryId(tagName);
                if (tagId == 0)
                {
                    MessageBox.Show("tag点不存在：" + tagName, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The block height comes from this count, taken before the formula is written.
                int count = KingAPIAdapter.getRawCount(start, end, tagId);
                if (count <= 0)
                {
                    MessageBox.Show("该时间段内没有数据。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The count depends only on the time range, so the advice is to shorten it.
                if (count > MaxRows)
                {
                    MessageBox.Show("结果行数过多(" + count + ")，请缩短时间段。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                resizeRow = count;
                // The value column is always present; both boxes ticked give 3 columns, and
                // quality alone gives 2.
                resizeColumn = 1 + (cb_timestamp.Checked ? 1 : 0) + (cb_quality.Checked ? 1 : 0);

                // 3. 输出单元格未填写时写在点名单元格下方
                if (IsNullOrEmpty(GetInputText(tb_output)) && tagNameInfo.NumRows == 1)
                {
                    // With the output box empty, a tag in C2 puts C3 into the box.
                    SetText(AdjustCellReference(tagNameInfo.StartCell, 1, 0), tb_output);
                }
                RangeInfo OutputInfo = ParseSelectedRangeAddress(tb_output.Text);
                // An empty start cell means the output text is not a usable cell reference.
                if (OutputInfo.StartCell == "")
                {
                    MessageBox.Show("请选择正确输出单元格。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                startCell = OutputInfo.StartCell;

                // 4. 生成公式
                formula = "=hd_PICompDat(" + tagText + "," + startText + "," + endText + ","
                    + (cb_timestamp.Checked ? "TRUE" : "FALSE") + "," + (cb_quality.Checked ? "TRUE" : "FALSE") + ")";

                // 5. 检查并清空结果区域, 写入数组公式
                Excel.Range target = activeSheet.Range[startCell].Resize[resizeRow, resizeColumn];
                // On failure, nothing is cleared, and resultRange still points at the previous
                // block.
                if (!isSafeClearContents(target))
                {
                    MessageBox.Show("无法修改部分数组。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ClearContentsEx(target);
                // Set only after clearing succeeds, so the clear button targets the block holding
                // this formula.
                resultRange = target;
                resultRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                resultRange.FormulaArray = formula;
                // Both flags are passed, matching the columns counted at step 2.
                SetOutputFormat(resultRange, cb_timestamp.Checked, cb_quality.Checked);

                // 6. 关闭作用的Pane
                Clear_Controls();
                // Any failed check above returns earlier and leaves this pane open.
                thisAddIn.CloseAllPane();
            }
            catch (Exception ex)
            {
                // Errors from Excel or the server calls are reported with their message instead of
                // reaching the caller.
                MessageBox.Show($"参数处理发生异常：{ex.Message}", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Indices follow the formula's argument order: 1 tag, 2 start, 3 end, 4 timestamp flag, 5
        /// quality flag. Both flags ignore case.
        /// </summary>
        public static void Restore_hd_PICompDat(List<string> paramList, string outputRange, CompressedControl control)
        {
            SetText(paramList[1], control.tb_tag);
            SetText(paramList[2], control.tb_start);
            SetText(paramList[3], control.tb_end);
            SetText(outputRange, control.tb_output);
            control.cb_timestamp.Checked = string.Equals(paramList[4], "TRUE", StringComparison.OrdinalIgnoreCase);
            control.cb_quality.Checked = string.Equals(paramList[5], "TRUE", StringComparison.OrdinalIgnoreCase);
        }

        //私有成员
        Dictionary<string, Action<List<string>, string, CompressedControl>> methodDictionary = new Dictionary<string, Action<List<string>, string, CompressedControl>>
        {
            {"hd_PICompDat", Restore_hd_PICompDat }
        };

        public override void RestorePane(List<string> paramList, string outputRange, Excel.Range target)
        {
            // An unknown name in paramList[0] throws KeyNotFoundException, and nothing is stored.
            this.methodDictionary[paramList[0]].Invoke(paramList, outputRange, this);
            PaneParamList = paramList;
            this.resultRange = target;
        }

        // 建立控件的tip
        public void BuildToolTips()
        {
            SetTextBoxTips(tb_start, "例:2024-07-01 00:00:00");
            toolTipControl.SetToolTip(tb_start, "YYYY-MM-DD hh:mm:ss\ne.g. 2024-07-01 00:00:00");
            SetTextBoxTips(tb_end, "例:2024-07-02 00:00:00");
            toolTipControl.SetToolTip(tb_end, "YYYY-MM-DD hh:mm:ss\ne.g. 2024-07-02 00:00:00");

            SetTextBoxTips(tb_output, "请选择单元格");
            SetTextBoxTips(tb_tag, "请选择tag点");
        }

        /// <summary>
        /// Entering the output box runs the shared enter handling, then the cell selection.
        /// </summary>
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
