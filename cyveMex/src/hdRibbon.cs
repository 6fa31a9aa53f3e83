/*
 * Ribbon click handlers that open and preset the add-in's query panes. Every handler first calls
 * CheckAndInit on the add-in cached at load time, then picks one pane from taskPanes using
 * currentWindowKey. Clicking the main part of a split button, or a plain large button, toggles its
 * pane's visibility; before that, clear_pane may reset the inputs and rebuild tooltips. Preset
 * menu items instead force the pane open and write a fixed time or time range, plus an interval
 * for sampled data, as text in the "yyyy-M-d HH:mm:ss" format. clear_pane reads the add-in's
 * activePane and isFormula state.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using log4net;
namespace cyveMex
{
    public partial class hdRibbon: Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Static, so every ribbon instance shares one logger; it records the pane visibility after
        /// each toggle.
        /// </summary>
        private static ILog logger = LogManager.GetLogger(typeof(hdRibbon));
        
        /// <summary>
        /// Stays null until hdRibbon_Load runs, and no handler checks it, so every handler relies
        /// on Load having run before any click.
        /// </summary>
        private ThisAddIn thisAddIn;
        private void hdRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            // The add-in is cached once when the ribbon loads, and every click handler reads its
            // panes and state through this field.
            this.thisAddIn = Globals.ThisAddIn;
            logger.Info("hdRibbon_Load load Globals.ThisAddIn");
        }


        //清空pane面板中的输入控件
        private void clean_control(Pane pane)
        {
            // Controls holds only direct children, so inputs nested inside panels or group boxes
            // are not reset here.
            foreach (var ctl in pane.control.Controls)
            {
                // Each branch resets one kind of input to its empty state, with -1 deselecting a
                // combo box; labels, buttons and other control types keep their values.
                if (ctl is TextBox)
                {
                    ((TextBox)ctl).Text = string.Empty;
                }
                else if (ctl is CheckBox)
                {
                    ((CheckBox)ctl).Checked = false;
                }
                else if (ctl is RadioButton)
                {
                    ((RadioButton)ctl).Checked = false;
                }
                else if (ctl is ComboBox)
                {
                    ((ComboBox)ctl).SelectedIndex = -1;
                }
            }
        }
        /// <summary>
        /// Returns true only when the pane's inputs were just wiped: on the first click, when no
        /// pane is active and the add-in is not in formula state, or when the active pane holds a
        /// different control type from this one. Reopening the same kind of pane keeps what the
        /// user typed.
        /// </summary>
        private bool clear_pane(Pane pane)
        {
            // Example: activePane null and isFormula true fails the first test, and the else
            // branch fails its null check, so nothing is cleared and the result stays false.
            bool isClear = false;
            //第一次单击时pane对象为null,且不是公式状态,则进行清空
            if (thisAddIn.activePane == null && thisAddIn.isFormula == false)
            {
                clean_control(pane);
                isClear = true;
            }
            else
            {
                // Compares runtime control classes rather than pane objects, so switching between
                // two panes that hold the same control class counts as the same kind and keeps the
                // inputs.
                if (thisAddIn.activePane != null &&
                    thisAddIn.activePane.control.GetType() != pane.control.GetType())//非第一次单击时
                {
                    clean_control(pane);
                    isClear = true;
                }
            }

            return isClear;
        }
        /**
         * 对簇件进行归档值查询
         */
        private void sbtn_archived_Click(object sender, RibbonControlEventArgs e)
        {
            // CheckAndInit runs before the taskPanes lookup in every handler, and every pane is
            // found by currentWindowKey.
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].archiveValuePane;
            //判断pane的control是否已经变化
            if (clear_pane(pane))
            {
                // archiveValuePane must hold an ArchiveValueControl, since the as cast gives null
                // otherwise; tooltips are rebuilt only when the inputs were just cleared.
                ArchiveValueControl control = pane.control as ArchiveValueControl;
                control.BuildToolTips();
            }
            // Passing the negated current visibility makes repeated clicks alternate between open
            // and closed; the log line reads Visible after the call.
            pane.ShowOrHide(!pane.pane.Visible);
            logger.Info("archiveValuePane.pane.Visible is " + pane.pane.Visible);
        }
        private void btn_yesterday_midnight_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            // Only the archived presets close all panes before forcing their own pane open; the
            // compressed and sampled presets leave other panes as they are.
            thisAddIn.CloseAllPane();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].archiveValuePane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Today.AddDays(-1);
            // DateTime.Today is already at midnight, so this rebuild keeps the same value; the
            // format does not zero-pad month or day, so the fifth of March prints with "-3-5
            // 00:00:00".
            DateTime time = new DateTime(selectedtime.Year, selectedtime.Month, selectedtime.Day, 0, 0, 0);
            pane.control.SetTime(time.ToString("yyyy-M-d HH:mm:ss"));
        }
        private void btn_today_midnight_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            thisAddIn.CloseAllPane();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].archiveValuePane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Today;
            DateTime time = new DateTime(selectedtime.Year, selectedtime.Month, selectedtime.Day, 0, 0, 0);
            pane.control.SetTime(time.ToString("yyyy-M-d HH:mm:ss"));
        }
        private void btn_current_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            thisAddIn.CloseAllPane();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].archiveValuePane;
            pane.ShowOrHide(true);
            // The format drops fractions of a second, so the pane receives the current time to the
            // second.
            DateTime time = DateTime.Now;
            pane.control.SetTime(time.ToString("yyyy-M-d HH:mm:ss"));
        }

        /**
         * 对簇件进行压缩值查询
         */
        private void sbtn_compressed_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].compressedPane;
            //判断pane的control是否已经变化
            if (clear_pane(pane))
            {
                CompressedControl control = pane.control as CompressedControl;
                control.BuildToolTips();
            }
            pane.ShowOrHide(!pane.pane.Visible);
            logger.Info("compressedPane.pane.Visible is " + pane.pane.Visible);
        }
        private void btn_yesterday_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].compressedPane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Today;
            DateTime nowTime = selectedtime.AddDays(-1);
            DateTime startTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 0, 0, 0);
            // 23:59:59 plus one second rolls over to 00:00:00 of the next day, so the range runs
            // from yesterday's midnight to today's midnight and covers the full 24 hours.
            DateTime endTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 23, 59, 59).AddSeconds(1);
            pane.control.SetTimeRange(startTime.ToString("yyyy-M-d HH:mm:ss"), endTime.ToString("yyyy-M-d HH:mm:ss"));
        }
        private void btn_today_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].compressedPane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Today;
            DateTime nowTime = new DateTime(selectedtime.Year, selectedtime.Month, selectedtime.Day, 0, 0, 0);
            // The range runs from today's midnight to the moment of the click; its end is a fresh
            // DateTime.Now reading.
            pane.control.SetTimeRange(nowTime.ToString("yyyy-M-d HH:mm:ss"), DateTime.Now.ToString("yyyy-M-d HH:mm:ss"));
        }
        private void btn_past_day_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].compressedPane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Now;
            // The start is one full day before the click rather than a calendar boundary. Example:
            // a click at 14:30 gives a range from 14:30 yesterday to 14:30 now, because
            // DateTime.Now is read twice and the two readings differ only by the elapsed time.
            DateTime time = selectedtime.AddDays(-1);
            pane.control.SetTimeRange(time.ToString("yyyy-M-d HH:mm:ss"), DateTime.Now.ToString("yyyy-M-d HH:mm:ss"));
        }
        /**
         * 对簇件进行采样值查询
         */
        private void sbtn_sampled_Click(object sender, RibbonControlEventArgs e)
        {
            
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].sampledPane;
            //判断pane的control是否已经变化
            if (clear_pane(pane))
            {
                SampledControl control = pane.control as SampledControl;
                control.BuildToolTips();
            }
            pane.ShowOrHide(!pane.pane.Visible);
            logger.Info("sampledPane.pane.Visible is " + pane.pane.Visible);
        }
        private void btn_hour_yestery_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].sampledPane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Today;
            DateTime nowTime = selectedtime.AddDays(-1);
            DateTime startTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 0, 0, 0);
            DateTime endTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 23, 59, 59).AddSeconds(1);
            // Same full-day range as btn_yesterday_Click, built the same way and sent to the
            // sampled pane.
            pane.control.SetTimeRange(startTime.ToString("yyyy-M-d HH:mm:ss"), endTime.ToString("yyyy-M-d HH:mm:ss"));
            // The interval is passed as text; the hourly presets send "1h" and the day-based
            // presets send "1d" right after the time range.
            pane.control.SetInterval("1h");
        }
        private void btn_hour_today_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].sampledPane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Today;
            DateTime nowTime = new DateTime(selectedtime.Year, selectedtime.Month, selectedtime.Day, 0, 0, 0);
            pane.control.SetTimeRange(nowTime.ToString("yyyy-M-d HH:mm:ss"), DateTime.Now.ToString("yyyy-M-d HH:mm:ss"));
            pane.control.SetInterval("1h");
        }
        private void btn_hour_past_day_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].sampledPane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Now;
            DateTime time = selectedtime.AddDays(-1);
            pane.control.SetTimeRange(time.ToString("yyyy-M-d HH:mm:ss"), DateTime.Now.ToString("yyyy-M-d HH:mm:ss"));
            pane.control.SetInterval("1h");
        }
        private void btn_day_past_week_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].sampledPane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Now;
            // Seven days back from the click time at a one-day interval, so the start keeps the
            // click's time of day.
            DateTime time = selectedtime.AddDays(-7);
            pane.control.SetTimeRange(time.ToString("yyyy-M-d HH:mm:ss"), DateTime.Now.ToString("yyyy-M-d HH:mm:ss"));
            pane.control.SetInterval("1d");
        }
        private void btn_day_past_month_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].sampledPane;
            pane.ShowOrHide(true);
            DateTime selectedtime = DateTime.Now;
            // A fixed 30 days back rather than one calendar month, so the span is the same
            // whatever the month's length.
            DateTime time = selectedtime.AddDays(-30);
            pane.control.SetTimeRange(time.ToString("yyyy-M-d HH:mm:ss"), DateTime.Now.ToString("yyyy-M-d HH:mm:ss"));
            pane.control.SetInterval("1d");
        }
        /**
         * 对簇件进行自定义值查询
         */
        private void btn_timed_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            // Same toggle pattern as the split buttons; timedPane must hold a TimedControl for the
            // cast and the BuildToolTips call.
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].timedPane;
            //判断pane的control是否已经变化
            if (clear_pane(pane))
            {
                TimedControl control = pane.control as TimedControl;
                control.BuildToolTips();
            }
            pane.ShowOrHide(!pane.pane.Visible);
            logger.Info("timedPane.pane.Visible is " + pane.pane.Visible);
        }
        
        /**
         * 快照按钮
         */
        private void btn_snapshot_Click(object sender, RibbonControlEventArgs e)
        {
        // Only this handler catches exceptions and shows the message in a MessageBox; in the other
        // handlers a failure in CheckAndInit, the lookup or the cast is not caught here.
        try {   
            thisAddIn.CheckAndInit();
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].currentValuePane;
            //判断pane的control是否已经变化
            if (clear_pane(pane))
            {
                CurrentValueControl control = pane.control as CurrentValueControl;
                control.BuildToolTips();
            }
            pane.ShowOrHide(!pane.pane.Visible);
            logger.Info("currentValuePane.pane.Visible is " + pane.pane.Visible);
        }
        catch (Exception ex) {
            MessageBox.Show(ex.Message);
        
        }
        }
        /**
         * 对簇件进行表达式计算值查询
         */
        private void sbtn_calculated_Click(object sender, RibbonControlEventArgs e)
        {
            thisAddIn.CheckAndInit();
            // Follows the toggle pattern with calculatedDataPane, which must hold a
            // CalculatedDataControl.
            Pane pane = thisAddIn.taskPanes[thisAddIn.currentWindowKey].calculatedDataPane;
            //判断pane的control是否已经变化
            if (clear_pane(pane))
            {
                CalculatedDataControl control = pane.control as CalculatedDataControl;
                control.BuildToolTips();
            }
            pane.ShowOrHide(!pane.pane.Visible);
            logger.Info("calculatedDataPane.pane.Visible is " + pane.pane.Visible);
        }

        /**
         * 加载关于页面
         */
        private void btn_about_Click(object sender, RibbonControlEventArgs e)
        {
            // The host application's install path picks the About dialog: a path containing "WPS"
            // with that exact case selects the WPS dialog, and any other path gets the default
            // one. Unlike the other handlers, this one does not call CheckAndInit.
            string app = thisAddIn.Application.Path;
            if (app.Contains("WPS")) { 
                BasePaneControl.SdkdialogAboutWPS();
            }
            else { BasePaneControl.SdkdialogAbout(); }

        }
    }
}
