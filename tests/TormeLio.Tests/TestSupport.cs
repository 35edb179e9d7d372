using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using TormeLio;
using TormeLio.Utilities;

namespace TormeLio.Tests
{
    /// <summary>
    /// Runs the program's own handlers from a test: answers the message boxes they show and calls
    /// their private members.
    /// </summary>
    static class Ui
    {
        static readonly Type MessageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

        /// <summary>
        /// Runs action; every message box it shows is answered with answer(text) and its text is
        /// returned, in order. Any other form it shows is handed once to onDialog.
        /// </summary>
        public static List<string> Answering(Func<string, DialogResult> answer, Action action, Action<Form> onDialog = null)
        {
            List<string> texts = new List<string>();
            // Forms already open (left by an earlier test) are not this action's.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                List<Form> forms = Application.OpenForms.Cast<Form>().ToList();
                // A dialog is handed on once the message boxes of its Load are answered.
                bool boxOpen = forms.Any(f => f.Visible && f.GetType() == MessageBoxForm);
                foreach (Form form in forms)
                {
                    if (!form.Visible || (boxOpen && form.GetType() != MessageBoxForm) || !seen.Add(form))
                        continue;
                    if (form.GetType() != MessageBoxForm)
                    {
                        if (onDialog != null)
                            onDialog(form);
                        continue;
                    }
                    string text = (string)MessageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    texts.Add(text);
                    form.DialogResult = answer(text);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        public static List<string> Answering(DialogResult answer, Action action, Action<Form> onDialog = null)
        {
            return Answering(text => answer, action, onDialog);
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo info = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try { return info.Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Calls an event handler such as Set_Click with empty arguments.</summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// The main window as the program opens it (its Load), on the saved port: the receiver
        /// stand-in's, or with port null none saved.
        /// </summary>
        public static BrowseChannelDataForm OpenBrowser(string port = Station.PortName)
        {
            if (port == null)
                RemoveSetting("ComPortSelected");
            else
                new AppConfig().UpdateAppSetting("ComPortSelected", port);
            BrowseChannelDataForm form = new BrowseChannelDataForm();
            Answering(DialogResult.OK, () => Call(form, "BrowseChannelDataForm_Load", null, EventArgs.Empty));
            return form;
        }

        /// <summary>Removes a key from the program's settings, as on a computer where it was never saved.</summary>
        public static void RemoveSetting(string key)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Mono saves no appSettings at all after removing a key that is not there.
            if (config.AppSettings.Settings[key] == null)
                return;
            config.AppSettings.Settings.Remove(key);
            config.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// Runs action with a recording xdg-open first on the PATH, and returns the path that the
        /// program handed the desktop's opener ("" when none).
        /// </summary>
        public static string Opened(Action action)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string opener = Path.Combine(dir, "xdg-open"), record = Path.Combine(dir, "opened");
            File.WriteAllText(opener, "#!/bin/sh\nprintf '%s' \"$1\" > " + record + ".tmp && mv " + record + ".tmp " + record + "\n");
            Process.Start("chmod", "+x " + opener).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                action();
                for (int i = 0; i < 50 && !File.Exists(record); i++)
                    System.Threading.Thread.Sleep(100);
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            return File.Exists(record) ? File.ReadAllText(record) : "";
        }

        /// <summary>Chooses file in Mono's file dialog (its file name box is the second plain combo
        /// box) and presses button.</summary>
        public static void ChooseFile(Form dialog, string file, string button)
        {
            dialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = file;
            dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        /// <summary>Runs a handler of the main window as its menu item or button does (see Answering).</summary>
        public static List<string> Menu(BrowseChannelDataForm main, string handler, Action<Form> onDialog = null, DialogResult answer = DialogResult.OK)
        {
            return Answering(answer, () => Click(main, handler), onDialog);
        }

        /// <summary>
        /// Opens a live window (Current Readings, Transmitter Status) from the main window's menu,
        /// selects part of its text as a user copying a value does, and returns its text after one
        /// refresh, which must show no message.
        /// </summary>
        public static string LiveText<T>(BrowseChannelDataForm main, string handler) where T : Form
        {
            Xunit.Assert.Empty(Menu(main, handler));
            T form = Application.OpenForms.OfType<T>().Last();
            RichTextBox box = Get<RichTextBox>(form, "readingsBox");
            box.AppendText("stale");
            box.Select(box.TextLength / 2, 100);
            Xunit.Assert.Empty(Answering(DialogResult.OK, () => Call(form, "refreshTimer_Tick", null, EventArgs.Empty)));
            string text = box.Text;
            form.Close();
            Xunit.Assert.DoesNotContain("stale", text);
            return text;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }

    /// <summary>
    /// The program's start, TormeLio.Main, which may run once a process: it is run once with no
    /// settings but an empty database type, through the welcome and a Custom setup onto MariaDB, up to the main window, which
    /// is then closed. What it showed is kept for the test of the first start.
    /// </summary>
    static class Program
    {
        public static List<string> FirstStartMessages;
        public static int FirstStartReceivers = -1;

        public static void Start()
        {
            if (FirstStartMessages != null)
                return;
            string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            System.Xml.Linq.XDocument config = System.Xml.Linq.XDocument.Load(file);
            config.Root.Element("appSettings").RemoveNodes();
            config.Root.Element("connectionStrings").RemoveNodes();
            Db.Empty();
            // An installer may leave the database type empty: it starts the setup as none does.
            config.Root.Element("appSettings").Add(new System.Xml.Linq.XElement("add",
                new System.Xml.Linq.XAttribute("key", "DatabaseType"), new System.Xml.Linq.XAttribute("value", "")));
            config.Save(file);
            List<string> messages = new List<string>();
            Func<string, DialogResult> answer = text =>
            {
                messages.Add(text);
                return text == "Do you want to add a new receiver?" ? DialogResult.No : DialogResult.OK;
            };
            Ui.Answering(answer, () => Ui.Call(typeof(global::TormeLio.TormeLio), "Main"), form =>
            {
                if (form is DBSetupForm)
                {
                    Ui.Get<RadioButton>(form, "CustomRadioBtn").Checked = true;
                    Ui.Get<Button>(form, "OKBtn").PerformClick();
                }
                else if (form is DBConnForm)
                {
                    Ui.Get<ComboBox>(form, "DBTypeComboBox").SelectedIndex = 2;
                    Ui.Get<TextBox>(form, "ServerName").Text = "127.0.0.1";
                    Ui.Get<TextBox>(form, "Port").Text = "3306";
                    Ui.Get<TextBox>(form, "DBName").Text = "tormelio";
                    Ui.Get<TextBox>(form, "UserName").Text = "tormelio";
                    Ui.Get<TextBox>(form, "Password").Text = "tormelio";
                    Ui.Answering(answer, () => Ui.Click(form, "DBConnBtn_Click"));
                }
                else if (form is BrowseChannelDataForm)
                {
                    Timer closer = new Timer { Interval = 200 };
                    closer.Tick += (s, e) =>
                    {
                        FirstStartReceivers = Ui.Get<ListBox>(form, "EnvoyListBox").Items.Count;
                        form.Close();
                        if (!form.Visible)
                            closer.Stop();
                    };
                    closer.Start();
                }
            });
            FirstStartMessages = messages;
        }
    }

    /// <summary>
    /// The receiver stand-in that .ci/run starts on /dev/ttyUSB9.
    /// </summary>
    static class Station
    {
        public const string PortName = "/dev/ttyUSB9";

        public static SerialPort Open()
        {
            SerialPort port = new SerialPort(PortName, 19200, Parity.None, 8, StopBits.One);
            port.DtrEnable = true;
            port.ReadTimeout = 3000;
            port.Open();
            return port;
        }

        /// <summary>Writes the receiver's ID into the stand-in's setup block (0: unassigned).</summary>
        public static void SetReceiverID(int id)
        {
            using (SerialPort port = Open())
            {
                StationComms sC = new StationComms(port);
                byte[] setup = sC.ReadSetup();
                sC.WriteEnvoyID(setup, id);
                sC.WriteSetup(setup);
            }
        }

        /// <summary>Clears the archive with the clock at clearedAt, then sets the clock: the
        /// archive then holds one record per interval between the two.</summary>
        public static void FreshArchive(DateTime clearedAt, DateTime clock)
        {
            using (SerialPort port = Open())
            {
                StationComms sC = new StationComms(port);
                sC.SetTime(clearedAt);
                sC.ClearArchive();
                sC.SetTime(clock);
            }
        }
    }

    /// <summary>
    /// The MariaDB that .ci/run starts: the settings point the program at it.
    /// </summary>
    static class Db
    {
        public const string ConnStr = "Server=127.0.0.1;Port=3306;Database=tormelio;User ID=tormelio;Password=tormelio";

        /// <summary>Points the settings at MariaDB and gives it a fresh, empty schema.</summary>
        public static void Fresh()
        {
            Empty();
            Ui.Answering(DialogResult.OK, () => new DBConnForm().SetupDatabase(DBTypes.MySQL, Builder(), false, true));
        }

        /// <summary>Points the settings at MariaDB and drops every table and procedure.</summary>
        public static void Empty()
        {
            AppConfig config = new AppConfig();
            config.UpdateAppSetting("DatabaseType", "3");
            config.UpdateUserConnStr(3, ConnStr);
            using (MySqlConnection conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                List<string> drops = new List<string>();
                using (MySqlDataReader reader = new MySqlCommand("SELECT CONCAT('DROP ', IF(ROUTINE_TYPE IS NULL, 'TABLE ', 'PROCEDURE '), NAME) FROM " +
                    "(SELECT TABLE_NAME NAME, NULL ROUTINE_TYPE FROM information_schema.TABLES WHERE TABLE_SCHEMA = 'tormelio' UNION " +
                    "SELECT ROUTINE_NAME, ROUTINE_TYPE FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = 'tormelio') x", conn).ExecuteReader())
                    while (reader.Read())
                        drops.Add(reader.GetString(0));
                foreach (string drop in drops)
                    new MySqlCommand(drop, conn).ExecuteNonQuery();
            }
        }

        public static System.Data.Common.DbConnectionStringBuilder Builder()
        {
            return new System.Data.Common.DbConnectionStringBuilder { ConnectionString = ConnStr };
        }

        public static object Scalar(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                return new MySqlCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>
        /// A receiver with ID id whose slots match the stand-in's: VP2 Plus ISS, temp/hum, raw
        /// ISS and leaf/soil, with the inside channel; the stand-in is given the same ID.
        /// </summary>
        public static void AddReceiver(int id, string name)
        {
            Exec(string.Format("INSERT INTO Receivers (ReceiverRecID, ReceiverName) VALUES ({0}, '{1}')", id, name));
            string[] names = { "Backyard ISS", "Greenhouse", "Raw ISS", "Garden Soil" };
            int[] types = { 6, 3, 12, 8 };
            for (int i = 0; i < 4; i++)
                Exec(string.Format("INSERT INTO Channels (ReceiverRecID, ChannelIndex, ChannelName, ChannelType) VALUES ({0}, {1}, '{2}', {3})", id, i, names[i], types[i]));
            Exec(string.Format("INSERT INTO Channels (ReceiverRecID, ChannelIndex, ChannelName, ChannelType) VALUES ({0}, 8, 'Inside', 16)", id));
            Station.SetReceiverID(id);
        }

        public static void Exec(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }
    }
}
