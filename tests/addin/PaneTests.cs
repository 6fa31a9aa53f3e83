/*
 * Drives the five data panes as a user would. A ribbon click opens a pane, typed boxes and a
 * pressed OK write one array formula, and the array's address is read back to check its shape.
 * Data the add-in must read is written through HDDataManager into the same in-process store, and
 * that store outlives each test. Error checks rely on AddInDriver keeping every message box text
 * in the order shown.
 */
using System;
using System.Windows.Forms;
using cyveMex;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.domain.data;
using Xunit;

namespace Tests.addin
{
    /// <summary>
    /// The five panes the ribbon opens: each writes its formula in the right-sized array and reopens on selection;
    /// the presets fill their times; the sizing rules and error messages beneath them.
    /// </summary>
    public class PaneTests : IDisposable
    {
        /// <summary>
        /// Seconds counted from HDSdkConstants.BASETIME, the same scale HistorianJobTests.Rec
        /// writes, so Local(T0) names the instant of the first stored record.
        /// </summary>
        private const long T0 = 1700000000;
        private readonly AddInDriver excel = new AddInDriver();

        public void Dispose()
        {
            excel.Dispose();
        }

        /// <summary>
        /// Renders a stored second as the local wall-clock text the panes accept, so typed times
        /// and the expected formula name the same instants as the records.
        /// </summary>
        private static string Local(long second)
        {
            return HDSdkConstants.BASETIME.AddSeconds(second).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Arguments after the selector come as box-name and text pairs, and an odd count would
        /// read past the end. Each box is typed through AddInDriver.Type so it leaves its
        /// placeholder state before the text is set.
        /// </summary>
        private BasePaneControl Open(string ribbonButton, Func<TaskPanes, Pane> pane, params string[] boxesAndTexts)
        {
            excel.Click(ribbonButton);
            BasePaneControl control = pane(excel.Panes).control;
            for (int i = 0; i < boxesAndTexts.Length; i += 2)
                AddInDriver.Type(control, boxesAndTexts[i], boxesAndTexts[i + 1]);
            return control;
        }

        /// <summary>
        /// Unanchored address of the whole array holding the cell, which shows how many rows and
        /// columns the pane sized the formula to.
        /// </summary>
        private string ArrayAt(string cell)
        {
            return excel.Sheet.Range[cell].CurrentArray.get_Address(false, false);
        }

        [Fact]
        public void CurrentValueIsShapedLikeTheTags()
        {
            // Tags in one row (B1:D1) put the formula on the row below, one column per tag, giving
            // B2:D2.
            BasePaneControl pane = Open("btn_snapshot", p => p.currentValuePane, "tb_tags", "B1:D1");
            excel.Press(pane, "btn_ok");
            Assert.Equal("=hd_PICurrVal(B1:D1)", excel.Sheet.Range["B2"].Formula);
            Assert.Equal("B2:D2", ArrayAt("B2"));
            excel.Select("C2");
            Assert.Same(excel.Panes.currentValuePane, excel.AddIn.activePane);
        }

        [Fact]
        public void ArchiveValueTakesTagsAndATime()
        {
            // Tags in one column (A2:A4) put the result in the next column, one row per tag,
            // giving B2:B4.
            BasePaneControl pane = Open("sbtn_archived", p => p.archiveValuePane, "tb_tags", "A2:A4", "tb_time", "2024-07-01 01:00:00");
            excel.Press(pane, "btn_ok");
            Assert.Equal("=hd_PIArcVal(A2:A4,\"2024-07-01 01:00:00\")", excel.Sheet.Range["B2"].Formula);
            Assert.Equal("B2:B4", ArrayAt("B2"));
        }

        [Fact]
        public void CompressedRowsFollowTheRecordsTheHistorianHolds()
        {
            HDDataManager manager = new HDDataManager();
            uint id;
            // The tag and its records at T0, T0+10, T0+20 and T0+30 are created only when absent,
            // because the store persists between tests and a second add of the same name throws.
            if (manager.getTagManager().isTagNameExist("pane.comp")) id = manager.getTagManager().getTagIDByTagName("pane.comp");
            else
            {
                HDTag tag = new HDTag();
                tag.setName("pane.comp");
                tag.setTagDataType(HDTagDataType.FLOAT64);
                manager.getTagManager().addBasicTag(tag, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, 0));
                id = manager.getTagManager().getTagIDByTagName("pane.comp");
                for (int i = 0; i < 4; i++) manager.getDataWriter().saveSnapshot(id, Tests.hdsdk.HistorianJobTests.Rec(T0 + 10 * i, i.ToString()));
            }
            excel.Sheet.Range["A1"].Value2 = "pane.comp";
            BasePaneControl pane = Open("sbtn_compressed", p => p.compressedPane, "tb_tag", "A1", "tb_start", Local(T0), "tb_end", Local(T0 + 30));
            // With both boxes checked the formula ends TRUE,TRUE and the array gets three columns.
            AddInDriver.Find<CheckBox>(pane, "cb_timestamp").Checked = true;
            AddInDriver.Find<CheckBox>(pane, "cb_quality").Checked = true;
            excel.Press(pane, "btn_ok");
            Assert.Equal("=hd_PICompDat(A1,\"" + Local(T0) + "\",\"" + Local(T0 + 30) + "\",TRUE,TRUE)", excel.Sheet.Range["A2"].Formula);
            Assert.Equal("A2:C4", ArrayAt("A2"));

            int code = 0;
            // T0+25 is earlier than the last record at T0+30, so it goes through
            // saveDisorderSnapshots; saveSnapshot throws for a time before the latest record.
            manager.getDataWriter().saveDisorderSnapshots(id, new[] { Tests.hdsdk.HistorianJobTests.Rec(T0 + 25, "9") }, ref code);
            // Selecting a cell inside the array reopens the compressed pane with its arguments.
            // Pressing OK again rewrites the formula sized to the new record count, which grows it
            // from A2:C4 to A2:C5.
            excel.Select("B3");
            excel.Press(excel.Panes.compressedPane.control, "btn_ok");
            Assert.Equal("A2:C5", ArrayAt("A2"));
        }

