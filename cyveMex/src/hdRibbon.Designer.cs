namespace cyveMex
{
    partial class hdRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public hdRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
            tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.btn_snapshot = this.Factory.CreateRibbonButton();
            this.sbtn_archived = this.Factory.CreateRibbonSplitButton();
            this.btn_yesterday_midnight = this.Factory.CreateRibbonButton();
            this.btn_today_midnight = this.Factory.CreateRibbonButton();
            this.btn_current = this.Factory.CreateRibbonButton();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.sbtn_compressed = this.Factory.CreateRibbonSplitButton();
            this.btn_yesterday = this.Factory.CreateRibbonButton();
            this.btn_today = this.Factory.CreateRibbonButton();
            this.btn_past_day = this.Factory.CreateRibbonButton();
            this.sbtn_sampled = this.Factory.CreateRibbonSplitButton();
            this.btn_hour_yestery = this.Factory.CreateRibbonButton();
            this.btn_hour_today = this.Factory.CreateRibbonButton();
            this.btn_hour_past_day = this.Factory.CreateRibbonButton();
            this.btn_day_past_week = this.Factory.CreateRibbonButton();
            this.btn_day_past_month = this.Factory.CreateRibbonButton();
            this.btn_timed = this.Factory.CreateRibbonButton();
            this.group3 = this.Factory.CreateRibbonGroup();
            this.sbtn_time_filter = this.Factory.CreateRibbonSplitButton();
            this.sbtn_calculated = this.Factory.CreateRibbonButton();
            this.group4 = this.Factory.CreateRibbonGroup();
            this.btn_about = this.Factory.CreateRibbonButton();
            tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.group2.SuspendLayout();
            this.group3.SuspendLayout();
            this.group4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            tab1.Groups.Add(this.group1);
            tab1.Groups.Add(this.group2);
            tab1.Groups.Add(this.group3);
            tab1.Groups.Add(this.group4);
            tab1.Label = "TabAddIns";
            tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.btn_snapshot);
            this.group1.Items.Add(this.sbtn_archived);
            this.group1.Label = "当前值/归档";
            this.group1.Name = "group1";
            // 
            // btn_snapshot
            // 
            this.btn_snapshot.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btn_snapshot.Label = "当前值";
            this.btn_snapshot.Name = "btn_snapshot";
            this.btn_snapshot.ShowImage = true;
            this.btn_snapshot.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_snapshot_Click);
            // 
            // sbtn_archived
            // 
            this.sbtn_archived.Items.Add(this.btn_yesterday_midnight);
            this.sbtn_archived.Items.Add(this.btn_today_midnight);
            this.sbtn_archived.Items.Add(this.btn_current);
            this.sbtn_archived.Label = "归档值";
            this.sbtn_archived.Name = "sbtn_archived";
            this.sbtn_archived.ShowImage = true;
            this.sbtn_archived.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.sbtn_archived_Click);
            // 
            // btn_yesterday_midnight
            // 
            this.btn_yesterday_midnight.Label = "昨日午夜值";
            this.btn_yesterday_midnight.Name = "btn_yesterday_midnight";
            this.btn_yesterday_midnight.ShowImage = true;
            this.btn_yesterday_midnight.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_yesterday_midnight_Click);
            // 
            // btn_today_midnight
            // 
            this.btn_today_midnight.Label = "今日午夜值";
            this.btn_today_midnight.Name = "btn_today_midnight";
            this.btn_today_midnight.ShowImage = true;
            this.btn_today_midnight.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_today_midnight_Click);
            // 
            // btn_current
            // 
            this.btn_current.Label = "当前时刻值";
            this.btn_current.Name = "btn_current";
            this.btn_current.ShowImage = true;
            this.btn_current.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_current_Click);
            // 
            // group2
            // 
            this.group2.Items.Add(this.sbtn_compressed);
            this.group2.Items.Add(this.sbtn_sampled);
            this.group2.Items.Add(this.btn_timed);
            this.group2.Label = "历史数据/插补数据";
            this.group2.Name = "group2";
            // 
            // sbtn_compressed
            // 
            this.sbtn_compressed.Items.Add(this.btn_yesterday);
            this.sbtn_compressed.Items.Add(this.btn_today);
            this.sbtn_compressed.Items.Add(this.btn_past_day);
            this.sbtn_compressed.Label = "压缩数据";
            this.sbtn_compressed.Name = "sbtn_compressed";
            this.sbtn_compressed.ShowImage = true;
            this.sbtn_compressed.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.sbtn_compressed_Click);
            // 
            // btn_yesterday
            // 
            this.btn_yesterday.Label = "昨日(24 小时)";
            this.btn_yesterday.Name = "btn_yesterday";
            this.btn_yesterday.ShowImage = true;
            this.btn_yesterday.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_yesterday_Click);
            // 
            // btn_today
            // 
            this.btn_today.Label = "今日(午夜)";
            this.btn_today.Name = "btn_today";
            this.btn_today.ShowImage = true;
            this.btn_today.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_today_Click);
            // 
            // btn_past_day
            // 
            this.btn_past_day.Label = "过去 24 小时";
            this.btn_past_day.Name = "btn_past_day";
            this.btn_past_day.ShowImage = true;
            this.btn_past_day.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_past_day_Click);
            // 
            // sbtn_sampled
            // 
            this.sbtn_sampled.Items.Add(this.btn_hour_yestery);
            this.sbtn_sampled.Items.Add(this.btn_hour_today);
            this.sbtn_sampled.Items.Add(this.btn_hour_past_day);
            this.sbtn_sampled.Items.Add(this.btn_day_past_week);
            this.sbtn_sampled.Items.Add(this.btn_day_past_month);
            this.sbtn_sampled.Label = "插补数据";
            this.sbtn_sampled.Name = "sbtn_sampled";
            this.sbtn_sampled.ShowImage = true;
            this.sbtn_sampled.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.sbtn_sampled_Click);
            // 
            // btn_hour_yestery
            // 
            this.btn_hour_yestery.Label = "昨日(以小时为插补间隔)";
            this.btn_hour_yestery.Name = "btn_hour_yestery";
            this.btn_hour_yestery.ShowImage = true;
            this.btn_hour_yestery.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_hour_yestery_Click);
            // 
            // btn_hour_today
            // 
            this.btn_hour_today.Label = "今日(以小时为插补间隔)";
            this.btn_hour_today.Name = "btn_hour_today";
            this.btn_hour_today.ShowImage = true;
            this.btn_hour_today.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_hour_today_Click);
            // 
            // btn_hour_past_day
            // 
            this.btn_hour_past_day.Label = "过去 24 小时(以小时为插补间隔)";
            this.btn_hour_past_day.Name = "btn_hour_past_day";
            this.btn_hour_past_day.ShowImage = true;
            this.btn_hour_past_day.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_hour_past_day_Click);
            // 
            // btn_day_past_week
            // 
            this.btn_day_past_week.Label = "过去 7 天(以天为插补间隔)";
            this.btn_day_past_week.Name = "btn_day_past_week";
            this.btn_day_past_week.ShowImage = true;
            this.btn_day_past_week.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_day_past_week_Click);
            // 
            // btn_day_past_month
            // 
            this.btn_day_past_month.Label = "过去 30 天(以天为插补间隔)";
            this.btn_day_past_month.Name = "btn_day_past_month";
            this.btn_day_past_month.ShowImage = true;
            this.btn_day_past_month.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_day_past_month_Click);
            // 
            // btn_timed
            // 
            this.btn_timed.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btn_timed.Label = "自定义";
            this.btn_timed.Name = "btn_timed";
            this.btn_timed.ShowImage = true;
            this.btn_timed.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_timed_Click);
            // 
            // group3
            // 
            this.group3.Items.Add(this.sbtn_time_filter);
            this.group3.Items.Add(this.sbtn_calculated);
            this.group3.Label = "表达式计算/事件帧";
            this.group3.Name = "group3";
            // 
            // sbtn_time_filter
            // 
            this.sbtn_time_filter.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.sbtn_time_filter.Label = "表达式计算";
            this.sbtn_time_filter.Name = "sbtn_time_filter";
            this.sbtn_time_filter.ShowImage = true;
            // 
            // sbtn_calculated
            // 
            this.sbtn_calculated.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.sbtn_calculated.Label = "事件帧";
            this.sbtn_calculated.Name = "sbtn_calculated";
            this.sbtn_calculated.ShowImage = true;
            this.sbtn_calculated.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.sbtn_calculated_Click);
            // 
            // group4
            // 
            this.group4.Items.Add(this.btn_about);
            this.group4.Label = "帮助";
            this.group4.Name = "group4";
            // 
            // btn_about
            // 
            this.btn_about.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btn_about.Label = "关于";
            this.btn_about.Name = "btn_about";
            this.btn_about.ShowImage = true;
            this.btn_about.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btn_about_Click);
            // 
            // hdRibbon
            // 
            this.Name = "hdRibbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.hdRibbon_Load);
            tab1.ResumeLayout(false);
            tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.group3.ResumeLayout(false);
            this.group3.PerformLayout();
            this.group4.ResumeLayout(false);
            this.group4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_snapshot;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton sbtn_archived;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton sbtn_compressed;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton sbtn_sampled;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_timed;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton sbtn_time_filter;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group4;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_about;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_yesterday_midnight;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_today_midnight;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_current;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_yesterday;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_today;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_past_day;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_hour_yestery;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_hour_today;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_hour_past_day;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_day_past_week;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_day_past_month;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton sbtn_calculated;
    }

    partial class ThisRibbonCollection
    {
        internal hdRibbon Ribbon1
        {
            get { return this.GetRibbon<hdRibbon>(); }
        }
    }
}
