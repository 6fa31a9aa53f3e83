/*
 * Opens the timed pane and checks what OK writes. Given tags and timestamps, it writes an array
 * formula of the tags against the timestamps; given an expression, it writes a filter formula
 * instead. Selecting a written array reopens the pane with its boxes refilled from the formula's
 * arguments, and clear removes the array. The helpers that parse range addresses, shift cell
 * references and split formulas are tested directly at the end.
 */
using System.Linq;
using cyveMex;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.domain.data;
using Xunit;

namespace Tests.addin
{
    /// <summary>
    /// The add-in started as ExcelHost starts it: the Timed pane, its formulas, clear, restore, search and about.
    /// </summary>
    public class TimedPaneTests : System.IDisposable
    {
        private readonly AddInDriver excel = new AddInDriver();

        public void Dispose()
        {
            excel.Dispose();
        }

        /// <summary>
        /// btn_timed toggles the pane, and OK closes it, so a test can call this again after a
        /// write. A null argument leaves that box untouched.
        /// </summary>
        private BasePaneControl OpenTimed(string tags, string timestamps)
        {
            excel.Click("btn_timed");
            BasePaneControl pane = excel.Panes.timedPane.control;
            if (tags != null) AddInDriver.Type(pane, "tb_tags", tags);
            if (timestamps != null) AddInDriver.Type(pane, "tb_timestamp", timestamps);
            return pane;
        }

        /// <summary>
        /// Three tags across B1:D1 and four timestamps down A2:A5 give a 4-by-3 array at B2:D5.
        /// </summary>
        private BasePaneControl WriteTimed()
        {
            BasePaneControl pane = OpenTimed("B1:D1", "A2:A5");
            excel.Press(pane, "btn_ok");
            return pane;
        }

        [Fact]
        public void TimedButtonTogglesOnePane()
        {
            excel.Click("btn_snapshot");
            // Opening the timed pane hides the current-value pane just opened, leaving one visible
            // pane.
            excel.Click("btn_timed");
            Assert.Equal(new[] { excel.Panes.timedPane.pane }, excel.Visible);
            Assert.Same(excel.Panes.timedPane, excel.AddIn.activePane);
            excel.Click("btn_timed");
            Assert.Empty(excel.Visible);
        }

        [Fact]
        public void OkWritesTheArrayFormulaAndClosesThePane()
        {
            WriteTimed();
            Assert.Equal("=hd_PITimeDat(B1:D1,A2:A5,\"\", \"exact time\")", excel.Sheet.Range["B2"].Formula);
            // Reading from C3 inside the array returns the whole array's address.
            Assert.Equal("B2:D5", excel.Sheet.Range["C3"].CurrentArray.get_Address(false, false));
            Assert.True((bool)excel.Sheet.Range["B2:D5"].HasArray);
            Assert.Empty(excel.Visible);
        }

        [Fact]
        public void FilterExpressionWritesTimeExpDat()
        {
            BasePaneControl pane = OpenTimed("B1:D1", "A2:A5");
            // A non-empty expression switches to hd_TimeExpDat, which takes the expression and the
            // timestamps but not the tags.
            AddInDriver.Type(pane, "tb_expression", "'flow'>2");
            excel.Press(pane, "btn_ok");
            // The formula read from D5 shows the filter formula's array still reaches the
            // bottom-right cell of the tag-by-timestamp area.
            Assert.Equal("=hd_TimeExpDat(\"'flow'>2\",A2:A5)", excel.Sheet.Range["D5"].Formula);
        }

        [Fact]
        public void SelectingTheArrayRestoresThePaneAndClearEmptiesIt()
        {
            WriteTimed();
            // Selecting a cell in the array reopens the pane and refills each box from the
            // formula. The output box gets the array's address, and the "exact time" argument
            // comes back as rb_raw checked.
            excel.Select("C4");
            BasePaneControl pane = excel.Panes.timedPane.control;
            Assert.Equal(new[] { excel.Panes.timedPane.pane }, excel.Visible);
            Assert.True(excel.AddIn.isFormula);
            Assert.Equal("B1:D1", AddInDriver.Find<System.Windows.Forms.TextBox>(pane, "tb_tags").Text);
            Assert.Equal("A2:A5", AddInDriver.Find<System.Windows.Forms.TextBox>(pane, "tb_timestamp").Text);
            Assert.Equal("B2:D5", AddInDriver.Find<System.Windows.Forms.TextBox>(pane, "tb_output").Text);
            Assert.True(AddInDriver.Find<System.Windows.Forms.RadioButton>(pane, "rb_raw").Checked);

            // Clear removes the whole array and its values.
            excel.Press(pane, "btn_clear");
            Assert.False((bool)excel.Sheet.Range["B2:D5"].HasArray);
            Assert.Null(excel.Sheet.Range["D5"].Value2);

            // Selecting a cell outside any array resets isFormula.
            excel.Select("H9");
            Assert.False(excel.AddIn.isFormula);
        }