        [Fact]
        public void SampledHasOneRowPerStepBothEndsIncluded()
        {
            // 00:00 to 06:00 in 2h steps gives 00:00, 02:00, 04:00 and 06:00, so four rows A2:A5.
            // FALSE leaves out the timestamp column, so there is one column.
            BasePaneControl pane = Open("sbtn_sampled", p => p.sampledPane, "tb_tag", "A1", "tb_start", "2024-07-01 00:00:00", "tb_end", "2024-07-01 06:00:00", "tb_interval", "2h");
            excel.Press(pane, "btn_ok");
            Assert.Equal("=hd_PISampDat(A1,\"2024-07-01 00:00:00\",\"2024-07-01 06:00:00\",\"2h\",FALSE)", excel.Sheet.Range["A2"].Formula);
            Assert.Equal("A2:A5", ArrayAt("A2"));
        }

        [Fact]
        public void CalculatedHasOneRowPerWholeInterval()
        {
            // 00:00 to 10:30 in 1h steps holds ten whole hours and drops the last half hour. The
            // checked timestamp box adds a second column, giving A2:B11.
            BasePaneControl pane = Open("sbtn_calculated", p => p.calculatedDataPane, "tb_tag", "A1", "tb_start", "2024-07-01 00:00:00", "tb_end", "2024-07-01 10:30:00", "tb_interval", "1h");
            AddInDriver.Find<ComboBox>(pane, "cb_calculation").SelectedItem = "最大值";
            AddInDriver.Find<CheckBox>(pane, "cb_timestamp").Checked = true;
            excel.Press(pane, "btn_ok");
            Assert.Equal("=hd_PICalcDat(A1,\"2024-07-01 00:00:00\",\"2024-07-01 10:30:00\",\"1h\",\"最大值\",TRUE)", excel.Sheet.Range["A2"].Formula);
            Assert.Equal("A2:B11", ArrayAt("A2"));
        }

