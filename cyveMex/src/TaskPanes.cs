/*
 * Creates one Excel custom task pane per query type for a window and tracks the shown pane in
 * Globals.ThisAddIn.activePane. Pane pairs a task pane with its control; ShowOrHide closes the
 * other panes, initializes the control and then changes visibility. The shared VisibleChanged
 * handler clears activePane whenever any pane is hidden, whether by code or by the user.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel; // 使用别名

namespace cyveMex
{
    // 自定义面板类
    public class Pane
    {
        private static log4net.ILog logger = log4net.LogManager.GetLogger(typeof(Pane));
        public CustomTaskPane pane { get; set; }
        //具体pane控件 例 timedPane
        public BasePaneControl control { get; set; }
        
        /// <summary>
        /// Other panes are closed and the control is initialized before visibility changes, and
        /// activePane is assigned last. That order keeps a VisibleChanged event from a hiding pane,
        /// which sets activePane to null, from overwriting the value set here.
        /// </summary>
        public void ShowOrHide(bool isShow)
        {
            logger.Info("CloseAllPane start");
            Globals.ThisAddIn.CloseAllPane(); // 确保其他任务面板关闭
            logger.Info("CloseAllPane end, BasePaneControl Init start");
            control.Init(); // 确保控件已经初始化
            logger.Info("BasePaneControl Init  end");
            pane.Visible = isShow;
            if (isShow)
            {
                Globals.ThisAddIn.activePane = this;  // 维护当前显示的面板
                return;
            }
            Globals.ThisAddIn.activePane = null;
        }
    }


    public class TaskPanes
    {
        //存放pane Map
        public Dictionary<string, Pane> formulaMap;
        public Pane currentValuePane;
        public Pane archiveValuePane;
        public Pane compressedPane;
        public Pane sampledPane;
        public Pane timedPane;
        public Pane calculatedDataPane;

        /// <summary>
        /// Creates the panes of one Excel window, each hidden until shown, and maps each formula name to the pane
        /// that writes it (a new pane is added here the same way, with its formula names).
        /// </summary>
        public TaskPanes(object window)
        {
            formulaMap = new Dictionary<string, Pane>();
            timedPane = CreatePane(new TimedControl(), "自定义", window);
            formulaMap["hd_PITimeDat"] = timedPane;
            formulaMap["hd_TimeExpDat"] = timedPane;
            currentValuePane = CreatePane(new CurrentValueControl(), "当前值", window);
            formulaMap["hd_PICurrVal"] = currentValuePane;
            archiveValuePane = CreatePane(new ArchiveValueControl(), "归档值", window);
            formulaMap["hd_PIArcVal"] = archiveValuePane;
            compressedPane = CreatePane(new CompressedControl(), "压缩数据", window);
            formulaMap["hd_PICompDat"] = compressedPane;
            sampledPane = CreatePane(new SampledControl(), "插补数据", window);
            formulaMap["hd_PISampDat"] = sampledPane;
            calculatedDataPane = CreatePane(new CalculatedDataControl(), "事件帧", window);
            formulaMap["hd_PICalcDat"] = calculatedDataPane;
        }

        /// <summary>
        /// Adding through the add-in's collection with the window argument makes the panes of each
        /// Excel window separate objects; every pane gets the same visibility handler.
        /// </summary>
        private Pane CreatePane(BasePaneControl control, string title, object window)
        {
            CustomTaskPane taskPane = Globals.ThisAddIn.CustomTaskPanes.Add(control, title, window);
            taskPane.VisibleChanged += CustomTaskPane_VisibleChanged;
            return new Pane { control = control, pane = taskPane };
        }

        private void CustomTaskPane_VisibleChanged(object sender, EventArgs e)
        {
            // 检查sender是否是CustomTaskPane类型
            if (sender is CustomTaskPane taskPane)
            {
                // 检查CustomTaskPane是否可见
                if (!taskPane.Visible)
                {
                    // Showing a pane does not set activePane here; only ShowOrHide does that.
                    Globals.ThisAddIn.activePane = null;
                }
            }
        }
    }
}
