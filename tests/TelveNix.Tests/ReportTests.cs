/*
 * Exercises the program's report page against the simulated meter: each test sets a live model and
 * channel modes, clicks a report page in the left menu, picks a mode and applies it, then checks
 * the list it fills. Filled polls a ListView until its row count is nonzero and unchanged between
 * two polls, so assertions see a finished list. Other tests save a live list, find it in the
 * saved-data list by a name built from its subitems, then open it, delete it or plot it. Dispose
 * calls program.Rest(meter) after every test, and the shared "meter" collection keeps these tests
 * from running in parallel with others in that collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SyviLio;
using Xunit;

namespace TelveNix.Tests
{
    /// <summary>
    /// The report page as MainForm shows it: Meter Data and Standardization data read from the
    /// simulated meter, View Saved Data and View Graph on lists saved from the live page.
    /// </summary>
    [Collection("meter")]
    public class ReportTests : IDisposable
    {
        private readonly MeterFixture meter;
        private readonly ProgramFixture program;

        public ReportTests(MeterFixture meter, ProgramFixture program)
        {
            this.meter = meter;
            this.program = program;
        }

        public void Dispose()
        {
            // xUnit disposes the class after each test, so the meter and program go back to rest
            // before the next test.
            program.Rest(meter);
        }

        private T Report<T>(string name)
        {
            // Fetches the control or value called name from the report page through
            // ProgramFixture.Field.
            return ProgramFixture.Field<T>(program.Report, name);
        }

        /// <summary>Waits until the list has rows and no more come.</summary>
        private List<string[]> Filled(ListView list)
        {
            // Starting at -1 means the first poll can never count as done; for polls seeing 0, 12,
            // 20 and 20 rows, done is first true at the fourth.
            int count = -1;
            Assert.True(MeterFixture.WaitFor(() =>
            {
                int now = program.Count(list);
                bool done = now > 0 && now == count;
                count = now;
                // The pause between polls gives a list that is still filling time to grow, so a
                // stable count means rows stopped arriving.
                Thread.Sleep(700);
                return done;
            }, 15000), list.Name + " not filled");
            List<string[]> rows = program.Rows(list);
            int columns = program.Columns(list).Length;
            // Every row must have one cell per column, so later indexing such as r[5] or r.Last()
            // reads a real cell.
            Assert.All(rows, r => Assert.Equal(columns, r.Length));
            return rows;
        }

        /// <summary>Opens a report page from the left menu, picks the mode and applies it.</summary>
        private List<string[]> Read(string page, string combo, string mode, string apply, string list)
        {
            program.Click(program.Form, page);
            // The page must be visible and docked in Base_Panel, not floating elsewhere.
            Assert.True(program.Ui(() => program.Report.Visible && program.Report.Parent == program.Get<Panel>("Base_Panel")));
            ComboBox modes = Report<ComboBox>(combo);
            // The mode has to be one of the combo box's items before it is selected.
            Assert.Contains(mode, program.Ui(() => modes.Items.Cast<object>().ToArray()));
            program.Ui(() => modes.SelectedItem = mode);
            program.Click(program.Report, apply);
            return Filled(Report<ListView>(list));
        }

        private List<string[]> ReadLog(string model, string modes, string mode)
        {
            program.Live(meter, model, modes);
            List<string[]> rows = Read("Radio_LogData", "Combo_Report_ModeSelection", mode, "Button_Report_Apply", "Report_LogListView");
            // A log of more than 16 records: Mono's list grows its layout table past 16 only after an add.
            Assert.InRange(rows.Count, 17, 100);
            // Column 1 holds a distinct value per row, so no record appears twice.
            Assert.Equal(rows.Count, rows.Select(r => r[1]).Distinct().Count());
            ListView log = Report<ListView>("Report_LogListView");
            // The last item must be selected and lie inside the visible area, meaning the list
            // scrolled to its newest record.
            Assert.True(program.Ui(() => { ListViewItem newest = log.Items[log.Items.Count - 1]; return newest.Selected && log.ClientRectangle.IntersectsWith(newest.Bounds); }), "newest record not shown");
            // For model "XL" the last column must read "XL150/XL15012345".
            Assert.All(rows, r => Assert.Equal(model + "150/" + model + "15012345", r.Last()));
            return rows;
        }

        [Fact]
        public void MeterData_FillsTheLogListWithTheMetersRecords()
        {
            // DO read on channel 3 gives values in mg/L and a third column ending in the channel.
            Assert.All(ReadLog("XL", "CH3,DO", "DO"), r =>
            {
                Assert.EndsWith(" mg/L", r[0]);
                Assert.EndsWith("/CH3", r[2]);
            });
            Assert.All(ReadLog("AB", "CH4,TDS", "TDS"), r => Assert.EndsWith(" ppm", r[0]));
            // Channel 2 pH: the mV with its unit, and the slope (a percentage) under Slope.
            Assert.All(ReadLog("XL", "CH2,pH", "pH2"), r =>
            {
                Assert.EndsWith(" mV", r[4]);
                Assert.EndsWith("%", r[5]);
            });
        }

        [Fact]
        public void MeterData_SaveOnPcThenLoad_GivesTheSameList()
        {
            List<string[]> rows = ReadLog("AB", "CH1,mV", "mV1");
            ListView log = Report<ListView>("Report_LogListView");
            string[] columns = program.Columns(log);

            // Saving on the PC writes a file named after the mode inside a folder named after the
            // serial.
            program.Click(program.Report, "BUTTON_SAVE_DATA");
            program.Answer(ProgramFixture.Saved);
            Assert.True(File.Exists(Path.Combine(program.AppData, "Datas", "AB15012345", "mV1.sst")));

            program.Click(program.Report, "BUTTON_LOAD_DATA");
            program.Answer("File successfully Loaded.");
            // Loading that file back must restore the same columns and the same rows, cell for
            // cell.
            Assert.Equal(columns, program.Columns(log));
            Assert.Equal(rows, program.Rows(log));
        }

        [Fact]
        public void Standardization_FillsTheCalibrationList()
        {
            program.Live(meter, "XL", "CH1,pH");
            List<string[]> xl = Read("Radio_CalData", "Combo_STD_ModeSelection", "pH1", "Button_STD_Apply", "Report_CalViewList");
            // The XL calibration list opens with a row of "------" in every cell.
            Assert.All(xl[0], c => Assert.Equal("------", c));
            // The remaining rows are numbered from 1, so five rows give "1" to "4" after the
            // placeholder.
            Assert.Equal(Enumerable.Range(1, xl.Count - 1).Select(n => n.ToString()), xl.Skip(1).Select(r => r[0]));
            // Here the serial column has spaces around the slash, unlike the log list.
            Assert.All(xl.Skip(1), r => Assert.Equal("XL150 / XL15012345", r.Last()));

            program.Live(meter, "AB", "CH1,pH");
            List<string[]> ab = Read("Radio_CalData", "Combo_STD_ModeSelection", "pH1", "Button_STD_Apply", "Report_CalViewList");
            // The AB list has no placeholder row; its first column runs "P1", "P2" and so on.
            Assert.Equal(Enumerable.Range(1, ab.Count).Select(n => "P" + n), ab.Select(r => r[0]));
            Assert.All(ab, r => Assert.EndsWith("pH", r[1]));
            Assert.All(ab, r => Assert.EndsWith("/ AB15012345", r.Last()));
        }

        /// <summary>Saves the live list of a single-channel meter and returns the file and its rows.</summary>
        private string SaveLive(string modes, string list, out List<string[]> rows)
        {
            program.Live(meter, "AB", modes);
            NorritroUCChannel_Single view = program.Showing<NorritroUCChannel_Single>(list);
            // Adds readings to the live list so the saved file has rows to compare.
            program.NewReadings(ProgramFixture.List(view, list), 3);
            string file = program.SaveLiveList(view, "BUTTON_SAVE");
            // The saved file's name begins with the list name and a dash.
            Assert.StartsWith(list + "-", Path.GetFileName(file));
            rows = ProgramFixture.FileRows(file);
            // The file's rows must equal the first rows of the live list; only as many rows as the
            // file holds are compared.
            Assert.Equal(program.Rows(ProgramFixture.List(view, list)).Take(rows.Count), rows);
            // Returns the name without extension, the form Names matches against.
            return Path.GetFileNameWithoutExtension(file);
        }

        /// <summary>Whether a row of a saved-data list names the file: list name, time, serial.</summary>
        private static Func<ListViewItem, bool> Names(string file)
        {
            // Joins the row's trimmed subitem texts with dashes; subitems "a", "b", "c" give
            // "a-b-c".
            return i => string.Join("-", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text.Trim())) == file;
        }

        [Fact]
        public void SavedData_ListsASavedLiveList_OpensIt_DeleteAllRemovesIt()
        {
            List<string[]> rows;
            string file = SaveLive("CH2,ION", "ION_CH2", out rows);

            program.Click(program.Form, "Radio_Online_SavedData");
            ListView saved = Report<ListView>("LIST_VIEW_ONLINE_SAVED_DATA");
            // Exactly one row of the saved-data list must name the file.
            Assert.Single(program.Ui(() => saved.Items.Cast<ListViewItem>().Where(Names(file)).ToList()));

            program.DoubleClick(saved, Names(file));
            FormShowOnlineSavedData shown = program.WaitForForm<FormShowOnlineSavedData>(f => true);
            Assert.Equal(rows, program.Rows(ProgramFixture.Field<ListView>(shown, "LIST_VIEW_SAVED_DATA")));
            // The lambda returns a value only because Ui expects a result.
            program.Ui(() => { shown.Close(); return 0; });

            // Deleting all records must empty the list and leave no .sst file anywhere under
            // OnlinDatas.
            program.Click(program.Report, "DELETE_All_RECORDS");
            Assert.Equal(0, program.Count(saved));
            Assert.Empty(Directory.GetFiles(Path.Combine(program.AppData, "OnlinDatas"), "*.sst", SearchOption.AllDirectories));
        }

        [Fact]
        public void Graph_PlotsASavedLiveList()
        {
            List<string[]> rows;
            string file = SaveLive("CH1,pH", "pH_CH1", out rows);
            // Takes the number before the first space of each first cell, read with the invariant
            // culture, so "7.01 pH" gives 7.01.
            float[] values = rows.Select(r => float.Parse(r[0].Split(' ')[0], CultureInfo.InvariantCulture)).ToArray();

            program.Click(program.Form, "Radio_Graph");
            DisplayDataForGraph choose = program.ClickToOpen<DisplayDataForGraph>(program.Report, "Button_Graph_Apply");
            program.DoubleClick(ProgramFixture.Field<ListView>(choose, "LIST_VIEW_ONLINE_SAVED_DATA"), Names(file));
            program.WaitClosed(choose);

            PlotterDisplayEx graph = program.Report.Graph_Display;
            DataSource plotted = null;
            // Waits until the graph has exactly one data source and it equals the one the chooser
            // built.
            Assert.True(MeterFixture.WaitFor(() => (plotted = program.Ui(() => graph.DataSources.Count == 1 ? graph.DataSources[0] : null)) == choose.ArrayDataSource));
            Assert.Equal(values.Length, plotted.Length);
            // Samples are plotted against 1, 2, 3 and so on, one x per saved row.
            Assert.Equal(Enumerable.Range(1, values.Length).Select(x => (float)x), plotted.Samples.Take(values.Length).Select(p => p.x));
            Assert.Equal(values, plotted.Samples.Take(values.Length).Select(p => p.y));
            // The Y range holds every sample, widened by the graph page around the file's range.
            Assert.InRange(values.Min(), plotted.YD0, plotted.YD1);
            Assert.InRange(values.Max(), plotted.YD0, plotted.YD1);
            // The Y span is at least the data's span and at most 1.4 times it plus 10.01; values
            // from 6.9 to 7.1 allow a span from 0.2 to 10.29.
            Assert.InRange(plotted.YD1 - plotted.YD0, values.Max() - values.Min(), (values.Max() - values.Min()) * 1.4f + 10.01f);
            Assert.Equal("pH", plotted.GraphYLabel);
            // The source's name carries the channel label and the meter's serial.
            Assert.Contains("pH CH1", plotted.Name);
            Assert.Contains("AB15012345", plotted.Name);
            // The grid step's order of magnitude: a power of ten is its own.
            Assert.Equal(100f, Utilities.MostSignificantDigit(100f));
        }
    }
}
