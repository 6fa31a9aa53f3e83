// Stands in for Excel's window: the add-in's ribbon (each button and split-button item a button that raises
// Click), the active sheet as an editable grid (selecting cells sets Application.Selection and raises
// SheetSelectionChange; typing sets the cell's formula or value), and the visible task pane docked at the right.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public class HostForm : Form
    {
        /// <summary>
        /// Only the first 100 rows and 26 columns (A to Z) are shown, unlike Excel's sheet of
        /// 1048576 rows and 16384 columns; cells changed outside this block are not displayed.
        /// </summary>
        public const int GridRows = 100, GridColumns = 26;
        readonly AddInHost host;
        readonly Excel.Worksheet sheet;
        readonly DataGridView grid = new DataGridView();
        readonly Panel paneDock = new Panel { Dock = DockStyle.Right, Visible = false };
        readonly Label formulaBar = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft };

        public HostForm(AddInHost host)
        {
            this.host = host;
            sheet = host.Application.ActiveSheet;
            Text = "Book1 - Excel (ExcelHost)";
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(0, 0, 1280, 800);

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersWidth = 56;
            for (int c = 1; c <= GridColumns; c++)
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Excel.Range.ColumnName(c), Width = 110, SortMode = DataGridViewColumnSortMode.NotSortable });
            grid.Rows.Add(GridRows);
            for (int r = 0; r < GridRows; r++) grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
            for (int r = 1; r <= GridRows; r++) for (int c = 1; c <= GridColumns; c++) ShowCell(r, c);
            grid.CellEndEdit += (s, e) => EditCell(e.RowIndex + 1, e.ColumnIndex + 1);
            sheet.Change += RefreshCells;
            host.Application.SheetSelectionChange += (sh, target) => formulaBar.Text = "  " + target.Address + "    " + (target.HasArray ? "{" + target.FormulaArray + "}" : target.Formula);
            host.TaskPaneChanged += p => DockPanes();

            Controls.Add(grid);
            Controls.Add(formulaBar);
            Controls.Add(paneDock);
            Controls.Add(BuildRibbon());
            formulaBar.Text = "  " + host.Application.Selection.Address;
            DockPanes();
            Shown += (s, e) => grid.SelectionChanged += (s2, e2) => SelectFromGrid();
        }

        /// <summary>One box per ribbon group: its buttons in a row, a split button's items in a column under it.</summary>
        Control BuildRibbon()
        {
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, WrapContents = true, BackColor = Color.FromArgb(243, 243, 243) };
            int barHeight = 0;
            foreach (RibbonBase ribbon in host.Ribbons)
                foreach (RibbonTab tab in ribbon.Tabs)
                    foreach (RibbonGroup group in tab.Groups)
                    {
                        var box = new GroupBox { Text = group.Label };
                        int x = 8, bottom = 0;
                        foreach (RibbonControl item in group.Items)
                        {
                            if (!(item is RibbonClickable main)) continue;
                            var column = new List<Button> { RibbonButton(main, main.Label + (item is RibbonSplitButton ? " ▾" : ""), true) };
                            if (item is RibbonSplitButton split)
                                column.AddRange(split.Items.OfType<RibbonClickable>().Select(sub => RibbonButton(sub, sub.Label, false)));
                            int y = 20, width = column.Max(b => Math.Max(b.PreferredSize.Width, TextRenderer.MeasureText(b.Text, b.Font).Width + 20));
                            foreach (Button b in column)
                            {
                                b.SetBounds(x, y, width, b.PreferredSize.Height + 4);
                                box.Controls.Add(b);
                                y += b.Height + 2;
                            }
                            x += width + 6;
                            bottom = Math.Max(bottom, y);
                        }
                        box.Size = new Size(Math.Max(x + 2, TextRenderer.MeasureText(group.Label, box.Font).Width + 20), bottom + 8);
                        bar.Controls.Add(box);
                        barHeight = Math.Max(barHeight, box.Height + 8);
                    }
            bar.Height = barHeight;
            return bar;
        }

        Button RibbonButton(RibbonClickable control, string label, bool main)
        {
            var b = new Button { Name = control.Name, Text = label, TextAlign = main ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft };
            if (main) b.Font = new Font(b.Font, FontStyle.Bold);
            b.Click += (s, e) => control.PerformClick();
            return b;
        }

        /// <summary>Shows the visible task panes of this window in the dock at the right, each under its title.</summary>
        void DockPanes()
        {
            paneDock.SuspendLayout();
            paneDock.Controls.Clear();
            int width = 0;
            foreach (CustomTaskPane pane in host.VisibleTaskPanes.Where(p => p.Window == null || p.Window == host.Application.ActiveWindow).Reverse())
            {
                var frame = new Panel { Dock = DockStyle.Fill };
                var title = new Panel { Dock = DockStyle.Top, Height = 26, BackColor = Color.Gainsboro };
                title.Controls.Add(new Label { Text = pane.Title, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
                var close = new Button { Text = "×", Dock = DockStyle.Right, Width = 28, FlatStyle = FlatStyle.Flat };
                close.Click += (s, e) => pane.Visible = false;
                title.Controls.Add(close);
                pane.Control.Dock = DockStyle.Fill;
                frame.Controls.Add(pane.Control);
                frame.Controls.Add(title);
                paneDock.Controls.Add(frame);
                width = Math.Max(width, pane.Width);
            }
            paneDock.Width = width + 8;
            paneDock.Visible = paneDock.Controls.Count > 0;
            paneDock.ResumeLayout();
        }

        void SelectFromGrid()
        {
            if (grid.SelectedCells.Count == 0) return;
            var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            int r1 = cells.Min(c => c.RowIndex) + 1, r2 = cells.Max(c => c.RowIndex) + 1;
            int c1 = cells.Min(c => c.ColumnIndex) + 1, c2 = cells.Max(c => c.ColumnIndex) + 1;
            Excel.Range range = sheet.Range[sheet.Cells[r1, c1], sheet.Cells[r2, c2]];
            if (range.Address != host.Application.Selection.Address) range.Select(); // as Excel: no event when the selection stays
        }

        void EditCell(int row, int col)
        {
            Excel.Range cell = sheet.Cells[row, col];
            string text = grid.Rows[row - 1].Cells[col - 1].Value as string ?? "";
            try { cell.Formula = text; }
            catch (COMException e) { MessageBox.Show(this, e.Message, "Excel"); }
            ShowCell(row, col);
        }

        void RefreshCells(Excel.Range target)
        {
            for (int r = target.Row; r < target.Row + target.Rows.Count && r <= GridRows; r++)
                for (int c = target.Column; c < target.Column + target.Columns.Count && c <= GridColumns; c++)
                    ShowCell(r, c);
        }

        /// <summary>A cell shows its formula (an array cell as {=...}, none is evaluated) or its constant.</summary>
        void ShowCell(int row, int col)
        {
            Excel.Range cell = sheet.Cells[row, col];
            var view = grid.Rows[row - 1].Cells[col - 1];
            // Unlike Excel, which shows a formula cell's computed result in its number format, the
            // grid shows the formula text itself, and a constant appears as its plain text without
            // its number format.
            view.Value = cell.HasArray ? "{" + cell.FormulaArray + "}" : cell.Formula;
            // Any alignment other than right or center is drawn left, so a General-aligned number
            // sits at the left, unlike Excel, where General aligns numbers to the right.
            view.Style.Alignment = cell.HorizontalAlignment == Excel.XlHAlign.xlHAlignRight ? DataGridViewContentAlignment.MiddleRight
                : cell.HorizontalAlignment == Excel.XlHAlign.xlHAlignCenter ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }
    }
}
