/*
 * Shows live meter readings for up to four channels in two stacked panels, each with a list page
 * and a display page, and adds a list row for each reading while bEnableUpdate is true. Each
 * UpdateOnlineData_* override wraps its work in a delegate and runs it through Invoke. That
 * delegate writes the reading, the sample, user and temperature fields and the mode caption into
 * the top or bottom controls, adds a row through an AddListItem_* call, then refreshes that
 * panel's record count. Channel 1 always uses the top panel and channel 4 always the bottom.
 * Channel 2 takes the top only while bCh1 is false, and channel 3 only while both bCh1 and bCh2
 * are false. The side buttons export, save or clear whichever channel list is attached to their
 * panel's list page, found by checking the ControlCurrentListView_* fields in a fixed order.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Library.Core;
using SyviLio;

namespace TelveNix
{
    public partial class NorritroUCChannel_Dual : NorritroUCChannel_Base
    {
        /// <summary>
        /// Shared by all six hover handlers. It is created in the constructor, so the handlers can
        /// assume it is set.
        /// </summary>
        private ToolTip norritroToolTip;
        /// <summary>
        /// InitializeComponent must run before InitControls, because InitControls adds lists to tab
        /// pages the designer creates.
        /// </summary>
        public NorritroUCChannel_Dual()
            : base()
        {

            // Creates every panel, tab page, text box and button, and hooks up the six Click and
            // six MouseHover handlers declared further down. Any field used by InitControls or by
            // the reading handlers is null until this call returns.
            this.InitializeComponent();
            // When GetListView gives a list for both channels, both list pages end up holding a
            // control after this call. UpdateListView then leaves them as they are until
            // ClearAllTABItems empties them.
            this.InitControls();

            //create tooltip for measurement page buttons.
            norritroToolTip = new ToolTip();
        }

        /// <summary>
        /// Puts the channel 1 list on the top panel and the channel 2 list on the bottom panel at
        /// start-up.
        /// </summary>
        public void InitControls()
        {
            // The second argument picks the list mode passed to GetListView, and both channels use
            // the same value. The result is also stored in ControlCurrentListView_CH1, which is
            // the field the top export, save and clear buttons look for on the page.
            ControlCurrentListView_CH1 = this.GetListView(1, 1);
            // GetListView may give null. In that case the panel stays empty, and UpdateListView
            // can fill it later.
            if (this.ControlCurrentListView_CH1 != null)
            {
                // The list becomes the only control on the top list page, so the Contains checks
                // in the top button handlers match it until the page is cleared.
                this.TAB_PAGE1_DUALCHNL.Controls.Add(this.ControlCurrentListView_CH1);
            }
            // Channel 2's list goes to the bottom page here whatever bCh1 holds. The reading
            // handlers, by contrast, can send channel 2 readings to the top display when channel 1
            // is off.
            ControlCurrentListView_CH2 = this.GetListView(2, 1);
            if (this.ControlCurrentListView_CH2 != null)
            {
                // After this the bottom page is no longer empty, so UpdateListView cannot put
                // another list there until ClearAllTABItems runs.
                this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Add(this.ControlCurrentListView_CH2);
            }

        }

        /// <summary>
        /// Attaches the list for this channel and mode to the first empty panel: top first, then
        /// bottom. When both panels already hold a list, the request is dropped, so
        /// ClearAllTABItems must run first to change what is shown.
        /// </summary>
        public override void UpdateListView(int nCh, int nMode)
        {
            // An empty control collection is the only sign that a panel is free. Anything else
            // placed on this page would block a list from being attached.
            if (this.TAB_PAGE1_DUALCHNL.Controls.Count == 0)
            {
                // Example: after ClearAllTABItems, UpdateListView(2, m) lands here on the top page
                // and a following UpdateListView(4, m) lands on the bottom. A third call finds
                // both pages occupied and falls through to the final return.
                this.TAB_PAGE1_DUALCHNL.Controls.Add(this.AttachListView(nCh, nMode));
                // Returning at once keeps a single call from filling both pages with the same
                // channel and mode.
                return;
            }
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Count == 0)
            {
                // This is reached only when the top page already holds a control, so the bottom
                // page is always the second one filled.
                this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Add(this.AttachListView(nCh, nMode));
                return;
            }

            // A request made while both pages are full ends here with no change and no error. The
            // caller gets no sign that the list was not shown.
            return;
        }

        /// <summary>
        /// Empties both list pages so the next two UpdateListView calls can fill top and then
        /// bottom again. The ListView objects themselves are left as they are.
        /// </summary>
        public override void ClearAllTABItems()
        {
            // Both pages are cleared, not just one, because that resets the fill order in
            // UpdateListView. If only the top were cleared, the next call would fill the top while
            // the bottom kept showing an older list.
            this.TAB_PAGE1_DUALCHNL.Controls.Clear();
            // Once both pages are empty, the export, save and clear buttons find no list on either
            // page and do nothing until UpdateListView attaches one again.
            this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Clear();
        }

        //*************************************************************
        //              *   Online Data Update     *
        //  Event Functions This region handles most of the 
        //  event calls from MainForm
        //**************************************************************
        #region EventAction

        //************** CHANNEL 1 PH ********************************
        public override void UpdateOnlineData_pH_Ch1(Library.Core.pHMeasData pData)
        {
            // When bEnableUpdate is false the reading is dropped completely: no display change, no
            // list row and no count update. This control keeps nothing that could restore it
            // later.
            if (this.bEnableUpdate == true)
            {

                // The work is wrapped in a delegate because readings can arrive off the UI thread.
                // Invoke runs it on the control's thread and blocks the caller until every control
                // below is updated. It needs the control's window handle to exist already.
                EventHandler updateTask_pH_CH1 = (e, p) =>
                {
                    // The lambda ignores its two parameters. Invoke called with only the delegate
                    // passes the control as sender and empty event args to an EventHandler.
                    try
                    {

                        //update control
                        this.LABEL_READING_TOP.Text = pData.m_fpHValue;

                        // Each assignment takes effect at once. If a later line throws, the fields
                        // set so far show the new reading while the rest keep the values from the
                        // previous one.
                        this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                        // Model 2 hides the user ID and shows "N.A" instead. Every handler in this
                        // file repeats this rule.
                        this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                        // The temperature value and its unit are joined with nothing between them,
                        // while the mV box on the next line puts a space before its unit.
                        this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_TOP.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                        this.textBox_Slope_TOP.Text = pData.m_strSlope;
                        // These two captions are written on every pH reading because the mV,
                        // DO-style and conductivity handlers relabel the same labels. A channel 1
                        // pH reading after a mV reading on the top panel restores Slope and mV.
                        this.Label_Slope_TOP.Text = "Slope";
                        this.LABEL_MV_TOP.Text = "mV";
                        // The standard number goes into the box beside Label_Autoread, which the
                        // mV handlers fill with a dash placeholder instead.
                        this.textBox_AutoRead_TOP.Text = pData.m_strStdNo;

                        // The caption is fixed text here. The DO-style and conductivity handlers
                        // build theirs from a unit string in pData instead.
                        this.LABEL_MODE_TOP.Text = "pH Measurement";
                        // Model 2 shows a blank channel tag. A single space is used, so the label
                        // keeps its AutoSize height.
                        if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) this.LABEL_CHANNEL_TOP.Text = " ";
                        else this.LABEL_CHANNEL_TOP.Text = "CH1";

                        //add to listview
                        this.AddListItem_pH_Ch1(pData);

                        // The count is taken from the channel 1 pH list after the row is added, so
                        // it shows the total including this reading.
                        TEXT_RECORD_NO_TOP.Text = this.GetListView(1, (int)Library.Core.CCHANNEL_TEST_MODE.PH_OFFLINE).Items.Count.ToString();


                    }
                    catch (Exception error)
                    {
                        // Failures are only written to the console. The panel keeps whatever was
                        // set before the error, and no message is shown to the user.
                        System.Console.WriteLine(error.Message);
                        // The inner exception is printed with ToString, which includes its type
                        // and its own stack trace. The outer one is printed as message and stack
                        // trace on separate lines.
                        if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                        System.Console.WriteLine(error.StackTrace);
                    }
                };
                // Invoke is synchronous, so the next reading cannot start updating the panel until
                // this one has been drawn and logged.
                this.Invoke(updateTask_pH_CH1);

            }
            // With updates enabled, the method returns only after Invoke has finished the whole
            // delegate. With updates disabled, it returns at once.
            return;
        }

        //************* CHANNEL 1 mV ********************************
        public override void UpdateOnlineData_mV_Ch1(Library.Core.mVMeasData pData)
        {
            // The gate is read on the calling thread before anything is sent to the UI thread,
            // like in the pH handler.
            if (this.bEnableUpdate == true)
            {
                // The whole update, including the relative-mV parsing and subtraction, runs on the
                // UI thread inside this delegate.
                EventHandler updateTask_mV_CH1 = (e, p) =>
                {
                    try
                    {

                        //update control
                        this.LABEL_READING_TOP.Text = pData.m_fmVValue;
                        this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                        this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                        this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        // This first text is the raw value and unit. In relative mode with an
                        // offset set, it is overwritten a few lines below.
                        this.textBox_mV_TOP.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;

                        // Relative mV is corrected only when the unit reads "R.MV" (case and
                        // padding ignored) and the offset holds a value. An offset containing
                        // "---" means none is set, so the raw reading is shown as it came.
                        if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0
                            && pData.m_fOffsetValue.IndexOf("---") < 0)
                        {
                            // For model 2 the corrected value is shown only and pData stays raw,
                            // so the list row keeps the uncorrected reading. For other models
                            // pData.m_fmVValue is overwritten, so the list row logs the corrected
                            // value.
                            if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
                            {
                                // Both strings are parsed with the invariant culture, so "125.4"
                                // reads as 125.4 whatever the system locale. A comma decimal or
                                // any non-numeric text throws FormatException, which the catch
                                // logs before any list row is added.
                                double fRMV = Convert.ToDouble(pData.m_fmVValue.Trim(), CultureInfo.InvariantCulture);
                                // The offset reaches this parse only when it has no "---" in it,
                                // so a placeholder such as "----" is never converted.
                                double fBgmV = Convert.ToDouble(pData.m_fOffsetValue.Trim(), CultureInfo.InvariantCulture);
                                // For example, 125.4 read minus an offset of 20.0 gives 105.4,
                                // shown as "105.4 R.mV" by the one-decimal format.
                                double fmV = fRMV - fBgmV;
                                // The f1 format keeps one decimal place. For example, 150.0 minus
                                // 32.46 gives 117.54, shown as "117.5", and 10.0 minus 25.5 gives
                                // "-15.5".
                                string strResult = string.Format(CultureInfo.InvariantCulture, "{0:f1}", fmV);
                                // Only the text box gets the corrected figure. strResult is not
                                // stored anywhere else, so the AddListItem_mV_Ch1 call later
                                // receives pData with its raw reading.
                                this.textBox_mV_TOP.Text = strResult + " " + pData.m_strmVUnit;

                            }
                            else
                            {
                                // This is the same parsing as the branch above. A failure here
                                // leaves pData.m_fmVValue unchanged, and the catch skips the list
                                // row and the count.
                                double fRMV = Convert.ToDouble(pData.m_fmVValue.Trim(), CultureInfo.InvariantCulture);
                                double fBgmV = Convert.ToDouble(pData.m_fOffsetValue.Trim(), CultureInfo.InvariantCulture);
                                double fmV = fRMV - fBgmV;
                                // Overwriting the reading here makes AddListItem_mV_Ch1 below log
                                // the offset-corrected value rather than the raw one.
                                pData.m_fmVValue = string.Format(CultureInfo.InvariantCulture, "{0:f1}", fmV);
                                // The rewritten value now has exactly one decimal place, so the
                                // text box and the logged row show the same rounded figure.
                                this.textBox_mV_TOP.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                            }
                        }//if

                        // This runs whether or not the subtraction happened, so an offset of "---"
                        // is still shown as is in the relative mode.
                        if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0)
                        {
                            // The offset string is shown exactly as received, including a "---"
                            // placeholder, under the caption set a few lines below.
                            this.textBox_Slope_TOP.Text = pData.m_fOffsetValue;
                        }
                        else
                        {
                            // In plain mV mode the same box holds a four-dash placeholder instead
                            // of an offset.
                            this.textBox_Slope_TOP.Text = "----";
                        }
                        // The caption reads "mV Offset" in both relative and plain modes. A later
                        // pH or ION reading on this panel sets it back to "Slope".
                        this.Label_Slope_TOP.Text = "mV Offset";
                        this.LABEL_MV_TOP.Text = "mV";
                        // Relative and plain mV have no standard number, so the field is shown as
                        // "----".
                        this.textBox_AutoRead_TOP.Text = "----";

                        // The caption uses the same trimmed, upper-cased "R.MV" test, so a unit
                        // such as " r.mv " also counts as relative.
                        this.LABEL_MODE_TOP.Text = (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0)
                            ? "Relative mV Measurement" : "mV Measurement";
                        if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) this.LABEL_CHANNEL_TOP.Text = " ";
                        else this.LABEL_CHANNEL_TOP.Text = "CH1";

                        //add to listview
                        this.AddListItem_mV_Ch1(pData);
                        
                        // The count is taken from the channel 1 list for MV_OFFLINE. If that call
                        // gives null, the Items access throws after the row was added, and the
                        // count box keeps its old number.
                        TEXT_RECORD_NO_TOP.Text = this.GetListView(1, (int)Library.Core.CCHANNEL_TEST_MODE.MV_OFFLINE).Items.Count.ToString();

                    }
                    catch (Exception error)
                    {
                        System.Console.WriteLine(error.Message);
                        if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                        System.Console.WriteLine(error.StackTrace);
                    }
                };
                // If the control's handle no longer exists, for example after it has been
                // disposed, Invoke throws here on the calling thread. The try block inside the
                // delegate does not cover that.
                this.Invoke(updateTask_mV_CH1);

            }
            return;
        }//end of function

        //************* CHANNEL 1 ION ********************************
        public override void UpdateOnlineData_ION_Ch1(Library.Core.IonMeasData pData)
        {
            // ION readings use the same fields and order as the pH handler. The only differences
            // are the value shown large, the caption and the list used.
            if (this.bEnableUpdate == true)
            {
                EventHandler updateTask_ION_CH1 = (e, p) =>
                {
                    try
                    {

                        //update control
                        this.LABEL_READING_TOP.Text = pData.m_fIonValue;
                        this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                        this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                        this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        // The mV box still shows the electrode mV with its unit, as in pH mode.
                        // Only the large reading changes to the ion value.
                        this.textBox_mV_TOP.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                        this.textBox_Slope_TOP.Text = pData.m_strSlope;
                        this.Label_Slope_TOP.Text = "Slope";
                        this.LABEL_MV_TOP.Text = "mV";
                        this.textBox_AutoRead_TOP.Text = pData.m_strStdNo;

                        this.LABEL_MODE_TOP.Text = "ION Measurement";
                        if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) this.LABEL_CHANNEL_TOP.Text = " ";
                        else this.LABEL_CHANNEL_TOP.Text = "CH1";

                        //add to listview
                        this.AddListItem_ION_Ch1(pData);
                        // ION_OFFLINE selects the channel 1 ION list, so switching from pH to ION
                        // changes which list's size the top count box shows.
                        TEXT_RECORD_NO_TOP.Text = this.GetListView(1, (int)Library.Core.CCHANNEL_TEST_MODE.ION_OFFLINE).Items.Count.ToString();

                    }
                    catch (Exception error)
                    {
                        System.Console.WriteLine(error.Message);
                        if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                        System.Console.WriteLine(error.StackTrace);
                    }
                };
                this.Invoke(updateTask_ION_CH1);

            }
            return;
        }

        //___________________________________________________________________________________________________

        //************** CHANNEL 2 PH ********************************
        public override void UpdateOnlineData_pH_Ch2(Library.Core.pHMeasData pData)
        {
            // The same enable gate applies. The panel choice below is made on the calling thread,
            // before Invoke, from whatever bCh1 holds at that moment.
            if (this.bEnableUpdate == true)
            {
                // Channel 2 takes the top panel when channel 1 is not in use, and the bottom panel
                // otherwise.
                if (this.bCh1 == false)
                {
                    // Top-panel path: every top control is written, so a channel 1 reading that
                    // arrives later just overwrites them.
                    EventHandler updateTask_pH_CH2 = (e, p) =>
                    {
                        try
                        {
                            //update control
                            this.LABEL_READING_TOP.Text = pData.m_fpHValue;
                            this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                            this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_TOP.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                            this.textBox_Slope_TOP.Text = pData.m_strSlope;
                            this.Label_Slope_TOP.Text = "Slope";
                            this.LABEL_MV_TOP.Text = "mV";
                            this.textBox_AutoRead_TOP.Text = pData.m_strStdNo;

                            this.LABEL_MODE_TOP.Text = "pH Measurement";
                            // The tag is always "CH2" here, with no DeviceData.AB test for the
                            // tag. The user ID above still has one.
                            this.LABEL_CHANNEL_TOP.Text = "CH2";

                            //add to listview
                            this.AddListItem_pH_Ch2(pData);

                            // The count goes to the top box because these readings are shown on
                            // the top panel, even though InitControls put the channel 2 list on
                            // the bottom list page.
                            TEXT_RECORD_NO_TOP.Text = this.GetListView(2, (int)Library.Core.CCHANNEL_TEST_MODE.PH_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_pH_CH2);
                }
                else
                {
                    // Bottom-panel path: it sets the same fields in the same order as the top
                    // path, but on the *_BOTTOM controls.
                    EventHandler updateTask_pH_CH2 = (e, p) =>
                    {
                        try
                        {
                            //update control
                            this.LABEL_READING_BOTTOM.Text = pData.m_fpHValue;

                            this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                            this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_BOTTOM.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                            this.textBox_Slope_BOTTOM.Text = pData.m_strSlope;
                            this.LABEL_SLOPE_BOTTOM.Text = "Slope";
                            this.LABEL_MV_BOTTOM.Text = "mV";
                            this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;

                            this.LABEL_MODE_BOTTOM.Text = "pH Measurement";
                            this.LABEL_CHANNEL_BOTTOM.Text = "CH2";

                            //add to listview
                            this.AddListItem_pH_Ch2(pData);

                            // Both paths read the count from the same channel 2 pH list, so moving
                            // between top and bottom does not change the number; only the box that
                            // shows it changes.
                            TEXT_RECORD_NO_BOTTOM.Text = this.GetListView(2, (int)Library.Core.CCHANNEL_TEST_MODE.PH_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_pH_CH2);
                }
            }
            return;
        }

        //************* CHANNEL 2 mV ********************************
        public override void UpdateOnlineData_mV_Ch2(Library.Core.mVMeasData pData)
        {
            // This handler calls Invoke twice for each reading: first for the top reading label
            // alone, then for the full update chosen below.
            if (this.bEnableUpdate == true)
            {

                EventHandler updateTask_mV_CH2 = (e, p) =>
                {
                    try
                    {

                        // Here bCh1 is read on the UI thread, while the choice below reads it on
                        // the calling thread after this Invoke returns. When channel 1 is off,
                        // both delegates write the same raw value to the top label.
                        if (!bCh1) this.LABEL_READING_TOP.Text = pData.m_fmVValue;
                    }
                    catch (Exception error)
                    {
                        System.Console.WriteLine(error.Message);
                        if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                        System.Console.WriteLine(error.StackTrace);
                    }
                };
                // This call blocks until the short update has finished, so the label already shows
                // the reading when the second delegate is built.
                this.Invoke(updateTask_mV_CH2);

                // Same top/bottom choice as the channel 2 pH handler: top panel only while channel
                // 1 is off.
                if (this.bCh1 == false)
                {
                    EventHandler updateTask_mV_CH2_A = (e, p) =>
                    {
                        try
                        {
                            //update control
                            this.LABEL_READING_TOP.Text = pData.m_fmVValue;
                            this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                            this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_TOP.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;

                            // The same relative-mV correction as channel 1. Only the non-model-2
                            // path changes pData, so only there does the logged row hold the
                            // corrected value.
                            if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0
                                && pData.m_fOffsetValue.IndexOf("---") < 0)
                            {
                                if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
                                {
                                    // A parse failure here is caught before AddListItem_mV_Ch2
                                    // runs. A reading with a bad value or offset therefore adds no
                                    // row to the channel 2 list.
                                    double fRMV = Convert.ToDouble(pData.m_fmVValue.Trim(), CultureInfo.InvariantCulture);
                                    double fBgmV = Convert.ToDouble(pData.m_fOffsetValue.Trim(), CultureInfo.InvariantCulture);
                                    double fmV = fRMV - fBgmV;
                                    string strResult = string.Format(CultureInfo.InvariantCulture, "{0:f1}", fmV);
                                    this.textBox_mV_TOP.Text = strResult + " " + pData.m_strmVUnit;

                                }
                                else
                                {
                                    double fRMV = Convert.ToDouble(pData.m_fmVValue.Trim(), CultureInfo.InvariantCulture);
                                    double fBgmV = Convert.ToDouble(pData.m_fOffsetValue.Trim(), CultureInfo.InvariantCulture);
                                    double fmV = fRMV - fBgmV;
                                    // Overwriting the reading makes the channel 2 list row below
                                    // log the corrected value.
                                    pData.m_fmVValue = string.Format(CultureInfo.InvariantCulture, "{0:f1}", fmV);
                                    this.textBox_mV_TOP.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                                }
                            }//if

                            if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0)
                            {
                                this.textBox_Slope_TOP.Text = pData.m_fOffsetValue;
                            }
                            else
                            {
                                this.textBox_Slope_TOP.Text = "----";
                            }
                            this.Label_Slope_TOP.Text = "mV Offset";
                            // This top path never writes textBox_AutoRead_TOP, so that box keeps
                            // whatever the previous top-panel reading left there.
                            this.LABEL_MV_TOP.Text = "mV";

                            // The mode caption is set after the parsing above. If a parse throws,
                            // the caption still names the previous mode while the mV box already
                            // shows the new raw value.
                            this.LABEL_MODE_TOP.Text = (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0)
                            ? "Relative mV Measurement" : "mV Measurement";
                            this.LABEL_CHANNEL_TOP.Text = "CH2";

                            //add to listview
                            this.AddListItem_mV_Ch2(pData);
                            
                            // The count comes from the channel 2 MV_OFFLINE list and is shown in
                            // the top box.
                            TEXT_RECORD_NO_TOP.Text = GetListView(2, (int)CCHANNEL_TEST_MODE.MV_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_mV_CH2_A);
                }
                else
                {
                    // Bottom path: the caption and channel tag are set first here, so they change
                    // even when a later parse fails.
                    EventHandler updateTask_mV_CH2_B = (e, p) =>
                    {
                        try
                        {
                            if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0)
                            {
                                this.LABEL_MODE_BOTTOM.Text = "Relative mV Measurement";
                            }
                            else
                            {
                                this.LABEL_MODE_BOTTOM.Text = "mV Measurement";
                            }
                            this.LABEL_CHANNEL_BOTTOM.Text = "CH2";

                            // The large bottom reading is the raw value, set before the offset is
                            // taken off. Only textBox_mV_BOTTOM can show the corrected figure.
                            this.LABEL_READING_BOTTOM.Text = pData.m_fmVValue;
                            this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                            this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_BOTTOM.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;

                            // The correction is repeated here for the bottom panel. The rules for
                            // "R.MV", "---" and model 2 are the same as above.
                            if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0
                                && pData.m_fOffsetValue.IndexOf("---") < 0)
                            {
                                if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB)
                                {
                                    double fRMV = Convert.ToDouble(pData.m_fmVValue.Trim(), CultureInfo.InvariantCulture);
                                    double fBgmV = Convert.ToDouble(pData.m_fOffsetValue.Trim(), CultureInfo.InvariantCulture);
                                    double fmV = fRMV - fBgmV;
                                    string strResult = string.Format(CultureInfo.InvariantCulture, "{0:f1}", fmV);
                                    this.textBox_mV_BOTTOM.Text = strResult + " " + pData.m_strmVUnit;

                                }
                                else
                                {
                                    double fRMV = Convert.ToDouble(pData.m_fmVValue.Trim(), CultureInfo.InvariantCulture);
                                    double fBgmV = Convert.ToDouble(pData.m_fOffsetValue.Trim(), CultureInfo.InvariantCulture);
                                    double fmV = fRMV - fBgmV;
                                    // The channel 2 list row below picks up this corrected value.
                                    pData.m_fmVValue = string.Format(CultureInfo.InvariantCulture, "{0:f1}", fmV);
                                    this.textBox_mV_BOTTOM.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                                }
                            }//if

                            if (pData.m_strmVUnit.ToUpper().Trim().CompareTo("R.MV") == 0)
                            {
                                this.textBox_Slope_BOTTOM.Text = pData.m_fOffsetValue;
                            }
                            else
                            {
                                this.textBox_Slope_BOTTOM.Text = "----";
                            }
                            // Like the top path, this branch never writes textBox_AutoRead_BOTTOM,
                            // so that box keeps its previous value.
                            this.LABEL_SLOPE_BOTTOM.Text = "mV Offset";
                            this.LABEL_MV_BOTTOM.Text = "mV";
                            //add to listview
                            this.AddListItem_mV_Ch2(pData);
                            
                            TEXT_RECORD_NO_BOTTOM.Text = GetListView(2, (int)CCHANNEL_TEST_MODE.MV_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_mV_CH2_B);
                }
            }
            return;
        }//end of function

        //************* CHANNEL 2 ION ********************************
        public override void UpdateOnlineData_ION_Ch2(Library.Core.IonMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                // Channel 2 ION takes the top panel only while channel 1 is off, as for the pH and
                // mV modes.
                if (this.bCh1 == false)
                {
                    EventHandler updateTask_ION_CH2 = (e, p) =>
                    {
                        try
                        {

                            //update control 
                            this.LABEL_READING_TOP.Text = pData.m_fIonValue;
                            this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                            this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_TOP.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                            this.textBox_Slope_TOP.Text = pData.m_strSlope;
                            this.Label_Slope_TOP.Text = "Slope";
                            this.LABEL_MV_TOP.Text = "mV";
                            this.textBox_AutoRead_TOP.Text = pData.m_strStdNo;

                            this.LABEL_MODE_TOP.Text = "ION Measurement";
                            this.LABEL_CHANNEL_TOP.Text = "CH2";

                            //add to listview
                            this.AddListItem_ION_Ch2(pData);
                            // The count comes from the channel 2 ION list and is shown in the top
                            // box while channel 1 is off.
                            TEXT_RECORD_NO_TOP.Text = this.GetListView(2, (int)Library.Core.CCHANNEL_TEST_MODE.ION_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_ION_CH2);
                }
                else
                {
                    // In the bottom path the caption and tag are written before the values. A
                    // failure part way through leaves the new caption above partly old numbers.
                    EventHandler updateTask_ION_CH2 = (e, p) =>
                    {
                        try
                        {

                            this.LABEL_MODE_BOTTOM.Text = "ION Measurement";
                            this.LABEL_CHANNEL_BOTTOM.Text = "CH2";

                            this.LABEL_READING_BOTTOM.Text = pData.m_fIonValue;
                            this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                            this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_BOTTOM.Text = pData.m_fmVValue + " " + pData.m_strmVUnit;
                            this.textBox_Slope_BOTTOM.Text = pData.m_strSlope;
                            this.LABEL_SLOPE_BOTTOM.Text = "Slope";
                            this.LABEL_MV_BOTTOM.Text = "mV";
                            this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;

                            //add to listview
                            this.AddListItem_ION_Ch2(pData);
                            
                            TEXT_RECORD_NO_BOTTOM.Text = GetListView(2, (int)CCHANNEL_TEST_MODE.ION_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_ION_CH2);
                }
            }
            return;
        }


        //___________________________________________________________________________________________
        //************** CHANNEL 3 DO ********************************
        public override void UpdateOnlineData_DO_Ch3(Library.Core.DOMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {

                // Channel 3 takes the top panel only when neither channel 1 nor channel 2 is in
                // use. If either one is, it moves to the bottom.
                if (this.bCh1 == false && this.bCh2 == false)
                {
                    EventHandler updateTask_DO_CH3 = (e, p) =>
                    {
                        try
                        {
                            // If m_strConcentrationUnit is null, string concatenation treats it as
                            // empty, and the caption reads just "DO in ".
                            this.LABEL_MODE_TOP.Text = "DO in " + pData.m_strConcentrationUnit;
                            // The channel 3 tag is always "CH3", with no DeviceData.AB test, in
                            // the top and bottom paths alike.
                            this.LABEL_CHANNEL_TOP.Text = "CH3";
                            // In DO-style modes the mV and slope rows are relabelled to carry
                            // salinity and pressure.
                            this.LABEL_MV_TOP.Text = "Salinity";
                            this.Label_Slope_TOP.Text = "Pressure";

                            this.LABEL_READING_TOP.Text = pData.m_fConcentrationValue;

                            this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                            this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            // The field names still say mV and slope, but here they hold salinity
                            // and pressure.
                            this.textBox_mV_TOP.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                            // Pressure and its unit are joined without a space, while salinity on
                            // the line above gets one.
                            this.textBox_Slope_TOP.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                            this.textBox_AutoRead_TOP.Text = pData.m_strStdNo;
                            
                            //update listview
                            this.AddListItem_DO_Ch3(pData);
                            
                            // The count comes from the channel 3 DO_OFFLINE list. It is shown in
                            // the top box only while channels 1 and 2 are both off.
                            TEXT_RECORD_NO_TOP.Text = this.GetListView(3, (int)Library.Core.CCHANNEL_TEST_MODE.DO_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_DO_CH3);
                }
                else
                {
                    // Example: with bCh1 and bCh2 both true, channel 2 readings go to the bottom
                    // and so do these. Both write the same bottom controls, and the panel shows
                    // whichever reading came last.
                    EventHandler updateTask_DO_CH3 = (e, p) =>
                    {
                        try
                        {
                            this.LABEL_MODE_BOTTOM.Text = "DO in " + pData.m_strConcentrationUnit;
                            this.LABEL_CHANNEL_BOTTOM.Text = "CH3";
                            this.LABEL_MV_BOTTOM.Text = "Salinity";
                            this.LABEL_SLOPE_BOTTOM.Text = "Pressure";

                            this.LABEL_READING_BOTTOM.Text = pData.m_fConcentrationValue;

                            this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                            this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_BOTTOM.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                            this.textBox_Slope_BOTTOM.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                            this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;
                            //update listview
                            this.AddListItem_DO_Ch3(pData);
                            
                            // The bottom count box then shows the size of the channel 3 DO list,
                            // replacing any channel 2 or channel 4 count shown there.
                            TEXT_RECORD_NO_BOTTOM.Text = GetListView(3, (int)CCHANNEL_TEST_MODE.DO_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_DO_CH3);
                }
            }
        }


        //************** CHANNEL 3 BOD ********************************
        public override void UpdateOnlineData_BOD_Ch3(Library.Core.BODMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {

                // BOD uses the same placement rule as DO: top only when channels 1 and 2 are both
                // off.
                if (this.bCh1 == false && this.bCh2 == false)
                {
                    EventHandler updateTask_BOD_CH3 = (e, p) =>
                    {
                        try
                        {
                            // Only the caption prefix and the list mode differ from the DO
                            // display. The salinity and pressure rows are used in the same way.
                            this.LABEL_MODE_TOP.Text = "BOD in " + pData.m_strConcentrationUnit;
                            this.LABEL_CHANNEL_TOP.Text = "CH3";
                            this.LABEL_MV_TOP.Text = "Salinity";
                            this.Label_Slope_TOP.Text = "Pressure";

                            this.LABEL_READING_TOP.Text = pData.m_fConcentrationValue;

                            this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                            this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_TOP.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                            this.textBox_Slope_TOP.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                            this.textBox_AutoRead_TOP.Text = pData.m_strStdNo;
                            //update listview
                            this.AddListItem_BOD_Ch3(pData);
                            
                            // BOD_OFFLINE picks the channel 3 BOD list, so DO rows and BOD rows
                            // are counted separately.
                            TEXT_RECORD_NO_TOP.Text = this.GetListView(3, (int)Library.Core.CCHANNEL_TEST_MODE.BOD_OFFLINE).Items.Count.ToString();
                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_BOD_CH3);
                }
                else
                {
                    EventHandler updateTask_BOD_CH3 = (e, p) =>
                    {
                        try
                        {
                            this.LABEL_MODE_BOTTOM.Text = "BOD in " + pData.m_strConcentrationUnit;
                            this.LABEL_CHANNEL_BOTTOM.Text = "CH3";
                            this.LABEL_MV_BOTTOM.Text = "Salinity";
                            this.LABEL_SLOPE_BOTTOM.Text = "Pressure";

                            this.LABEL_READING_BOTTOM.Text = pData.m_fConcentrationValue;

                            this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                            this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_BOTTOM.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                            this.textBox_Slope_BOTTOM.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                            this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;
                            //update listview
                            AddListItem_BOD_Ch3(pData);
                            
                            TEXT_RECORD_NO_BOTTOM.Text = GetListView(3, (int)CCHANNEL_TEST_MODE.BOD_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_BOD_CH3);
                }
            }
        }

        //************** CHANNEL 3 OUR ********************************
        public override void UpdateOnlineData_OUR_Ch3(Library.Core.OURMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {

                // OUR uses the same placement rule as DO: top only when channels 1 and 2 are both
                // off.
                if (this.bCh1 == false && this.bCh2 == false)
                {
                    EventHandler updateTask_OUR_CH3 = (e, p) =>
                    {
                        try
                        {
                            // The OUR caption follows the same rule as DO: a fixed prefix plus the
                            // concentration unit from pData.
                            this.LABEL_MODE_TOP.Text = "OUR in " + pData.m_strConcentrationUnit;
                            this.LABEL_CHANNEL_TOP.Text = "CH3";
                            this.LABEL_MV_TOP.Text = "Salinity";
                            this.Label_Slope_TOP.Text = "Pressure";

                            this.LABEL_READING_TOP.Text = pData.m_fConcentrationValue;

                            this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                            this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_TOP.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                            this.textBox_Slope_TOP.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                            this.textBox_AutoRead_TOP.Text = pData.m_strStdNo;
                            //update listview
                            AddListItem_OUR_Ch3(pData);
                            
                            // OUR rows are counted from their own OUR_OFFLINE list, separate from
                            // the DO and BOD lists.
                            TEXT_RECORD_NO_TOP.Text = GetListView(3, (int)CCHANNEL_TEST_MODE.OUR_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_OUR_CH3);
                }
                else
                {
                    EventHandler updateTask_OUR_CH3 = (e, p) =>
                    {
                        try
                        {
                            this.LABEL_MODE_BOTTOM.Text = "OUR in " + pData.m_strConcentrationUnit;
                            this.LABEL_CHANNEL_BOTTOM.Text = "CH3";
                            this.LABEL_MV_BOTTOM.Text = "Salinity";
                            this.LABEL_SLOPE_BOTTOM.Text = "Pressure";

                            this.LABEL_READING_BOTTOM.Text = pData.m_fConcentrationValue;

                            this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                            this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_BOTTOM.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                            this.textBox_Slope_BOTTOM.Text = pData.m_fPressureValue + pData.m_strPressureUnit;
                            this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;
                            //update listview
                            AddListItem_OUR_Ch3(pData);
                            
                            TEXT_RECORD_NO_BOTTOM.Text = GetListView(3, (int)CCHANNEL_TEST_MODE.OUR_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_OUR_CH3);
                }
            }
        }

        //************** CHANNEL 3 SOUR ********************************
        public override void UpdateOnlineData_SOUR_Ch3(Library.Core.SOURMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {

                // SOUR uses the same placement rule as DO: top only when channels 1 and 2 are both
                // off.
                if (this.bCh1 == false && this.bCh2 == false)
                {
                    EventHandler updateTask_SOUR_CH3 = (e, p) =>
                    {
                        try
                        {
                            this.LABEL_MODE_TOP.Text = "SOUR in " + pData.m_strConcentrationUnit;
                            this.LABEL_CHANNEL_TOP.Text = "CH3";
                            this.LABEL_MV_TOP.Text = "Salinity";
                            this.Label_Slope_TOP.Text = "Pressure";

                            this.LABEL_READING_TOP.Text = pData.m_fConcentrationValue;

                            this.textBox_SampleID_TOP.Text = pData.m_strSampleId;
                            this.textBox_UserID_TOP.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_TOP.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_TOP.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                            // Unlike the DO, BOD and OUR handlers, this pressure box shows only
                            // m_fPressureValue, with no unit added.
                            this.textBox_Slope_TOP.Text = pData.m_fPressureValue;
                            this.textBox_AutoRead_TOP.Text = pData.m_strStdNo;
                            //update listview
                            AddListItem_SOUR_Ch3(pData);
                            
                            // The count comes from the channel 3 SOUR_OFFLINE list, shown in the
                            // top box while channels 1 and 2 are off.
                            TEXT_RECORD_NO_TOP.Text = GetListView(3, (int)CCHANNEL_TEST_MODE.SOUR_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_SOUR_CH3);
                }
                else
                {
                    EventHandler updateTask_SOUR_CH3 = (e, p) =>
                    {
                        try
                        {
                            this.LABEL_MODE_BOTTOM.Text = "SOUR in " + pData.m_strConcentrationUnit;
                            this.LABEL_CHANNEL_BOTTOM.Text = "CH3";
                            this.LABEL_MV_BOTTOM.Text = "Salinity";
                            this.LABEL_SLOPE_BOTTOM.Text = "Pressure";

                            this.LABEL_READING_BOTTOM.Text = pData.m_fConcentrationValue;

                            this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                            this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                            this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                            this.textBox_mV_BOTTOM.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                            // The bottom path also shows the pressure value without its unit.
                            this.textBox_Slope_BOTTOM.Text = pData.m_fPressureValue;
                            this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;
                            //update listview
                            AddListItem_SOUR_Ch3(pData);

                            TEXT_RECORD_NO_BOTTOM.Text = GetListView(3, (int)CCHANNEL_TEST_MODE.SOUR_OFFLINE).Items.Count.ToString();

                        }
                        catch (Exception error)
                        {
                            System.Console.WriteLine(error.Message);
                            if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                            System.Console.WriteLine(error.StackTrace);
                        }
                    };
                    this.Invoke(updateTask_SOUR_CH3);
                }
            }
        }

        //*************** CHANNEL 4 CONDUCTIVITY *********************************
        public override void UpdateOnlineData_COND_Ch4(Library.Core.CondMeasData pData)
        {
            // Channel 4 always uses the bottom panel. The code never places it on top.
            if (this.bEnableUpdate == true)
            {

                // Channel 4 checks none of the bCh flags, so it writes the bottom panel even while
                // channel 2 or channel 3 readings are also being sent there.
                EventHandler updateTask_COND_CH4 = (e, p) =>
                {
                    try
                    {

                        // The mode text carries the unit, for example "Conductivity in " plus the
                        // reported unit string.
                        this.LABEL_MODE_BOTTOM.Text = "Conductivity in " + pData.m_strConductivityUnit;
                        // For meter model 2 the channel tag is blanked. The same test also
                        // replaces the user ID with "N.A".
                        if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) this.LABEL_CHANNEL_BOTTOM.Text = " ";
                        else this.LABEL_CHANNEL_BOTTOM.Text = "CH4";

                        // The large reading is the conductivity value alone. Its unit appears only
                        // in the caption above.
                        this.LABEL_READING_BOTTOM.Text = pData.m_fConductivityValue;

                        this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                        this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                        this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        // The box captioned mV shows conductance with its unit, and is relabelled
                        // two lines further down.
                        this.textBox_mV_BOTTOM.Text = pData.m_fConductanceValue + " " + pData.m_strConductanceUnit;
                        // The standard factor goes into the former slope box as received, with no
                        // unit added.
                        this.textBox_Slope_BOTTOM.Text = pData.m_fStdFactorValue;
                        this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;
                        // These captions are written on every reading so they replace Salinity and
                        // Pressure, or mV and Slope, left by an earlier channel 2 or channel 3
                        // reading on the bottom panel.
                        this.LABEL_MV_BOTTOM.Text = "Conductance";
                        this.LABEL_SLOPE_BOTTOM.Text = "Std. Factor";

                        //update listview
                        this.AddListItem_Cond_Ch4(pData);
                        
                        // COND_OFFLINE selects the channel 4 conductivity list for the bottom
                        // count box.
                        this.TEXT_RECORD_NO_BOTTOM.Text = this.GetListView(4, (int)Library.Core.CCHANNEL_TEST_MODE.COND_OFFLINE).Items.Count.ToString();
                    }
                    catch (Exception error)
                    {
                        System.Console.WriteLine(error.Message);
                        if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                        System.Console.WriteLine(error.StackTrace);

                    }
                };
                this.Invoke(updateTask_COND_CH4);

            }

            return;
        }


        //************ CHANNEL 4  RESISTIVITY *********************
        public override void UpdateOnlineData_RES_Ch4(Library.Core.ResistMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                EventHandler updateTask_RES_CH4 = (e, p) =>
                {
                    try
                    {
                        // Resistivity reuses the conductivity layout: conductance and standard
                        // factor fill the two secondary rows.
                        this.LABEL_MODE_BOTTOM.Text = "Resistivity in " + pData.m_strResistivityUnit;
                        if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) this.LABEL_CHANNEL_BOTTOM.Text = " ";
                        else this.LABEL_CHANNEL_BOTTOM.Text = "CH4";

                        this.LABEL_READING_BOTTOM.Text = pData.m_fResistivityValue;
                        this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                        this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                        this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_BOTTOM.Text = pData.m_fConductanceValue + " " + pData.m_strConductanceUnit;
                        this.textBox_Slope_BOTTOM.Text = pData.m_fStdFactorValue;
                        this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;
                        this.LABEL_MV_BOTTOM.Text = "Conductance";
                        this.LABEL_SLOPE_BOTTOM.Text = "Std. Factor";

                        this.AddListItem_Res_Ch4(pData);
                        // The count comes from the channel 4 RESISTIVITY_OFFLINE list, separate
                        // from the conductivity rows.
                        TEXT_RECORD_NO_BOTTOM.Text = this.GetListView(4, (int)Library.Core.CCHANNEL_TEST_MODE.RESISTIVITY_OFFLINE).Items.Count.ToString();
                    }
                    catch (Exception error)
                    {
                        System.Console.WriteLine(error.Message);
                        if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                        System.Console.WriteLine(error.StackTrace);
                    }
                };
                this.Invoke(updateTask_RES_CH4);

            }
            return;
        }


        //************** CHANNEL 4  SALINITY********************
        public override void UpdateOnlineData_SAL_Ch4(Library.Core.SalinityMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                EventHandler updateTask_SAL_CH4 = (e, p) =>
                {
                    try
                    {
                        this.LABEL_MODE_BOTTOM.Text = "Salinity in " + pData.m_strSalinityUnit;
                        if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) this.LABEL_CHANNEL_BOTTOM.Text = " ";
                        else this.LABEL_CHANNEL_BOTTOM.Text = "CH4";

                        // Unlike the other modes, the salinity reading is shown with its unit
                        // appended.
                        this.LABEL_READING_BOTTOM.Text = pData.m_fSalinityValue + " " + pData.m_strSalinityUnit;
                        this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                        this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                        this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        // The secondary rows match conductivity. Salinity appears only in the
                        // caption and in the large reading.
                        this.textBox_mV_BOTTOM.Text = pData.m_fConductanceValue + " " + pData.m_strConductanceUnit;
                        this.textBox_Slope_BOTTOM.Text = pData.m_fStdFactorValue;
                        this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;
                        this.LABEL_MV_BOTTOM.Text = "Conductance";
                        this.LABEL_SLOPE_BOTTOM.Text = "Std. Factor";
                        //update listview
                        this.AddListItem_Sal_Ch4(pData);
                        // The count comes from the channel 4 SALINITY_OFFLINE list.
                        TEXT_RECORD_NO_BOTTOM.Text = this.GetListView(4, (int)Library.Core.CCHANNEL_TEST_MODE.SALINITY_OFFLINE).Items.Count.ToString();


                    }
                    catch (Exception error)
                    {
                        System.Console.WriteLine(error.Message);
                        if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                        System.Console.WriteLine(error.StackTrace);
                    }
                };
                this.Invoke(updateTask_SAL_CH4);
            }
            return;
        }


        //************* CHANNEL 4 TDS *********************************
        public override void UpdateOnlineData_TDS_Ch4(Library.Core.TDSMeasData pData)
        {
            if (this.bEnableUpdate == true)
            {
                EventHandler updateTask_TDS_CH4 = (e, p) =>
                {
                    try
                    {
                        this.LABEL_MODE_BOTTOM.Text = "TDS in " + pData.m_strTDSUnit;
                        if (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) this.LABEL_CHANNEL_BOTTOM.Text = " ";
                        else this.LABEL_CHANNEL_BOTTOM.Text = "CH4";

                        // The large reading is the TDS value alone. Its unit is in the caption, as
                        // with conductivity.
                        this.LABEL_READING_BOTTOM.Text = pData.m_fTDSValue;
                        this.textBox_SampleID_BOTTOM.Text = pData.m_strSampleId;
                        this.textBox_UserID_BOTTOM.Text = (GlobalData.MeterInfo.GetMeterModel() == DeviceData.AB) ? "N.A" : pData.m_strUserId;
                        this.textBox_Temp_BOTTOM.Text = pData.m_fTempValue + pData.m_strTempUnit;
                        this.textBox_mV_BOTTOM.Text = pData.m_fConductanceValue + " " + pData.m_strConductanceUnit;
                        this.textBox_Slope_BOTTOM.Text = pData.m_fStdFactorValue;
                        this.textBox_AutoRead_BOTTOM.Text = pData.m_strStdNo;
                        this.LABEL_MV_BOTTOM.Text = "Conductance";
                        this.LABEL_SLOPE_BOTTOM.Text = "Std. Factor";
                        //update listview
                        this.AddListItem_TDS_Ch4(pData);
                        // The count comes from the channel 4 TDS_OFFLINE list.
                        TEXT_RECORD_NO_BOTTOM.Text = this.GetListView(4, (int)Library.Core.CCHANNEL_TEST_MODE.TDS_OFFLINE).Items.Count.ToString();

                    }
                    catch (Exception error)
                    {
                        System.Console.WriteLine(error.Message);
                        if (error.InnerException != null) System.Console.WriteLine(error.InnerException.ToString());
                        System.Console.WriteLine(error.StackTrace);
                    }
                };
                this.Invoke(updateTask_TDS_CH4);
            }
            return;
        }

        #endregion

        public void Parameter_Update(string strMode, string strChannel, string strReading, string strSampleID, string strUserID, string strSTdNo, string Temp, string strVar1, string strVar2) 
        {
        }

        //Top Control
        private void BUTTON_EXPORT_TOP_Click(object sender, EventArgs e)
        {
            // Exports the first matching list found on the top page. The top page is checked for
            // channels 1 to 3, in that order. When none is attached, nothing happens.
            if (this.TAB_PAGE1_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH1))
            {
                // A new exporter is created on each click and given exactly the list the Contains
                // check just found on the top page.
                ExcelExporter excelExporter = new ExcelExporter();
                excelExporter.ExportUsingFileDlg(this.ControlCurrentListView_CH1);
                // Returning after the first match means only one list is exported per click.
                return;
            }
            // Channel 2 is looked for on the top page as well, in case UpdateListView attached its
            // list there.
            if (this.TAB_PAGE1_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH2))
            {
                ExcelExporter excelExporter = new ExcelExporter();
                excelExporter.ExportUsingFileDlg(this.ControlCurrentListView_CH2);
                return;
            }
            // Channel 3 is checked last. Channel 4 is not checked on the top page, so a channel 4
            // list there makes the click do nothing.
            if (this.TAB_PAGE1_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH3))
            {
                ExcelExporter excelExporter = new ExcelExporter();
                excelExporter.ExportUsingFileDlg(this.ControlCurrentListView_CH3);
                return;
            }

        }
        /// <summary>
        /// The bottom page is checked for channels 2 to 4. Channel 1 is never looked for here,
        /// because the top/bottom rules above never place it on the bottom.
        /// </summary>
        private void BUTTON_EXPOR_BOTTOMT_Click(object sender, EventArgs e)
        {
            // Checking channel 2 first means that when the bottom page holds the channel 2 list,
            // it is exported even if another channel list is also there.
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH2))
            {
                ExcelExporter excelExporter = new ExcelExporter();
                excelExporter.ExportUsingFileDlg(this.ControlCurrentListView_CH2);
                return;
            }
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH3))
            {
                ExcelExporter excelExporter = new ExcelExporter();
                excelExporter.ExportUsingFileDlg(this.ControlCurrentListView_CH3);
                return;
            }
            // Channel 4 is checked last. A control on this page that is none of these three lists
            // makes the click do nothing.
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH4))
            {
                ExcelExporter excelExporter = new ExcelExporter();
                excelExporter.ExportUsingFileDlg(this.ControlCurrentListView_CH4);
                return;
            }
        }

        /// <summary>
        /// Saves the list currently on the top page, tagged with the meter serial number. The
        /// search order is the same as for export, and it stops at the first match.
        /// </summary>
        private void BUTTON_SAVE_TOP_Click(object sender, EventArgs e)
        {
            // A new FileManager is created on each click. It gets the list and
            // GlobalData.MeterInfo.SerialNo, read at the moment of the click.
            if (this.TAB_PAGE1_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH1))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH1, GlobalData.MeterInfo.SerialNo);
                return;
            }
            if (this.TAB_PAGE1_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH2))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH2, GlobalData.MeterInfo.SerialNo);
                return;
            }
            if (this.TAB_PAGE1_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH3))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH3, GlobalData.MeterInfo.SerialNo);
                return;
            }
        }
        /// <summary>
        /// Saves the list on the bottom page, searching channels 2 to 4 and stopping at the first
        /// match.
        /// </summary>
        private void BUTTON_SAVE_BOTTOM_Click(object sender, EventArgs e)
        {
            // The order is the same as for bottom export, so save and export always act on the
            // same list when the page holds more than one.
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH2))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH2, GlobalData.MeterInfo.SerialNo);
                return;
            }
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH3))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH3, GlobalData.MeterInfo.SerialNo);
                return;
            }
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH4))
            {
                FileManager fileManager = new FileManager();
                fileManager.SaveOnlineData(this.ControlCurrentListView_CH4, GlobalData.MeterInfo.SerialNo);
                return;
            }
        }

        /// <summary>
        /// Removes every row from the list shown on the top page. The record-count box keeps its
        /// old number until the next reading arrives.
        /// </summary>
        private void BUTTON_CLEAR_TOP_Click(object sender, EventArgs e)
        {
            // Only the rows are removed and the list stays attached. If it is the list the count
            // is read from, the next reading shows a count of 1.
            if (this.TAB_PAGE1_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH1))
            {
                this.ControlCurrentListView_CH1.Items.Clear();
                return;
            }
            if (this.TAB_PAGE1_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH2))
            {
                this.ControlCurrentListView_CH2.Items.Clear();
                return;
            }
            if (this.TAB_PAGE1_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH3))
            {
                this.ControlCurrentListView_CH3.Items.Clear();
                return;
            }
        }

        /// <summary>
        /// Removes every row from the list shown on the bottom page. The count box is likewise
        /// refreshed only by the next reading.
        /// </summary>
        private void BUTTON_CLEAR_BOTTOM_Click(object sender, EventArgs e)
        {
            // Only the first matching list is emptied. Any other channel list on the same page
            // keeps its rows.
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH2))
            {
                this.ControlCurrentListView_CH2.Items.Clear();
                return;
            }
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH3))
            {
                this.ControlCurrentListView_CH3.Items.Clear();
                return;
            }
            if (this.TAB_PAGE1_BOTTOM_DUALCHNL.Controls.Contains(this.ControlCurrentListView_CH4))
            {
                this.ControlCurrentListView_CH4.Items.Clear();
                return;
            }
        }

        /// <summary>
        /// The hover handlers share one tooltip, so showing a tip for one button replaces any tip
        /// already open.
        /// </summary>
        private void BUTTON_EXPORT_TOP_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("Export current data to MS-Excel Sheet. ", BUTTON_EXPORT_TOP);
        }

        private void BUTTON_SAVE_TOP_MouseHover(object sender, EventArgs e)
        {
            // The tip mentions a database. The click handler passes the list and serial number to
            // FileManager.SaveOnlineData.
            norritroToolTip.Show("Save current data to system database. ", BUTTON_SAVE_TOP);
        }

        private void BUTTON_CLEAR_TOP_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("Clear current data. ", BUTTON_CLEAR_TOP);
        }

        private void BUTTON_EXPOR_BOTTOMT_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("Export current data to MS-Excel Sheet. ", BUTTON_EXPOR_BOTTOMT);
        }

        private void BUTTON_SAVE_BOTTOM_MouseHover(object sender, EventArgs e)
        {
            norritroToolTip.Show("Save current data to system database. ", BUTTON_SAVE_BOTTOM);
        }

        private void BUTTON_CLEAR_BOTTOM_MouseHover(object sender, EventArgs e)
        {
            // The tip is shown each time MouseHover fires on this button, with that button given
            // as the window the tip belongs to.
            norritroToolTip.Show("Clear current data. ", BUTTON_CLEAR_BOTTOM);
        }

    }//end of class
}//end of namespace
