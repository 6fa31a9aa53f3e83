using System;
using System.Collections.Generic;
using log4net;
using Excel = Microsoft.Office.Interop.Excel;

namespace cyveMex
{
    public partial class ThisAddIn
    {
        private static ILog logger = LogManager.GetLogger(typeof(ThisAddIn));

        //当前显示的面板，没有时为null
        public Pane activePane;
        //选中的单元格是否为hd_公式（公式状态下打开面板不清空输入）
        public bool isFormula;
        //每个Excel窗口一套面板，键为窗口句柄
        public Dictionary<int, TaskPanes> taskPanes = new Dictionary<int, TaskPanes>();
        public int currentWindowKey;

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            KingAPIAdapter.init();
            this.Application.SheetSelectionChange += Application_SheetSelectionChange;
            logger.Info("ThisAddIn_Startup");
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            KingAPIAdapter.release();
            logger.Info("ThisAddIn_Shutdown");
        }

        /// <summary>Makes the active window current, creating its panes the first time.</summary>
        public void CheckAndInit()
        {
            Excel.Window window = this.Application.ActiveWindow;
            currentWindowKey = window.Hwnd;
            if (!taskPanes.ContainsKey(currentWindowKey))
            {
                taskPanes[currentWindowKey] = new TaskPanes(window);
            }
        }

        /// <summary>Hides every pane of the current window (hiding clears activePane).</summary>
        public void CloseAllPane()
        {
            TaskPanes panes;
            if (!taskPanes.TryGetValue(currentWindowKey, out panes)) return;
            foreach (Pane pane in new[] { panes.currentValuePane, panes.archiveValuePane, panes.compressedPane, panes.sampledPane, panes.timedPane, panes.calculatedDataPane })
            {
                if (pane != null) pane.pane.Visible = false;
            }
        }

        /// <summary>
        /// Selecting a cell of an hd_ formula reopens its pane with the formula's inputs, unless that pane is
        /// already showing this formula; any other cell leaves the formula state.
        /// </summary>
        private void Application_SheetSelectionChange(object Sh, Excel.Range Target)
        {
            try
            {
                Excel.Range cell = Target.Resize[1, 1];
                string text = Convert.ToString(cell.Formula) ?? "";
                Pane pane = null;
                List<string> paramList = null;
                if (text.StartsWith("=hd_", StringComparison.OrdinalIgnoreCase))
                {
                    paramList = SplitFormula(text);
                    CheckAndInit();
                    taskPanes[currentWindowKey].formulaMap.TryGetValue(paramList[0], out pane);
                }
                if (pane == null)
                {
                    isFormula = false;
                    return;
                }
                Excel.Range range = true.Equals(cell.HasArray) ? cell.CurrentArray : cell;
                string outputRange = range.get_Address(false, false);
                if (pane.pane.Visible && pane.control.IsActivePane(paramList, outputRange)) return;
                pane.control.RestorePane(paramList, outputRange, range);
                isFormula = true;
                pane.ShowOrHide(true);
            }
            catch (Exception ex)
            {
                logger.Error("SheetSelectionChange failed", ex);
            }
        }

        /// <summary>
        /// Splits "=hd_PITimeDat(B1:D1,A2:A5,\"\", \"exact time\")" into [hd_PITimeDat, B1:D1, A2:A5, "", exact time]:
        /// the function name, then each argument trimmed and unquoted. Commas inside quotes, 'sheet names' or
        /// nested parentheses do not split.
        /// </summary>
        public static List<string> SplitFormula(string formula)
        {
            string f = (formula ?? "").Trim().TrimStart('=');
            int open = f.IndexOf('('), close = f.LastIndexOf(')');
            List<string> paramList = new List<string> { (open < 0 ? f : f.Substring(0, open)).Trim() };
            if (open < 0) return paramList;
            string args = close > open ? f.Substring(open + 1, close - open - 1) : f.Substring(open + 1);
            if (args.Trim().Length == 0) return paramList;
            int depth = 0, start = 0;
            char quote = '\0';
            for (int i = 0; i < args.Length; i++)
            {
                char c = args[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; }   // a doubled quote closes and reopens
                else if (c == '"' || c == '\'') quote = c;
                else if (c == '(' || c == '{') depth++;
                else if (c == ')' || c == '}') depth--;
                else if (c == ',' && depth == 0)
                {
                    paramList.Add(Unquote(args.Substring(start, i - start)));
                    start = i + 1;
                }
            }
            paramList.Add(Unquote(args.Substring(start)));
            return paramList;
        }

        private static string Unquote(string arg)
        {
            string s = arg.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2).Replace("\"\"", "\"");
            return s;
        }

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}
