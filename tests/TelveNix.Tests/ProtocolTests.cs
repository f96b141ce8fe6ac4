/*
 * Tests that feed literal meter replies to the Library.Core command parsers and check the
 * responses they build. The parsers read global state rather than arguments: Model stores the
 * meter model in GlobalData.MeterInfo, Modes publishes channel modes that DeviceMode.Instance then
 * reports, and MeasCommand keeps a static start time and rate. Each test therefore calls Model,
 * then Modes, before Meas, and Log or Cal record a channel and mode on the command before parsing.
 * Because this state is static, the assembly attribute turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Library.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelveNix.Tests
{
    /// <summary>
    /// The meter's text protocol as Library.Core's commands parse it, for both models: each reply is
    /// handed to the command's ParseResponse and the responses are published, as DataManager does.
    /// </summary>
    [Collection("meter")]
    public class ProtocolTests
    {
        /// <summary>
        /// Sample system replies for the two models. AB dates are numeric month-day-year and XL
        /// dates use a month abbreviation; the measurement replies below repeat the same date form.
        /// </summary>
        const string AbSys = "NORRITRO AB150,AB15012345,1.05,05-14-24,10:15:30";
        const string XlSys = "NORRITRO XL150,XL15012345,2.10,14-May-24,10:15:30";

        /// <summary>
        /// xUnit builds a new instance for each test, so StopAll runs before every test on the
        /// MeterFixture that the collection shares.
        /// </summary>
        public ProtocolTests(MeterFixture meter)
        {
            meter.StopAll();
        }

        static void Model(string sysLine)
        {
            // Only the first parsed response is used. A reply with too few fields throws here,
            // before GlobalData is touched, as the system test expects.
            SysResponseData sys = (SysResponseData)CommandFactory.GetSystemCommand().ParseResponse(sysLine)[0];
            // Replaces MeterInfo with a new DeviceData that holds only the parsed model. The later
            // Meas, Log and Cal parses depend on that model.
            GlobalData.MeterInfo = new DeviceData { MeterModel = sys.m_strModel };
        }

        static void Modes(string reply)
        {
            // Publishes the parsed channel pairs to the observers. The GetMode test shows that
            // each publish also sets channels it does not name to NONE.
            ObserversList.Instance.Publish(CommandFactory.GetDeviceCurrModeCommand().ParseResponse(reply));
        }

        static List<IResponseData> Meas(string line)
        {
            return CommandFactory.GetMeasCommand().ParseResponse(line);
        }

        static List<IResponseData> Log(string channel, string mode, string reply)
        {
            ILogCommand log = (ILogCommand)CommandFactory.GetLogCommand();
            // The returned command string is discarded. The call is made only so the command
            // object records the channel and mode, which ParseResponse then uses.
            log.GetCommandString(new[] { channel, mode });
            return log.ParseResponse(reply);
        }

        static CalResponseData Cal(string channel, string mode, string line)
        {
            ICalCommand cal = (ICalCommand)CommandFactory.GetCalCommand();
            // Single requires exactly one response, so a reply that yields none or several fails
            // inside the helper.
            cal.GetCommandString(new[] { channel, mode });
            return (CalResponseData)cal.ParseResponse(line).Single();
        }

        static int[] Ids(List<IResponseData> responses)
        {
            // Keeps the response order, so a test can compare both the kind of each response and
            // the block order as one int array.
            return responses.Select(r => r.GetId()).ToArray();
        }

        [Fact]
        public void SystemReply_ModelIsTheWordAfterTheFirstSpace()
        {
            Model(AbSys);
            Assert.Equal(DeviceData.AB, GlobalData.MeterInfo.GetMeterModel());
            Model(XlSys);
            Assert.Equal(DeviceData.XL, GlobalData.MeterInfo.GetMeterModel());
            // With no space the whole name is the model word.
            Model("AB150,AB15012345,1.05,05-14-24,10:15:30");
            Assert.Equal(DeviceData.AB, GlobalData.MeterInfo.GetMeterModel());
            // A name with no known model word gives NONE instead of throwing.
            Model("AB-3+ GAMMA,17S9110001,A2-05-16,09-37-11,x");
            Assert.Equal(DeviceData.NONE, GlobalData.MeterInfo.GetMeterModel());
            // Too few fields for the system layout makes the parse throw.
            Assert.ThrowsAny<Exception>(() => Model("NORRITRO AB150,AB15012345"));
        }

        [Fact]
        public void GetMode_ReadsChannelPairs_UnknownOrMissingIsNone()
        {
            Modes("CH1,PH,CH2,ISE,CH3,SOUR,CH4,RES");
            Assert.Equal(new[] { DeviceMode.PH, DeviceMode.ION, DeviceMode.SOUR, DeviceMode.RESISTIVITY },
                new[] { DeviceMode.Instance.CH1, DeviceMode.Instance.CH2, DeviceMode.Instance.CH3, DeviceMode.Instance.CH4 });
            // CH1 and CH2 are missing from this reply, and XYZ is not a known mode, so all three
            // channels become NONE.
            Modes("CH3,XYZ,CH4,SAL");
            Assert.Equal(new[] { DeviceMode.NONE, DeviceMode.NONE, DeviceMode.NONE, DeviceMode.SALINITY },
                new[] { DeviceMode.Instance.CH1, DeviceMode.Instance.CH2, DeviceMode.Instance.CH3, DeviceMode.Instance.CH4 });
            // A channel name with no mode token after it makes the parse throw.
            Assert.ThrowsAny<Exception>(() => Modes("CH1,pH,CH2"));
        }

        [Fact]
        public void Meas_AB_BlocksFollowTheActiveModes()
        {
            Model(AbSys);
            Modes("CH1,pH,CH2,mV,CH3,DO,CH4,COND");
            // One block for each active channel, in channel order, and each block opens with its
            // sample id. The expected ids differ by mode.
            List<IResponseData> r = Meas("AB150,AB15012345,05-14-24,10:15:33,S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5,%,0.0,mV,3,S001,125.4,mV,100.0,mV,25.0,C,ATC,2,S001,8.26,mg/L,1.25,uA,25.0,C,ATC,760,mmHg,0.0,ppt,3,1,S001,1413,uS/cm,1413,uS,25.0,C,ATC,2.00,%/C,25.0,C,1.000,/cm,2");
            Assert.Equal(new[] { 235, 238, 241, 245 }, Ids(r));
            pHMeasData ph = ((pHMeasRespData)r[0]).m_pHMeasData;
            Assert.Equal("7.01", ph.m_fpHValue);
            // Value and unit are joined: "98.5" and "%" give "98.5%", and "C" and "ATC" give
            // "CATC".
            Assert.Equal("98.5%", ph.m_strSlope);
            Assert.Equal("CATC", ph.m_strTempUnit);
            // AB mV: the offset is the reading less the third value.
            Assert.Equal("25.4", ((mVMeasRespData)r[1]).m_mVMeasData.m_fOffsetValue);
            Assert.Equal("1413", ((CondMeasRespData)r[3]).m_CondMeasData.m_fConductivityValue);

            Modes("CH1,ION,CH2,pH,CH3,BOD,CH4,RES");
            // With other modes the same channel order gives other ids. A stray "CH4" token inside
            // the AB resistivity block does not stop the parse.
            Assert.Equal(new[] { 239, 236, 242, 246 }, Ids(Meas("AB150,AB15012345,05-14-24,10:15:39,S002,1.00,ppm,120.0,mV,25.0,C,ATC,-59.1,mV/dec,2,S002,4.00,pH,177.5,mV,25.0,C,ATC,99.0,%,0.5,mV,2,S002,5.10,mg/L,0.80,uA,25.0,C,ATC,760,mmHg,0.0,ppt,3,1,S002,18.2,MOhm-cm,0.055,uS,25.0,C,ATC,2.00,%/C,25.0,C,CH4,0.100,/cm,1")));

            // AB TDS skips its fourth token; conductance comes after it.
            Modes("CH3,OUR,CH4,TDS");
            r = Meas("AB150,AB15012345,05-14-24,10:15:42,S003,1.20,mg/L/h,0.80,uA,25.0,C,ATC,760,mmHg,0.0,ppt,3,1,S003,706,ppm,0.50,1413,uS,25.0,C,ATC,2.00,%/C,25.0,C,CH4,1.000,/cm,2");
            Assert.Equal(new[] { 243, 247 }, Ids(r));
            Assert.Equal("1413", ((TDSMeasRespData)r[1]).m_TdsMeasData.m_fConductanceValue);

            Modes("CH3,SOUR,CH4,SAL");
            // Saturation and salinity blocks on CH3 and CH4 are read as well.
            Assert.Equal(new[] { 244, 248 }, Ids(Meas("AB150,AB15012345,05-14-24,10:15:45,S004,1.20,mg/g/h,0.80,uA,25.0,C,ATC,760,mmHg,0.0,ppt,3,1,S004,35.0,ppt,53.0,mS,25.0,C,ATC,25.0,C,1.000,/cm,2")));
        }

        [Fact]
        public void Meas_XL_BlocksCarryTheirChannel()
        {
            Model(XlSys);
            Modes("CH1,pH,CH2,mV,CH3,DO,CH4,COND");
            // The XL reply has a seven-field header (company, model, serial, version, user, date,
            // time) before the blocks. Each block ends with its channel and a count, and the slope
            // arrives already joined as "98.5%".
            List<IResponseData> r = Meas("Example Instruments,XL150,XL15012345,2.10,USER01,14-May-24,10:15:33,S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5%,0.0,mV,CH1,3,S001,125.4,mV,25.4,mV,25.0,C,ATC,CH2,1,S001,8.26,mg/L,1.25,uA,25.0,C,ATC,760,mmHg,0.0,ppt,CH3,1,S001,1413,uS/cm,1413,uS,25.0,C,ATC,2.00,%/C,25.0,C,1.000,/cm,1.000,CH4,2");
            Assert.Equal(new[] { 235, 238, 241, 245 }, Ids(r));
            pHMeasData ph = ((pHMeasRespData)r[0]).m_pHMeasData;
            Assert.Equal("CH1", ph.m_strChannel);
            Assert.Equal("Example Instruments", ph.m_strCompany);
            // The XL block carries 25.4 as its second value, and that same value is the expected
            // offset.
            Assert.Equal("25.4", ((mVMeasRespData)r[1]).m_mVMeasData.m_fOffsetValue);
            Assert.Equal("CH4", ((CondMeasRespData)r[3]).m_CondMeasData.m_strChannel);
        }

        [Fact]
        public void Meas_HeaderOnlyGivesNothing_MissingBlockOrBadDateThrows()
        {
            Model(XlSys);
            Modes("CH1,pH");
            // A header with no blocks gives an empty list rather than an error.
            Assert.Empty(Meas("Example Instruments,XL150,XL15012345,2.10,USER01,14-May-24,10:15:33"));
            Assert.ThrowsAny<Exception>(() => Meas("Example Instruments,XL150,XL15012345,2.10,USER01,14-May-24,10:15:33,S001,7.01,pH"));
            // 31-Apr is not a real date, so the date parse throws.
            Assert.ThrowsAny<Exception>(() => Meas("Example Instruments,XL150,XL15012345,2.10,USER01,31-Apr-24,10:15:33,S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5%,0.0,mV,CH1,3"));
        }

        [Fact]
        public void Meas_ABlockMissingAtTheEnd_EndsAfterTheChannelsBefore()
        {
            const string header = "Example Instruments,XL150,XL15012345,2.10,USER01,14-May-24,10:15:33,";
            const string ph = "S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5%,0.0,mV,CH1,3";
            Model(XlSys);
            Modes("CH1,pH,CH2,pH");
            // Only one block is given while CH1 and CH2 are both active. The parse returns that
            // block's response and stops without error.
            Assert.Equal(new[] { 235 }, Ids(Meas(header + ph)));
            Modes("CH2,pH,CH3,DO");
            // With CH1 now NONE, the same pH block belongs to CH2 and gets CH2's id.
            Assert.Equal(new[] { 236 }, Ids(Meas(header + ph)));
            Modes("CH3,DO,CH4,COND");
            Assert.Equal(new[] { 241 }, Ids(Meas(header + "S001,8.26,mg/L,1.25,uA,25.0,C,ATC,760,mmHg,0.0,ppt,CH3,1")));
        }

        [Fact]
        public void Meas_AB_mVOffsetReadsTheMetersDecimalPointInAnyCulture()
        {
            Model(AbSys);
            Modes("CH1,mV");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting writes a decimal comma. The test checks that the offset still
            // comes out as "25.4" with a point.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                mVMeasData mv = ((mVMeasRespData)Meas("AB150,AB15012345,05-14-24,10:15:33,S001,125.4,mV,100.0,mV,25.0,C,ATC,2")[0]).m_mVMeasData;
                Assert.Equal("25.4", mv.m_fOffsetValue);
            }
            finally
            {
                // The old culture is restored in finally, so later code on this thread does not
                // run under de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Meas_TimestampsFollowTheRateGrid_FromTheMetersFirstTime()
        {
            string[] ab = { "10:15:33", "10:15:36" };
            Model(AbSys);
            Modes("CH1,pH");
            // ResetMeasTime clears the static grid so that the next reading's time starts it. With
            // a rate of 3 s, 10:15:33 is followed on the grid by 10:15:36.
            MeasCommand.ResetMeasTime();
            MeasCommand.SetMeasRate(3);
            foreach (string t in ab)
            {
                pHMeasData ph = ((pHMeasRespData)Meas("AB150,AB15012345,05-14-24," + t + ",S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5,%,0.0,mV,3")[0]).m_pHMeasData;
                Assert.Equal("05-14-24 " + t, ph.m_strDate + " " + ph.m_strTime);
            }

            // XL: a late reading is published at its expected time on the grid.
            Model(XlSys);
            // SetMeasRate is not called again, so the rate of 3 s stays set. The reading at
            // 10:15:38 is published at 10:15:33 + 3 = 10:15:36.
            MeasCommand.ResetMeasTime();
            string[] xl = { "10:15:33", "10:15:38" };
            string[] published = new string[2];
            for (int i = 0; i < 2; i++)
            {
                pHMeasData ph = ((pHMeasRespData)Meas("Example Instruments,XL150,XL15012345,2.10,USER01,14-May-24," + xl[i] + ",S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5%,0.0,mV,CH1,3")[0]).m_pHMeasData;
                published[i] = ph.m_strTime;
            }
            Assert.Equal(new[] { "10:15:33", "10:15:36" }, published);
        }

        /// <summary>
        /// Each argument is "date,time", so its comma fills both the date and time fields of the XL
        /// header. The helper returns the published "date time" for each reading.
        /// </summary>
        static string[] XlTimes(params string[] times)
        {
            Model(XlSys);
            Modes("CH1,pH");
            MeasCommand.ResetMeasTime();
            MeasCommand.SetMeasRate(3);
            return times.Select(t => ((pHMeasRespData)Meas("Example Instruments,XL150,XL15012345,2.10,USER01," + t + ",S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5%,0.0,mV,CH1,3")[0]).m_pHMeasData)
                .Select(ph => ph.m_strDate + " " + ph.m_strTime).ToArray();
        }

        static int RateAdjustment()
        {
            // Reads the private measUpdateAdjust field of the current OnlineDataManager by
            // reflection and calls its GetSecsToAdjust. This needs a CurrentInstance and both
            // members to exist, or the call throws.
            object adjust = typeof(OnlineDataManager).GetField("measUpdateAdjust", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(OnlineDataManager.CurrentInstance);
            return (int)adjust.GetType().GetMethod("GetSecsToAdjust").Invoke(adjust, null);
        }

        [Fact]
        public void Meas_TwelveHourTimesKeepNoonAndMidnight()
        {
            // 11:59:58 AM + 3 s gives 12:00:01 PM. 11:59:58 PM + 3 s rolls over to 12:00:01 AM
            // with the next date. 12:59:59 AM + 3 s gives 01:00:02 AM.
            Assert.Equal("14-May-24 12:00:01 PM", XlTimes("14-May-24,11:59:58 AM", "14-May-24,12:00:01 PM")[1]);
            Assert.Equal("15-May-24 12:00:01 AM", XlTimes("14-May-24,11:59:58 PM", "15-May-24,12:00:01 AM")[1]);
            Assert.Equal("15-May-24 01:00:02 AM", XlTimes("15-May-24,12:59:59 AM", "15-May-24,01:00:02 AM")[1]);
        }

        [Fact]
        public void Meas_DriftOfMoreThanAMinuteIsReportedWhole()
        {
            // The meter's second reading comes 65 s later than the rate grid expects.
            XlTimes("14-May-24,10:15:33", "14-May-24,10:16:41");
            // The grid expects 10:15:36 but the reading comes at 10:16:41, which is 65 s late. The
            // adjustment is the whole -65, not only the part under a minute.
            Assert.Equal(-65, RateAdjustment());
            Model(AbSys);
            // The rate of 3 s set by XlTimes still holds, so the AB replies drift by the same 65
            // s.
            MeasCommand.ResetMeasTime();
            foreach (string t in new[] { "10:15:33", "10:16:41" })
                Meas("AB150,AB15012345,05-14-24," + t + ",S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5,%,0.0,mV,3");
            Assert.Equal(-65, RateAdjustment());
        }

        [Fact]
        public void Log_OneRecordPerLine_AndTheHeaderOfEachModel()
        {
            Model(AbSys);
            // A newline splits the reply into two lines, and each line gives one pH log record.
            List<IResponseData> r = Log("CH1", "pH", "AB150,AB15012345,05-14-24,10:15:33,S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5,%,3\nAB150,AB15012345,05-14-24,10:16:33,S002,7.05,pH,-4.6,mV,25.1,C,ATC,98.5,%,3");
            Assert.Equal(new[] { 251, 251 }, Ids(r));
            Assert.Equal("S002", ((pHLogResponseData)r[1]).m_pHMeasData.m_strSampleId);
            // The DO family skips a 7-token header on every model.
            r = Log("CH3", "DO", "Example Instruments,AB150,AB15012345,1.05,USER01,05-14-24,10:15:33,S001,8.26,mg/L,1.25,uA,25.0,C,ATC,760,mmHg,0.0,ppt,3,1");
            Assert.Equal("8.26", ((DOLogResponseData)r.Single()).m_DOMeasData.m_fConcentrationValue);
            Assert.Equal(new[] { 262 }, Ids(Log("CH4", "RES", "AB150,AB15012345,05-14-24,10:15:33,S001,18.2,MOhm-cm,0.055,uS,25.0,C,ATC,2.00,%/C,25.0,C,0.100,/cm,1")));
            Assert.Equal(new[] { 263 }, Ids(Log("CH4", "TDS", "AB150,AB15012345,05-14-24,10:15:33,S001,706,ppm,0.50,1413,uS,25.0,C,ATC,2.00,%/C,25.0,C,1.000,/cm,2")));
            // A mode the channel does not have consumes the lines and gives nothing.
            Assert.Empty(Log("CH1", "DO", "AB150,AB15012345,05-14-24,10:15:33,S001,8.26"));
            // A blank line at the end of a reply gives no record.
            Assert.Single(Log("CH1", "pH", "AB150,AB15012345,05-14-24,10:15:33,S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5,%,3\n\n\n"));

            Model(XlSys);
            r = Log("CH4", "COND", "Example Instruments,XL150,XL15012345,2.10,USER01,14-May-24,10:15:33,S001,1413,uS/cm,1413,uS,25.0,C,ATC,2.00,%/C,25.0,C,1.000,/cm,1.000,CH4,2");
            // The XL header's fifth field is stored as the user id.
            Assert.Equal("USER01", ((CondLogResponseData)r.Single()).m_CondMeasData.m_strUserId);
        }

        [Fact]
        public void Log_ShortErrorReplyGivesAnEmptyRecord_AndTheLogGoesOn()
        {
            Model(AbSys);
            // The short "E,12" line still gives a pH record with an empty model, and the next line
            // is parsed as normal.
            List<IResponseData> r = Log("CH1", "pH", "E,12\nAB150,AB15012345,05-14-24,10:15:33,S001,7.01,pH,-2.3,mV,25.0,C,ATC,98.5,%,3");
            Assert.Equal(new[] { 251, 251 }, Ids(r));
            Assert.Equal("", ((pHLogResponseData)r[0]).m_pHMeasData.m_strModel);
            Assert.Equal("S001", ((pHLogResponseData)r[1]).m_pHMeasData.m_strSampleId);
            // An error line gives one record of the requested mode for DO, salinity and TDS as
            // well.
            Assert.Equal(new[] { 257 }, Ids(Log("CH3", "DO", "E,12")));
            Assert.Equal(new[] { 264 }, Ids(Log("CH4", "SAL", "E,12")));
            Assert.Equal(new[] { 263 }, Ids(Log("CH4", "TDS", "E,12")));
        }

        [Fact]
        public void Cal_AB_ReadsPointsUntilTheUnitChanges()
        {
            Model(AbSys);
            // Points are read while the unit stays "pH" (4.01, 7.00, 10.01). The "%" values that
            // follow become the factors "98.5%" and "99.1%".
            CalResponseData ph = Cal("CH1", "pH", "AB150,AB15012345,05-14-24,10:20:00,1,0.0,mV,25.0,C,ATC,3,4.01,pH,7.00,pH,10.01,pH,98.5,%,99.1,%");
            Assert.Equal(CalResponseData.PH1, ph.m_channel);
            Assert.Equal(new[] { "4.01", "7.00", "10.01" }, ph.m_CalData.Take(3).Select(d => d.m_fReading));
            Assert.Equal(new[] { "98.5%", "99.1%" }, ph.m_CalData.Take(2).Select(d => d.m_fCalFactor));

            // For ION the count 3 comes first, then three readings with no units, then factors in
            // mV/dec.
            CalResponseData ion = Cal("CH1", "ION", "AB150,AB15012345,05-14-24,10:20:00,3,1.00,10.0,100.0,-58.9,mV/dec,-59.1,mV/dec");
            Assert.Equal(new[] { "1.00", "10.0", "100.0" }, ion.m_CalData.Take(3).Select(d => d.m_fReading));
            Assert.Equal(new[] { "-58.9", "-59.1" }, ion.m_CalData.Take(2).Select(d => d.m_fCalFactor));

            // The conductivity points are read in groups, and the second group gives the point
            // value 12.88.
            CalResponseData cond = Cal("CH4", "COND", "AB150,AB15012345,05-14-24,10:20:00,1.000,/cm,2,1,1413,uS/cm,0.998,2,12.88,mS/cm,1.002");
            Assert.Equal(CalResponseData.CONDUCTIVITY, cond.m_channel);
            Assert.Equal("12.88", cond.m_CalData[1].m_fPointValue);

            // A line too short for the header, or for the record of its channel, is kept as an
            // error and fills nothing.
            Assert.Equal("", Cal("CH2", "mV", "AB150,AB15012345,05-14-24").m_strModel);
            Assert.Equal("", Cal("CH1", "pH", "AB150,AB15012345,05-14-24,10:20:00,E01").m_strModel);
            Assert.Equal("", Cal("CH2", "mV", "AB150,AB15012345,05-14-24,10:20:00,E01").m_strModel);
        }

        [Fact]
        public void Cal_XL_ReadsWholeGroups_DoFlagChoosesReadingOrFactor()
        {
            Model(XlSys);
            // The XL calibration header lists the serial before the model, yet m_strModel is
            // "XL150". Within each point group the second value, such as 4.02, is the reading.
            CalResponseData ph = Cal("CH2", "pH", "Example Instruments,XL15012345,XL150,14-May-24,10:20:00,CH2,USER01,CAL001,1,2,1,98.5,%,1,4.01,4.02,25.0,C,2,99.1,%,2,7.00,6.99,25.0,C");
            Assert.Equal(CalResponseData.PH2, ph.m_channel);
            Assert.Equal("XL150", ph.m_strModel);
            Assert.Equal(new[] { "4.02", "6.99" }, ph.m_CalData.Take(2).Select(d => d.m_fReading));

            // Here the flag before each value chooses its field: 1 gives a reading (0.02) and 0
            // gives a factor (1.01).
            CalResponseData dO = Cal("CH3", "DO", "Example Instruments,XL15012345,XL150,14-May-24,10:20:00,CH3,USER01,CAL003,1,2,1,0.0,mg/L,1,0.02,25.0,C,2,8.26,mg/L,0,1.01,25.0,C");
            Assert.Equal("0.02", dO.m_CalData[0].m_fReading);
            Assert.Equal("1.01", dO.m_CalData[1].m_fCalFactor);
            // A point group cut short makes the parse throw.
            Assert.ThrowsAny<Exception>(() => Cal("CH4", "COND", "Example Instruments,XL15012345,XL150,14-May-24,10:20:00,CH4,USER01,CAL002,1,1,1,1413"));
            // mV has no point layout: the record keeps its header and the parse ends.
            Task<CalResponseData> mv = Task.Run(() => Cal("CH1", "mV", "Example Instruments,XL15012345,XL150,14-May-24,10:20:00,CH1,USER01,CAL004,1,1,25.4,mV"));
            Assert.True(mv.Wait(5000));
            Assert.Equal("XL150", mv.Result.m_strModel);
        }
    }
}
