/*
 * Tests Library.Core's shared managers (DeviceManager, DataManager, OnlineDataManager,
 * CoreComponent) against a simulated meter held by MeterFixture. Most tests follow the same
 * pattern: pick the meter's model and channel modes with meter.Meter, run detection with
 * meter.Detect, then call a manager directly or collect its published responses through Published,
 * and wait for asynchronous results with MeterFixture.WaitFor. The managers are singletons shared
 * by every test, so handlers added to their events are removed in finally blocks, and settings a
 * test changes are restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Library.Core;
using Xunit;

namespace TelveNix.Tests
{
    /// <summary>
    /// Library.Core's jobs against the simulated meter on the USB link, joined as the program joins
    /// them: DataManager on USB, DeviceManager detecting, OnlineDataManager polling.
    /// </summary>
    [Collection("meter")]
    public class LibraryJobTests : IDisposable
    {
        /// <summary>
        /// Shared by every test class in the "meter" collection; xUnit does not run tests of one
        /// collection in parallel, so tests never drive the meter at the same time.
        /// </summary>
        private readonly MeterFixture meter;

        public LibraryJobTests(MeterFixture meter)
        {
            this.meter = meter;
            // Stops jobs left running by an earlier test, so each test starts with no polling or
            // detection under way.
            meter.StopAll();
        }

        public void Dispose()
        {
            meter.StopAll();
            // Whatever the test changed, the simulated meter is left as an AB model with all four
            // channels set.
            meter.Meter("AB", "CH1,pH,CH2,mV,CH3,DO,CH4,COND");
        }

        /// <summary>
        /// Collects what ObserversList publishes for the given ids.
        /// </summary>
        private class Published : ISubscriber, IDisposable
        {
            /// <summary>
            /// Kept so Dispose unsubscribes exactly the ids the constructor subscribed.
            /// </summary>
            private readonly int[] ids;
            private readonly List<IResponseData> items = new List<IResponseData>();

            public Published(params int[] ids)
            {
                this.ids = ids;
                foreach (int id in ids)
                    SubscribeFor(id);
            }

            /// <summary>
            /// Callback and Of both lock items because tests poll Of through WaitFor while
            /// responses are still being published.
            /// </summary>
            public override void Callback(int respId, IResponseData responseData)
            {
                lock (items)
                    items.Add(responseData);
            }

            /// <summary>
            /// Returns a filtered copy, so the caller can enumerate it without holding the lock;
            /// responses for the other subscribed ids are left out.
            /// </summary>
            public List<T> Of<T>()
            {
                lock (items)
                    return items.OfType<T>().ToList();
            }

            public void Dispose()
            {
                foreach (int id in ids)
                    UnsubscribeFor(id);
            }
        }

        [Fact]
        public void Detection_FindsTheMeter_AndReportsItsLoss()
        {
            meter.Meter("XL", "CH1,pH");
            meter.Detect(DeviceData.XL);
            Assert.Equal("XL15012345", GlobalData.MeterInfo.SerialNo);
            Assert.True(DeviceManager.CurrentInstance.IsDeviceConnected());

            int lost = 0;
            EventHandler<ErrorEventArgs> onLost = (s, e) => { if (e.Error == ErrorEventArgs.ErrorCode.NoUSBResponse) lost++; };
            DeviceManager.CurrentInstance.MeterDisconnectedEvent += onLost;
            try
            {
                // With false the meter stops answering. The test expects detection to raise
                // NoUSBResponse exactly once, then clear MeterInfo and report no connection.
                meter.Meter("XL", "CH1,pH", false);
                Assert.True(MeterFixture.WaitFor(() => lost == 1));
                Assert.Null(GlobalData.MeterInfo);
                Assert.False(DeviceManager.CurrentInstance.IsDeviceConnected());
            }
            finally
            {
                DeviceManager.CurrentInstance.MeterDisconnectedEvent -= onLost;
            }
            // Put back so detection reconnects and the test ends with the meter connected.
            meter.Meter("XL", "CH1,pH");
            Assert.True(MeterFixture.WaitFor(() => DeviceManager.CurrentInstance.IsDeviceConnected()));
        }

        [Fact]
        public void LiveLoop_FillsTheModesAndReadings_AndReportsTheMetersLoss()
        {
            // Channel 2 is left out here, so the loop is expected to report CH2 as NONE.
            meter.Meter("AB", "CH1,mV,CH3,BOD,CH4,TDS");
            int errors = 0;
            EventHandler<ErrorEventArgs> onError = (s, e) => errors++;
            OnlineDataManager.CurrentInstance.MeasErrorEvent += onError;
            try
            {
                meter.Detect();
                CoreComponent.Instance.SwitchToMeasurement();
                DeviceMode mode = DeviceMode.Instance;
                Assert.True(MeterFixture.WaitFor(() => mode.CH1 == DeviceMode.MV && mode.CH2 == DeviceMode.NONE && mode.CH3 == DeviceMode.BOD && mode.CH4 == DeviceMode.TDS));
                ChannelDataStruct ch4 = DeviceDataStruct.Instance.m_channel_4_Data;
                Assert.True(MeterFixture.WaitFor(() => ch4.m_strTDSUnit == "ppm"));
                string first = ch4.m_strSampleId;
                // A new sample id shows a second reading arrived. The 8000 ms wait allows for more
                // than one read cycle.
                Assert.True(MeterFixture.WaitFor(() => ch4.m_strSampleId != first, 8000));
                Assert.NotEqual("", DeviceDataStruct.Instance.m_channel_1_Data.m_fmVValue);
                Assert.NotEqual("", DeviceDataStruct.Instance.m_channel_3_Data.m_fConcentrationValue);
                Assert.Equal(0, errors);

                // Unplugged between two readings, before the next GETMEAS: the loss is reported.
                string last = ch4.m_strSampleId;
                Assert.True(MeterFixture.WaitFor(() => ch4.m_strSampleId != last, 8000));
                // A new reading has just arrived. At the default rate the update-rate test gives
                // 3.2 s per reading, so unplugging 2.3 s later happens before the next GETMEAS.
                Thread.Sleep(2300);
                meter.Meter("AB", "CH1,mV,CH3,BOD,CH4,TDS", false);
                Assert.True(MeterFixture.WaitFor(() => errors > 0, 6000));
            }
            finally
            {
                OnlineDataManager.CurrentInstance.MeasErrorEvent -= onError;
            }
        }

        [Fact]
        public void LogRecords_AreReadForTheChosenChannelMode()
        {
            meter.Meter("AB", "CH1,pH,CH3,DO");
            meter.Detect();
            // Subscribes for the pH log too, so it can check that asking for channel 3 DO
            // publishes no pH records.
            using (Published logs = new Published(pHLogResponseData.CH1_pH_LOG_RESPONSE_ID, DOLogResponseData.CH3_DO_LOG_RESPONSE_ID))
            {
                Assert.True(DataManager.CurrentInstance.RetrieveLogData(3, "DO"));
                List<DOLogResponseData> records = logs.Of<DOLogResponseData>();
                Assert.NotEmpty(records);
                Assert.All(records, r => Assert.Equal("mg/L", r.m_DOMeasData.m_strConcentrationUnit));
                // Distinct sample ids mean no record was published twice.
                Assert.Equal(records.Count, records.Select(r => r.m_DOMeasData.m_strSampleId).Distinct().Count());
                Assert.Empty(logs.Of<pHLogResponseData>());
            }

            // The report's path: the live manager reads them on its timer, here from an XL meter.
            meter.Meter("XL", "CH4,COND");
            meter.Detect(DeviceData.XL);
            using (Published logs = new Published(CondLogResponseData.CH4_COND_LOG_RESPONSE_ID))
            {
                // Unlike RetrieveLogData, this returns nothing to check, so the test waits for the
                // first published record.
                OnlineDataManager.CurrentInstance.StartReadingLogData(4, "COND");
                Assert.True(MeterFixture.WaitFor(() => logs.Of<CondLogResponseData>().Count > 0));
                Assert.Equal("CH4", logs.Of<CondLogResponseData>()[0].m_CondMeasData.m_strChannel);
            }
        }

        [Fact]
        public void CalibrationRecords_AreReadForTheChosenChannelMode()
        {
            meter.Meter("AB", "CH1,pH");
            meter.Detect();
            using (Published cal = new Published(CalResponseData.GET_CAL_RESPONSE_ID))
            {
                Assert.True(DataManager.CurrentInstance.RetrieveCalData(1, "pH"));
                // Single fails unless exactly one calibration response was published.
                CalResponseData record = cal.Of<CalResponseData>().Single();
                Assert.Equal(CalResponseData.PH1, record.m_channel);
                // Only the first m_iCount entries of m_CalData are filled; the test expects
                // between 1 and 6 of them.
                int count = Convert.ToInt32(record.m_iCount);
                Assert.InRange(count, 1, 6);
                Assert.All(record.m_CalData.Take(count), d => Assert.Equal("pH", d.m_strUnit));
            }

            meter.Meter("XL", "CH3,DO");
            meter.Detect(DeviceData.XL);
            using (Published cal = new Published(CalResponseData.GET_CAL_RESPONSE_ID))
            {
                OnlineDataManager.CurrentInstance.StartReadingCalData(3, "DO");
                Assert.True(MeterFixture.WaitFor(() => cal.Of<CalResponseData>().Count > 0));
                CalResponseData record = cal.Of<CalResponseData>()[0];
                Assert.Equal("CH3", record.m_strChannel);
                Assert.NotNull(record.m_CalData[0].m_bIsZeroDone);
            }
        }

        [Fact]
        public void SetChannelModes_SwitchesTheMetersModes()
        {
            meter.Meter("AB", "CH1,pH,CH2,mV,CH3,DO,CH4,COND");
            meter.Detect();
            CoreComponent.Instance.SwitchToMeasurement();
            DeviceMode mode = DeviceMode.Instance;
            Assert.True(MeterFixture.WaitFor(() => mode.CH4 == DeviceMode.CONDUCTIVITY));
            using (Published readings = new Published(mVMeasRespData.CH1_mV_MEAS_RESPONSE_ID, SOURMeasRespData.SOUR_MEAS_RESPONSE_ID))
            {
                // One entry per channel 1 to 4. A 0 with "" leaves that channel off, so CH2 and
                // CH4 are expected to become NONE, CH1 mV and CH3 SOUR.
                OnlineDataManager.CurrentInstance.SetChannelModes(new[] { 1, 0, 3, 0 }, new[] { "MV", "", "SOUR", "" });
                Assert.True(MeterFixture.WaitFor(() => mode.CH1 == DeviceMode.MV && mode.CH2 == DeviceMode.NONE && mode.CH3 == DeviceMode.SOUR && mode.CH4 == DeviceMode.NONE));
                // The meter itself now measures in the new modes.
                Assert.True(MeterFixture.WaitFor(() => readings.Of<SOURMeasRespData>().Count > 0 && readings.Of<mVMeasRespData>().Count > 0));
            }
        }

        [Fact]
        public void UpdateRate_SetsHowOftenTheLoopReads()
        {
            meter.Meter("AB", "CH1,pH");
            meter.Detect();
            CoreComponent.Instance.SwitchToMeasurement();
            try
            {
                using (Published readings = new Published(pHMeasRespData.CH1_pH_MEAS_RESPONSE_ID))
                {
                    Assert.True(MeterFixture.WaitFor(() => readings.Of<pHMeasRespData>().Count > 0));
                    // The rate is read back from GlobalData.OnlineDataRateToUse, so the call
                    // updates it at once.
                    OnlineDataManager.CurrentInstance.SetOnlineDataUpdateRate(1);
                    Assert.Equal(1, GlobalData.OnlineDataRateToUse);
                    int before = readings.Of<pHMeasRespData>().Count;
                    // A reading takes the rate plus the GETMODE and SETPRINTMODE ticks: 1.2 s here,
                    // 3.2 s at the default rate (2 or 3 readings in this time).
                    Thread.Sleep(7000);
                    // At 1.2 s per reading, 7 s gives about 5.8 readings; the range 4 to 7 allows
                    // for timing while excluding the 2 or 3 of the default rate.
                    Assert.InRange(readings.Of<pHMeasRespData>().Count - before, 4, 7);
                }
            }
            finally
            {
                // Restores the default rate of 3 even if an assertion failed, so later tests poll
                // at the usual speed.
                OnlineDataManager.CurrentInstance.SetOnlineDataUpdateRate(3);
            }
        }

        [Fact]
        public void AsynchronousCommands_AreSentByTheWorker()
        {
            meter.Meter("AB", "CH2,ION,CH4,SAL");
            meter.Detect();
            using (Published modes = new Published(DeviceModeResponseData.GET_MODE_RESPONSE_ID))
            {
                // With false the call returns true without the reply; the test then waits for the
                // worker's GETMODE response through the subscription.
                Assert.True(DataManager.CurrentInstance.GetDeviceCurrentMode(false));
                Assert.True(MeterFixture.WaitFor(() => modes.Of<DeviceModeResponseData>().Count == 1));
                Assert.Equal(DeviceMode.ION, DeviceMode.Instance.CH2);
                Assert.Equal(DeviceMode.SALINITY, DeviceMode.Instance.CH4);
            }
        }

        [Fact]
        public void AsynchronousCommands_GoOverUsb_AfterASerialPort()
        {
            meter.Meter("AB", "CH2,ION,CH4,SAL");
            meter.Detect();
            // Stops the fixture's jobs so only the commands this test sends go over the link.
            meter.StopAll();
            EventHandler<ErrorEventArgs> onLost = (s, e) => { };
            DataManager.CurrentInstance.MeterDisconnectedEvent += onLost;
            try
            {
                // A serial port that this machine does not have, then USB with the port setting
                // already "USB", as a caller hands over a saved setting.
                DataManager.CurrentInstance.RecreateRS232CommChannel("COM1", "9600");
                // Fails because COM1 is not on this machine; the next steps must still switch the
                // channel back to USB.
                Assert.False(DataManager.CurrentInstance.GetDeviceCurrentMode());
                // Set before RecreateUSBCommChannel, so the recreation starts with the port
                // setting already "USB".
                GlobalData.CommPortToUse = "USB";
                DataManager.CurrentInstance.RecreateUSBCommChannel("USB");
                using (Published modes = new Published(DeviceModeResponseData.GET_MODE_RESPONSE_ID))
                {
                    Assert.True(DataManager.CurrentInstance.GetDeviceCurrentMode(false));
                    Assert.True(MeterFixture.WaitFor(() => modes.Of<DeviceModeResponseData>().Count == 1));
                }
            }
            finally
            {
                DataManager.CurrentInstance.MeterDisconnectedEvent -= onLost;
            }
        }

        [Fact]
        public void AsynchronousCommands_AreStillSent_AfterAReplyThatCannotBeParsed()
        {
            meter.Meter("AB", "CH1,pH");
            meter.Detect();
            meter.StopAll();
            // Readings cannot be parsed before the meter's model is known.
            GlobalData.MeterInfo = null;
            Assert.True(DataManager.CurrentInstance.RetrieveMeasurementData(false));
            // The worker's wait for that command runs out.
            Thread.Sleep(1500);
            using (Published modes = new Published(DeviceModeResponseData.GET_MODE_RESPONSE_ID))
            {
                Assert.True(DataManager.CurrentInstance.GetDeviceCurrentMode(false));
                Assert.True(MeterFixture.WaitFor(() => modes.Of<DeviceModeResponseData>().Count == 1));
            }
        }

        /// <summary>Stops listening when its first response comes.</summary>
        private class FirstOnly : ISubscriber
        {
            public int Count;

            public FirstOnly(int id)
            {
                SubscribeFor(id);
            }

            public override void Callback(int respId, IResponseData responseData)
            {
                Count++;
                UnsubscribeFor(respId);
            }
        }

        [Fact]
        public void Subscriber_MayUnsubscribeInItsCallback()
        {
            meter.Meter("AB", "CH1,pH");
            meter.Detect();
            meter.StopAll();
            // FirstOnly unsubscribes inside its own callback. That must not throw, and the second
            // GetDeviceCurrentMode must not reach it.
            FirstOnly first = new FirstOnly(DeviceModeResponseData.GET_MODE_RESPONSE_ID);
            Assert.True(DataManager.CurrentInstance.GetDeviceCurrentMode());
            Assert.True(DataManager.CurrentInstance.GetDeviceCurrentMode());
            // Checked right after the calls without WaitFor, so the test relies on each
            // argumentless call publishing its reply before it returns.
            Assert.Equal(1, first.Count);
        }
    }
}
