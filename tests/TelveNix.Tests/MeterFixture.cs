using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Library.Core;
using Xunit;

namespace TelveNix.Tests
{
    [CollectionDefinition("meter")]
    public class MeterCollection : ICollectionFixture<MeterFixture>, ICollectionFixture<ProgramFixture>
    {
    }

    /// <summary>
    /// Drives the simulated meter (stubs/usbcomm) through its control file and brings the library's
    /// singletons back to rest between tests.
    /// </summary>
    public class MeterFixture
    {
        public readonly string ControlFile = Environment.GetEnvironmentVariable("METER_CONTROL") ?? "/tmp/norritro-meter.ctl";

        public MeterFixture()
        {
            Meter("AB", "CH1,pH,CH2,mV,CH3,DO,CH4,COND");
        }

        public void Meter(string model, string modes, bool plugged = true, string serial = null)
        {
            File.WriteAllText(ControlFile, "MODEL=" + model + "\nSERIAL=" + (serial ?? model + "15012345") + "\nMODES=" + modes + "\nPLUGGED=" + (plugged ? 1 : 0) + "\n");
        }

        /// <summary>
        /// Switches DataManager to USB and starts detection, as Communication Setup and MainForm do,
        /// and waits until DeviceManager reports the meter of the given model.
        /// </summary>
        public void Detect(int model = DeviceData.AB)
        {
            bool detected = false;
            EventHandler onDetected = (s, e) => detected = true;
            DeviceManager.CurrentInstance.MeterDetectedEvent += onDetected;
            try
            {
                GlobalData.MeterInfo = null;
                DataManager.CurrentInstance.RecreateUSBCommChannel("USB");
                CoreComponent.Instance.EnableMeasurement();
                Assert.True(WaitFor(() => detected && GlobalData.MeterInfo != null && GlobalData.MeterInfo.GetMeterModel() == model), "meter not detected");
            }
            finally
            {
                DeviceManager.CurrentInstance.MeterDetectedEvent -= onDetected;
            }
        }

        public void StopAll()
        {
            CoreComponent.Instance.DisableMeasurement();
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
