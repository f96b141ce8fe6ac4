/*
 * Shows a connected meter's log records, standardisation records, a graph and saved live sessions
 * inside a user control, one panel at a time. DataHandler subscribes to meter responses, stores
 * each record in a field of this control, and raises OnlineDataReceived carrying only a channel
 * and a parameter code. DataManager_OnlineDataReceived then calls an AddListData or AddCalData
 * method, which reads that field and appends a row on the UI thread. A mode combo builds the
 * columns, and an apply button clears the rows and sends the request; the rows arrive afterwards,
 * so the column order and each add method's cell order must agree. Calibration replies are routed
 * by g_nChannel and g_nMode, which Button_STD_Apply_Click sets before it sends its request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SyviLio;
using Library.Core;
using System.Diagnostics;
using System.IO;

namespace TelveNix
{
    public partial class NorritroUCReport : NorritroUCBase
    {
        /// <summary>
        /// Set by Button_STD_Apply_Click and read when calibration data arrives. Both stay 0 until
        /// the first request, and 0 matches no case in the calibration switch.
        /// </summary>
        private int g_nMode = 0;
        /// <summary>
        /// Channel of the last standardisation request, 1 to 4 as mapped in Button_STD_Apply_Click.
        /// The calibration branch of DataManager_OnlineDataReceived switches on this value, not on
        /// the channel inside the reply, to choose which AddCalData method lays out the rows.
        /// </summary>
        private int g_nChannel = 0;

        /// <summary>
        /// Public, and created in the constructor rather than by the designer, so it is null until
        /// the constructor reaches that statement. InitializeGraph, CalcDataGraphs,
        /// ApplyColorSchema and Button_Graph_Apply_Click all dereference it, so none of them may
        /// run earlier.
        /// </summary>
        public SyviLio.PlotterDisplayEx Graph_Display;

        /// <summary>
        /// Latest record of each type, written by DataHandler.Callback and read by the matching
        /// AddListData method. Each field is null until its first record arrives, and a null field
        /// adds no row.
        /// </summary>
        private pHMeasData pHDataCh1;
        /// <summary>
        /// Channel 1 mV record, written by the mV1 case of DataHandler.Callback and read only by
        /// AddListData_mV_CH1.
        /// </summary>
        private mVMeasData mVDataCh1;
        private IonMeasData ionDataCh1;
        /// <summary>
        /// The channel 2 fields are written on every model. On the Siuxon_870 the dispatcher
        /// returns before reading them, so they are updated without any row being added.
        /// </summary>
        private pHMeasData pHDataCh2;
        private mVMeasData mVDataCh2;
        private IonMeasData ionDataCh2;
        /// <summary>
        /// The channel 3 fields hold DO, BOD, OUR and SOUR records. The same Siuxon_870 rule as for
        /// channel 2 applies: they are stored but not shown.
        /// </summary>
        private DOMeasData doDataCh3;
        private BODMeasData bodDataCh3;
        private OURMeasData ourDataCh3;
        private SOURMeasData sourDataCh3;
        /// <summary>
        /// Each channel 4 type has its own field, so a conductivity record arriving does not
        /// replace the last resistivity, TDS or salinity record.
        /// </summary>
        private CondMeasData condDataCh4;
        private ResistMeasData resDataCh4;
        private TDSMeasData tdsDataCh4;
        private SalinityMeasData salDataCh4;
        /// <summary>
        /// Latest calibration response. The calibration layouts read it from here, because the
        /// event only carries codes.
        /// </summary>
        private CalResponseData calData;

        /// <summary>
        /// Rebuilds the log-mode list from the connected meter. A Siuxon_860 gets all fourteen
        /// modes, and a Siuxon_870 gets modes from the parts of its model text. Any other model, or
        /// no meter, leaves the list empty. Clearing the items also drops the current selection, so
        /// the apply and save handlers must cope with SelectedItem being null.
        /// </summary>
        public void Load_Combo_Report_ModeSelection()
        {
            Combo_Report_ModeSelection.Items.Clear();
            if (GlobalData.MeterInfo != null)
            {
                // GetMeterModel returns an int, so the enum member is cast to int for the test. On
                // the Siuxon_860 the fourteen entries go in the same order as the designer list
                // for this combo, so item positions match those the control started with.
                if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_860)
                {
                    Combo_Report_ModeSelection.Items.AddRange(new object[]{"pH1","ION1", "mV1","pH2","ION2", "mV2", "DO","BOD","OUR","SOUR",
                	                                                        "COND", "RES", "SAL", "TDS"});
                }
                else if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                {
                    // The model text is upper-cased and split on '/', and each part adds at most
                    // one group, because PH is tested before MV, ION and CONDUCTIVITY. For
                    // example, "PH MV/CONDUCTIVITY" gives only pH1 from its first part, then COND,
                    // RES, SAL, TDS from its second. A part that matches nothing adds nothing, and
                    // a repeated part adds its entries twice.
                    string[] sprts = GlobalData.MeterInfo.MeterModel.ToUpper().Split('/');

                    // Parts are visited in order, so the combo lists groups in the order they
                    // appear in the model text.
                    for (int i = 0; i < sprts.Length; i++)
                    {
                        // IndexOf is a substring search, so "PH" anywhere inside a part counts,
                        // not only a whole word.
                        int idx = sprts[i].IndexOf("PH");
                        if (idx >= 0)
                        {
                            // This branch only ever adds pH1, so a Siuxon_870 is never offered
                            // pH2.
                            Combo_Report_ModeSelection.Items.Add("pH1");
                            continue;
                        }
                        idx = sprts[i].IndexOf("MV");
                        if (idx >= 0)
                        {
                            Combo_Report_ModeSelection.Items.Add("mV1");
                            continue;
                        }
                        idx = sprts[i].IndexOf("ION");
                        if (idx >= 0)
                        {
                            Combo_Report_ModeSelection.Items.Add("ION1");
                            continue;
                        }
                        // The full word CONDUCTIVITY must appear. A part that names only COND
                        // matches none of the four tests and adds nothing.
                        idx = sprts[i].IndexOf("CONDUCTIVITY");
                        if (idx >= 0)
                        {
                            // One matching part adds all four channel 4 modes.
                            // Button_Report_Apply_Click maps each of them to channel 4 with its
                            // own mode string.
                            Combo_Report_ModeSelection.Items.Add("COND");
                            Combo_Report_ModeSelection.Items.Add("RES");
                            Combo_Report_ModeSelection.Items.Add("SAL");
                            Combo_Report_ModeSelection.Items.Add("TDS");
                            continue;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Same rule as Load_Combo_Report_ModeSelection, applied to the standardisation list, so
        /// both lists offer the same modes once both have been called.
        /// </summary>
        public void Load_Combo_STD_ModeSelection()
        {
            // Clearing also removes the empty last entry the designer gives this combo. After this
            // call the blank choice that Button_STD_Apply_Click tests for can no longer be picked.
            Combo_STD_ModeSelection.Items.Clear();
            if (GlobalData.MeterInfo != null)
            {
                if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_860)
                {
                    // The designer list for this combo runs pH1, mV1, ION1 and ends with an empty
                    // entry. This list puts ION before mV and has no empty entry, so item
                    // positions differ from those the control started with.
                    Combo_STD_ModeSelection.Items.AddRange(new object[]{"pH1","ION1", "mV1","pH2","ION2", "mV2", "DO","BOD","OUR","SOUR",
                	                                                        "COND", "RES", "SAL", "TDS"});
                }
                else if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                {
                    string[] sprts = GlobalData.MeterInfo.MeterModel.ToUpper().Split('/');

                    for (int i = 0; i < sprts.Length; i++)
                    {
                        int idx = sprts[i].IndexOf("PH");
                        if (idx >= 0)
                        {
                            Combo_STD_ModeSelection.Items.Add("pH1");
                            continue;
                        }
                        idx = sprts[i].IndexOf("MV");
                        if (idx >= 0)
                        {
                            Combo_STD_ModeSelection.Items.Add("mV1");
                            continue;
                        }
                        idx = sprts[i].IndexOf("ION");
                        if (idx >= 0)
                        {
                            Combo_STD_ModeSelection.Items.Add("ION1");
                            continue;
                        }
                        idx = sprts[i].IndexOf("CONDUCTIVITY");
                        if (idx >= 0)
                        {
                            Combo_STD_ModeSelection.Items.Add("COND");
                            Combo_STD_ModeSelection.Items.Add("RES");
                            Combo_STD_ModeSelection.Items.Add("SAL");
                            Combo_STD_ModeSelection.Items.Add("TDS");
                            continue;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Immutable pair of a channel (1 to 4, 0 for none) and a parameter code, passed from
        /// DataHandler to the screen.
        /// </summary>
        public class DataReceivedEventArgs : EventArgs
        {
            /// <summary>
            /// Channel numbers carried by the event. The calibration case in DataHandler.Callback
            /// writes the literals 1 to 4 rather than these constants, so the two sets must keep
            /// the same values.
            /// </summary>
            public const int NONE = 0;
            public const int CH1 = 1;
            public const int CH2 = 2;
            public const int CH3 = 3;
            public const int CH4 = 4;

            /// <summary>
            /// Parameter codes. The values run COND 8, RES 9, TDS 10, SAL 11, so the declaration
            /// order does not follow the numbers. CALDATA is not a measurement type; it sends the
            /// event into the calibration branch.
            /// </summary>
            public const int PH = 1;
            public const int MV = 2;
            public const int ION = 3;
            public const int DO = 4;
            public const int BOD = 5;
            public const int OUR = 6;
            public const int SOUR = 7;
            public const int COND = 8;
            public const int SAL = 11;
            public const int TDS = 10;
            public const int RES = 9;
            public const int CALDATA = 13; // custom number that signifies calibration data is ready to display

            private int channel;
            private int parameter;

            /// <summary>
            /// There is no range check. Any pair of integers is accepted, and a value the
            /// dispatcher does not know matches none of its tests, so nothing is shown.
            /// </summary>
            public DataReceivedEventArgs(int ch, int par)
            {
                this.channel = ch;
                this.parameter = par;
            }

            public int Channel
            {
                get { return channel; }
            }

            public int Parameter
            {
                get { return parameter; }
            }
        } // end of dataReceivedEventArgs

        /// <summary>
        /// Receives meter responses for every log type and for calibration records. It stores each
        /// record in the matching field of the parent, then raises the parent's OnlineDataReceived
        /// with a channel and parameter code. Each field holds only the most recent record of its
        /// type.
        /// </summary>
        public class DataHandler : ISubscriber
        {
            /// <summary>
            /// As a nested class, DataHandler may assign the parent's private record fields
            /// directly. That is how Callback hands each record to the parent.
            /// </summary>
            private NorritroUCReport myParent;
            /// <summary>
            /// Subscription happens inside this constructor. The parent builds this object and then
            /// attaches DataManager_OnlineDataReceived in its next statement, so the two steps must
            /// stay together in the parent's constructor.
            /// </summary>
            public DataHandler(NorritroUCReport parent)
            {
                myParent = parent;
                // Every id subscribed here needs a case in Callback. An id without one reaches the
                // switch and is dropped.
                base.SubscribeFor((int)JCGlobals.LibResponse.LOG_CAL_DATA_RESPONSE);

                // Channel 1 log types: pH, mV and ION.
                base.SubscribeFor((int)JCGlobals.LibResponse.pH1_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.mV1_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.ION1_LOG_DATA_RESPONSE);

                // Channel 2 uses the same three response types as channel 1. Only the response id
                // tells the channels apart.
                base.SubscribeFor((int)JCGlobals.LibResponse.pH2_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.mV2_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.ION2_LOG_DATA_RESPONSE);

                // Channel 3 log types, all routed to the DO-style nine-column rows.
                base.SubscribeFor((int)JCGlobals.LibResponse.DO_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.BOD_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.OUR_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.SOUR_LOG_DATA_RESPONSE);

                // Channel 4 log types, all routed to the conductivity-style ten-column rows.
                base.SubscribeFor((int)JCGlobals.LibResponse.COND_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.RES_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.TDS_LOG_DATA_RESPONSE);
                base.SubscribeFor((int)JCGlobals.LibResponse.SAL_LOG_DATA_RESPONSE);
            }

            /// <summary>
            /// Runs on whatever thread the library delivers responses on. Each case stores a record
            /// and raises the event synchronously. Because the AddListData and AddCalData methods
            /// use Invoke, this call does not return until the row has been added on the UI thread.
            /// </summary>
            public override void Callback(int respId, IResponseData responseData)
            {
                // Each case casts responseData to the type paired with its id. A mismatched object
                // throws InvalidCastException out of Callback before the parent field changes.
                switch (respId)
                {
                    case (int)JCGlobals.LibResponse.LOG_CAL_DATA_RESPONSE:
                        CalResponseData responseFromMSR860Data = (CalResponseData)responseData;
                        // Stored before the event is raised, because the calibration branch of
                        // DataManager_OnlineDataReceived reads this field and the event carries no
                        // record.
                        myParent.calData = responseFromMSR860Data;
                        // Stays 0 (NONE) when m_channel matches none of the four meter channels.
                        // The calibration branch does not read this value; it routes by g_nChannel.
                        int channeltoReport = 0;

                        // The meter's channel values are translated into this class's 1 to 4
                        // numbering, so the event uses one numbering whatever encoding the library
                        // uses.
                        if (responseFromMSR860Data.m_channel == (int)JCGlobals.MeterChannel.CHANNEL_1)
                        {
                            channeltoReport = 1;
                        }

                        if (responseFromMSR860Data.m_channel == (int)JCGlobals.MeterChannel.CHANNEL_2)
                        {
                            channeltoReport = 2;
                        }

                        if (responseFromMSR860Data.m_channel == (int)JCGlobals.MeterChannel.CHANNEL_3)
                        {
                            channeltoReport = 3;
                        }

                        if (responseFromMSR860Data.m_channel == (int)JCGlobals.MeterChannel.CHANNEL_4)
                        {
                            channeltoReport = 4;
                        }

                        myParent.OnlineDataReceived(new DataReceivedEventArgs(channeltoReport, DataReceivedEventArgs.CALDATA));
                        break;

                    case (int)JCGlobals.LibResponse.pH1_LOG_DATA_RESPONSE:
                        pHLogResponseData pHresponseData = (pHLogResponseData)responseData;
                        // Each record field is assigned before the event is raised, because the
                        // AddListData methods read the field, not the event arguments.
                        myParent.pHDataCh1 = pHresponseData.m_pHMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH1, DataReceivedEventArgs.PH));
                        break;

                    case (int)JCGlobals.LibResponse.mV1_LOG_DATA_RESPONSE:
                        mVLogResponseData mVresponseData = (mVLogResponseData)responseData;
                        myParent.mVDataCh1 = mVresponseData.m_mVMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH1, DataReceivedEventArgs.MV));
                        break;

                    case (int)JCGlobals.LibResponse.ION1_LOG_DATA_RESPONSE:
                        IonLogResponseData ionresponseData = (IonLogResponseData)responseData;
                        myParent.ionDataCh1 = ionresponseData.m_IonMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH1, DataReceivedEventArgs.ION));
                        break;


                    // The pH response type is shared by both channels. The response id alone
                    // decides that this record goes into pHDataCh2 and that the event names
                    // channel 2.
                    case (int)JCGlobals.LibResponse.pH2_LOG_DATA_RESPONSE:
                        pHLogResponseData pHresponseData1 = (pHLogResponseData)responseData;
                        myParent.pHDataCh2 = pHresponseData1.m_pHMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH2, DataReceivedEventArgs.PH));
                        break;

                    case (int)JCGlobals.LibResponse.mV2_LOG_DATA_RESPONSE:
                        mVLogResponseData mVresponseData1 = (mVLogResponseData)responseData;
                        myParent.mVDataCh2 = mVresponseData1.m_mVMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH2, DataReceivedEventArgs.MV));
                        break;

                    case (int)JCGlobals.LibResponse.ION2_LOG_DATA_RESPONSE:
                        IonLogResponseData ionresponseData1 = (IonLogResponseData)responseData;
                        myParent.ionDataCh2 = ionresponseData1.m_IonMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH2, DataReceivedEventArgs.ION));
                        break;

                    case (int)JCGlobals.LibResponse.DO_LOG_DATA_RESPONSE:
                        DOLogResponseData DOresponseData = (DOLogResponseData)responseData;
                        myParent.doDataCh3 = DOresponseData.m_DOMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH3, DataReceivedEventArgs.DO));
                        break;

                    case (int)JCGlobals.LibResponse.BOD_LOG_DATA_RESPONSE:
                        BODLogResponseData BODresponseData = (BODLogResponseData)responseData;
                        myParent.bodDataCh3 = BODresponseData.m_BODMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH3, DataReceivedEventArgs.BOD));
                        break;

                    case (int)JCGlobals.LibResponse.OUR_LOG_DATA_RESPONSE:
                        OURLogResponseData OURresponseData = (OURLogResponseData)responseData;
                        myParent.ourDataCh3 = OURresponseData.m_OURMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH3, DataReceivedEventArgs.OUR));
                        break;

                    case (int)JCGlobals.LibResponse.SOUR_LOG_DATA_RESPONSE:
                        SOURLogResponseData SOURresponseData = (SOURLogResponseData)responseData;
                        myParent.sourDataCh3 = SOURresponseData.m_SOURMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH3, DataReceivedEventArgs.SOUR));
                        break;

                    // From here on the parameter code follows the record type, so a COND record
                    // carries code 8 and a TDS record carries code 10.
                    case (int)JCGlobals.LibResponse.COND_LOG_DATA_RESPONSE:
                        CondLogResponseData COndresponseData = (CondLogResponseData)responseData;
                        myParent.condDataCh4 = COndresponseData.m_CondMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH4, DataReceivedEventArgs.COND));
                        break;

                    case (int)JCGlobals.LibResponse.RES_LOG_DATA_RESPONSE:
                        ResistLogResponseData RESresponseData = (ResistLogResponseData)responseData;
                        myParent.resDataCh4 = RESresponseData.m_ResistMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH4, DataReceivedEventArgs.RES));
                        break;

                    case (int)JCGlobals.LibResponse.TDS_LOG_DATA_RESPONSE:
                        TDSLogResponseData TDSresponseData = (TDSLogResponseData)responseData;
                        myParent.tdsDataCh4 = TDSresponseData.m_TdsMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH4, DataReceivedEventArgs.TDS));
                        break;

                    case (int)JCGlobals.LibResponse.SAL_LOG_DATA_RESPONSE:
                        SalLogResponseData SALresponseData = (SalLogResponseData)responseData;
                        myParent.salDataCh4 = SALresponseData.m_SalMeasData;
                        myParent.OnlineDataReceived(new DataReceivedEventArgs(DataReceivedEventArgs.CH4, DataReceivedEventArgs.SAL));
                        break;
                }
            }
        }

        /// <summary>
        /// Handlers receive only the codes and read the record itself from the parent's fields.
        /// </summary>
        public delegate void DataReceivedEventHandler(NorritroUCReport.DataReceivedEventArgs e);
        /// <summary>
        /// Assigned only in the constructor. The field keeps a reference to the subscriber for as
        /// long as this control exists.
        /// </summary>
        private DataHandler dataHandler;
        /// <summary>
        /// Raised directly from DataHandler.Callback on whatever thread delivers responses.
        /// Handlers that touch controls must marshal to the UI thread, as the AddListData methods
        /// do with Invoke.
        /// </summary>
        public event DataReceivedEventHandler OnlineDataReceived;

        /// <summary>
        /// Routes one received record to the method that appends it. GlobalData.MeterInfo must be
        /// set, because most branches read the meter model.
        /// </summary>
        private void DataManager_OnlineDataReceived(NorritroUCReport.DataReceivedEventArgs data)
        {
            // The calibration branch. It ignores data.Channel and the channel inside the record.
            // It picks the layout from g_nChannel and g_nMode, which Button_STD_Apply_Click sets
            // before it sends the request. It reads the record from calData, which
            // DataHandler.Callback stores before raising the event.
            if (data.Parameter == DataReceivedEventArgs.CALDATA)
            {
                // On the Siuxon_870 model only channels 1 and 4 produce rows. Channel 1 picks the
                // pH, mV or ION layout from g_nMode (1, 2, 3), channel 4 always uses the
                // conductivity layout, and channels 2 and 3 return with nothing shown. Other
                // models use one layout per channel, with pH/ION serving channels 1 and 2. A
                // g_nChannel of 0 matches no case, so nothing is added.
                switch (g_nChannel)
                {
                    case 1:
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            // A g_nMode outside 1 to 3 matches no case here, so nothing is shown.
                            // After a channel 1 request it holds 1, 2 or 3, for pH, mV or ION.
                            switch (g_nMode)
                            {
                                case 1:
                                    AddCalData_pH_AB(calData);
                                    break;
                                case 2:
                                    AddCalData_mV_AB(calData);
                                    break;
                                case 3:
                                    AddCalData_ION_AB(calData);
                                    break;
                            }

                        }
                        else
                        {
                            // g_nMode is not read on this path, so pH, mV and ION replies on
                            // channel 1 all use the nine-cell pH/ION rows.
                            AddCalData_pH_ION(calData);
                        }
                        break;

                    case 2:
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            // Returning here has the same effect as the break, because the
                            // statement after the switch is itself a return.
                            return;
                        }
                        AddCalData_pH_ION(calData);
                        break;

                    case 3:
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            return;
                        }
                        AddCalData_DO(calData);
                        break;

                    case 4:
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            AddCalData_COND_AB(calData);
                            return;
                        }
                        AddCalData_COND(calData);
                        break;
                }
                // Keeps calibration events out of the log branches below. Code 13 matches none of
                // their parameter tests, so they would add nothing, but the channel 2 and 3
                // branches would still query the meter model.
                return;
            }
            // Log branch. The channel and parameter come from the record type in
            // DataHandler.Callback, not from the mode the user asked for. A channel of 0 or above
            // 4 matches no branch.
            if (data.Channel == NorritroUCReport.DataReceivedEventArgs.CH1)
            {
                // The parameter tests are separate ifs. Because the codes differ, at most one of
                // them matches each event.
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.PH)
                {
                    this.AddListData_pH_Ch1();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.MV)
                {
                    this.AddListData_mV_CH1();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.ION)
                {
                    AddListData_ION_CH1();
                }
            }
            else if (data.Channel == NorritroUCReport.DataReceivedEventArgs.CH2)
            {
                // On the Siuxon_870 model, channel 2 and channel 3 records are dropped.
                // Load_Combo_Report_ModeSelection offers no channel 2 or 3 modes for this model.
                if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                {
                    return;
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.PH)
                {
                    this.AddListData_pH_CH2();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.MV)
                {
                    this.AddListData_mV_CH2();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.ION)
                {
                    AddListData_ION_CH2();
                }
            }
            else if (data.Channel == NorritroUCReport.DataReceivedEventArgs.CH3)
            {
                if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                {
                    return;
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.DO)
                {
                    this.AddListData_DO_CH3();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.BOD)
                {
                    this.AddListData_BOD_CH3();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.OUR)
                {
                    this.AddListData_OUR_CH3();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.SOUR)
                {
                    AddListData_SOUR_CH3();
                }
            }
            else if (data.Channel == NorritroUCReport.DataReceivedEventArgs.CH4)
            {
                // On the Siuxon_870 model, channel 4 records go to the same four methods as on
                // other models, and the method then returns.
                if(GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                {
                    if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.COND)
                    {
                        this.AddListData_Cond_CH4();
                    }
                    if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.RES)
                    {
                        this.AddListData_Res_CH4();
                    }
                    if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.SAL)
                    {
                        this.AddListData_Sal_CH4();
                    }
                    if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.TDS)
                    {
                        AddListData_TDS_CH4();
                    }
                    return;
                }
                // Other models reach the same four methods here. The Siuxon_870 block above does
                // the same work and returns before this point.
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.COND)
                {
                    this.AddListData_Cond_CH4();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.RES)
                {
                    this.AddListData_Res_CH4();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.SAL)
                {
                    this.AddListData_Sal_CH4();
                }
                if (data.Parameter == NorritroUCReport.DataReceivedEventArgs.TDS)
                {
                    AddListData_TDS_CH4();
                }
            }
        }
        #region "Initialisation..............
        public NorritroUCReport()
        {
            // Must run first: it creates every designer control that the following statements use.
            InitializeComponent();

            // Setting the index raises SelectedIndexChanged, so both column-layout handlers run
            // here on the designer's first item. The standardisation handler returns at once when
            // no meter is connected.
            Combo_STD_ModeSelection.SelectedIndex = 0;
            // At this point the combo still holds the designer's items, so index 0 is "pH1" and
            // the handler builds the pH log columns before any meter-specific list is loaded.
            Combo_Report_ModeSelection.SelectedIndex = 0;

            // The graph control is created in code, not in the designer, and InitializeGraph adds
            // it to Report_Graph_Panel.
            Graph_Display = new SyviLio.PlotterDisplayEx();

            // Sets colours, docking and size, then adds the control to Report_Graph_Panel, so it
            // must follow the creation above.
            InitializeGraph();

            // Set after InitializeGraph on the same control. SmoothingMode.None is the GDI+ mode
            // without anti-aliasing.
            this.Graph_Display.Smoothing = System.Drawing.Drawing2D.SmoothingMode.None;

            // CalcDataGraphs needs Graph_Display to exist and to have been set up by
            // InitializeGraph first.
            this.CalcDataGraphs();
            // Repaints with the placeholder source that CalcDataGraphs has just built.
            Graph_Display.Refresh();

            // The handler subscribes to meter responses when created. The next line connects
            // OnlineDataReceived to the dispatcher that fills the lists.
            this.dataHandler = new DataHandler(this);
            this.OnlineDataReceived += this.DataManager_OnlineDataReceived;
        }
        #region "Initialization of Graph variables"
        /// <summary>
        /// These fields choose which branch of CalcDataGraphs and ApplyColorSchema runs. As set,
        /// one source is drawn with the vertically aligned layout and the gray scheme.
        /// </summary>
        int NumGraphs = 1;
        /// <summary>
        /// Must equal one of the case labels in CalcDataGraphs exactly. With any other text the
        /// sources are still added, but get no length, layout, Y range or label handler.
        /// </summary>
        string CurExample = "VERTICAL_ALIGNED";
        /// <summary>
        /// Must equal one of the case labels in ApplyColorSchema exactly; any other text leaves the
        /// colours InitializeGraph set. Each scheme indexes DataSources 0 to NumGraphs minus 1, so
        /// the source list must hold at least NumGraphs entries whenever a scheme runs.
        /// </summary>
        string CurColorSchema = "GRAY";

        /// <summary>
        /// Configures the graph control once; it is called only from the constructor, right after
        /// the control is created.
        /// </summary>
        private void InitializeGraph()
        {
            // With Dock set to Fill, the parent panel sizes this control, so the Location and Size
            // set below only hold until layout runs.
            Graph_Display.BackColor = System.Drawing.Color.White;

            Graph_Display.BackgroundColorBot = System.Drawing.Color.FromArgb(0, 0, 64);

            Graph_Display.BackgroundColorTop = System.Drawing.Color.Navy;

            Graph_Display.BackgroundImageLayout = ImageLayout.Stretch;

            Graph_Display.DashedGridColor = System.Drawing.Color.Blue;

            Graph_Display.Dock = System.Windows.Forms.DockStyle.Fill;

            Graph_Display.DoubleBuffering = true;

            Graph_Display.Location = new System.Drawing.Point(0, 24);

            Graph_Display.Name = "Graph_Display";

            Graph_Display.PlaySpeed = 0.5F;

            Graph_Display.Size = new System.Drawing.Size(620, 472);

            Graph_Display.SolidGridColor = System.Drawing.Color.Blue;

            Graph_Display.TabIndex = 1;

            // Report_Graph_Panel has a top padding of 30 in the designer. The docked graph
            // therefore fills the area under the Select Data to Plot button, whose bottom edge is
            // at 27, instead of covering it.
            Report_Graph_Panel.Controls.Add(Graph_Display);
        }

        /// <summary>
        /// With AutoScaleX off, x is divided by 200 and truncated before the quote mark is
        /// appended. Sample 1000 shows as 5", and sample 399 as 1". With AutoScaleX on, the raw x
        /// is shown truncated to an integer.
        /// </summary>
        private string RenderXLabel(DataSource s, int idx)
        {
             int val;
            if (s.AutoScaleX)
            {
                // The cast truncates toward zero, so x = 12.9 shows as 12 and x = -12.9 as -12.
                val = (int)s.Samples[idx].x;
                return val.ToString();
            }
            else
            {
                // The division is done in float before truncation. Sample 5799 gives 28.995, which
                // shows as 28".
                val = (int)(s.Samples[idx].x / 200.0f);
                return val + "\"";
            }
        }

        /// <summary>
        /// One decimal place in the current culture's number format, so 123.456 shows as 123.5.
        /// </summary>
        private string RenderYLabel(DataSource s, float value)
        {

            return String.Format("{0:0.0}", value);
        }

        /// <summary>
        /// Clearing the sources first means repeated calls replace the plot rather than stacking
        /// extra sources. Each new source gets the X label handler attached once.
        /// </summary>
        protected void CalcDataGraphs()
        {
            // Paired with ResumeLayout near the end of the method, so the control does not lay
            // itself out again while the sources and panel layout are changing.
            this.SuspendLayout();
            Graph_Display.DataSources.Clear();

            // Initial X window of 0 to 400 for every layout. Button_Graph_Apply_Click replaces it
            // with the loaded length when data is plotted.
            Graph_Display.SetDisplayRangeX(0, 400);

            for (int i = 0; i < NumGraphs; i++)
            {
                // The list was just cleared, so the source added here sits at index i, which the
                // following lines rely on.
                Graph_Display.DataSources.Add(new DataSource());
                // Placeholder name, kept until a saved list is plotted through
                // Button_Graph_Apply_Click.
                Graph_Display.DataSources[i].Name = "Load data to plot graph";
                Graph_Display.DataSources[i].OnRenderXAxisLabel += RenderXLabel;

                // Only the branch named by CurExample runs, setting the panel layout, sample
                // count, Y range and fill. Only ANIMATED_AUTO turns AutoScaleX on, which changes
                // how RenderXLabel formats the axis.
                switch (CurExample)
                {
                    // Each case also writes this control's Text property with a description of the
                    // layout.
                    case "NORMAL":
                        {
                            this.Text = "Normal Graph";

                            // Length is set before the fill function runs, because each fill
                            // function loops up to src.Length when it writes the samples.
                            Graph_Display.DataSources[i].Length = 5800;

                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.NORMAL;

                            Graph_Display.DataSources[i].AutoScaleY = false;
                            // With a -300 to 300 range and grid lines every 100, the axis is split
                            // into six equal intervals.
                            Graph_Display.DataSources[i].SetDisplayRangeY(-300, 300);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);

                            // Assigned with = rather than +=, so it replaces any Y label handler
                            // the source already had.
                            Graph_Display.DataSources[i].OnRenderYAxisLabel = RenderYLabel;

                            CalcSinusFunction_0(Graph_Display.DataSources[i], i);
                        } break;

                    case "NORMAL_AUTO":
                        {
                            this.Text = "Normal Graph Autoscaled";

                            Graph_Display.DataSources[i].Length = 5800;

                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.NORMAL;

                            Graph_Display.DataSources[i].AutoScaleY = true;
                            Graph_Display.DataSources[i].SetDisplayRangeY(-300, 300);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);

                            Graph_Display.DataSources[i].OnRenderYAxisLabel = RenderYLabel;

                            CalcSinusFunction_0(Graph_Display.DataSources[i], i);
                        } break;

                    case "STACKED":
                        {
                            this.Text = "Stacked Graph";

                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.STACKED;

                            Graph_Display.DataSources[i].Length = 5800;

                            Graph_Display.DataSources[i].AutoScaleY = false;
                            Graph_Display.DataSources[i].SetDisplayRangeY(-250, 250);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);

                            // This case sets no Y label handler itself; CalcSinusFunction_1
                            // assigns RenderYLabel.
                            CalcSinusFunction_1(Graph_Display.DataSources[i], i);
                        } break;

                    case "VERTICAL_ALIGNED":
                        {
                            this.Text = "Vertical aligned Graph";

                            // This is the branch taken with CurExample as declared, giving one
                            // vertically aligned panel.
                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.VERTICALLY_ALIGNED;

                            Graph_Display.DataSources[i].Length = 5800;

                            Graph_Display.DataSources[i].AutoScaleY = false;
                            // Zero is the midpoint of this -300 to 300 range, so the flat line
                            // from CalcSinusFunction_2 sits in the middle of it.
                            Graph_Display.DataSources[i].SetDisplayRangeY(-300, 300);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);

                            CalcSinusFunction_2(Graph_Display.DataSources[i], i);
                        } break;

                    case "VERTICAL_ALIGNED_AUTO":
                        {
                            this.Text = "Vertical aligned Graph autoscaled";

                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.VERTICALLY_ALIGNED;

                            Graph_Display.DataSources[i].Length = 5800;

                            Graph_Display.DataSources[i].AutoScaleY = true;
                            Graph_Display.DataSources[i].SetDisplayRangeY(-300, 300);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);

                            CalcSinusFunction_2(Graph_Display.DataSources[i], i);
                        } break;

                    case "TILED_VERTICAL":
                        {
                            this.Text = "Tiled Graphs (vertical prefered)";

                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.TILED_AUTO;

                            Graph_Display.DataSources[i].Length = 5800;

                            Graph_Display.DataSources[i].AutoScaleY = false;
                            // The tiled layouts use -300 to 600, so zero lies one third of the way
                            // up that range.
                            Graph_Display.DataSources[i].SetDisplayRangeY(-300, 600);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);

                            CalcSinusFunction_2(Graph_Display.DataSources[i], i);
                        } break;

                    case "TILED_VERTICAL_AUTO":
                        {
                            this.Text = "Tiled Graphs (vertical prefered) autoscaled";

                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.TILED_AUTO;

                            Graph_Display.DataSources[i].Length = 5800;

                            Graph_Display.DataSources[i].AutoScaleY = true;
                            Graph_Display.DataSources[i].SetDisplayRangeY(-300, 600);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);

                            CalcSinusFunction_2(Graph_Display.DataSources[i], i);
                        } break;

                    case "TILED_HORIZONTAL":
                        {
                            this.Text = "Tiled Graphs (horizontal prefered)";

                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.TILED_HORIZONTAL_AUTO;

                            Graph_Display.DataSources[i].Length = 5800;

                            Graph_Display.DataSources[i].AutoScaleY = false;
                            Graph_Display.DataSources[i].SetDisplayRangeY(-300, 600);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);

                            CalcSinusFunction_2(Graph_Display.DataSources[i], i);
                        } break;

                    case "TILED_HORIZONTAL_AUTO":
                        {
                            this.Text = "Tiled Graphs (horizontal prefered) autoscaled";

                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.TILED_HORIZONTAL_AUTO;

                            Graph_Display.DataSources[i].Length = 5800;

                            Graph_Display.DataSources[i].AutoScaleY = true;
                            Graph_Display.DataSources[i].SetDisplayRangeY(-300, 600);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);

                            CalcSinusFunction_2(Graph_Display.DataSources[i], i);
                        } break;

                    case "ANIMATED_AUTO":
                        {
                            this.Text = "Animated graphs fixed x range";

                            Graph_Display.PanelLayout = PlotterGraphPaneEx.LayoutMode.TILED_HORIZONTAL_AUTO;

                            // Only 402 samples here, against 5800 in the other layouts, and the
                            // fill is the sine function rather than a flat line.
                            Graph_Display.DataSources[i].Length = 402;

                            Graph_Display.DataSources[i].AutoScaleY = false;
                            Graph_Display.DataSources[i].AutoScaleX = true;
                            Graph_Display.DataSources[i].SetDisplayRangeY(-300, 500);
                            Graph_Display.DataSources[i].SetGridDistanceY(100);
                            Graph_Display.DataSources[i].XAutoScaleOffset = 50;

                            // With time 0, the first sample of source 0 starts at y = 200.
                            CalcSinusFunction_3(Graph_Display.DataSources[i], i, 0.0f);
                            Graph_Display.DataSources[i].OnRenderYAxisLabel = RenderYLabel;

                        } break;
                }
            }


            // Colours are applied after the sources exist, because the scheme writes a colour into
            // each of the NumGraphs sources.
            this.ApplyColorSchema();

            // Ends the layout suspension begun at the top of the method.
            this.ResumeLayout();
            Graph_Display.Refresh();
        }

        /// <summary>
        /// The first three fill functions all write x = index and y = 0, so the plot shows a flat
        /// line at zero.
        /// </summary>
        protected void CalcSinusFunction_0(DataSource src, int idx)
        {
            for (int i = 0; i < src.Length; i++)
            {
                // x equals the sample index. With AutoScaleX off, RenderXLabel shows the last of
                // 5800 samples, index 5799, as 28".
                src.Samples[i].x = i;
                src.Samples[i].y = 0;
            }
        }

        protected void CalcSinusFunction_1(DataSource src, int idx)
        {
            for (int i = 0; i < src.Length; i++)
            {
                src.Samples[i].x = i;
                src.Samples[i].y = 0;
            }

            // Unlike CalcSinusFunction_0, this one installs the Y label handler itself, which is
            // why the STACKED case does not.
            src.OnRenderYAxisLabel = RenderYLabel;
        }

        protected void CalcSinusFunction_2(DataSource src, int idx)
        {
            for (int i = 0; i < src.Length; i++)
            {
                src.Samples[i].x = i;
                src.Samples[i].y = 0;
            }
            // Same as CalcSinusFunction_1. It serves every vertical and tiled layout.
            src.OnRenderYAxisLabel = RenderYLabel;
        }

        /// <summary>
        /// For source idx and start time, y = 200 + 200·sin((idx+1)(time + 100i)/8000) +
        /// 40·sin((idx+1)(time + 200i)/2000). At idx 0, time 0 and i 0 this gives 200. Values stay
        /// between -40 and 440, inside the -300 to 500 range that ANIMATED_AUTO sets.
        /// </summary>
        protected void CalcSinusFunction_3(DataSource ds, int idx, float time)
        {
            cPoint[] pnts = ds.Samples;
            for (int i = 0; i < pnts.Length; i++)
            {
                pnts[i].x = i;
                // For idx 0, time 0 and i 1 this gives 200 + 200·sin(0.0125) + 40·sin(0.1), about
                // 200 + 2.5 + 4.0 = 206.5. A larger idx raises both frequencies.
                pnts[i].y = 200.0f + (float)(200.0 * Math.Sin((idx + 1) * (time + i * 100) / 8000.0)) + (float)(40.0 * Math.Sin((idx + 1) * (time + i * 200) / 2000.0));
            }
        }

        /// <summary>
        /// Each scheme has seven line colours used in turn by graph index (i % 7), so an eighth
        /// graph reuses the first colour. The schemes also set the background and grid colours,
        /// replacing those given in InitializeGraph.
        /// </summary>
        private void ApplyColorSchema()
        {
            // Only the case named by CurColorSchema runs; as declared, that is GRAY.
            switch (CurColorSchema)
            {
                case "DARK_GREEN":
                    {
                        // All seven entries are the same green, so every graph in this scheme
                        // shares one colour.
                        Color[] clrtab = {
                                    Color.FromArgb(0,255,0),
                                    Color.FromArgb(0,255,0),
                                    Color.FromArgb(0,255,0),
                                    Color.FromArgb(0,255,0),
                                    Color.FromArgb(0,255,0),
                                    Color.FromArgb(0,255,0),
                                    Color.FromArgb(0,255,0),
		                        };

                        for (int i = 0; i < NumGraphs; i++)
                        {
                            this.Graph_Display.DataSources[i].GraphColor = clrtab[i % 7];
                        }
                        this.Graph_Display.BackgroundColorTop = Color.FromArgb(0, 64, 0);
                        this.Graph_Display.BackgroundColorBot = Color.FromArgb(0, 64, 0);
                        this.Graph_Display.SolidGridColor = Color.FromArgb(0, 128, 0);
                        this.Graph_Display.DashedGridColor = Color.FromArgb(0, 128, 0);
                    }
                    break;

                case "WHITE":
                    {
                        Color[] clrtab = {
                                    Color.DarkRed,
                                    Color.DarkSlateGray,
                                    Color.DarkCyan,
                                    Color.DarkGreen,
                                    Color.DarkBlue,
                                    Color.DarkMagenta,
                                    Color.DeepPink,
		                        };

                        for (int i = 0; i < NumGraphs; i++)
                        {
                            this.Graph_Display.DataSources[i].GraphColor = clrtab[i % 7];
                        }
                        this.Graph_Display.BackgroundColorTop = Color.White;
                        this.Graph_Display.BackgroundColorBot = Color.White;
                        this.Graph_Display.SolidGridColor = Color.LightGray;
                        this.Graph_Display.DashedGridColor = Color.LightGray;
                    } break;

                case "BLUE":
                    {
                        Color[] clrtab = {
                                    Color.Red,
                                    Color.Orange,
                                    Color.Yellow,
                                    Color.LightGreen,
                                    Color.Blue,
                                    Color.DarkSalmon,
                                    Color.LightPink,
		                        };

                        for (int i = 0; i < NumGraphs; i++)
                        {
                            this.Graph_Display.DataSources[i].GraphColor = clrtab[i % 7];
                        }
                        this.Graph_Display.BackgroundColorTop = Color.Navy;
                        this.Graph_Display.BackgroundColorBot = Color.FromArgb(0, 0, 64);
                        this.Graph_Display.SolidGridColor = Color.Blue;
                        this.Graph_Display.DashedGridColor = Color.Blue;
                    } break;


                // The scheme used as declared: a white-to-light-gray background, a light gray
                // grid, and DarkRed for the first graph.
                case "GRAY":
                    {
                        Color[] clrtab = {
                                    Color.DarkRed,
                                    Color.DarkSlateGray,
                                    Color.DarkCyan,
                                    Color.DarkGreen,
                                    Color.DarkBlue,
                                    Color.DarkMagenta,
                                    Color.DeepPink,
		                        };

                        for (int i = 0; i < NumGraphs; i++)
                        {
                            this.Graph_Display.DataSources[i].GraphColor = clrtab[i % 7];
                        }
                        this.Graph_Display.BackgroundColorTop = Color.White;
                        this.Graph_Display.BackgroundColorBot = Color.LightGray;
                        this.Graph_Display.SolidGridColor = Color.LightGray;
                        this.Graph_Display.DashedGridColor = Color.LightGray;
                    } break;

                case "RED":
                    {
                        // Entries 0 and 2 are both DarkCyan, so the first and third graphs share a
                        // colour in this scheme.
                        Color[] clrtab = {
                                    Color.DarkCyan,
                                    Color.Yellow,
                                    Color.DarkCyan,
                                    Color.DarkGreen,
                                    Color.DarkBlue,
                                    Color.DarkMagenta,
                                    Color.DeepPink,
		                        };

                        for (int i = 0; i < NumGraphs; i++)
                        {
                            this.Graph_Display.DataSources[i].GraphColor = clrtab[i % 7];
                        }
                        this.Graph_Display.BackgroundColorTop = Color.DarkRed;
                        this.Graph_Display.BackgroundColorBot = Color.Black;
                        this.Graph_Display.SolidGridColor = Color.Red;
                        this.Graph_Display.DashedGridColor = Color.Red;
                    } break;

                case "LIGHT_BLUE":
                    {
                        Color[] clrtab = {
                                    Color.DarkRed,
                                    Color.DarkSlateGray,
                                    Color.DarkCyan,
                                    Color.DarkGreen,
                                    Color.DarkBlue,
                                    Color.DarkMagenta,
                                    Color.DeepPink,
		                        };

                        for (int i = 0; i < NumGraphs; i++)
                        {
                            this.Graph_Display.DataSources[i].GraphColor = clrtab[i % 7];
                        }
                        this.Graph_Display.BackgroundColorTop = Color.White;
                        this.Graph_Display.BackgroundColorBot = Color.FromArgb(183, 183, 255);
                        this.Graph_Display.SolidGridColor = Color.Blue;
                        this.Graph_Display.DashedGridColor = Color.Blue;
                    } break;

                case "BLACK":
                    {
                        Color[] clrtab = {
                                    Color.FromArgb(255,0,0),
                                    Color.FromArgb(0,255,0),
                                    Color.FromArgb(255,255,0),
                                    Color.FromArgb(64,64,255),
                                    Color.FromArgb(0,255,255),
                                    Color.FromArgb(255,0,255),
                                    Color.FromArgb(255,128,0)
		                        };

                        for (int i = 0; i < NumGraphs; i++)
                        {
                            this.Graph_Display.DataSources[i].GraphColor = clrtab[i % 7];
                        }
                        this.Graph_Display.BackgroundColorTop = Color.Black;
                        this.Graph_Display.BackgroundColorBot = Color.Black;
                        this.Graph_Display.SolidGridColor = Color.DarkGray;
                        this.Graph_Display.DashedGridColor = Color.DarkGray;
                    } break;

            }
        }
        #endregion
        #endregion

        #region "Show Report Variables.............

        /// <summary>
        /// Shows only the log panel. Columns are rebuilt only while the list has no rows, so
        /// returning to this panel keeps loaded rows and their columns. A meter other than a
        /// Siuxon_860 or Siuxon_870 gets the same message as no meter.
        /// </summary>
        public void ShowLogReport()
        {
            // Panels are switched before the meter check, so this panel appears even when the
            // method returns early.
            Report_LogData_Panel.Dock = DockStyle.Fill;
            Report_LogData_Panel.Visible = true;
            Report_Caldata_Panel.Visible = false;
            Report_Graph_Panel.Visible = false;
            Report_OnlineSaved_Panel.Visible = false;
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("No meter is connected to retrieve the records.");
                return;
            }
            else
            {
                if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                {
                    // The columns built here are the pH layout, whatever mode the combo shows.
                    // Selecting a mode afterwards rebuilds them.
                    if (Report_LogListView.Items.Count < 1)
                    {
                        // Clear removes columns as well as rows. The list is empty at this point,
                        // so only the old columns are lost.
                        Report_LogListView.Clear();
                        Report_LogListView.Columns.Add("Reading");
                        Report_LogListView.Columns.Add("Sample ID");
                        Report_LogListView.Columns.Add("Date/Time/Channel");
                        Report_LogListView.Columns.Add("Temperature");
                        Report_LogListView.Columns.Add("mV Measurement");
                        Report_LogListView.Columns.Add("Slope");
                        Report_LogListView.Columns.Add("Last Standardization");
                        Report_LogListView.Columns.Add("Meter Model/Serial No");
                        Report_LogListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                        // On the Siuxon_870 model, the Reading column is then fitted to its
                        // content instead of its header.
                        Report_LogListView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
                    }
                }
                else if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_860)
                {
                    if (Report_LogListView.Items.Count < 1)
                    {
                        Report_LogListView.Clear();
                        Report_LogListView.Columns.Add("Reading");
                        Report_LogListView.Columns.Add("Sample ID");
                        Report_LogListView.Columns.Add("Date/Time/Channel");
                        Report_LogListView.Columns.Add("Temperature");
                        Report_LogListView.Columns.Add("mV Measurement");
                        Report_LogListView.Columns.Add("Slope");
                        Report_LogListView.Columns.Add("Last Standardization");
                        Report_LogListView.Columns.Add("Meter Model/Serial No");
                        Report_LogListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    }
                }
                else
                {
                    // The panel switch above has already happened, so the log panel stays shown
                    // behind this message.
                    MessageBox.Show("No meter is connected to retrieve the records.");
                }
            }
        }
        /// <summary>
        /// Same rule as ShowLogReport, applied to the standardisation list. The Siuxon_860 layout
        /// has a Std# column that the Siuxon_870 layout lacks.
        /// </summary>
        public void ShowCalReport()
        {
            Report_Caldata_Panel.Dock = DockStyle.Fill;
            Report_Caldata_Panel.Visible = true;
            Report_LogData_Panel.Visible = false;
            Report_Graph_Panel.Visible = false;
            Report_OnlineSaved_Panel.Visible = false;
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("No meter is connected to retrieve the records.");
                return;
            }
            else
            {

                if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                {
                    if (Report_CalViewList.Items.Count < 1)
                    {
                        Report_CalViewList.Clear();
                        Report_CalViewList.Columns.Add(" Pt. ");
                        Report_CalViewList.Columns.Add("   pH   ");
                        Report_CalViewList.Columns.Add("   mV   ");
                        Report_CalViewList.Columns.Add("Temperature");
                        Report_CalViewList.Columns.Add("  Slope  ");
                        Report_CalViewList.Columns.Add("Buffer Group");
                        Report_CalViewList.Columns.Add("Last Std. Date Time");
                        Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
                        Report_CalViewList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    }

                }
                else if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_860)
                {
                    if (Report_CalViewList.Items.Count < 1)
                    {
                        Report_CalViewList.Clear();
                        Report_CalViewList.Columns.Add(" Pt. ");
                        Report_CalViewList.Columns.Add("   pH   ");
                        Report_CalViewList.Columns.Add("   mV   ");
                        Report_CalViewList.Columns.Add("Temperature");
                        Report_CalViewList.Columns.Add(" Slope ");
                        Report_CalViewList.Columns.Add("Buffer Group");
                        Report_CalViewList.Columns.Add("  Std#  ");
                        Report_CalViewList.Columns.Add("Last Std. Date Time");
                        Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
                        Report_CalViewList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    }
                }
                else
                {
                    MessageBox.Show("No meter is connected to retrieve the records.");
                }
            }
        }
        /// <summary>
        /// Shows only the graph panel. The sources are not touched, so the last plot remains.
        /// </summary>
        public void ShowGraph()
        {
            Report_Graph_Panel.Dock = DockStyle.Fill;
            Report_Graph_Panel.Visible = true;
            Report_LogData_Panel.Visible = false;
            Report_Caldata_Panel.Visible = false;
            Report_OnlineSaved_Panel.Visible = false;
        }

        /// <summary>
        /// Lists the saved live-session records. Items are cleared first so the list holds only
        /// what FindOnlineSavedFiles puts in it.
        /// </summary>
        public void ShowOnlineSavedData()
        {
            Report_OnlineSaved_Panel.Dock = DockStyle.Fill;
            Report_OnlineSaved_Panel.Visible = true;
            Report_LogData_Panel.Visible = false;
            Report_Caldata_Panel.Visible = false;
            // A new FileManager is created for each call, so nothing is carried over between
            // calls.
            FileManager fileManager = new FileManager();
            LIST_VIEW_ONLINE_SAVED_DATA.Items.Clear();
            // Passed by ref, so the called method receives the field itself and fills the list
            // shown on this panel.
            fileManager.FindOnlineSavedFiles(ref LIST_VIEW_ONLINE_SAVED_DATA);
            LIST_VIEW_ONLINE_SAVED_DATA.Refresh();
            LIST_VIEW_ONLINE_SAVED_DATA.ResumeLayout();

        }
        #endregion

        #region "Log Report releted.........."
        /// <summary>
        /// Clear drops both columns and rows, so changing mode empties the log list. Each column
        /// set must keep the order in which the matching AddListData method adds cells, because
        /// export and save are given this list view as shown.
        /// </summary>
        private void Combo_Report_ModeSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // pH and ION share the eight-column layout. mV has six columns, COND/RES/SAL/TDS have
            // ten, and DO/BOD/OUR/SOUR have nine.
            if (Combo_Report_ModeSelection.SelectedItem.ToString() == "pH1" || Combo_Report_ModeSelection.SelectedItem.ToString() == "pH2")
            {
                Report_LogListView.Clear();

                Report_LogListView.Columns.Add("Reading");
                Report_LogListView.Columns.Add("Sample ID");
                Report_LogListView.Columns.Add("Date/Time/Channel");
                Report_LogListView.Columns.Add("Temperature");
                Report_LogListView.Columns.Add("mV Measurement");
                // Spaces around a header widen its column, because the widths set at the end of
                // this handler follow the header text.
                Report_LogListView.Columns.Add(" Slope ");
                Report_LogListView.Columns.Add("Last Standardization");
                Report_LogListView.Columns.Add("Meter Model/Serial No");
            }
            else if (Combo_Report_ModeSelection.SelectedItem.ToString() == "mV1" || Combo_Report_ModeSelection.SelectedItem.ToString() == "mV2")
            {
                Report_LogListView.Clear();
                Report_LogListView.Columns.Add("Reading");
                Report_LogListView.Columns.Add("Sample ID");
                Report_LogListView.Columns.Add("Date/Time/Channel");
                Report_LogListView.Columns.Add("Temperature");
                // The mV layout has six columns, one per cell that AddListData_mV_CH1 and
                // AddListData_mV_CH2 add. The offset takes the place of the mV and slope cells of
                // the pH row.
                Report_LogListView.Columns.Add("mV Offset");
                Report_LogListView.Columns.Add("Meter Model/Serial No");
            }
            else if (Combo_Report_ModeSelection.SelectedItem.ToString() == "ION1" || Combo_Report_ModeSelection.SelectedItem.ToString() == "ION2")
            {
                Report_LogListView.Clear();
                Report_LogListView.Columns.Add("Reading");
                Report_LogListView.Columns.Add("Sample ID");
                Report_LogListView.Columns.Add("Date/Time/Channel");
                Report_LogListView.Columns.Add("Temperature");
                Report_LogListView.Columns.Add("mV Measurement");
                Report_LogListView.Columns.Add("Slope");
                Report_LogListView.Columns.Add("Last Standardization");
                Report_LogListView.Columns.Add("Meter Model/Serial No");

            }
            else if (Combo_Report_ModeSelection.SelectedItem.ToString() == "COND" || Combo_Report_ModeSelection.SelectedItem.ToString() == "RES" ||
                     Combo_Report_ModeSelection.SelectedItem.ToString() == "SAL" || Combo_Report_ModeSelection.SelectedItem.ToString() == "TDS")
            {
                Report_LogListView.Clear();
                Report_LogListView.Columns.Add("Reading");
                Report_LogListView.Columns.Add("Sample ID");
                // The trailing spaces widen this column in the same way.
                Report_LogListView.Columns.Add("Date/Time/Channel   ");
                Report_LogListView.Columns.Add("Temperature");
                Report_LogListView.Columns.Add("Conductance");
                Report_LogListView.Columns.Add("Reference Temp");
                Report_LogListView.Columns.Add("Coefficient");
                Report_LogListView.Columns.Add(" Cell K ");
                Report_LogListView.Columns.Add("Last Standardization");
                Report_LogListView.Columns.Add("Meter Model/Serial No");
            }
            else if (Combo_Report_ModeSelection.SelectedItem.ToString() == "DO" || Combo_Report_ModeSelection.SelectedItem.ToString() == "BOD" ||
                        Combo_Report_ModeSelection.SelectedItem.ToString() == "OUR" || Combo_Report_ModeSelection.SelectedItem.ToString() == "SOUR")
            {
                Report_LogListView.Clear();
                Report_LogListView.Columns.Add("Reading");
                Report_LogListView.Columns.Add("Sample ID");
                Report_LogListView.Columns.Add("Date/Time/Channel");
                Report_LogListView.Columns.Add("Temperature");
                // Current, Pressure and Salinity receive the DO-type record's current, pressure
                // and salinity values, in that order.
                Report_LogListView.Columns.Add("Current");
                Report_LogListView.Columns.Add("Pressure");
                Report_LogListView.Columns.Add("Salinity");
                Report_LogListView.Columns.Add("Last Standardization");
                Report_LogListView.Columns.Add("Meter Model/Serial No");
            }
            // Widths follow the headers only. Conductivity-type rows added later widen column 0 to
            // its content.
            Report_LogListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            if (Report_LogListView.Items.Count > 0)
            {
                Report_LogListView.EnsureVisible(0);
            }
        }
        #endregion

        #region "Standerdisation releted..........."
        /// <summary>
        /// Builds the standardisation columns for the selected mode. The Siuxon_870 sets have one
        /// column per cell that the matching AddCalData_*_AB method adds: eight for pH, five for
        /// ION, four for mV and eight for conductivity. Other models use layouts filled by
        /// AddCalData_pH_ION, AddCalData_DO and AddCalData_COND.
        /// </summary>
        private void Combo_STD_ModeSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without a meter the model cannot be read, so the columns stay as they are.
            if (GlobalData.MeterInfo == null)
            {
                return;
            }
            // On the Siuxon_870, each column set matches an AddCalData_*_AB method. DO, BOD, OUR
            // and SOUR still get a layout here, although the calibration dispatcher shows nothing
            // for channel 3 on this model.
            if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
            {
                //********** STD Report
                if (Combo_STD_ModeSelection.SelectedItem.ToString() == "pH1" || Combo_STD_ModeSelection.SelectedItem.ToString() == "pH2")
                {
                    Report_CalViewList.Clear();
                    Report_CalViewList.Columns.Add("  Pt.  ");
                    Report_CalViewList.Columns.Add("   pH   ");
                    Report_CalViewList.Columns.Add("   mV   ");
                    Report_CalViewList.Columns.Add("Temperature");
                    Report_CalViewList.Columns.Add("  Slope  ");
                    Report_CalViewList.Columns.Add("Buffer Group");
                    Report_CalViewList.Columns.Add("Last Std. Date Time");
                    Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
                }
                else if (Combo_STD_ModeSelection.SelectedItem.ToString() == "mV1" || Combo_STD_ModeSelection.SelectedItem.ToString() == "mV2")
                {
                    Report_CalViewList.Clear();
                    Report_CalViewList.Columns.Add("  Pt.  ");
                    Report_CalViewList.Columns.Add("  OffSet  ");
                    Report_CalViewList.Columns.Add("Last Std. Date Time");
                    Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
                }
                else if (Combo_STD_ModeSelection.SelectedItem.ToString() == "ION1" || Combo_STD_ModeSelection.SelectedItem.ToString() == "ION2")
                {
                    Report_CalViewList.Clear();
                    Report_CalViewList.Columns.Add("  Pt.  ");
                    Report_CalViewList.Columns.Add("   ION   ");
                    Report_CalViewList.Columns.Add("  Slope  ");
                    Report_CalViewList.Columns.Add("Last Std. Date Time");
                    Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
                }
                else if (Combo_STD_ModeSelection.SelectedItem.ToString() == "COND" || Combo_STD_ModeSelection.SelectedItem.ToString() == "RES" ||
                           Combo_STD_ModeSelection.SelectedItem.ToString() == "SAL" || Combo_STD_ModeSelection.SelectedItem.ToString() == "TDS")
                {
                    Report_CalViewList.Clear();
                    Report_CalViewList.Columns.Add("  Pt.  ");
                    Report_CalViewList.Columns.Add(" Reading ");
                    Report_CalViewList.Columns.Add("Temperature");
                    Report_CalViewList.Columns.Add("Std. Factor");
                    Report_CalViewList.Columns.Add(" Cell K ");
                    Report_CalViewList.Columns.Add("Std. Range");
                    Report_CalViewList.Columns.Add("Last Std. Date Time");
                    Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
                }
                else if (Combo_STD_ModeSelection.SelectedItem.ToString() == "DO" || Combo_STD_ModeSelection.SelectedItem.ToString() == "BOD" ||
                            Combo_STD_ModeSelection.SelectedItem.ToString() == "OUR" || Combo_STD_ModeSelection.SelectedItem.ToString() == "SOUR")
                {
                    Report_CalViewList.Clear();
                    Report_CalViewList.Columns.Add("  Pt.  ");
                    Report_CalViewList.Columns.Add(" Reading ");
                    Report_CalViewList.Columns.Add("Std. Factor");
                    Report_CalViewList.Columns.Add("Temperature");
                    Report_CalViewList.Columns.Add("   Std#   ");
                    Report_CalViewList.Columns.Add("Last Std. Date Time");
                    Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
                }

            }
            else if (Combo_STD_ModeSelection.SelectedItem.ToString() == "pH1" || Combo_STD_ModeSelection.SelectedItem.ToString() == "pH2")
            {
                Report_CalViewList.Clear();
                Report_CalViewList.Columns.Add("  Pt.  ");
                Report_CalViewList.Columns.Add("   pH   ");
                Report_CalViewList.Columns.Add("   mV   ");
                Report_CalViewList.Columns.Add("Temperature");
                Report_CalViewList.Columns.Add("  Slope  ");
                Report_CalViewList.Columns.Add("Buffer Group");
                Report_CalViewList.Columns.Add("   Std#   ");
                Report_CalViewList.Columns.Add("Last Std. Date Time   ");
                Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
            }
            else if (Combo_STD_ModeSelection.SelectedItem.ToString() == "mV1" || Combo_STD_ModeSelection.SelectedItem.ToString() == "mV2")
            {
            }
            else if (Combo_STD_ModeSelection.SelectedItem.ToString() == "ION1" || Combo_STD_ModeSelection.SelectedItem.ToString() == "ION2")
            {
                // AddCalData_pH_ION fills this layout too, so ION receives the point value and ION
                // Method receives the buffer group.
                Report_CalViewList.Clear();
                Report_CalViewList.Columns.Add("  Pt.  ");
                Report_CalViewList.Columns.Add("   ION  ");
                Report_CalViewList.Columns.Add("   mV   ");
                Report_CalViewList.Columns.Add("Temperature");
                Report_CalViewList.Columns.Add("  Slope  ");
                Report_CalViewList.Columns.Add("ION Method");
                Report_CalViewList.Columns.Add("  Std#  ");
                Report_CalViewList.Columns.Add("Last Std. Date Time   ");
                Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
            }
            else if (Combo_STD_ModeSelection.SelectedItem.ToString() == "COND" || Combo_STD_ModeSelection.SelectedItem.ToString() == "RES" ||
                        Combo_STD_ModeSelection.SelectedItem.ToString() == "SAL" || Combo_STD_ModeSelection.SelectedItem.ToString() == "TDS")
            {
                // Eight columns, one per cell of AddCalData_COND; Std. Recognition receives the
                // buffer group and Std# the log id.
                Report_CalViewList.Clear();
                Report_CalViewList.Columns.Add("  Pt.  ");
                Report_CalViewList.Columns.Add("  Reading  ");
                Report_CalViewList.Columns.Add("Temperature");
                Report_CalViewList.Columns.Add("Std. Factor");
                Report_CalViewList.Columns.Add("Std. Recognition");
                Report_CalViewList.Columns.Add("  Std#  ");
                Report_CalViewList.Columns.Add("Last Std. Date Time   ");
                Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
            }
            else if (Combo_STD_ModeSelection.SelectedItem.ToString() == "DO" || Combo_STD_ModeSelection.SelectedItem.ToString() == "BOD" ||
                        Combo_STD_ModeSelection.SelectedItem.ToString() == "OUR" || Combo_STD_ModeSelection.SelectedItem.ToString() == "SOUR")
            {
                // Seven columns, one per cell of AddCalData_DO. Std. Factor receives either the
                // reading or the factor, as chosen there.
                Report_CalViewList.Clear();
                Report_CalViewList.Columns.Add("  Pt.  ");
                Report_CalViewList.Columns.Add("  Reading  ");
                Report_CalViewList.Columns.Add("Std. Factor");
                Report_CalViewList.Columns.Add("Temperature");
                Report_CalViewList.Columns.Add("   Std#   ");
                Report_CalViewList.Columns.Add("Last Std. Date Time   ");
                Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
            }
            Report_CalViewList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            if (Report_CalViewList.Items.Count > 0)
            {
                Report_CalViewList.EnsureVisible(0);
            }
        }

        /// <summary>
        /// Resets the standardisation list to the pH layout for the connected model.
        /// GlobalData.MeterInfo must be set.
        /// </summary>
        public void Init_pH_STD()
        {
            if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
            {
                Report_CalViewList.Clear();
                Report_CalViewList.Columns.Add("  Pt.  ");
                Report_CalViewList.Columns.Add("   pH   ");
                Report_CalViewList.Columns.Add("   mV   ");
                Report_CalViewList.Columns.Add("Temperature");
                Report_CalViewList.Columns.Add("  Slope  ");
                Report_CalViewList.Columns.Add("Buffer Group");
                Report_CalViewList.Columns.Add("Last Std. Date Time   ");
                Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
            }
            else
            {
                Report_CalViewList.Clear();
                Report_CalViewList.Columns.Add("  Pt.  ");
                Report_CalViewList.Columns.Add("   pH   ");
                Report_CalViewList.Columns.Add("   mV   ");
                Report_CalViewList.Columns.Add("Temperature");
                Report_CalViewList.Columns.Add("   Slope  ");
                Report_CalViewList.Columns.Add("Buffer Group");
                Report_CalViewList.Columns.Add("   Std#   ");
                Report_CalViewList.Columns.Add("Last Std. Date Time   ");
                Report_CalViewList.Columns.Add("Meter Model/ Serial.No");
            }
            Report_CalViewList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
        #endregion

        #region "Log  ListView..................."
        /// <summary>
        /// Resets the log list to the pH layout, whatever the meter model.
        /// </summary>
        public void Init_pH_LogView()
        {
            // Clear also drops any rows, so calling this empties the log list as well as resetting
            // its columns.
            Report_LogListView.Clear();
            Report_LogListView.Columns.Add("  Reading  ");
            Report_LogListView.Columns.Add("Sample ID");
            Report_LogListView.Columns.Add("Date/Time/Channel");
            Report_LogListView.Columns.Add("Temperature");
            Report_LogListView.Columns.Add("mV Measurement");
            Report_LogListView.Columns.Add("  Slope  ");
            Report_LogListView.Columns.Add("Last Standardization");
            Report_LogListView.Columns.Add("Meter Model/Serial No");
            Report_LogListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
        #endregion

        #region "Log Report functions..........."
        /// <summary>
        /// Sends a log request for the selected mode. Rows arrive later through DataHandler and are
        /// appended one at a time. Only rows are cleared, so the columns built for the mode stay.
        /// </summary>
        private void Button_Report_Apply_Click(object sender, EventArgs e)
        {
            int channelToUse = 0;
            string modeToUse = "";
            // The selection is checked before the meter, so with neither present only the mode
            // message appears.
            if (Combo_Report_ModeSelection.SelectedItem == null)
            {
                MessageBox.Show("Select Desired Mode to retrive data.");
                return;
            }
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("No meter is connected to retrive data.");
                return;
            }
            Report_LogListView.Items.Clear();
            String text = Combo_Report_ModeSelection.SelectedItem.ToString();

            // A blank item text sends no request; the rows were already cleared above.
            if (String.IsNullOrEmpty(text))
                return;

            // These are plain ifs, so every test runs, but at most one can match because the texts
            // differ. Unlike Button_STD_Apply_Click, nothing here records the mode, since log rows
            // are routed by record type when they arrive.
            if (text == "pH1")
            {
                channelToUse = 1;
                modeToUse = "pH";
            }
            if (text == "mV1")
            {
                channelToUse = 1;
                modeToUse = "mV";
            }
            if (text == "ION1")
            {
                channelToUse = 1;
                modeToUse = "ION";
            }
            if (text == "pH2")
            {
                channelToUse = 2;
                modeToUse = "pH";
            }
            if (text == "mV2")
            {
                channelToUse = 2;
                modeToUse = "mV";
            }
            if (text == "ION2")
            {
                channelToUse = 2;
                modeToUse = "ION";
            }
            if (text == "DO")
            {
                channelToUse = 3;
                modeToUse = "DO";
            }
            if (text == "BOD")
            {
                channelToUse = 3;
                modeToUse = "BOD";
            }
            if (text == "OUR")
            {
                channelToUse = 3;
                modeToUse = "OUR";
            }
            if (text == "SOUR")
            {
                channelToUse = 3;
                modeToUse = "SOUR";
            }
            if (text == "COND")
            {
                channelToUse = 4;
                modeToUse = "COND";
            }
            if (text == "RES")
            {
                channelToUse = 4;
                modeToUse = "RES";
            }
            if (text == "SAL")
            {
                channelToUse = 4;
                modeToUse = "SAL";
            }
            if (text == "TDS")
            {
                channelToUse = 4;
                modeToUse = "TDS";
            }
            // Text matching no mode leaves channel 0 and an empty mode string, and these are
            // passed on unchanged.
            OnlineDataManager.CurrentInstance.StartReadingLogData(channelToUse, modeToUse);
        }

        /// <summary>
        /// Exports exactly the columns and rows the log list shows.
        /// </summary>
        private void Button_Export_Report_Click(object sender, EventArgs e)
        {

            ExcelExporter exportToExcel = new ExcelExporter();
            exportToExcel.ExportUsingFileDlg(Report_LogListView);
        }
        #endregion

        #region "Standerdisation functions......"
        /// <summary>
        /// Sends a standardisation request for the selected mode. It also records the channel and
        /// the per-channel mode number that the calibration dispatcher reads when the reply
        /// arrives.
        /// </summary>
        private void Button_STD_Apply_Click(object sender, EventArgs e)
        {
            int channelToUse = 0;
            string modeToUse = "";
            // The meter is checked before the selection here, the reverse of the order in
            // Button_Report_Apply_Click.
            if (GlobalData.MeterInfo == null)
            {
                MessageBox.Show("No meter is connected to retrive data.");

                return;
            }
            if (Combo_STD_ModeSelection.SelectedItem == null)
            {
                // No message is shown for a missing selection in this handler.
                return;
            }
            // Old rows, including any dashed separator rows, are removed before the request, so
            // only the reply's rows are listed.
            Report_CalViewList.Items.Clear();
            String text = Combo_STD_ModeSelection.SelectedItem.ToString();

            // The designer list for this combo ends with an empty entry. Choosing it returns here
            // after the rows were cleared, and no request is sent.
            if (String.IsNullOrEmpty(text))
                return;

            // g_nMode numbers a mode within its channel, not across channels. pH, mV and ION are
            // 1, 2, 3 on channels 1 and 2; DO, BOD, OUR, SOUR are 1 to 4 on channel 3; COND, RES,
            // SAL, TDS are 1 to 4 on channel 4. The mode string sent is the item text with its
            // channel digit dropped, so "ION2" becomes channel 2 with mode "ION".
            if (text == "pH1")
            {
                channelToUse = 1;
                modeToUse = "pH";
                g_nMode = 1;
            }
            if (text == "mV1")
            {
                channelToUse = 1;
                modeToUse = "mV";
                g_nMode = 2;
            }
            if (text == "ION1")
            {
                channelToUse = 1;
                modeToUse = "ION";
                g_nMode = 3;
            }
            if (text == "pH2")
            {
                channelToUse = 2;
                modeToUse = "pH";
                g_nMode = 1;
            }
            if (text == "mV2")
            {
                channelToUse = 2;
                modeToUse = "mV";
                g_nMode = 2;
            }
            if (text == "ION2")
            {
                channelToUse = 2;
                modeToUse = "ION";
                g_nMode = 3;
            }
            if (text == "DO")
            {
                channelToUse = 3;
                modeToUse = "DO";
                g_nMode = 1;
            }
            if (text == "BOD")
            {
                channelToUse = 3;
                modeToUse = "BOD";
                g_nMode = 2;
            }
            if (text == "OUR")
            {
                channelToUse = 3;
                modeToUse = "OUR";
                g_nMode = 3;
            }
            if (text == "SOUR")
            {
                channelToUse = 3;
                modeToUse = "SOUR";
                g_nMode = 4;
            }
            if (text == "COND")
            {
                channelToUse = 4;
                modeToUse = "COND";
                g_nMode = 1;
            }
            if (text == "RES")
            {
                channelToUse = 4;
                modeToUse = "RES";
                g_nMode = 2;
            }
            if (text == "SAL")
            {
                channelToUse = 4;
                modeToUse = "SAL";
                g_nMode = 3;
            }
            if (text == "TDS")
            {
                channelToUse = 4;
                modeToUse = "TDS";
                g_nMode = 4;
            }
            // This must be set before StartReadingCalData, so that the calibration response is
            // routed by the channel of this request rather than the previous one.
            g_nChannel = channelToUse;
            // The call does not return the data. The reply comes later through
            // DataHandler.Callback and the calibration branch of DataManager_OnlineDataReceived.
            OnlineDataManager.CurrentInstance.StartReadingCalData(channelToUse, modeToUse);
        }
        /// <summary>
        /// Exports exactly the columns and rows the standardisation list shows, including any
        /// dashed separator row.
        /// </summary>
        private void Button_Export_STD_Click(object sender, EventArgs e)
        {
            ExcelExporter exportToExcel = new ExcelExporter();
            exportToExcel.ExportUsingFileDlg(Report_CalViewList);
        }
        #endregion

        #region "Graph Report functions........."

        private void Combo_Graph_ModeSelection_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Lets the user pick a saved live list and plots it in place of the current graph, over
        /// all its samples. Closing the picker without loading leaves the graph as it was.
        /// </summary>
        private void Button_Graph_Apply_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog when the handler ends, whether or not data was
            // loaded.
            using (DisplayDataForGraph dataForGraph = new DisplayDataForGraph())
            {
                // The && short-circuits, so ArrayDataSource is read only after an OK result. An
                // empty source leaves the current plot unchanged.
                if (dataForGraph.ShowDialog(this) == DialogResult.OK && dataForGraph.ArrayDataSource.Length > 0)
                {
                    Graph_Display.DataSources.Clear();
                    // The loaded source is plotted as given; this method attaches no label
                    // handlers to it.
                    Graph_Display.DataSources.Add(dataForGraph.ArrayDataSource);
                    // With the single loaded source now in the list, the scheme colours index 0,
                    // which fits a NumGraphs of 1.
                    this.ApplyColorSchema();
                    // The X range spans all samples, so 1200 loaded samples give a window of 0 to
                    // 1200.
                    Graph_Display.SetDisplayRangeX(0, dataForGraph.ArrayDataSource.Length);
                    Graph_Display.Refresh();
                }
            }
        }
        #endregion

        #region "Adding Online data to List......."
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Appends the latest channel 1 pH record as an eight-cell row, in the column order of the
        /// pH log layout.
        /// </summary>
        public void AddListData_pH_Ch1()
        {
            // Invoke runs the delegate on the thread that owns the list view and blocks the caller
            // until it finishes. That lets these methods be called from the thread that raises
            // OnlineDataReceived.
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                // Any exception, including one from a null MeterInfo, is shown in a message box on
                // the UI thread and does not pass back through Invoke.
                try
                {
                    // pHDataCh1 holds only the latest record, written in DataHandler.Callback just
                    // before the event is raised. When it is null, no row is added.
                    if (pHDataCh1 != null)
                    {
                        List<string> items = new List<string>();
                        // Float values become text through string concatenation in the current
                        // culture, so a value of 7.01 with unit "pH" gives "7.01 pH".
                        items.Add(pHDataCh1.m_fpHValue + " " + pHDataCh1.m_strpHUnit);
                        items.Add(pHDataCh1.m_strSampleId);
                        // On the Siuxon_870 model the date cell omits the channel. Other models
                        // append it after a second '/'.
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            items.Add(pHDataCh1.m_strDate + "/" + pHDataCh1.m_strTime);
                        }
                        else
                        {
                            items.Add(pHDataCh1.m_strDate + "/" + pHDataCh1.m_strTime + "/" + pHDataCh1.m_strChannel);
                        }
                        // Temperature and its unit are joined with no space between them.
                        items.Add(pHDataCh1.m_fTempValue.ToString() + pHDataCh1.m_strTempUnit.ToString());
                        items.Add(pHDataCh1.m_fmVValue + " " + pHDataCh1.m_strmVUnit);
                        // The slope fills the Slope column, and the standardisation number fills
                        // the Last Standardization column.
                        items.Add(pHDataCh1.m_strSlope);
                        items.Add(pHDataCh1.m_strStdNo);
                        items.Add(pHDataCh1.m_strModel + "/" + pHDataCh1.m_strSerialNo);

                        // The first string becomes the item text and the rest become its subitems
                        // in order, so a cell's position decides its column.
                        ListViewItem item = new ListViewItem(items.ToArray());

                        // Each new row is selected and scrolled into view, so the newest record
                        // stays visible while a log arrives.
                        item.Tag = pHDataCh1;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();
                        // DoEvents lets the list repaint between records while a long log is
                        // arriving. It also processes other queued input, so handlers on this
                        // control can run inside this call.
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Appends the latest channel 1 mV record as six cells, matching the mV log columns.
        /// </summary>
        public void AddListData_mV_CH1()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (mVDataCh1 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(mVDataCh1.m_fmVValue + " " + mVDataCh1.m_strmVUnit);
                        items.Add(mVDataCh1.m_strSampleId);
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            items.Add(mVDataCh1.m_strDate + "/" + mVDataCh1.m_strTime);
                        }
                        else
                        {
                            items.Add(mVDataCh1.m_strDate + "/" + mVDataCh1.m_strTime + "/" + mVDataCh1.m_strChannel);
                        }
                        items.Add(mVDataCh1.m_fTempValue.ToString() + mVDataCh1.m_strTempUnit.ToString());
                        // The offset and its unit fill the mV Offset column.
                        items.Add(mVDataCh1.m_fOffsetValue + " " + mVDataCh1.m_strOffsetUnit);
                        items.Add(mVDataCh1.m_strModel + "/" + mVDataCh1.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = mVDataCh1;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();
                        Application.DoEvents();

                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Same eight-cell shape as the pH row, with the ION value and unit as the reading.
        /// </summary>
        public void AddListData_ION_CH1()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (ionDataCh1 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(ionDataCh1.m_fIonValue + " " + ionDataCh1.m_strIonUnit);
                        items.Add(ionDataCh1.m_strSampleId);
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            items.Add(ionDataCh1.m_strDate + "/" + ionDataCh1.m_strTime);
                        }
                        else
                        {
                            items.Add(ionDataCh1.m_strDate + "/" + ionDataCh1.m_strTime + "/" + ionDataCh1.m_strChannel);
                        }
                        items.Add(ionDataCh1.m_fTempValue.ToString() + ionDataCh1.m_strTempUnit.ToString());
                        items.Add(ionDataCh1.m_fmVValue + " " + ionDataCh1.m_strmVUnit);
                        items.Add(ionDataCh1.m_strSlope);
                        items.Add(ionDataCh1.m_strStdNo);
                        items.Add(ionDataCh1.m_strModel + "/" + ionDataCh1.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = ionDataCh1;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Channel 2 pH row. There is no model test here, because the dispatcher returns before any
        /// channel 2 row on the Siuxon_870, so the date cell here includes the channel.
        /// </summary>
        public void AddListData_pH_CH2()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (pHDataCh2 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(pHDataCh2.m_fpHValue + " " + pHDataCh2.m_strpHUnit);
                        items.Add(pHDataCh2.m_strSampleId);
                        items.Add(pHDataCh2.m_strDate + "/" + pHDataCh2.m_strTime + "/" + pHDataCh2.m_strChannel);
                        items.Add(pHDataCh2.m_fTempValue.ToString() + pHDataCh2.m_strTempUnit.ToString());
                        items.Add(pHDataCh2.m_fmVValue + " " + pHDataCh2.m_strmVUnit);
                        items.Add(pHDataCh2.m_strSlope);
                        items.Add(pHDataCh2.m_strStdNo);
                        items.Add(pHDataCh2.m_strModel + "/" + pHDataCh2.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());

                        item.Tag = pHDataCh2;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Channel 2 mV row, six cells as on channel 1.
        /// </summary>
        public void AddListData_mV_CH2()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (mVDataCh2 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(mVDataCh2.m_fmVValue + " " + mVDataCh2.m_strmVUnit);
                        items.Add(mVDataCh2.m_strSampleId);
                        items.Add(mVDataCh2.m_strDate + "/" + mVDataCh2.m_strTime + "/" + mVDataCh2.m_strChannel);
                        items.Add(mVDataCh2.m_fTempValue.ToString() + mVDataCh2.m_strTempUnit.ToString());
                        items.Add(mVDataCh2.m_fOffsetValue + " " + mVDataCh2.m_strOffsetUnit);
                        items.Add(mVDataCh2.m_strModel + "/" + mVDataCh2.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());

                        item.Tag = mVDataCh2;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Channel 2 ION row, the same eight-cell shape as channel 1.
        /// </summary>
        public void AddListData_ION_CH2()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {

                try
                {
                    if (ionDataCh2 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(ionDataCh2.m_fIonValue + " " + ionDataCh2.m_strIonUnit);
                        items.Add(ionDataCh2.m_strSampleId);
                        items.Add(ionDataCh2.m_strDate + "/" + ionDataCh2.m_strTime + "/" + ionDataCh2.m_strChannel);
                        items.Add(ionDataCh2.m_fTempValue.ToString() + ionDataCh2.m_strTempUnit.ToString());
                        items.Add(ionDataCh2.m_fmVValue + " " + ionDataCh2.m_strmVUnit);
                        items.Add(ionDataCh2.m_strSlope);
                        items.Add(ionDataCh2.m_strStdNo);
                        items.Add(ionDataCh2.m_strModel + "/" + ionDataCh2.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = ionDataCh2;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();

                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Appends the latest DO record as nine cells: concentration, sample, date/time/channel,
        /// temperature, current, pressure, salinity, standardisation number, and model with serial.
        /// </summary>
        public void AddListData_DO_CH3()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (doDataCh3 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(doDataCh3.m_fConcentrationValue + " " + doDataCh3.m_strConcentrationUnit);
                        items.Add(doDataCh3.m_strSampleId);
                        items.Add(doDataCh3.m_strDate + "/" + doDataCh3.m_strTime + "/" + doDataCh3.m_strChannel);
                        // Concatenating with the unit string turns the value into text, so no
                        // ToString call is needed here.
                        items.Add(doDataCh3.m_fTempValue + doDataCh3.m_strTempUnit);
                        items.Add(doDataCh3.m_fCurrentValue + " " + doDataCh3.m_strCurrentUnit);
                        items.Add(doDataCh3.m_fPressureValue + " " + doDataCh3.m_strPressureUnit);
                        items.Add(doDataCh3.m_fSalinityValue + " " + doDataCh3.m_strSalinityUnit);
                        items.Add(doDataCh3.m_strStdNo);
                        items.Add(doDataCh3.m_strModel + "/" + doDataCh3.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = doDataCh3;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// BOD row, with the same nine-cell shape as the DO row.
        /// </summary>
        public void AddListData_BOD_CH3()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (bodDataCh3 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(bodDataCh3.m_fConcentrationValue + " " + bodDataCh3.m_strConcentrationUnit);
                        items.Add(bodDataCh3.m_strSampleId);
                        items.Add(bodDataCh3.m_strDate + "/" + bodDataCh3.m_strTime + "/" + bodDataCh3.m_strChannel);
                        items.Add(bodDataCh3.m_fTempValue + bodDataCh3.m_strTempUnit);
                        items.Add(bodDataCh3.m_fCurrentValue + " " + bodDataCh3.m_strCurrentUnit);
                        items.Add(bodDataCh3.m_fPressureValue + " " + bodDataCh3.m_strPressureUnit);
                        items.Add(bodDataCh3.m_fSalinityValue + " " + bodDataCh3.m_strSalinityUnit);
                        items.Add(bodDataCh3.m_strStdNo);
                        items.Add(bodDataCh3.m_strModel + "/" + bodDataCh3.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = bodDataCh3;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }
        /// <summary>
        /// OUR row, with the same nine-cell shape as the DO row.
        /// </summary>
        public void AddListData_OUR_CH3()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (ourDataCh3 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(ourDataCh3.m_fConcentrationValue + " " + ourDataCh3.m_strConcentrationUnit);
                        items.Add(ourDataCh3.m_strSampleId);
                        items.Add(ourDataCh3.m_strDate + "/" + ourDataCh3.m_strTime + "/" + ourDataCh3.m_strChannel);
                        items.Add(ourDataCh3.m_fTempValue + ourDataCh3.m_strTempUnit);
                        items.Add(ourDataCh3.m_fCurrentValue + " " + ourDataCh3.m_strCurrentUnit);
                        items.Add(ourDataCh3.m_fPressureValue + " " + ourDataCh3.m_strPressureUnit);
                        items.Add(ourDataCh3.m_fSalinityValue + " " + ourDataCh3.m_strSalinityUnit);
                        items.Add(ourDataCh3.m_strStdNo);
                        items.Add(ourDataCh3.m_strModel + "/" + ourDataCh3.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = ourDataCh3;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }
        /// <summary>
        /// SOUR row, with the same nine-cell shape as the DO row.
        /// </summary>
        public void AddListData_SOUR_CH3()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (sourDataCh3 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(sourDataCh3.m_fConcentrationValue + " " + sourDataCh3.m_strConcentrationUnit);
                        items.Add(sourDataCh3.m_strSampleId);
                        items.Add(sourDataCh3.m_strDate + "/" + sourDataCh3.m_strTime + "/" + sourDataCh3.m_strChannel);
                        items.Add(sourDataCh3.m_fTempValue + sourDataCh3.m_strTempUnit);
                        items.Add(sourDataCh3.m_fCurrentValue + " " + sourDataCh3.m_strCurrentUnit);
                        items.Add(sourDataCh3.m_fPressureValue + " " + sourDataCh3.m_strPressureUnit);
                        items.Add(sourDataCh3.m_fSalinityValue + " " + sourDataCh3.m_strSalinityUnit);
                        items.Add(sourDataCh3.m_strStdNo);
                        items.Add(sourDataCh3.m_strModel + "/" + sourDataCh3.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = sourDataCh3;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Appends the latest conductivity record as ten cells, matching the ten conductivity log
        /// columns from Reading to Meter Model/Serial No.
        /// </summary>
        public void AddListData_Cond_CH4()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (condDataCh4 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(condDataCh4.m_fConductivityValue + " " + condDataCh4.m_strConductivityUnit);
                        items.Add(condDataCh4.m_strSampleId);
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            items.Add(condDataCh4.m_strDate + "/" + condDataCh4.m_strTime);
                        }
                        else
                        {
                            items.Add(condDataCh4.m_strDate + "/" + condDataCh4.m_strTime + "/" + condDataCh4.m_strChannel);
                        }
                        items.Add(condDataCh4.m_fTempValue + condDataCh4.m_strTempUnit);
                        items.Add(condDataCh4.m_fConductanceValue + " " + condDataCh4.m_strConductanceUnit);
                        // The reference temperature and its unit are joined with no space. The
                        // coefficient and cell constant below are separated from their units by a
                        // space.
                        items.Add(condDataCh4.m_fTempRefValue + condDataCh4.m_strTempRefUnit);
                        items.Add(condDataCh4.m_fTempCoeffValue + " " + condDataCh4.m_strTempCoeffUnit);
                        items.Add(condDataCh4.m_fCellConstValue + " " + condDataCh4.m_strCellConstUnit);
                        items.Add(condDataCh4.m_strStdNo);
                        items.Add(condDataCh4.m_strModel + "/" + condDataCh4.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = condDataCh4;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        // Column 0 is refitted to its content after every row, so longer readings
                        // are not cut off.
                        Report_LogListView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Resistivity row: the same ten cells as conductivity, with the resistivity value as the
        /// reading.
        /// </summary>
        public void AddListData_Res_CH4()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (resDataCh4 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(resDataCh4.m_fResistivityValue + " " + resDataCh4.m_strResistivityUnit);
                        items.Add(resDataCh4.m_strSampleId);
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            items.Add(resDataCh4.m_strDate + "/" + resDataCh4.m_strTime);
                        }
                        else
                        {
                            items.Add(resDataCh4.m_strDate + "/" + resDataCh4.m_strTime + "/" + resDataCh4.m_strChannel);
                        }
                        items.Add(resDataCh4.m_fTempValue + resDataCh4.m_strTempUnit);
                        items.Add(resDataCh4.m_fConductanceValue + " " + resDataCh4.m_strConductanceUnit);
                        items.Add(resDataCh4.m_fTempRefValue + resDataCh4.m_strTempRefUnit);
                        items.Add(resDataCh4.m_fTempCoeffValue + " " + resDataCh4.m_strTempCoeffUnit);
                        items.Add(resDataCh4.m_fCellConstValue + " " + resDataCh4.m_strCellConstUnit);
                        items.Add(resDataCh4.m_strStdNo);
                        items.Add(resDataCh4.m_strModel + "/" + resDataCh4.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = resDataCh4;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;
                        Report_LogListView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Salinity row: the same ten cells, with the Coefficient cell depending on the model.
        /// </summary>
        public void AddListData_Sal_CH4()
        {
            this.Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (salDataCh4 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(salDataCh4.m_fSalinityValue + " " + salDataCh4.m_strSalinityUnit);
                        items.Add(salDataCh4.m_strSampleId);
                        if (GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870)
                        {
                            items.Add(salDataCh4.m_strDate + "/" + salDataCh4.m_strTime);
                        }
                        else
                        {
                            items.Add(salDataCh4.m_strDate + "/" + salDataCh4.m_strTime + "/" + salDataCh4.m_strChannel);
                        }
                        items.Add(salDataCh4.m_fTempValue + salDataCh4.m_strTempUnit);
                        items.Add(salDataCh4.m_fConductanceValue + " " + salDataCh4.m_strConductanceUnit);
                        items.Add(salDataCh4.m_fTempRefValue + salDataCh4.m_strTempRefUnit);
                        // On the Siuxon_870 model the Coefficient cell shows "N.A" instead of the
                        // value.
                        items.Add(GlobalData.MeterInfo.GetMeterModel() == (int)JCGlobals.MeterModel.Siuxon_870 ? "N.A" : salDataCh4.m_fTempCoeffValue + " " + salDataCh4.m_strTempCoeffUnit);
                        items.Add(salDataCh4.m_fCellConstValue + " " + salDataCh4.m_strCellConstUnit);
                        items.Add(salDataCh4.m_strStdNo);
                        items.Add(salDataCh4.m_strModel + "/" + salDataCh4.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = salDataCh4;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;

                        Report_LogListView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);

                        item.EnsureVisible();
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        public void AddListData_TDS_CH4()
        {
            Report_LogListView.Invoke((EventHandler)delegate
            {
                try
                {
                    if (tdsDataCh4 != null)
                    {
                        List<string> items = new List<string>();
                        items.Add(tdsDataCh4.m_fTDSValue + " " + tdsDataCh4.m_strTDSUnit);
                        items.Add(tdsDataCh4.m_strSampleId);
                        // The date cell of this row includes the channel on every model, unlike
                        // the conductivity, resistivity and salinity rows on the Siuxon_870.
                        items.Add(tdsDataCh4.m_strDate + "/" + tdsDataCh4.m_strTime + "/" + tdsDataCh4.m_strChannel);
                        items.Add(tdsDataCh4.m_fTempValue + tdsDataCh4.m_strTempUnit);
                        items.Add(tdsDataCh4.m_fConductanceValue + " " + tdsDataCh4.m_strConductanceUnit);
                        items.Add(tdsDataCh4.m_fTempRefValue + tdsDataCh4.m_strTempRefUnit);
                        // The coefficient and its unit are joined with no space in this row,
                        // unlike the conductivity, resistivity and salinity rows.
                        items.Add(tdsDataCh4.m_fTempCoeffValue + tdsDataCh4.m_strTempCoeffUnit);
                        items.Add(tdsDataCh4.m_fCellConstValue + " " + tdsDataCh4.m_strCellConstUnit);
                        items.Add(tdsDataCh4.m_strStdNo);
                        items.Add(tdsDataCh4.m_strModel + "/" + tdsDataCh4.m_strSerialNo);

                        ListViewItem item = new ListViewItem(items.ToArray());
                        item.Tag = tdsDataCh4;
                        Report_LogListView.Items.Add(item);
                        item.Selected = true;

                        Report_LogListView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);

                        item.EnsureVisible();
                        Application.DoEvents();

                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }
        #endregion

        #region "Calibration Response Data Processing"
        /// <summary>
        /// Shows a standardisation reply for channel 1 or 2 on models other than the Siuxon_870:
        /// meter details in the text boxes, a dashed header row, then one row per counted point,
        /// after any rows already listed.
        /// </summary>
        public void AddCalData_pH_ION(CalResponseData pData)
        {
            Report_CalViewList.Invoke((EventHandler)delegate
            {
                try
                {
                    // A null reply adds nothing and leaves the text boxes as they were.
                    if (pData != null)
                    {

                        // Models other than the Siuxon_870 show the serial number, model, user and
                        // company sent with the response.
                        TEXT_BOX_SERIAL_NO.Text = pData.m_strSerialNo;
                        TEXT_BOX_METERMODEL.Text = pData.m_strModel;
                        TEXTBOX_USERID.Text = pData.m_strUserId;
                        TEXTBOX_COMPANY_NAME.Text = pData.m_strCompany;

                        // A dashed row heads the points of this response. It is tagged with the
                        // whole m_CalData collection rather than one point. Its nine cells line up
                        // with the nine-column pH/ION layout used for models other than the
                        // Siuxon_870.
                        ListViewItem item1 = new ListViewItem(new List<String>() { "------", "------", "------", "------", "------", "------", "------", "------", "------" }.ToArray());
                        item1.Tag = pData.m_CalData;
                        Report_CalViewList.Items.Add(item1);
                        item1.Selected = true;

                        // m_iCount goes through Convert.ToInt32, so it may be text or a number,
                        // and a non-numeric string throws FormatException into the catch below.
                        // m_CalData must hold at least that many entries, or indexing throws after
                        // the earlier rows were already added. With a count of zero, only the
                        // dashed row appears.
                        for (Int32 i = 0; i < Convert.ToInt32(pData.m_iCount); i++)
                        {
                            List<String> items = new List<String>();


                            // Unlike the _AB methods, the point label here comes from the record
                            // itself.
                            items.Add(pData.m_CalData[i].m_strCalPointNo);
                            // m_fPointValue and m_fReading are added to a List<string> unchanged,
                            // so they hold text. m_fCalFactor is likewise compared with the string
                            // "--".
                            items.Add(pData.m_CalData[i].m_fPointValue);
                            items.Add(pData.m_CalData[i].m_fReading);
                            items.Add(pData.m_CalData[i].m_fTemperature + pData.m_CalData[i].m_strTempUnit);
                            // A point whose factor is "--" gets a blank slope cell instead of "--"
                            // followed by the slope unit.
                            if (pData.m_CalData[i].m_fCalFactor == "--")
                            {
                                items.Add(" ");
                            }
                            else
                            {
                                items.Add(pData.m_CalData[i].m_fCalFactor + pData.m_CalData[i].m_strSlopeUnit);
                            }
                            items.Add(pData.m_strBufferGroup);
                            // The calibration log id fills the Std# column and repeats on every
                            // point row.
                            items.Add(pData.m_strCalLogId);
                            // Date and time share one cell, separated by two spaces.
                            items.Add(pData.m_strDate + "  " + pData.m_strTime);
                            // Model and serial are joined with " / ", spaces included, unlike the
                            // log rows.
                            items.Add(pData.m_strModel + " / " + pData.m_strSerialNo);

                            ListViewItem item = new ListViewItem(items.ToArray());
                            item.Tag = pData.m_CalData[i];
                            Report_CalViewList.Items.Add(item);
                            item.Selected = true;
                            item.EnsureVisible();
                        }

                        // DoEvents runs once after all points, where the log methods run it after
                        // each row.
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }


        /// <summary>
        /// Shows a Siuxon_870 pH standardisation reply as eight cells per point, matching the
        /// Siuxon_870 pH layout, with no dashed header row.
        /// </summary>
        public void AddCalData_pH_AB(CalResponseData pData)
        {
            Report_CalViewList.Invoke((EventHandler)delegate
            {
                try
                {
                    if (pData != null)
                    {

                        // The Siuxon_870 layouts take the serial number and model from the
                        // connected meter, not from the response, and show "N.A" for user and
                        // company.
                        TEXT_BOX_SERIAL_NO.Text = Library.Core.GlobalData.MeterInfo.SerialNo;
                        TEXT_BOX_METERMODEL.Text = Library.Core.GlobalData.MeterInfo.MeterModel;
                        TEXTBOX_USERID.Text = "N.A";
                        TEXTBOX_COMPANY_NAME.Text = "N.A";

                        // ptNo always equals i + 1, so three points are labelled P1, P2, P3,
                        // whatever point number the record itself carries.
                        Int32 ptNo = 0;
                        for (Int32 i = 0; i < Convert.ToInt32(pData.m_iCount); i++)
                        {
                            List<String> items = new List<String>();
                            ptNo = ptNo + 1;
                            items.Add("P" + ptNo.ToString());
                            // The reading and its unit fill the pH column.
                            items.Add(pData.m_CalData[i].m_fReading + pData.m_CalData[i].m_strUnit);
                            // The offset belongs to the whole response, so every row shows the
                            // same value in the mV column.
                            items.Add(pData.m_fOffset + pData.m_strOffsetUnit);
                            items.Add(pData.m_CalData[i].m_fTemperature + pData.m_CalData[i].m_strTempUnit);
                            if (pData.m_CalData[i].m_fCalFactor == "--")
                            {
                                items.Add(" ");
                            }
                            else
                            {
                                items.Add(pData.m_CalData[i].m_fCalFactor + pData.m_CalData[i].m_strSlopeUnit);
                            }
                            // The reply's buffer group repeats on every row.
                            items.Add(pData.m_strBufferGroup);
                            items.Add(pData.m_strDate + "  " + pData.m_strTime);
                            items.Add(GlobalData.MeterInfo.MeterModel + " / " + GlobalData.MeterInfo.SerialNo);

                            ListViewItem item = new ListViewItem(items.ToArray());
                            item.Tag = pData.m_CalData[i];
                            Report_CalViewList.Items.Add(item);
                            item.Selected = true;
                            item.EnsureVisible();
                        }
                        // Indexes 0 to 7 cover the eight columns of the Siuxon_870 pH layout.
                        // Header-sized columns keep their titles readable, and content-sized ones
                        // fit the readings with units.
                        Report_CalViewList.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.HeaderSize);
                        Report_CalViewList.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
                        Report_CalViewList.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
                        Report_CalViewList.AutoResizeColumn(3, ColumnHeaderAutoResizeStyle.HeaderSize);
                        Report_CalViewList.AutoResizeColumn(4, ColumnHeaderAutoResizeStyle.ColumnContent);
                        Report_CalViewList.AutoResizeColumn(5, ColumnHeaderAutoResizeStyle.HeaderSize);
                        Report_CalViewList.AutoResizeColumn(6, ColumnHeaderAutoResizeStyle.HeaderSize);
                        Report_CalViewList.AutoResizeColumn(7, ColumnHeaderAutoResizeStyle.HeaderSize);

                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Shows a Siuxon_870 ION reply as five cells per point: label, reading with unit, slope,
        /// date and time, and model with serial.
        /// </summary>
        public void AddCalData_ION_AB(CalResponseData pData)
        {
            Report_CalViewList.Invoke((EventHandler)delegate
            {
                try
                {
                    if (pData != null)
                    {

                        TEXT_BOX_SERIAL_NO.Text = Library.Core.GlobalData.MeterInfo.SerialNo;
                        TEXT_BOX_METERMODEL.Text = Library.Core.GlobalData.MeterInfo.MeterModel;
                        TEXTBOX_USERID.Text = "N.A";
                        TEXTBOX_COMPANY_NAME.Text = "N.A";

                        Int32 ptNo = 0;
                        for (Int32 i = 0; i < Convert.ToInt32(pData.m_iCount); i++)
                        {
                            List<String> items = new List<String>();
                            ptNo = ptNo + 1;
                            items.Add("P" + ptNo.ToString());
                            items.Add(pData.m_CalData[i].m_fReading + pData.m_CalData[i].m_strUnit);
                            if (pData.m_CalData[i].m_fCalFactor == "--")
                            {
                                items.Add(" ");
                            }
                            else
                            {
                                items.Add(pData.m_CalData[i].m_fCalFactor + pData.m_CalData[i].m_strSlopeUnit);
                            }
                            items.Add(pData.m_strDate + "  " + pData.m_strTime);
                            items.Add(GlobalData.MeterInfo.MeterModel + " / " + GlobalData.MeterInfo.SerialNo);

                            ListViewItem item = new ListViewItem(items.ToArray());
                            item.Tag = pData.m_CalData[i];
                            Report_CalViewList.Items.Add(item);
                            item.Selected = true;
                            item.EnsureVisible();
                        }

                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Shows a Siuxon_870 mV reply as four cells per row, matching the four-column Siuxon_870
        /// mV layout.
        /// </summary>
        public void AddCalData_mV_AB(CalResponseData pData)
        {
            Report_CalViewList.Invoke((EventHandler)delegate
            {
                try
                {
                    if (pData != null)
                    {

                        TEXT_BOX_SERIAL_NO.Text = Library.Core.GlobalData.MeterInfo.SerialNo;
                        TEXT_BOX_METERMODEL.Text = Library.Core.GlobalData.MeterInfo.MeterModel;
                        TEXTBOX_USERID.Text = "N.A";
                        TEXTBOX_COMPANY_NAME.Text = "N.A";


                        // Every row is labelled P1 and shows the same response-level offset. The
                        // loop repeats it once per counted point and tags each row with its own
                        // m_CalData entry.
                        for (Int32 i = 0; i < Convert.ToInt32(pData.m_iCount); i++)
                        {
                            List<String> items = new List<String>();
                            items.Add("P1");
                            items.Add(pData.m_fOffset + pData.m_strOffsetUnit);
                            items.Add(pData.m_strDate + "  " + pData.m_strTime);
                            items.Add(GlobalData.MeterInfo.MeterModel + " / " + GlobalData.MeterInfo.SerialNo);

                            ListViewItem item = new ListViewItem(items.ToArray());
                            item.Tag = pData.m_CalData[i];
                            Report_CalViewList.Items.Add(item);
                            item.Selected = true;
                            item.EnsureVisible();
                        }
                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }
        /// <summary>
        /// Shows a channel 3 standardisation reply for models other than the Siuxon_870: meter
        /// details, a dashed header row, then seven cells per counted point.
        /// </summary>
        public void AddCalData_DO(CalResponseData pData)
        {
            Report_CalViewList.Invoke((EventHandler)delegate
            {
                try
                {
                    if (pData != null)
                    {
                        TEXT_BOX_SERIAL_NO.Text = pData.m_strSerialNo;
                        TEXT_BOX_METERMODEL.Text = pData.m_strModel;
                        TEXTBOX_USERID.Text = pData.m_strUserId;
                        TEXTBOX_COMPANY_NAME.Text = pData.m_strCompany;

                        // As with the pH/ION layout, a dashed row heads the points and carries the
                        // whole m_CalData collection as its tag.
                        ListViewItem item1 = new ListViewItem(new List<String>() { "------", "------", "------", "------", "------", "------", "------", "------", "------", "------" }.ToArray());
                        item1.Tag = pData.m_CalData;
                        Report_CalViewList.Items.Add(item1);
                        item1.Selected = true;



                        for (Int32 i = 0; i < Convert.ToInt32(pData.m_iCount); i++)
                        {
                            List<String> itemsToDisplay = new List<String>();

                            // The point number and the point value with its unit fill the Pt. and
                            // Reading columns.
                            itemsToDisplay.Add(pData.m_CalData[i].m_strCalPointNo);

                            itemsToDisplay.Add(pData.m_CalData[i].m_fPointValue + pData.m_CalData[i].m_strUnit);

                            // When the point's zero step is done (m_bIsZeroDone converts to
                            // nonzero), the reading fills the Std. Factor column. Otherwise the
                            // factor is shown, with "--" shown as a blank.
                            if (Convert.ToInt32(pData.m_CalData[i].m_bIsZeroDone) != 0)
                            {
                                itemsToDisplay.Add(pData.m_CalData[i].m_fReading);
                            }
                            else if (pData.m_CalData[i].m_fCalFactor == "--")
                            {
                                itemsToDisplay.Add(" ");
                            }
                            else
                            {
                                itemsToDisplay.Add(pData.m_CalData[i].m_fCalFactor);
                            }

                            itemsToDisplay.Add(pData.m_CalData[i].m_fTemperature + pData.m_CalData[i].m_strTempUnit);

                            // The calibration log id fills the Std# column.
                            itemsToDisplay.Add(pData.m_strCalLogId);

                            itemsToDisplay.Add(pData.m_strDate + "  " + pData.m_strTime);
                            itemsToDisplay.Add(pData.m_strModel + " / " + pData.m_strSerialNo);

                            ListViewItem item = new ListViewItem(itemsToDisplay.ToArray());
                            item.Tag = pData.m_CalData[i];
                            Report_CalViewList.Items.Add(item);
                            item.Selected = true;
                            item.EnsureVisible();

                        }

                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Shows a channel 4 standardisation reply for models other than the Siuxon_870: meter
        /// details, a dashed header row, then eight cells per counted point.
        /// </summary>
        public void AddCalData_COND(CalResponseData pData)
        {
            Report_CalViewList.Invoke((EventHandler)delegate
            {
                try
                {
                    if (pData != null)
                    {

                        TEXT_BOX_SERIAL_NO.Text = pData.m_strSerialNo;
                        TEXT_BOX_METERMODEL.Text = pData.m_strModel;
                        TEXTBOX_USERID.Text = pData.m_strUserId;
                        TEXTBOX_COMPANY_NAME.Text = pData.m_strCompany;

                        // Eight dashes match the eight columns of the conductivity layout for
                        // models other than the Siuxon_870.
                        ListViewItem item1 = new ListViewItem(new List<String>() { "------", "------", "------", "------", "------", "------", "------", "------" }.ToArray());
                        item1.Tag = pData.m_CalData;
                        Report_CalViewList.Items.Add(item1);
                        item1.Selected = true;



                        for (Int32 i = 0; i < Convert.ToInt32(pData.m_iCount); i++)
                        {
                            List<String> itemsToDisplay = new List<String>();


                            itemsToDisplay.Add(pData.m_CalData[i].m_strCalPointNo);
                            itemsToDisplay.Add(pData.m_CalData[i].m_fPointValue + pData.m_CalData[i].m_strUnit);
                            itemsToDisplay.Add(pData.m_CalData[i].m_fTemperature + pData.m_CalData[i].m_strTempUnit);
                            if (pData.m_CalData[i].m_fCalFactor == "--")
                            {
                                itemsToDisplay.Add(" ");
                            }
                            else
                            {
                                // Unlike the pH rows, the factor is shown without a slope unit.
                                itemsToDisplay.Add(pData.m_CalData[i].m_fCalFactor);
                            }
                            // The buffer group fills the Std. Recognition column.
                            itemsToDisplay.Add(pData.m_strBufferGroup);
                            itemsToDisplay.Add(pData.m_strCalLogId);

                            itemsToDisplay.Add(pData.m_strDate + "  " + pData.m_strTime);
                            itemsToDisplay.Add(pData.m_strModel + " / " + pData.m_strSerialNo);

                            ListViewItem item = new ListViewItem(itemsToDisplay.ToArray());
                            item.Tag = pData.m_CalData[i];
                            Report_CalViewList.Items.Add(item);
                            item.Selected = true;
                            item.EnsureVisible();

                        }

                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        /// <summary>
        /// Shows a Siuxon_870 channel 4 reply as eight cells per point, matching the Siuxon_870
        /// conductivity layout, with no dashed row and labels P1, P2 and so on from the loop count.
        /// </summary>
        public void AddCalData_COND_AB(CalResponseData pData)
        {
            Report_CalViewList.Invoke((EventHandler)delegate
            {
                try
                {
                    if (pData != null)
                    {

                        TEXT_BOX_SERIAL_NO.Text = Library.Core.GlobalData.MeterInfo.SerialNo;
                        TEXT_BOX_METERMODEL.Text = Library.Core.GlobalData.MeterInfo.MeterModel;
                        TEXTBOX_USERID.Text = "N.A";
                        TEXTBOX_COMPANY_NAME.Text = "N.A";
                        Int32 ptNo = 0;
                        for (Int32 i = 0; i < Convert.ToInt32(pData.m_iCount); i++)
                        {
                            List<String> itemsToDisplay = new List<String>();
                            ptNo = ptNo + 1;
                            itemsToDisplay.Add("P" + ptNo.ToString());
                            itemsToDisplay.Add(pData.m_CalData[i].m_fPointValue + pData.m_CalData[i].m_strUnit);
                            itemsToDisplay.Add(pData.m_CalData[i].m_fTemperature + pData.m_CalData[i].m_strTempUnit);
                            if (pData.m_CalData[i].m_fCalFactor == "--")
                            {
                                itemsToDisplay.Add(" ");
                            }
                            else
                            {
                                itemsToDisplay.Add(pData.m_CalData[i].m_fCalFactor);
                            }
                            // The cell constant comes from the response and repeats on every row.
                            // The record's own point number fills the Std. Range column.
                            itemsToDisplay.Add(pData.m_fCellConst + pData.m_strCellConstUnit);
                            itemsToDisplay.Add(pData.m_CalData[i].m_strCalPointNo);
                            itemsToDisplay.Add(pData.m_strDate + "  " + pData.m_strTime);
                            itemsToDisplay.Add(GlobalData.MeterInfo.MeterModel + " / " + GlobalData.MeterInfo.SerialNo);

                            ListViewItem item = new ListViewItem(itemsToDisplay.ToArray());
                            item.Tag = pData.m_CalData[i];
                            Report_CalViewList.Items.Add(item);
                            item.Selected = true;
                            item.EnsureVisible();

                        }

                        // Only the Reading and Cell K columns are fitted to their content; the
                        // others keep their header widths.
                        Report_CalViewList.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
                        Report_CalViewList.AutoResizeColumn(4, ColumnHeaderAutoResizeStyle.ColumnContent);

                        Application.DoEvents();
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            });
        }

        #endregion

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void TEXTBOX_DATE_TIME_TextChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Saves the rows under the mode text and the meter serial number. With no meter, nothing
        /// happens and no message is shown.
        /// </summary>
        private void BUTTON_SAVE_DATA_Click(object sender, EventArgs e)
        {
            if (GlobalData.MeterInfo != null)
            {
                if (Combo_Report_ModeSelection.SelectedItem != null)
                {
                    // The mode text keeps its channel digit, so "pH1" and "pH2" are passed as
                    // different modes.
                    string mode = Combo_Report_ModeSelection.SelectedItem.ToString();
                    FileManager fileManager = new FileManager();
                    fileManager.SaveReportData(mode, Report_LogListView, GlobalData.MeterInfo.SerialNo);
                }
                else
                {
                    MessageBox.Show("Select Mode and Load to Save the Data.");
                }
            }
        }

        /// <summary>
        /// Rows are cleared before loading, while the columns keep the layout of the selected mode.
        /// The mode and serial number passed here are the same pair the save handler uses.
        /// </summary>
        private void BUTTON_LOAD_DATA_Click(object sender, EventArgs e)
        {
            if (GlobalData.MeterInfo != null)
            {
                if (Combo_Report_ModeSelection.SelectedItem != null)
                {

                    Report_LogListView.Items.Clear();
                    string mode = Combo_Report_ModeSelection.SelectedItem.ToString();
                    FileManager fileManager = new FileManager();
                    // Passed by ref, so LoadReportData works on the field itself.
                    fileManager.LoadReportData(ref Report_LogListView, mode, GlobalData.MeterInfo.SerialNo);
                }
                else
                {
                    MessageBox.Show("Select Mode to Load the Data.");

                }
            }
        }



        /// <summary>
        /// Rebuilds the saved file name from the selected row. It takes the first cell, then the
        /// second cell with '-', '/' and ':' turned into '_' and its ends trimmed, then the trimmed
        /// third cell, joined by '-'. For example, "S1", "10:30:15" and "1234" give
        /// "S1-10_30_15-1234". Multiple selection is off, so the first selected item is the only
        /// one.
        /// </summary>
        private void LIST_VIEW_ONLINE_SAVED_DATA_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView.SelectedListViewItemCollection oo = LIST_VIEW_ONLINE_SAVED_DATA.SelectedItems;
            ListViewItem ll = oo[0];
            // The first cell, under the File Name header, becomes the leading part of the rebuilt
            // name.
            string date = ll.Text;
            // The second cell, under the Date and Time header. Its three kinds of separator become
            // underscores before it goes into the name.
            string time = ll.SubItems[1].Text;
            time = time.Replace("-", "_");
            time = time.Replace("/", "_");
            time = time.Replace(":", "_");
            time = time.Trim();

            // The third cell, under the Serial Number header. It ends the file name and is also
            // passed to the viewer form on its own.
            string serialNo = ll.SubItems[2].Text;
            serialNo = serialNo.Trim();
            string filname = date + "-" + time + "-" + serialNo;

            // A trimmed serial of two characters or fewer aborts the load.
            if (serialNo.Length > 2)
            {
                // Show is non-modal, so this handler returns at once and several record windows
                // can be open together.
                FormShowOnlineSavedData frmOnlineOlddata = new FormShowOnlineSavedData(filname, serialNo);
                frmOnlineOlddata.Show();
            }
            else
            {
                MessageBox.Show("Invalid Serial number, Data loading Aborted");
            }
        }

        private void MeterModel_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Deletes every listed record whose file exists, using the same name rule as the
        /// double-click handler, and removes its row. Rows with no matching file, or whose serial
        /// folder is absent, stay in the list.
        /// </summary>
        private void DELETE_All_RECORDS_Click(object sender, EventArgs e)
        {
            // ToList copies the items first, so removing a row inside the loop does not change the
            // collection being iterated.
            foreach (ListViewItem item in LIST_VIEW_ONLINE_SAVED_DATA.Items.Cast<ListViewItem>().ToList())
            {
                // Builds the same name as LIST_VIEW_ONLINE_SAVED_DATA_MouseDoubleClick, so both
                // handlers agree on which file a row stands for.
                string date = item.Text;
                string time = item.SubItems[1].Text;
                time = time.Replace("-", "_");
                time = time.Replace("/", "_");
                time = time.Replace(":", "_");
                time = time.Trim();

                string serialNo = item.SubItems[2].Text;
                serialNo = serialNo.Trim();
                string filname = date + "-" + time + "-" + serialNo;
                // ApplicationData is the current user's roaming application data folder. Files sit
                // under OnlinDatas, then the serial number, then the name with ".sst" appended.
                string pathTDirctry = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string pathToSavereportLog = Path.Combine(pathTDirctry, "OnlinDatas");
                string dir_path = Path.Combine(pathToSavereportLog, serialNo);
                DirectoryInfo info = new DirectoryInfo(dir_path);
                // A missing serial folder skips the row without any message.
                if (info.Exists)
                {
                    string FilePath = filname + ".sst";
                    string pathToshow = Path.Combine(dir_path, FilePath);
                    if (File.Exists(pathToshow))
                    {
                        // The file is deleted before its row is removed. If File.Delete throws,
                        // the exception leaves the handler and the remaining rows are not visited.
                        File.Delete(pathToshow);
                        item.Remove();
                    }
                }
            }
        }
    } // end of class NorritroUCReport
} //end of namespace