        [Fact]
        public void SearchFillsAKnownTagAndReportsAnUnknownOne()
        {
            HDDataManager manager = new HDDataManager();
            // The tag is created only when absent, since the store outlives each test and a
            // duplicate add throws.
            if (!manager.getTagManager().isTagNameExist("pane.search"))
            {
                HDTag tag = new HDTag();
                tag.setName("pane.search");
                manager.getTagManager().addBasicTag(tag, new HDMask(HDBasicTagPropMask.BASICTAG_ALL_PROP, 0));
            }
            BasePaneControl pane = OpenTimed("pane.search", null);
            // An existing name stays in the box with no message, while an unknown name raises
            // exactly one message.
            excel.Press(pane, "btn_search");
            Assert.Equal("pane.search", AddInDriver.Find<System.Windows.Forms.TextBox>(pane, "tb_tags").Text);
            Assert.Empty(excel.Messages);

            AddInDriver.Type(pane, "tb_tags", "pane.nothing");
            excel.Press(pane, "btn_search");
            Assert.Single(excel.Messages);
        }

        [Fact]
        public void OutputThatCutsAnArrayIsRefused()
        {
            WriteTimed();
            // Two timestamps by three tags written at A4 would cover A4:C5 and cut into B2:D5. The
            // write is refused and the old array stays whole.
            BasePaneControl pane = OpenTimed("B1:D1", "A2:A3");
            AddInDriver.Type(pane, "tb_output", "A4");
            excel.Press(pane, "btn_ok");
            Assert.Contains("无法修改部分数组。", excel.Messages);
            Assert.Equal("", excel.Sheet.Range["A4"].Formula);
            Assert.Equal("B2:D5", excel.Sheet.Range["B2"].CurrentArray.get_Address(false, false));
        }

        [Fact]
        public void AboutShowsTheDialog()
        {
            excel.Click("btn_about");
            Assert.Contains("cyveMex 1.0.0.0", excel.Messages.Single());
        }

        [Fact]
        public void OutputSizeFollowsTheShapesOfTagsAndTimestamps()
        {
            // Tags down a column and timestamps across a row swap the axes, giving three tag rows
            // by four timestamp columns at B2:E4.
            BasePaneControl pane = OpenTimed("A2:A4", "B1:E1");
            excel.Press(pane, "btn_ok");
            Assert.Equal("B2:E4", excel.Sheet.Range["B2"].CurrentArray.get_Address(false, false));

            // A single timestamp cell gives one row across the three tags.
            pane = OpenTimed("H1:J1", "G2");
            excel.Press(pane, "btn_ok");
            Assert.Equal("H2:J2", excel.Sheet.Range["H2"].CurrentArray.get_Address(false, false));

            // A 2-by-2 tag block is neither a row nor a column, so it is refused.
            pane = OpenTimed("L1:M2", "K3:K4");
            excel.Press(pane, "btn_ok");
            Assert.Contains("点名或时间戳单元格参数错误", excel.Messages);
        }

        [Fact]
        public void RangeAddressesParseAndShift()
        {
            // Reversed corners and $ anchors normalise to the top-left cell B2. Rows 2 to 5 give 4
            // rows and columns B to D give 3 columns.
            RangeInfo range = BasePaneControl.ParseSelectedRangeAddress("$D$5:B2");
            Assert.Equal(new object[] { "B2", 4, 3 }, new object[] { range.StartCell, range.NumRows, range.NumColumns });
            range = BasePaneControl.ParseSelectedRangeAddress("C7");
            Assert.Equal(new object[] { "C7", 1, 1 }, new object[] { range.StartCell, range.NumRows, range.NumColumns });
            // Text that is not a cell reference yields an empty start and zero rows.
            range = BasePaneControl.ParseSelectedRangeAddress("\"flow\"");
            Assert.Equal(new object[] { "", 0 }, new object[] { range.StartCell, range.NumRows });

            // The second argument shifts rows and the third shifts columns. B1 down one row is B2,
            // and Z10 right one column carries to AA10. Moving above row 1 gives an empty string.
            Assert.Equal("B2", BasePaneControl.AdjustCellReference("B1", 1, 0));
            Assert.Equal("AA10", BasePaneControl.AdjustCellReference("Z10", 0, 1));
            Assert.Equal("", BasePaneControl.AdjustCellReference("A1", -1, 0));
        }

        [Fact]
        public void FormulaSplitsIntoNameAndUnquotedArguments()
        {
            // The leading = and the quotes are dropped, an empty quoted argument stays as an empty
            // element, and the space before "exact time" is removed.
            Assert.Equal(new[] { "hd_PITimeDat", "B1:D1", "A2:A5", "", "exact time" },
                ThisAddIn.SplitFormula("=hd_PITimeDat(B1:D1,A2:A5,\"\", \"exact time\")").ToArray());
            // A comma inside quotes does not split the argument.
            Assert.Equal(new[] { "hd_TimeExpDat", "'a,b'>2", "A2" },
                ThisAddIn.SplitFormula("=hd_TimeExpDat(\"'a,b'>2\",A2)").ToArray());
        }
    }
}
