/*
 * Checks the live page that MainForm builds from the simulated meter's active channels. Each test
 * first calls program.Live, which ties the form to the library, writes the meter's model and
 * modes, sets one reading per second and waits for detection. The test then waits with Showing for
 * the matching layout and with NewReadings for rows to arrive, reading controls by field name on
 * the UI thread. Dispose hands the shared fixtures back through Rest, so the next test in the
 * collection starts from the AB meter with all four modes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelveNix.Tests
{
    /// <summary>
    /// The live page as MainForm drives it from the simulated meter: the layout for the number of
    /// active channels, readings shown and listed, pause / resume, and a list's Save and Clear.
    /// </summary>
    [Collection("meter")]
    public class LiveViewTests : IDisposable
    {
        /// <summary>
        /// Both fixtures are shared by every test in the "meter" collection, so state one test
        /// leaves behind is seen by the next unless Dispose restores it.
        /// </summary>
        private readonly MeterFixture meter;
        private readonly ProgramFixture program;

        public LiveViewTests(MeterFixture meter, ProgramFixture program)
        {
            this.meter = meter;
            this.program = program;
        }

        /// <summary>
        /// Runs after each test, failing or not: closes leftover dialogs, stops measurement, sets
        /// the rate back to 3, restores the AB meter with all modes and detaches the form.
        /// </summary>
        public void Dispose()
        {
            program.Rest(meter);
        }

        [Fact]
        public void Layout_FollowsTheNumberOfActiveChannels()
        {
            program.Live(meter, "AB", "CH3,SOUR");
            program.Showing<NorritroUCChannel_Single>("SOUR_CH3");
            // Only the control file changes here; the running program has to pick up the new
            // active channels and rebuild the layout, which Showing polls for up to 15 seconds.
            meter.Meter("AB", "CH2,ION,CH4,RES");
            program.Showing<NorritroUCChannel_Dual>("ION_CH2", "Res_CH4");
            meter.Meter("AB", "CH1,mV,CH3,BOD,CH4,TDS");
            NorritroUCChannel_Tri tri = program.Showing<NorritroUCChannel_Tri>("mV_CH1", "BOD_CH3", "TDS_CH4");
            // A channel takes the slot after the active channels below it: channel 4 is the third.
            NorritroUCChannel_Slot third = ProgramFixture.Field<NorritroUCChannel_Slot[]>(tri, "SLOTS")[2];
            // The third slot's list tab must hold channel 4's list and nothing else.
            Assert.Equal(new[] { "TDS_CH4" }, program.Ui(() => ProgramFixture.ListsIn(ProgramFixture.Field<Control>(third, "TAB_PAGE_LIST")).ToArray()));
            meter.Meter("AB", "CH1,pH,CH2,mV,CH3,OUR,CH4,SAL");
            program.Showing<NorritroUCChannel_Quad>("pH_CH1", "mV_CH2", "OUR_CH3", "Sal_CH4");
        }

        [Fact]
        public void Reading_IsShownInItsChannelsPanel_AndAddedToItsList()
        {
            program.Live(meter, "AB", "CH1,pH,CH2,mV");
            NorritroUCChannel_Dual dual = program.Showing<NorritroUCChannel_Dual>("pH_CH1", "mV_CH2");
            ListView pH = ProgramFixture.List(dual, "pH_CH1"), mV = ProgramFixture.List(dual, "mV_CH2");
            // Two new rows in each list prove the live loop has updated both panels at least once.
            program.NewReadings(pH, 2);
            program.NewReadings(mV, 2);
            // Everything is read inside one Ui call, so a reading arriving in between cannot make
            // the labels and lists disagree; the labels hold the value without its unit, hence the
            // appended unit.
            program.Ui(() =>
            {
                // Channel 1 on the top panel, channel 2 on the bottom one, each with its last row.
                Assert.Equal(pH.Items[pH.Items.Count - 1].Text, ProgramFixture.Field<Label>(dual, "LABEL_READING_TOP").Text + " pH");
                Assert.Equal(mV.Items[mV.Items.Count - 1].Text, ProgramFixture.Field<Label>(dual, "LABEL_READING_BOTTOM").Text + " mV");
                Assert.Equal(pH.Items.Count.ToString(), ProgramFixture.Field<TextBox>(dual, "TEXT_RECORD_NO_TOP").Text);
                Assert.Equal(mV.Items.Count.ToString(), ProgramFixture.Field<TextBox>(dual, "TEXT_RECORD_NO_BOTTOM").Text);
                return 0;
            });
            foreach (ListView list in new[] { pH, mV })
            {
                int columns = program.Columns(list).Length;
                // Every row fills every column, and no cell is empty.
                Assert.All(program.Rows(list), row => Assert.True(row.Length == columns && !row.Contains("")));
                // The last cell is model and serial joined by a slash; AB15012345 is
                // MeterFixture's default serial for model AB.
                Assert.Equal("AB150/AB15012345", program.Rows(list).Last().Last());
            }
        }

        [Fact]
        public void RelativeMv_IsShownAndListedLessItsOffset_WhereTheDecimalSeparatorIsAComma()
        {
            program.Live(meter, "XL", "CH1,mV");
            NorritroUCChannel_Single single = program.Showing<NorritroUCChannel_Single>("mV_CH1");
            ListView list = ProgramFixture.List(single, "mV_CH1");
            program.NewReadings(list, 1);
            // Stopping measurement keeps later meter readings from overwriting the text box or
            // adding rows while the reading delivered by hand is checked.
            meter.StopAll();
            // Delivered as on a system whose locale writes decimals with a comma (the culture goes
            // with the reading onto the UI thread).
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The meter in relative mV mode: 125.4 read, the zero set at 25.4.
                single.UpdateOnlineData_mV_Ch1(new Library.Core.mVMeasData { m_strSampleId = "S900", m_fmVValue = "125.4", m_strmVUnit = "R.mV",
                    m_fOffsetValue = "25.4", m_strOffsetUnit = "mV", m_fTempValue = "25.0", m_strTempUnit = "CATC", m_strModel = "XL150", m_strSerialNo = "XL15012345" });
            }
            finally
            {
                // Restored in finally so a throwing call cannot leave de-DE on this thread for
                // later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // 125.4 less the 25.4 offset gives 100.0; the inputs use a dot under a comma culture,
            // so this holds only if parsing and formatting don't follow the thread's culture.
            Assert.Equal("100.0 mV", program.Text(single, "textBox_mV_SCNL"));
            // The row is found by its sample id in column 1; the list keeps the meter's unit R.mV
            // while the text box shows mV.
            Assert.Equal("100.0 R.mV", program.Rows(list).Single(r => r[1] == "S900")[0]);
        }

        [Fact]
        public void Pause_StopsTheUpdates_ResumeRestartsThem()
        {
            program.Live(meter, "AB", "CH4,COND");
            NorritroUCChannel_Single single = program.Showing<NorritroUCChannel_Single>("Cond_CH4");
            ListView list = ProgramFixture.List(single, "Cond_CH4");
            program.NewReadings(list, 1);

            program.Click(program.Form, "BUTTON_START_STOP");
            Assert.False(single.EnableUpdate);
            // Half a second lets a reading already under way land before the paused count is
            // taken.
            Thread.Sleep(500);
            int paused = program.Count(list);
            string reading = program.Text(single, "LABEL_READING_SCHNL");
            // At one reading per second, 3.5 seconds would bring about three rows if the pause did
            // not hold.
            Thread.Sleep(3500);
            Assert.Equal(paused, program.Count(list));
            Assert.Equal(reading, program.Text(single, "LABEL_READING_SCHNL"));

            program.Click(program.Form, "BUTTON_START_STOP");
            Assert.True(single.EnableUpdate);
            // Resuming must make the list grow again.
            program.NewReadings(list, 2);
        }

        [Fact]
        public void Save_WritesTheListsFile_Clear_EmptiesTheList()
        {
            program.Live(meter, "AB", "CH1,pH,CH3,DO,CH4,COND");
            NorritroUCChannel_Tri tri = program.Showing<NorritroUCChannel_Tri>("pH_CH1", "DO_CH3", "Cond_CH4");
            NorritroUCChannel_Slot third = ProgramFixture.Field<NorritroUCChannel_Slot[]>(tri, "SLOTS")[2];
            ListView cond = ProgramFixture.List(tri, "Cond_CH4"), dissolved = ProgramFixture.List(tri, "DO_CH3");
            program.NewReadings(cond, 2);
            program.NewReadings(dissolved, 1);
            // Readings keep arriving after this count, which is why the saved file may hold a few
            // more rows.
            int count = program.Count(cond);

            // SaveLiveList waits for the start of a new second, answers the success message and
            // returns the one new .sst file.
            string file = program.SaveLiveList(third, "BUTTON_SAVE");
            Assert.Equal(Path.Combine(program.AppData, "OnlinDatas", "AB15012345"), Path.GetDirectoryName(file));
            Assert.StartsWith("Cond_CH4-", Path.GetFileName(file));
            Assert.EndsWith("-AB15012345.sst", file);
            // The header starts with a tab and then lists the column names separated by tabs.
            Assert.Equal("\t" + string.Join("\t", program.Columns(cond)), File.ReadLines(file).First());
            List<string[]> saved = ProgramFixture.FileRows(file);
            // Up to two rows may have come in between the count and the save.
            Assert.InRange(saved.Count, count, count + 2);
            // The saved rows must be the list's first rows, in order.
            Assert.Equal(program.Rows(cond).Take(saved.Count), saved);

            Assert.Equal(0, program.Ui(() =>
            {
                // Clicked inside Ui so the count is read right after the handler, before another
                // reading can be added.
                ProgramFixture.Field<Button>(third, "BUTTON_CLEAR").PerformClick();
                return cond.Items.Count;
            }));
            // Clear on the third slot leaves channel 3's list alone.
            Assert.NotEqual(0, program.Count(dissolved));
        }
    }
}
