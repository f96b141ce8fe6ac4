/*
 * Checks the main window's own features against the simulated meter and the settings file in the
 * temporary ApplicationData. Each test goes through MainForm's controls on the UI thread. Dialogs
 * are opened with ClickToOpen, changed through their private fields and closed with OK or Cancel,
 * and WaitClosed confirms they have gone before the effect on GlobalData, the saved settings or
 * the live lists is checked. Shows polls the status labels while detection runs in the background.
 * Dispose restores the shared fixtures through Rest.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Library.Core;
using Xunit;

namespace TelveNix.Tests
{
    /// <summary>
    /// The main window's jobs: start and detection, Communication Setup, Update Rate, the settings
    /// file, CSV export of a live list, Help and About.
    /// </summary>
    [Collection("meter")]
    public class MainWindowTests : IDisposable
    {
        private readonly MeterFixture meter;
        private readonly ProgramFixture program;

        public MainWindowTests(MeterFixture meter, ProgramFixture program)
        {
            this.meter = meter;
            this.program = program;
        }

        public void Dispose()
        {
            program.Rest(meter);
        }

        private void Shows(string status, string model, string serial)
        {
            string[] expected = { status, model, serial }, shown = null;
            // shown is set inside the condition, so after a 20-second timeout the assertion
            // reports what the three labels last held rather than just false.
            MeterFixture.WaitFor(() => (shown = new[] { "Label_Device_Connection_Status", "LABEL_MODEL_NAME", "LABEL_SERIAL_NO" }
                .Select(l => program.Text(program.Form, l)).ToArray()).SequenceEqual(expected), 20000);
            Assert.Equal(expected, shown);
        }

        private bool Pictured(string pictureBox)
        {
            // The meter panel shows a picture box by holding it as a child control, so membership
            // tells which one is shown.
            return program.Ui(() => program.Get<Panel>("PANEL_METER_IMAGE").Controls.Contains(program.Get<PictureBox>(pictureBox)));
        }

        private void ChoosePort(string port)
        {
            // Chooses a port the way a user does: selects it in Communication Setup, presses OK
            // and waits until the dialog closes.
            CommunicationSettings dialog = program.ClickToOpen<CommunicationSettings>(program.Form, "BUTTON_COMM_SETUP");
            program.Ui(() => ProgramFixture.Field<ComboBox>(dialog, "COMBO_PORT").SelectedItem = port);
            program.Click(dialog, "BUTTON_OK");
            program.WaitClosed(dialog);
        }

        [Fact]
        public void Start_SearchesOnTheSavedPort_ShowsTheMeterFoundOnUsb()
        {
            // The fixture captured these when the window first opened, before it detached the form
            // from the library.
            Assert.Equal("COM1", program.StartPort);
            Assert.Equal("Device not responding", program.StartStatus);
            Assert.Equal("SEARCHING FOR DEVICE ....", program.StartInfo);

            // As at start-up: searching on the saved serial port, where no meter answers.
            program.Attach();
            meter.Meter("XL", "CH1,pH", true, "XL15077777");
            // No meter answers on the serial port at 9600, so status stays not responding and
            // model and serial stay blank.
            DataManager.CurrentInstance.RecreateRS232CommChannel(program.StartPort, "9600");
            CoreComponent.Instance.EnableMeasurement();
            Shows("Device not responding", "", "");

            // Over USB the plugged XL meter is found, and the form fills in model and serial,
            // shows the XL picture and enables Start/Stop.
            ChoosePort("USB");
            Shows("Device connected", "XL150", "XL15077777");
            Assert.True(Pictured("PICTURE_BOX_XL"));
            Assert.True(program.Ui(() => program.Get<Button>("BUTTON_START_STOP").Enabled));

            // Unplugged while reading: not responding and searching again; plugged in: found again.
            program.NewReadings(ProgramFixture.List(program.Showing<NorritroUCChannel_Single>("pH_CH1"), "pH_CH1"), 1);
            // PLUGGED=0 in the control file stands for pulling the cable.
            meter.Meter("XL", "CH1,pH", false, "XL15077777");
            Shows("Device not responding", "", "");
            Assert.True(Pictured("PICTURE_BOX_NONE"));
            Assert.False(program.Ui(() => program.Get<Button>("BUTTON_START_STOP").Enabled));
            meter.Meter("XL", "CH1,pH", true, "XL15077777");
            Shows("Device connected", "XL150", "XL15077777");
        }

        [Fact]
        public void Detection_ReportsAMeterLostAsTheLiveReadingsStart()
        {
            // Found, and gone before it answers the live loop's first command (SETREMOTE).
            program.Live(meter, "AB", "CH1,pH");
            // Unplugged right after Live returns; Shows allows up to 20 seconds for the loss to be
            // reported.
            meter.Meter("AB", "CH1,pH", false);
            Shows("Device not responding", "", "");
        }

        [Fact]
        public void CommunicationSetup_OkSwitchesTheChannel_AndSavesIt_CancelChangesNothing()
        {
            program.Live(meter, "AB", "CH1,pH");
            ListView list = ProgramFixture.List(program.Showing<NorritroUCChannel_Single>("pH_CH1"), "pH_CH1");
            program.NewReadings(list, 1);

            CommunicationSettings dialog = program.ClickToOpen<CommunicationSettings>(program.Form, "BUTTON_COMM_SETUP");
            ComboBox ports = ProgramFixture.Field<ComboBox>(dialog, "COMBO_PORT");
            string[] offered = program.Ui(() => ports.Items.Cast<object>().Select(p => p.ToString()).ToArray());
            Assert.Equal("USB", program.Ui(() => ports.SelectedItem));
            // The choices are this machine's serial ports in GetPortNames order, followed by USB.
            Assert.Equal(System.IO.Ports.SerialPort.GetPortNames().Concat(new[] { "USB" }), offered);
            // The serial ports of this machine (none on some): choosing one and cancelling changes nothing.
            string serial = offered.FirstOrDefault(p => p != "USB");
            // Without a serial port, USB is selected again so Cancel is still exercised.
            program.Ui(() => ports.SelectedItem = serial ?? "USB");
            program.Click(dialog, "BUTTON_CANCEL");
            program.WaitClosed(dialog);
            Assert.Equal("USB", GlobalData.CommPortToUse);

            if (serial != null)
            {
                // On the serial port no meter answers: the readings stop, and the choice is saved.
                ChoosePort(serial);
                // OK changes the port in use and writes it to the settings file at once.
                Assert.Equal(serial, GlobalData.CommPortToUse);
                Assert.Equal(serial, program.SavedSettings().SelComPort);
                // Two seconds let a reading in flight land; three more seconds at one reading a
                // second with no new row show the loop has stopped.
                Thread.Sleep(2000);
                int stopped = program.Count(list);
                Thread.Sleep(3000);
                Assert.Equal(stopped, program.Count(list));
            }

            ChoosePort("USB");
            // Returning to USB is saved too, and readings start again.
            Assert.Equal("USB", program.SavedSettings().SelComPort);
            program.NewReadings(list, 2);
        }

        [Fact]
        public void UpdateRate_OkSetsTheLiveRate_AndSavesIt()
        {
            program.Live(meter, "AB", "CH2,pH");
            ListView list = ProgramFixture.List(program.Showing<NorritroUCChannel_Single>("pH_CH2"), "pH_CH2");
            UpdateRateSettingDialog dialog = program.ClickToOpen<UpdateRateSettingDialog>(program.Form, "BUTTON_UPDATE_RATE");
            NumericUpDown rate = ProgramFixture.Field<NumericUpDown>(dialog, "NUMERIC_UPDATE_RATE");
            // Live set the rate to 1, so the dialog opens showing it.
            Assert.Equal(1, program.Ui(() => rate.Value));
            // A typed fraction shows as a whole number, and that number is what applies.
            program.Ui(() => rate.Value = 2.5m);
            // 2.5 is shown as 3.
            Assert.Equal("3", program.Ui(() => rate.Text));
            program.Click(dialog, "BUTTON_OK");
            program.WaitClosed(dialog);
            // OK applies the shown 3 to both the update rate and the online data rate, and saves
            // it.
            Assert.Equal(3, GlobalData.UpdateRateToUse);
            Assert.Equal(3, GlobalData.OnlineDataRateToUse);
            Assert.Equal(3, program.SavedSettings().SelUpdateRate);

            // The live loop goes on at the new rate.
            program.NewReadings(list, 2);

            dialog = program.ClickToOpen<UpdateRateSettingDialog>(program.Form, "BUTTON_UPDATE_RATE");
            program.Ui(() => ProgramFixture.Field<NumericUpDown>(dialog, "NUMERIC_UPDATE_RATE").Value = 9);
            // Cancel with 9 selected leaves the rate at 3; Rest puts it back to 3 after the test
            // anyway.
            program.Click(dialog, "BUTTON_CANCEL");
            program.WaitClosed(dialog);
            Assert.Equal(3, GlobalData.UpdateRateToUse);
        }

        [Fact]
        public void Settings_WrittenAreReadBack_AMissingOrBrokenFileGivesTheDefaults()
        {
            Type type = typeof(MainForm).Assembly.GetType("SyviLio.FileManager");
            // FileManager is reached through reflection and created through its non-public
            // constructor, which is why true is passed.
            object files = Activator.CreateInstance(type, true);
            Func<SystemData> read = () =>
            {
                // read passes a fresh SystemData in an array and returns args[0] afterwards, which
                // gives the result whether the method fills that object or replaces it through a
                // ref or out parameter.
                object[] args = { new SystemData() };
                type.GetMethod("ReadSysDB_XML").Invoke(files, args);
                return (SystemData)args[0];
            };
            string path = Path.Combine(program.AppData, "norritrocommSysDB.bib");
            SystemData defaults = new SystemData();

            // With no file, reading gives a new SystemData's values.
            File.Delete(path);
            SystemData missing = read();
            Assert.Equal(new object[] { defaults.SelComPort, defaults.SelBaudRate, defaults.SelUpdateRate }, new object[] { missing.SelComPort, missing.SelBaudRate, missing.SelUpdateRate });

            // Values unlike the defaults prove each field is written and read back.
            SystemData written = new SystemData { SelComPort = "USB", SelBaudRate = "19200", SelUpdateRate = 7, UserName = "USER01", SerialNumber = "XL15012345", Channel_3 = true, CurMode_Ch3 = 4 };
            type.GetMethod("WriteSysDB_XML").Invoke(files, new object[] { written });
            SystemData back = read();
            Assert.Equal(new object[] { "USB", "19200", 7, "USER01", "XL15012345", true, 4 },
                new object[] { back.SelComPort, back.SelBaudRate, back.SelUpdateRate, back.UserName, back.SerialNumber, back.Channel_3, back.CurMode_Ch3 });

            // The XML is cut off and its rate is not a number; reading gives the defaults, and the
            // "USB" read before the break is not kept.
            File.WriteAllText(path, "<SystemData><SelComPort>USB</SelComPort><SelUpdateRate>x");
            SystemData broken = read();
            Assert.Equal(new object[] { defaults.SelComPort, defaults.SelUpdateRate }, new object[] { broken.SelComPort, broken.SelUpdateRate });
        }

        [Fact]
        public void ExportCsv_WritesTheList()
        {
            program.Live(meter, "AB", ProgramFixture.AllModes);
            // The four modes fill the quad layout, and mV on channel 2 sits in the second slot.
            NorritroUCChannel_Quad quad = program.Showing<NorritroUCChannel_Quad>("pH_CH1", "mV_CH2", "DO_CH3", "Cond_CH4");
            ListView list = ProgramFixture.List(quad, "mV_CH2");
            program.NewReadings(list, 2);
            int count = program.Count(list);

            string path = Path.Combine(program.AppData, "live mV.csv");
            program.Click(ProgramFixture.Field<NorritroUCChannel_Slot[]>(quad, "SLOTS")[1], "BUTTON_EXPORT");
            // File type 2 in Save As, chosen by FilterIndex, is the CSV export.
            program.SaveAs(path, 2);
            string[] lines = File.ReadAllLines(path);
            // The header is the column names joined by commas, with a trailing comma, and each row
            // is written the same way.
            Assert.Equal(string.Join(",", program.Columns(list)) + ",", lines[0]);
            string[] rows = program.Rows(list).Select(r => string.Join(",", r) + ",").ToArray();
            // Up to two readings may arrive between the count and the export.
            Assert.InRange(lines.Length - 1, count, count + 2);
            Assert.Equal(rows.Take(lines.Length - 1), lines.Skip(1));
            // Every row holds a reading cell ending in " mV".
            Assert.All(lines.Skip(1), l => Assert.Contains(" mV,", l));
        }

        [Fact]
        public void HelpShowsTheHelpFile_AboutShowsNameAndVersion()
        {
            // Closes anything a failed test left open, so the help dialog found next is the one
            // this click opens.
            program.CloseDialogs();
            HelpDialog help = program.ClickToOpen<HelpDialog>(program.Form, "BUTTON_HELP");
            string text = program.Text(help, "TEXT_HELP");
            Assert.StartsWith("norritro Comm - Help", text);
            Assert.Contains("Communication Setup", text);
            program.Click(help, "BUTTON_OK");
            program.WaitClosed(help);

            AboutDialog about = program.ClickToOpen<AboutDialog>(program.Form, "BUTTON_ABOUT");
            // The About box repeats the window title, and shows "Version " followed by the
            // assembly version.
            Assert.Equal(program.Ui(() => program.Form.Text), program.Text(about, "LABEL_PRODUCT"));
            Assert.Equal("Version " + typeof(MainForm).Assembly.GetName().Version, program.Text(about, "LABEL_VERSION"));
            program.Click(about, "BUTTON_OK");
            program.WaitClosed(about);
        }
    }
}
