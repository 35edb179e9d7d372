/*
 * Exercises the main browsing window end to end. Each test prepares database rows and saved
 * settings, drives the window and its dialogs through named controls and handlers, then checks the
 * grid, the settings, the database or the message texts. Most tests start from BrowseStoredRows,
 * which loads one receiver's readings for a single day, so their assertions share its numbers: a
 * stored 725 appears as "72.5", and channel index 0 becomes the column suffix TX1. Tests that
 * change the units or automatic download set them back at the end, so later tests start from the
 * same state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TormeLio.Utilities;
using Xunit;

namespace TormeLio.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Program.Start runs before every test in
        /// this class.
        /// </summary>
        public MainWindowTests()
        {
            Program.Start();
        }

        /// <summary>A receiver with three ISS readings, two of them on 2026-05-01, shown for that day.</summary>
        static BrowseChannelDataForm BrowseStoredRows(string issColumns)
        {
            // Db.Fresh comes first, so the counts below see only the receiver and rows added here.
            Db.Fresh();
            Db.AddReceiver(31, "Browsed");
            // Two ISS rows fall on 2026-05-01 and one falls on 2026-05-03, outside the chosen day.
            // Temperatures are stored in tenths, so 725 is shown as 72.5.
            Db.Exec("INSERT INTO ISSData (ReceiverRecID, ChannelIndex, RecDateTime, TempOut, HumOut) VALUES " +
                "(31, 0, '2026-05-01 10:00:00', 725, 40), (31, 0, '2026-05-01 11:00:00', 735, 41), (31, 0, '2026-05-03 10:00:00', 745, 42)");
            // The inside row shares the 10:00 time of the first ISS row, which puts it in grid row
            // 0 as TempIn_TX9 (channel index 8 plus one).
            Db.Exec("INSERT INTO InsideData (ReceiverRecID, ChannelIndex, RecDateTime, TempIn) VALUES (31, 8, '2026-05-01 10:00:00', 700)");
            AppConfig config = new AppConfig();
            // Column lists are comma-separated field names. LoadSelectedColumns reads them back,
            // so it must come after these three updates.
            config.UpdateAppSetting("ISSSelectedCols", issColumns);
            config.UpdateAppSetting("InsideSelectedCols", "TempIn");
            config.UpdateAppSetting("BrowserChannelIndex", "0");
            new DBComms().LoadSelectedColumns();
            BrowseChannelDataForm form = Ui.OpenBrowser();
            // ToDate ends at 23:59:59, so all of 1 May is included and 3 May stays out, leaving
            // two rows.
            Ui.Get<DateTimePicker>(form, "FromDate").Value = new DateTime(2026, 5, 1);
            Ui.Get<DateTimePicker>(form, "ToDate").Value = new DateTime(2026, 5, 1, 23, 59, 59);
            Ui.Answering(DialogResult.OK, () => Ui.Click(form, "RefreshButton_Click"));
            return form;
        }

        static DataGridView Grid(BrowseChannelDataForm form)
        {
            return Ui.Get<DataGridView>(form, "ChannelDataGridView");
        }

        [Fact]
        public void FirstStartWithNoSettingsRunsTheWelcomeAndCustomSetupOntoMariaDB()
        {
            // Expected texts in the order shown on first start: welcome, setup done, then the
            // offer to add a receiver. A FirstStartReceivers of 0 means no receiver was added.
            Assert.Equal(new[] { "Welcome to Weather Data Transfer Utility. \n\nPlease set up the database.",
                "Database setup successfully.", "Do you want to add a new receiver?" }, Program.FirstStartMessages);
            Assert.Equal(0, Program.FirstStartReceivers);
        }

        [Fact]
        public void BrowsingShowsTheStoredRowsOfTheDates()
        {
            BrowseChannelDataForm form = BrowseStoredRows("TempOut,HumOut");
            DataGridView grid = Grid(form);
            // New-row placeholders are skipped, so only data rows count: two of the three ISS
            // readings fall on 1 May.
            Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            // 72.5 and 73.5 are the stored 725 and 735 in tenths. The header starts with the
            // field's display name, not the column key.
            Assert.Equal("72.5", grid.Rows[0].Cells["TempOut_TX1"].Value);
            Assert.Equal("73.5", grid.Rows[1].Cells["TempOut_TX1"].Value);
            Assert.Equal("70.0", grid.Rows[0].Cells["TempIn_TX9"].Value);
            // Humidity is shown without a decimal: the stored 41 stays "41".
            Assert.Equal("41", grid.Rows[1].Cells["HumOut_TX1"].Value);
            Assert.StartsWith("Temp", grid.Columns["TempOut_TX1"].HeaderText);

            // Deselecting one of all the channels unticks Include All and keeps the others.
            CheckBox all = Ui.Get<CheckBox>(form, "IncludeAllChannels");
            ListBox channels = Ui.Get<ListBox>(form, "ChannelListBox");
            // With Include All ticked, item 1 is deselected and the click handler is called with
            // null sender and arguments. It must untick Include All and leave every other item
            // selected.
            all.Checked = true;
            channels.SetSelected(1, false);
            Ui.Call(form, "ChannelListBox_MouseClick", null, null);
            Assert.False(all.Checked);
            Assert.Equal(channels.Items.Count - 1, channels.SelectedItems.Count);

            // A receiver with no listed channel, only inside data, lists and selects none.
            Db.Exec("INSERT INTO Receivers (ReceiverRecID, ReceiverName) VALUES (32, 'Bare')");
            // Receiver 32 has only channel index 8, named Inside with type 16. Once it is chosen,
            // the channel list must stay empty.
            Db.Exec("INSERT INTO Channels (ReceiverRecID, ChannelIndex, ChannelName, ChannelType) VALUES (32, 8, 'Inside', 16)");
            // Calling the Load handler again refills EnvoyListBox from the database, so "Bare" can
            // be selected.
            Ui.Answering(DialogResult.OK, () => Ui.Call(form, "BrowseChannelDataForm_Load", null, EventArgs.Empty));
            Ui.Get<ListBox>(form, "EnvoyListBox").SelectedItem = "Bare";
            Assert.Empty(channels.Items);
        }

        [Fact]
        public void UnitsSetAreSavedUnderTheKeysUnitsReadsAndTheGridShowsThem()
        {
            BrowseChannelDataForm main = BrowseStoredRows("TempOut");
            try
            {
                // The units dialog changes temperature, barometer and time format. Wind speed is
                // left alone, which the mph check confirms.
                Ui.Menu(main, "setUnitsToolStripMenuItem_Click", dialog =>
                {
                    Ui.Get<ComboBox>(dialog, "Temperature").Text = "°C";
                    Ui.Get<ComboBox>(dialog, "Barometer").Text = "hPa";
                    Ui.Get<ComboBox>(dialog, "TimeFormatCombo").Text = "24 hour";
                    Ui.Click(dialog, "OK_Click");
                });
                AppConfig config = new AppConfig();
                // Settings hold the enum values as integer text.
                Assert.Equal(((int)Unit.Celsius).ToString(), config.GetAppSetting("TempUnit"));
                Assert.Equal(((int)Unit.hPa).ToString(), config.GetAppSetting("BarUnit"));
                Assert.Equal(((int)TimeFormat.MODE24).ToString(), config.GetAppSetting("TimeFormat"));
                Assert.Equal(((int)Unit.mph).ToString(), config.GetAppSetting("WindSpeedUnit"));
                DataGridView grid = Grid(main);
                // 72.5 °F becomes (72.5 − 32) × 5 / 9 = 22.5 °C. 70.0 °F becomes 21.11, shown to
                // one decimal as 21.1.
                Assert.Equal("22.5", grid.Rows[0].Cells["TempOut_TX1"].Value);
                Assert.Equal("21.1", grid.Rows[0].Cells["TempIn_TX9"].Value);
                Assert.Contains("°C", grid.Columns["TempOut_TX1"].HeaderText);
            }
            finally
            {
                // Restores Fahrenheit, inches and 12 hour and writes them to the config file,
                // whether or not the assertions passed, so later tests see the usual units.
                Units.temperature = Unit.Fahrenheit;
                Units.barometer = Unit.inches;
                Units.timeFormat = TimeFormat.MODE12;
                Units.WriteUnitsToConfigFile();
            }
        }

        [Fact]
        public void SelectedDataFieldsAreTheGridsColumns()
        {
            BrowseChannelDataForm form = BrowseStoredRows("TempOut,HumOut");
            // Clear All unticks every field, then only HumOut is ticked and OK is pressed. Both
            // the saved list and the grid must follow that choice.
            Ui.Answering(DialogResult.OK, () => Ui.Click(form, "ColSelectBtn_Click"), dialog =>
            {
                Ui.Click(dialog, "ClearAllBtn_Click");
                ((CheckBox)dialog.Controls.Find("HumOut", true)[0]).Checked = true;
                Ui.Get<Button>(dialog, "OKBtn").PerformClick();
            });
            Assert.Equal("HumOut", new AppConfig().GetAppSetting("ISSSelectedCols"));
            DataGridView grid = Grid(form);
            Assert.NotNull(grid.Columns["HumOut_TX1"]);
            Assert.Null(grid.Columns["TempOut_TX1"]);
            // Row 1 is the 11:00 reading, whose humidity was stored as 41.
            Assert.Equal("41", grid.Rows[1].Cells["HumOut_TX1"].Value);
        }

        [Fact]
        public void DeletingSelectedRecordsRemovesThemFromEachTableOfTheReceiver()
        {
            BrowseChannelDataForm form = BrowseStoredRows("TempOut");
            Grid(form).ClearSelection();
            // Only row 0, the 10:00 reading, is selected.
            Grid(form).Rows[0].Selected = true;
            // Answering Yes confirms the deletion. The texts returned are the confirmation
            // question and the result message.
            var texts = Ui.Answering(DialogResult.Yes, () => Ui.Click(form, "DeleteBtn_Click"));
            Assert.Equal(new[] { "Are you SURE you want to delete the selected 1 records?", "Records deleted." }, texts);
            // One of the three ISS rows is gone, leaving 2. The inside row at the same 10:00 time
            // is deleted too, leaving 0, so deleting a grid row reaches every table of the
            // receiver.
            Assert.Equal(2L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM ISSData WHERE ReceiverRecID = 31")));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM InsideData WHERE ReceiverRecID = 31")));
            Assert.Equal(1, Grid(form).Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        }

        [Fact]
        public void TheFirstGridExportWritesTheCSVIntoTheDefaultFolderAndOpensIt()
        {
            BrowseChannelDataForm form = BrowseStoredRows("TempOut");
            // With no saved export folder, the save goes to ExcelExport beside the executable, and
            // that folder is then written back into the setting.
            Ui.RemoveSetting("BrowserExcelExportDir");
            // A fresh file name keeps files from earlier runs from matching.
            string name = Guid.NewGuid().ToString("N");
            string folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ExcelExport");
            string opened = Ui.Opened(() => Ui.Answering(DialogResult.OK, () => Ui.Click(form, "ExcelBtn_Click"), dialog =>
            {
                // The browser form itself is skipped; only other dialogs receive the file name and
                // Save.
                if (!(dialog is BrowseChannelDataForm))
                    Ui.ChooseFile(dialog, name, "Save");
            }));
            // Ui.Opened yields the path that was opened, which must be the new .csv in the default
            // folder.
            Assert.Equal(Path.Combine(folder, name + ".csv"), opened);
            string[] lines = File.ReadAllLines(opened);
            // Cells are joined with the culture's list separator, so the expected text is built
            // from it rather than from a fixed comma.
            string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // One header line plus the two rows of 1 May.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("Day of the Week " + separator + "Date Time " + separator + "Temp", lines[0]);
            // Row one ends with outside 72.5 and then inside 70.0, both from the 10:00 readings.
            Assert.EndsWith(separator + "72.5" + separator + "70.0", lines[1]);
            Assert.Equal(folder, new AppConfig().GetAppSetting("BrowserExcelExportDir"));
        }

        [Fact]
        public void ReceiverDevicesListsTheReceiverAndDeletesIt()
        {
            BrowseChannelDataForm form = BrowseStoredRows("TempOut");
            // Stays -1 if the receiver browser never opens, which fails the check below.
            int listed = -1;
            var texts = Ui.Answering(DialogResult.Yes, () => Ui.Click(form, "envoysToolStripMenuItem_Click"), dialog =>
            {
                // Other forms are ignored. In the receiver browser the row count is read before
                // Delete is answered Yes and the dialog is closed.
                if (dialog is EnvoyBrowserForm)
                {
                    listed = Ui.Get<DataGridView>(dialog, "EnvoyGridView").Rows.Count;
                    Ui.Answering(DialogResult.Yes, () => Ui.Click(dialog, "DeleteBtn_Click"));
                    dialog.Close();
                }
            });
            Assert.Equal(1, listed);
            // Deleting receiver 31 must remove its row, its ISS readings and its channels, and
            // leave the main receiver list empty.
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Receivers")));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM ISSData")));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Channels")));
            Assert.Empty(Ui.Get<ListBox>(form, "EnvoyListBox").Items);
        }

        [Fact]
        public void AutomaticDownloadSettingsStartTheTimer()
        {
            Db.Fresh();
            BrowseChannelDataForm form = Ui.OpenBrowser();
            List<string> refused = null;
            bool stayedOpen = false;
            Ui.Answering(DialogResult.OK, () => Ui.Click(form, "SetAutoDownloadToolStripMenuItem_Click"), dialog =>
            {
                Ui.Get<CheckBox>(dialog, "AutoDownloadCheckBox").Checked = true;
                // 0 lies outside the 1 to 60 minute range that the refusal names.
                Ui.Get<TextBox>(dialog, "DownloadInterval").Text = "0";
                bool closing = false;
                // A FormClosing event, or any DialogResult other than None, would mean the bad
                // interval was accepted. Neither may happen.
                dialog.FormClosing += (s, e) => closing = true;
                refused = Ui.Answering(DialogResult.OK, () => Ui.Get<Button>(dialog, "Set").PerformClick());
                stayedOpen = dialog.DialogResult == DialogResult.None && !closing;
                Ui.Get<TextBox>(dialog, "DownloadInterval").Text = "5";
                Ui.Get<Button>(dialog, "Set").PerformClick();
            });
            Assert.Equal(new[] { "Please enter download interval (1-60 minutes)." }, refused);
            Assert.True(stayedOpen);
            Timer timer = Ui.Get<Timer>(form, "AutoDLTimer");
            Assert.True(timer.Enabled);
            // 5 minutes × 60 000 ms = 300 000 ms.
            Assert.Equal(300000, timer.Interval);
            Assert.Equal("5", new AppConfig().GetAppSetting("AutoDownloadInterval"));
            // Stops the timer and turns automatic download off in the settings, so neither carries
            // into later tests.
            timer.Stop();
            new AppConfig().UpdateAppSetting("AutoDownload", "0");
        }

        [Fact]
        public void AboutShowsTheProgramsVersionAndTheReceiversFirmware()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser();
            string version = null, firmware = null;
            Ui.Menu(main, "aboutToolStripMenuItem_Click", dialog =>
            {
                version = Ui.Get<Label>(dialog, "VersionLabel").Text;
                firmware = Ui.Get<Label>(dialog, "FirmwareLabel").Text;
                dialog.Close();
            });
            // The expected version comes from the assembly that holds BrowseChannelDataForm.
            Assert.Equal("Version " + typeof(BrowseChannelDataForm).Assembly.GetName().Version, version);
            string stationFirmware;
            // The firmware is read straight from the receiver on its own port and compared with
            // the label.
            using (System.IO.Ports.SerialPort port = Station.Open())
                stationFirmware = new StationComms(port).GetVersionNumberStr();
            Assert.Equal("Receiver firmware version: " + stationFirmware, firmware);
        }

        [Fact]
        public void ExitClosesTheMainWindowAndSavesTheBrowserSettings()
        {
            BrowseChannelDataForm main = BrowseStoredRows("TempOut");
            main.Show();
            Ui.Get<CheckBox>(main, "IncludeAllChannels").Checked = true;
            // The box is ticked while the saved value is 0, so a saved 1 can only come from exit
            // writing the form's state.
            new AppConfig().UpdateAppSetting("IncludeAllTX", "0");
            Ui.Menu(main, "exitToolStripMenuItem_Click");
            // Exit must close the window for good, leaving it disposed.
            Assert.True(main.IsDisposed);
            Assert.Equal("1", new AppConfig().GetAppSetting("IncludeAllTX"));
            // The saved list replaces the "0" written in BrowseStoredRows, showing that the
            // channel selection is written back on exit.
            Assert.Equal("0,1,2,3", new AppConfig().GetAppSetting("BrowserChannelIndex"));
        }

        [Fact]
        public void OpenEventLogOpensTheLogOrSaysThereIsNone()
        {
            Db.Fresh();
            BrowseChannelDataForm form = Ui.OpenBrowser();
            string log = Path.GetDirectoryName(Application.ExecutablePath) + "/EventLog.txt";
            // The log lives beside the executable. Deleting it first makes the first menu call hit
            // the no-log message.
            File.Delete(log);
            Assert.Equal(new[] { "Event Log doesn't exist." }, Ui.Answering(DialogResult.OK, () => Ui.Click(form, "openEventLogToolStripMenuItem_Click")));
            // One logged event creates the file. The second call must then show no message and
            // open the log's path.
            new EventLogger().LogEvent("test entry");
            Assert.Equal(log, Ui.Opened(() => Assert.Empty(Ui.Menu(form, "openEventLogToolStripMenuItem_Click"))));
        }
    }
}
