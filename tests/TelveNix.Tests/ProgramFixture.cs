using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Library.Core;
using Xunit;

namespace TelveNix.Tests
{
    /// <summary>
    /// The program as a user runs it: one MainForm for the whole test run (the library's singletons
    /// and MainForm's DataHandler allow no second one), on its own STA thread in Application.Run.
    /// Its settings and saved files go to a temporary ApplicationData folder. Tests act on the
    /// form through Invoke and find its private controls by field name.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        public const string AllModes = "CH1,pH,CH2,mV,CH3,DO,CH4,COND";
        public const string Saved = "File successfully saved.";

        /// <summary>ApplicationData of the program during the run.</summary>
        public readonly string AppData = Path.Combine(Path.GetTempPath(), "telvenix_ui_" + Process.GetCurrentProcess().Id);
        public readonly MainForm Form;
        /// <summary>What the window showed once it had opened: status, info line and port in use.</summary>
        public readonly string StartStatus, StartInfo, StartPort;
        private readonly Thread ui;
        private readonly string monoFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".mono");
        private readonly bool monoFolderMade;

        private static readonly Assembly WinForms = typeof(Form).Assembly;
        private static readonly Type MessageBoxForm = WinForms.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
        private static readonly Type FileDialogForm = WinForms.GetType("System.Windows.Forms.CommonDialog+DialogForm");

        public ProgramFixture()
        {
            if (Directory.Exists(AppData))
                Directory.Delete(AppData, true);
            Directory.CreateDirectory(AppData);
            // Mono reads HOME once at start-up but XDG_CONFIG_HOME at every call of
            // GetFolderPath(ApplicationData).
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            if (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) != AppData)
                throw new InvalidOperationException("ApplicationData cannot be redirected");

            MainForm form = null;
            ManualResetEventSlim shown = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                form = new MainForm();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            if (!shown.Wait(30000))
                throw new TimeoutException("the main window did not open");
            Form = form;
            StartStatus = Ui(() => Get<Label>("Label_Device_Connection_Status").Text);
            StartInfo = Ui(() => Get<Label>("LABEL_INFO").Text);
            StartPort = GlobalData.CommPortToUse;

            Detach();

            // Mono's file dialogs keep their last folder in $HOME/.mono/mwf_config: keep it here
            // (the folder, which Mono creates, is removed again if it was not there).
            monoFolderMade = !Directory.Exists(monoFolder);
            Type config = WinForms.GetType("System.Windows.Forms.MWFConfig");
            RuntimeHelpers.RunClassConstructor(config.TypeHandle);
            config.GetNestedType("MWFConfigInstance", BindingFlags.NonPublic).GetField("full_file_name", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.Combine(AppData, "mwf_config"));
        }

        private bool attached = true;

        /// <summary>
        /// The program's ties to the library's singletons: its DataHandlers' subscriptions and its
        /// handlers of the detection, disconnection and measurement-error events.
        /// </summary>
        private void Tie(bool on)
        {
            if (attached == on)
                return;
            attached = on;
            foreach (object handler in new[] { Get<object>("dataHandler"), Field<object>(Report, "dataHandler") })
                foreach (Subscription s in Field<List<Subscription>>(handler, "m_subscriptions"))
                    if (on)
                        ObserversList.Instance.Subscribe(s);
                    else
                        ObserversList.Instance.Unsubscribe(s);
            EventHandler detected = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "DeviceManager_MeterDetectedEvent");
            EventHandler<Library.Core.ErrorEventArgs> lost = (EventHandler<Library.Core.ErrorEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<Library.Core.ErrorEventArgs>), Form, "DeviceManager_MeterDisconnectedEvent");
            EventHandler<Library.Core.ErrorEventArgs> error = (EventHandler<Library.Core.ErrorEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<Library.Core.ErrorEventArgs>), Form, "MeasErrorHandler");
            if (on)
            {
                DeviceManager.CurrentInstance.MeterDetectedEvent += detected;
                DeviceManager.CurrentInstance.MeterDisconnectedEvent += lost;
                DataManager.CurrentInstance.MeterDisconnectedEvent += lost;
                OnlineDataManager.CurrentInstance.MeasErrorEvent += error;
            }
            else
            {
                DeviceManager.CurrentInstance.MeterDetectedEvent -= detected;
                DeviceManager.CurrentInstance.MeterDisconnectedEvent -= lost;
                DataManager.CurrentInstance.MeterDisconnectedEvent -= lost;
                OnlineDataManager.CurrentInstance.MeasErrorEvent -= error;
            }
        }

        /// <summary>Joins the program to the library again, as it runs (see Detach).</summary>
        public void Attach()
        {
            CloseDialogs();
            Tie(true);
        }

        /// <summary>
        /// Takes the program off the library while the library's own tests run, so that they see
        /// the library alone, as without a program: the program would, for one, start the live
        /// loop whenever a meter is detected.
        /// </summary>
        public void Detach()
        {
            Tie(false);
        }

        public T Ui<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>A private field of MainForm.</summary>
        public T Get<T>(string name)
        {
            return Field<T>(Form, name);
        }

        public string Text(object owner, string control)
        {
            return Ui(() => Field<Control>(owner, control).Text);
        }

        public NorritroUCChannel_Base CurrentView
        {
            get { return Ui(() => Get<NorritroUCChannel_Base>("g_CurrentView")); }
        }

        public NorritroUCReport Report
        {
            get { return Get<NorritroUCReport>("ReportPage"); }
        }

        /// <summary>The list a live view keeps for a mode and channel, e.g. "pH_CH1".</summary>
        public static ListView List(NorritroUCChannel_Base view, string name)
        {
            return Field<ListView[,]>(view, "listViews").Cast<ListView>().Single(l => l != null && l.Name == name);
        }

        public int Count(ListView list)
        {
            return Ui(() => list.Items.Count);
        }

        /// <summary>
        /// Waits until MainForm shows a TView, alone of the four layouts, holding exactly these lists.
        /// </summary>
        public TView Showing<TView>(params string[] lists) where TView : NorritroUCChannel_Base
        {
            TView view = null;
            string[] layouts = { "View_SChannel", "View_DualChannel", "View_TriChannel", "View_QuChannel" };
            Assert.True(MeterFixture.WaitFor(() => Ui(() =>
            {
                view = Get<NorritroUCChannel_Base>("g_CurrentView") as TView;
                return view != null && view.Visible && view.Parent == Get<Panel>("Base_Panel")
                    && layouts.Count(l => Get<Control>(l).Visible) == 1
                    && ListsIn(view).OrderBy(n => n).SequenceEqual(lists.OrderBy(n => n));
            }), 15000), typeof(TView).Name + " with " + string.Join(", ", lists) + " not shown");
            return view;
        }

        /// <summary>The names of the lists shown inside a control.</summary>
        public static IEnumerable<string> ListsIn(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => c is ListView ? new[] { c.Name } : ListsIn(c));
        }

        /// <summary>Waits until a list has received this many more readings.</summary>
        public void NewReadings(ListView list, int count)
        {
            int before = Count(list);
            Assert.True(MeterFixture.WaitFor(() => Count(list) >= before + count), list.Name + " got no readings");
        }

        /// <summary>The cells of every row.</summary>
        public List<string[]> Rows(ListView list)
        {
            return Ui(() => list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList());
        }

        public string[] Columns(ListView list)
        {
            return Ui(() => list.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());
        }

        /// <summary>
        /// Clicks a button or radio button (a field of owner) on the UI thread and returns once its
        /// handler has ended or waits in a modal dialog or message box.
        /// </summary>
        public void Click(object owner, string name)
        {
            Control c = Ui(() => Field<Control>(owner, name));
            Form.BeginInvoke(new Action(() =>
            {
                if (c is RadioButton)
                    ((RadioButton)c).PerformClick();
                else
                    ((Button)c).PerformClick();
            }));
            Ui(() => 0);
        }

        /// <summary>Clicks a button whose handler shows a form of type TForm; returns the form.</summary>
        public TForm ClickToOpen<TForm>(object owner, string name) where TForm : Form
        {
            Click(owner, name);
            return WaitForForm<TForm>(f => true);
        }

        public TForm WaitForForm<TForm>(Func<TForm, bool> match) where TForm : Form
        {
            TForm found = null;
            Assert.True(MeterFixture.WaitFor(() => (found = Ui(() => Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible && match(f)))) != null),
                typeof(TForm).Name + " not shown");
            return found;
        }

        public void WaitClosed(Form dialog)
        {
            Assert.True(MeterFixture.WaitFor(() => Ui(() => !dialog.Visible)), dialog.Text + " still open");
        }

        /// <summary>Double-clicks the first row of a list that matches, as the user selects and opens it.</summary>
        public void DoubleClick(ListView list, Func<ListViewItem, bool> match)
        {
            Ui(() =>
            {
                list.Items.Cast<ListViewItem>().First(match).Selected = true;
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0) });
                return 0;
            });
        }

        /// <summary>Waits for a message box holding text and presses its button.</summary>
        public void Answer(string text, string button = "OK")
        {
            Form box = WaitForForm<Form>(f => MessageBoxForm.IsInstanceOfType(f) && Field<string>(f, "msgbox_text").Contains(text));
            Ui(() => { Field<Button[]>(box, "buttons").First(b => b != null && b.Text == button).PerformClick(); return 0; });
        }

        /// <summary>In the Save As dialog: picks the file type (1-based, as FilterIndex) and the name, and saves.</summary>
        public void SaveAs(string path, int filterIndex)
        {
            Form form = WaitForForm<Form>(f => FileDialogForm.IsInstanceOfType(f));
            FileDialog dialog = Field<FileDialog>(form, "owner");
            Ui(() =>
            {
                Field<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
                return 0;
            });
            WaitClosed(form);
        }

        /// <summary>Clicks a live view's Save and returns the file it wrote under OnlinDatas.</summary>
        public string SaveLiveList(object owner, string button)
        {
            string folder = Path.Combine(AppData, "OnlinDatas");
            Directory.CreateDirectory(folder);
            string[] before = Directory.GetFiles(folder, "*.sst", SearchOption.AllDirectories);
            Thread.Sleep(1000 - DateTime.Now.Millisecond);  // file names go by the second
            Click(owner, button);
            Answer(Saved);
            return Directory.GetFiles(folder, "*.sst", SearchOption.AllDirectories).Except(before).Single();
        }

        /// <summary>The rows of a saved list file (tab-separated, each field after a tab).</summary>
        public static List<string[]> FileRows(string path)
        {
            return File.ReadAllLines(path).Skip(1).Where(l => l.Length > 0).Select(l => l.Split('\t').Skip(1).ToArray()).ToList();
        }

        public SystemData SavedSettings()
        {
            using (FileStream file = File.OpenRead(Path.Combine(AppData, "norritrocommSysDB.bib")))
                return (SystemData)new XmlSerializer(typeof(SystemData)).Deserialize(file);
        }

        /// <summary>Closes whatever a failed test left open over the main window.</summary>
        public void CloseDialogs()
        {
            Ui(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    if (f != Form)
                        f.Close();
                return 0;
            });
        }

        /// <summary>
        /// Brings the program to the live page with the simulated meter of this model and modes
        /// found on USB, readings every second and updates running.
        /// </summary>
        public void Live(MeterFixture meter, string model, string modes)
        {
            int id = model == "XL" ? DeviceData.XL : DeviceData.AB;
            Attach();
            meter.Meter(model, modes);
            GlobalData.UpdateRateToUse = 1;
            OnlineDataManager.CurrentInstance.SetOnlineDataUpdateRate(1);
            if (Ui(() => Report.Visible))
            {
                meter.Detect(id);
                Click(Form, "LiveData");
            }
            meter.Detect(id);
            NorritroUCChannel_Base view = CurrentView;
            if (view != null && !view.EnableUpdate)
                Click(Form, "BUTTON_START_STOP");
        }

        /// <summary>Leaves the library as its own tests expect it.</summary>
        public void Rest(MeterFixture meter)
        {
            CloseDialogs();
            meter.StopAll();
            GlobalData.UpdateRateToUse = 3;
            OnlineDataManager.CurrentInstance.SetOnlineDataUpdateRate(3);
            meter.Meter("AB", AllModes);
            Detach();
        }

        /// <summary>
        /// Closes the window as a user does: the confirmation is answered with OK, the settings
        /// are saved and the run loop ends.
        /// </summary>
        public void Dispose()
        {
            CoreComponent.Instance.DisableMeasurement();
            CloseDialogs();
            Form.BeginInvoke(new Action(Form.Close));
            Answer("Are you sure you want to close");
            ui.Join(10000);
            try
            {
                Directory.Delete(AppData, true);
                if (monoFolderMade && !Directory.EnumerateFileSystemEntries(monoFolder).Any())
                    Directory.Delete(monoFolder);
            }
            catch (IOException)
            {
            }
        }
    }
}
