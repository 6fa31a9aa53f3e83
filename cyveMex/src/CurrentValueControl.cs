/*
 * Writes an hd_PICurrVal array formula over a range shaped like the tag input, and refills the
 * pane when such a formula is selected. Confirming reads both boxes, sizes and checks the target,
 * and writes the formula. It then keeps the range for the clear button and hides the panes.
 * RestorePane stores the formula's split arguments, which IsActivePane compares so that
 * reselecting the same formula does not refill the pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace cyveMex
{
    //当前值(快照)控件
    public partial class CurrentValueControl : BasePaneControl
    {
        /// <summary>
        /// Split formula last restored, name first and then arguments; it stays null until
        /// RestorePane runs, so IsActivePane gives false before any restore.
        /// </summary>
        private List<string> PaneParamList;

        public CurrentValueControl()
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
            // The argument lists must match item by item, and the output address text must match
            // exactly.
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
        /// One current value per tag, shaped like the tags input: tags B1:D1 give 1 × 3, a typed
        /// tag name gives 1 × 1.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            try
            {
                activeSheet = Globals.ThisAddIn.Application.ActiveSheet;

                // 1. 读取输入
                string tagsText = GetInputText(tb_tags);
                if (IsNullOrEmpty(tagsText))
                {
                    MessageBox.Show("请输入tag点。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                RangeInfo tagNameInfo = ParseSelectedRangeAddress(tagsText);

                // 2. 结果区域与点名区域同形
                resizeRow = tagNameInfo.NumRows == 0 ? 1 : tagNameInfo.NumRows;
                // Columns are tested against rows too, so zero rows gives 1 × 1 whatever
                // NumColumns holds.
                resizeColumn = tagNameInfo.NumRows == 0 ? 1 : tagNameInfo.NumColumns;

                // 3. 输出单元格未填写时: 一行点名写在其下方, 一列点名写在其右侧
                if (IsNullOrEmpty(GetInputText(tb_output)))
                {
                    // A single tag cell passes both tests, so the second SetText runs last and its
                    // offset wins.
                    if (tagNameInfo.NumRows == 1)
                    {
                        SetText(AdjustCellReference(tagNameInfo.StartCell, 1, 0), tb_output);
                    }
                    if (tagNameInfo.NumColumns == 1)
                    {
                        SetText(AdjustCellReference(tagNameInfo.StartCell, 0, 1), tb_output);
                    }
                }
                RangeInfo OutputInfo = ParseSelectedRangeAddress(tb_output.Text);
                // An output address that yields no start cell stops here, before the sheet is
                // touched; a tag input that fits neither branch above leaves the box as the user
                // filled it.
                if (OutputInfo.StartCell == "")
                {
                    MessageBox.Show("请选择正确输出单元格。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                startCell = OutputInfo.StartCell;

                // 4. 生成公式
                formula = "=hd_PICurrVal(" + tagsText + ")";

                // 5. 检查并清空结果区域, 写入数组公式
                Excel.Range target = activeSheet.Range[startCell].Resize[resizeRow, resizeColumn];
                // Tested before clearing, so a refused target leaves the sheet and resultRange
                // unchanged.
                if (!isSafeClearContents(target))
                {
                    MessageBox.Show("无法修改部分数组。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ClearContentsEx(target);
                resultRange = target;
                resultRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                resultRange.FormulaArray = formula;
                SetOutputFormat(resultRange, false, false);

                // 6. 关闭作用的Pane
                Clear_Controls();
                thisAddIn.CloseAllPane();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"参数处理发生异常：{ex.Message}", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void Restore_hd_PICurrVal(List<string> paramList, string outputRange, CurrentValueControl control)
        {
            // "=hd_PICurrVal(B1:D1)" splits into [hd_PICurrVal, B1:D1], so item 1 is the tag
            // argument.
            SetText(paramList[1], control.tb_tags);
            SetText(outputRange, control.tb_output);
        }

        //私有成员
        Dictionary<string, Action<List<string>, string, CurrentValueControl>> methodDictionary = new Dictionary<string, Action<List<string>, string, CurrentValueControl>>
        {
            {"hd_PICurrVal", Restore_hd_PICurrVal }
        };

        public override void RestorePane(List<string> paramList, string outputRange, Excel.Range target)
        {
            // Item 0, the function name, picks the restore method; a name with no entry throws
            // KeyNotFoundException before anything is stored.
            this.methodDictionary[paramList[0]].Invoke(paramList, outputRange, this);
            PaneParamList = paramList;
            // Keeps the formula's existing range so the clear button works without confirming
            // again.
            this.resultRange = target;
        }

        // 建立控件的tip
        public void BuildToolTips()
        {
            SetTextBoxTips(tb_output, "请选择单元格");
            SetTextBoxTips(tb_tags, "请选择tag点");
            toolTipControl.SetToolTip(tb_tags, "一个或一行/一列tag点单元格, 或直接输入tag点名");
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