        [Fact]
        public void PresetsFillTheirTimes()
        {
            // Presets write month and day without zero padding, unlike the yyyy-MM-dd text typed
            // elsewhere, so the expectations use yyyy-M-d.
            string today = DateTime.Today.ToString("yyyy-M-d HH:mm:ss"), yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-M-d HH:mm:ss");
            excel.Click("btn_yesterday_midnight");
            Assert.Equal(yesterday, AddInDriver.Find<TextBox>(excel.Panes.archiveValuePane.control, "tb_time").Text);
            // This preset leaves only the compressed pane visible, spanning yesterday's midnight
            // to today's.
            excel.Click("btn_yesterday");
            Assert.Equal(new[] { excel.Panes.compressedPane.pane }, excel.Visible);
            Assert.Equal(yesterday, AddInDriver.Find<TextBox>(excel.Panes.compressedPane.control, "tb_start").Text);
            Assert.Equal(today, AddInDriver.Find<TextBox>(excel.Panes.compressedPane.control, "tb_end").Text);
            excel.Click("btn_day_past_week");
            BasePaneControl sampled = excel.Panes.sampledPane.control;
            Assert.Equal("1d", AddInDriver.Find<TextBox>(sampled, "tb_interval").Text);
            // The start is now minus seven days; the one-minute tolerance covers the time between
            // the click and this check.
            Assert.Equal(DateTime.Now.AddDays(-7), DateTime.Parse(AddInDriver.Find<TextBox>(sampled, "tb_start").Text), TimeSpan.FromMinutes(1));
            excel.Click("btn_hour_yestery");
            Assert.Equal("1h", AddInDriver.Find<TextBox>(sampled, "tb_interval").Text);
            Assert.Equal(today, AddInDriver.Find<TextBox>(sampled, "tb_end").Text);
        }

        [Fact]
        public void WrongInputsAreToldAndNothingIsWritten()
        {
            BasePaneControl sampled = Open("sbtn_sampled", p => p.sampledPane, "tb_tag", "A1", "tb_start", "2024-07-02 00:00:00", "tb_end", "2024-07-01 00:00:00", "tb_interval", "1h");
            excel.Press(sampled, "btn_ok");
            // The start is set right here, so the next press fails only on the interval text.
            AddInDriver.Type(sampled, "tb_start", "2024-06-30 00:00:00");
            AddInDriver.Type(sampled, "tb_interval", "hourly");
            excel.Press(sampled, "btn_ok");
            AddInDriver.Type(sampled, "tb_tag", "A1:B1");
            excel.Press(sampled, "btn_ok");

            BasePaneControl archive = Open("sbtn_archived", p => p.archiveValuePane, "tb_tags", "B1");
            excel.Press(archive, "btn_ok");

            // A literal tag name the historian does not hold; the message carries that name.
            BasePaneControl compressed = Open("sbtn_compressed", p => p.compressedPane, "tb_tag", "pane.unknown", "tb_start", "2024-07-01 00:00:00", "tb_end", "2024-07-02 00:00:00");
            excel.Press(compressed, "btn_ok");

            // Thirty minutes is shorter than the one-hour interval.
            BasePaneControl calculated = Open("sbtn_calculated", p => p.calculatedDataPane, "tb_tag", "A1", "tb_start", "2024-07-01 00:00:00", "tb_end", "2024-07-01 00:30:00", "tb_interval", "1h");
            excel.Press(calculated, "btn_ok");

            // Each refused press adds exactly one message, in press order. The interval message is
            // matched by its start because its text continues past that prefix.
            Assert.Equal(new[] { "开始时间不能晚于结束时间。", "插补间隔格式错误", "只能选择一个tag点。", "请输入tag点和时间。", "tag点不存在：pane.unknown", "时间段不足一个计算间隔。" },
                excel.Messages.ConvertAll(m => m.StartsWith("插补间隔格式错误") ? "插补间隔格式错误" : m).ToArray());
            Assert.Equal("", excel.Sheet.Range["A2"].Formula);
            Assert.Equal("", excel.Sheet.Range["B2"].Formula);
        }
    }
}
