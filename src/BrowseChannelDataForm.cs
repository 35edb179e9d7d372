/*
 * Main window of the weather data utility. It loads receivers, channels and raw-data mappings from
 * the database into a shared DataSet and lets the user pick one receiver, some of its transmitters
 * and a date range. It then merges the matching rows of every per-channel table into one grid
 * keyed by record time. One SerialPort object is shared by the download, calibration and setup
 * dialogs: each handler opens it through OpenComPort and closes it when the dialog ends. Grid
 * contents can be exported to a delimited file or an Excel workbook, and selected rows can be
 * deleted. A WinForms timer, watched by a background thread, runs periodic automatic downloads,
 * and browser choices are written to app settings for the next start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using TormeLio.Utilities;

// Microsoft Excel 14 object library (14.0.4734.1000)
using XL = Microsoft.Office.Interop.Excel;

// ADO Ext 6.0 for DDL and security (Microsoft ADO Ext)
using ADOX;

namespace TormeLio {
    public partial class BrowseChannelDataForm : Form {

        /// <summary>
        /// When true the criteria panel above the grid is shown. The Hide/Show Controls menu flips
        /// it and passes it to ShowHideSettings.
        /// </summary>
        bool showCriteria = true;
        /// <summary>
        /// True until the first Load finishes. It gates the splash screen, restoring the checkboxes
        /// from settings and starting the auto-download timer. ShowLimitWarning also stays silent
        /// while it is set, so the first query never stops on a row-limit prompt.
        /// </summary>
        bool isStartup = true;
        /// <summary>
        /// Read from app settings with the other auto-download options. When false, an automatic
        /// download does not requery the grid afterwards.
        /// </summary>
        bool refreshAfterAutoDL = true;
        /// <summary>
        /// True while no watchdog thread is running. The first timer tick starts CheckAutoDLTime
        /// and clears it, and the thread sets it back when it exits, so at most one watchdog runs
        /// at a time.
        /// </summary>
        bool startAutoDLTimeCheckThread = true;

        /// <summary>
        /// Reads and writes the app settings that hold the browser selections, the export folder
        /// and the auto-download options.
        /// </summary>
        AppConfig config = new AppConfig();
        /// <summary>
        /// Scratch mapping record reused for every raw-data lookup. Callers clear it before each
        /// GetMappingInfo call, so a failed lookup leaves cleared fields rather than the previous
        /// channel's values.
        /// </summary>
        RawDataMappingRec rec = new RawDataMappingRec();
        /// <summary>
        /// Holds the cached Receivers, Channels and RawDataMapping tables. The list fills, queries,
        /// header labels and deletes all filter these tables with Select expressions instead of
        /// going back to the database.
        /// </summary>
        DataSet ds = new DataSet();
        EventLogger eventLogger = new EventLogger();

        /// <summary>
        /// Shared port handed to every device dialog. It stays null when the computer has no COM
        /// ports, and OpenComPort then refuses every device command.
        /// </summary>
        SerialPort comPort;
        /// <summary>
        /// tableName and query are scratch fields that Load, GetChannelData and DeleteBtn_Click
        /// each overwrite in turn, so neither holds a lasting value between calls.
        /// </summary>
        string tableName;
        string query;
        /// <summary>
        /// Receiver ID of the last completed grid load. Deletes use it, so they hit the receiver
        /// whose rows are on screen even if the receiver list selection changed since.
        /// </summary>
        string lastQueriedReceiverID;
        /// <summary>
        /// Set around internal requeries, such as the first load and the requery after a delete, to
        /// suppress the "No data available" message box.
        /// </summary>
        bool skipNoDataMsg;
        /// <summary>
        /// Set when receivers, channels, units or the database connection changed. The next Refresh
        /// then reruns the whole Load instead of only requerying.
        /// </summary>
        bool needReload;
        bool autoDownload;
        /// <summary>
        /// Minutes between automatic downloads. StartAutoDownloadTimer multiplies it by 60,000 for
        /// the timer, and a value of zero or less stops the timer.
        /// </summary>
        int autoDownloadInterval;

        public BrowseChannelDataForm() {
            InitializeComponent();
        }


        #region Quick Start Menu


        /// <summary>
        /// The title doubles as state. OpenComPort refuses to open while it contains "COM?", so
        /// this method decides whether device commands are possible. A port name is shown only when
        /// a port object exists and the given name is not empty.
        /// </summary>
        private void WriteFormTitle(string portName) {

            if (comPort != null && portName != string.Empty) {
                this.Text = AboutIEForm.AssemblyTitle + " /" + portName;
            } else {
                this.Text = AboutIEForm.AssemblyTitle + " /COM?";
            }
        }


        #endregion


        #region Main Window


        //****************************************************************************************
        // COM port 
        //****************************************************************************************

        private void SetupComPort() {

            // Builds the shared port at 19200 baud, 8 data bits, no parity and one stop bit. With
            // no saved "ComPortSelected" setting it takes the first port found but leaves
            // selectedPort empty. The title therefore shows COM?, and OpenComPort refuses until
            // the user picks a port in the COM port dialog.
            string[] ports = SerialPort.GetPortNames();

            // With no ports, comPort keeps its previous value, which is null on the first load.
            // Message boxes here and below are skipped during automatic downloads so an unattended
            // run never waits on a dialog.
            if (ports.Length == 0) {
                eventLogger.LogEvent("No COM Ports found on this computer.");
                if (!AppGlobals.AutoDLInProgress) {
                    MessageBox.Show("No COM Ports found on this computer. Did you install the virtual COM port driver?", "COM Port Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }

            // This local AppConfig shadows the field of the same name. Only the saved port name is
            // read from it.
            AppConfig config = new AppConfig();
            string selected = config.GetAppSetting("ComPortSelected");
            string selectedPort = String.Empty;

            try {
                if (selected == null) {
                    comPort = new SerialPort(ports[0], 19200, Parity.None, 8, StopBits.One);
                } else {
                    comPort = new SerialPort(selected, 19200, Parity.None, 8, StopBits.One);
                    selectedPort = comPort.PortName;
                }

                // DTR is raised, and reads time out after 10,000 ms, so a silent device makes a
                // read throw after ten seconds instead of blocking forever.
                comPort.DtrEnable = true;
                comPort.ReadTimeout = 10000;

                // Only a saved port is opened for the wake-up write. It is closed again at once so
                // that OpenComPort can open it later and report ownership correctly.
                if (selected != null) {
                    comPort.Open();
                    // Send a line feed character to help wake up Envoy8X in case it's in sleep mode.
                    comPort.Write("\n");
                    comPort.Close();
                }

            } catch (System.Exception err) {
                // An open or write failure, such as a saved port that is no longer present, is
                // logged and shown. comPort still keeps the new object, and selectedPort was set
                // before the open, so the title shows the saved name.
                eventLogger.LogEvent(err.Message);
                if (!AppGlobals.AutoDLInProgress) {
                    MessageBox.Show(err.Message, "COM Port Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            WriteFormTitle(selectedPort);

        }

        /// <summary>
        /// Returns true only when this call opened the port. An already open port gives false, so
        /// every caller that gets true owns the port and closes it with CloseComPort. The baud rate
        /// is reset to 19200 before each open because a device dialog may have left another rate.
        /// </summary>
        private bool OpenComPort() {

            try {

                if (comPort == null) {
                    return false;
                }

                // The "COM?" marker written by WriteFormTitle means no port was chosen. It always
                // follows " /" in the title, so its index is above zero whenever it is present.
                if (this.Text.IndexOf("COM?") > 0) {
                    eventLogger.LogEvent("COM port is not set up.");
                    if (!AppGlobals.AutoDLInProgress) {
                        MessageBox.Show("You first need to select a COM Port in the COM port dialog.", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }

                if (!comPort.IsOpen) {
                    comPort.BaudRate = 19200;
                    comPort.Open();
                } else {
                    return false;
                }

                return true;

            } catch (System.Exception err) {
                // Open failures, such as a port held by another program, are logged and shown
                // unless an automatic download is running. The caller sees false and skips its
                // device dialog.
                eventLogger.LogEvent(err.Message);
                if (!AppGlobals.AutoDLInProgress) {
                    MessageBox.Show(err.Message, "Open COM Port Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

        }

        private void CloseComPort() {

            // Does nothing when the port is null or already closed, so handlers can call it
            // unconditionally after their dialogs.
            if (comPort != null && comPort.IsOpen) {
                comPort.Close();
            }

        }

        //****************************************************************************************


        private void BrowseChannelDataForm_Load(object sender, EventArgs e) {

            // Runs at startup and again from Refresh when needReload is set. It loads the three
            // lookup tables, rebuilds both lists, picks the default date range and queries the
            // grid. A failed database connection returns before any list is touched, leaving the
            // previous lists in place.
            SplashScreen splashScreen;

            // The splash screen is shown, with a one-second pause, on the first load only.
            if (isStartup) {
                splashScreen = new SplashScreen();
                splashScreen.Show();
                System.Threading.Thread.Sleep(1000);
            }

            DBComms dbComms = new DBComms();

            // On a reload the existing port object is kept, so only the first Load probes COM
            // ports and sends the wake-up byte.
            if (!needReload) {
                SetupComPort();
            }

            try {

                // Clearing empties the cached tables first, so a reload does not keep rows of
                // receivers or channels deleted in the meantime.
                ds.Clear();

                // Receivers are sorted by record ID, which sets the order of the receiver list
                // built by FillAllEnvoys.
                this.tableName = dbComms.GetTableName(DBTable.TBL_RECEIVERS);
                this.query = "SELECT ReceiverRecID, ReceiverName FROM " + tableName + " ORDER BY ReceiverRecID";
                DBResult dbResult = dbComms.LoadTable(ds, this.tableName, this.query);
                if (dbResult == DBResult.OPEN_CONN_FAILED) {
                    MessageBox.Show("Connect to database failed.\n", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                this.tableName = dbComms.GetTableName(DBTable.TBL_CHANNELS);
                // Channels come sorted by receiver, then by channel index, so UpdateChannelList
                // adds the transmitters in index order.
                this.query = "SELECT ReceiverRecID, ChannelIndex, ChannelName, ChannelType FROM " + tableName + " ORDER BY ReceiverRecID, ChannelIndex";
                dbResult = dbComms.LoadTable(ds, this.tableName, this.query);
                if (dbResult == DBResult.OPEN_CONN_FAILED) {
                    MessageBox.Show("Connect to database failed.\n\n", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                this.tableName = dbComms.GetTableName(DBTable.TBL_RAWDATAMAPPING);
                // Every raw-data mapping row is cached. GetMappingInfo later filters it by
                // receiver, channel and raw index.
                this.query = "SELECT * FROM " + tableName;
                dbResult = dbComms.LoadTable(ds, this.tableName, this.query);
                if (dbResult == DBResult.OPEN_CONN_FAILED) {
                    MessageBox.Show("Connect to database failed.\n\n", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            } catch (System.SystemException err) {
                // Any system exception while loading shows its message and closes the main window.
                MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            if (isStartup) {
                // Checkbox states come from settings only at startup. On a reload the user's
                // current ticks stay.
                SetCheckBoxes();
            }
            // Order matters. The receiver list must be filled and selected before
            // UpdateChannelList reads that selection. Both lists and the date range must be set
            // before GetChannelData builds its query.
            FillAllEnvoys();
            UpdateChannelList();
            SetDefaultFromToDate();
            SetFromToDateFormat();
            // The first query runs quietly, so an empty database shows an empty grid without a
            // message box.
            skipNoDataMsg = true;
            GetChannelData();
            skipNoDataMsg = false;
            ShowHideSettings(this.showCriteria);

            if (isStartup) {
                // Auto-download settings are read here once, at startup. Later changes come in
                // through SetAutoDownloadToolStripMenuItem_Click, which calls the same two
                // methods.
                config.GetAutoDownloadSettings(ref autoDownload, ref refreshAfterAutoDL, ref autoDownloadInterval);
                StartAutoDownloadTimer();
            }

            isStartup = false;

        }

        private void SetExportExcelBtn() {

            // Export is enabled only while the grid has at least one row.
            if (ChannelDataGridView.RowCount > 0) {
                ExcelBtn.Enabled = true;
            } else {
                ExcelBtn.Enabled = false;
            }

        }

        private void SetDeleteBtn() {

            // Delete follows the grid's row selection. ChannelDataGridView_SelectionChanged
            // re-evaluates it on every selection change.
            if (ChannelDataGridView.SelectedRows.Count > 0) {
                DeleteBtn.Enabled = true;
            } else {
                DeleteBtn.Enabled = false;
            }

        }

        /// <summary>
        /// Sets the range to the whole calendar day of the selected receiver's newest record. It
        /// falls back to today when the lookup fails or no receiver is listed. For a newest record
        /// at 14:05, From becomes 00:00:00 and To becomes 23:59:59 of that day.
        /// </summary>
        private void SetDefaultFromToDate() {

            DBComms dbComms = new DBComms();
            DBResult dbResult = DBResult.DB_SUCCESS;
            DateTime mostRecentDateTime = new DateTime();
            DateTime currentDateTime = DateTime.Now;
            if (EnvoyListBox.Items.Count > 0) {
                int receiverID = 0;
                string envoyName = "";
                if (EnvoyListBox.SelectedItems.Count > 0) {
                    // The selected receiver is used when there is one, otherwise the first listed.
                    // ValidateName is applied before the name is quoted into the DataTable filter.
                    envoyName = dbComms.ValidateName(EnvoyListBox.SelectedItems[0].ToString());
                } else {
                    envoyName = dbComms.ValidateName(EnvoyListBox.Items[0].ToString());
                }
                string expression = "ReceiverName = " + "'" + envoyName + "'";
                // The last matching row wins. With no match receiverID stays 0, and the timestamp
                // lookup runs for ID 0.
                foreach (DataRow row in ds.Tables["Receivers"].Select(expression)) {
                    receiverID = Convert.ToInt32(row["ReceiverRecID"].ToString());
                }
                dbResult = dbComms.GetMostRecentTimeStamp(receiverID, ref mostRecentDateTime);
                if (dbResult == DBResult.DB_SUCCESS) {
                    currentDateTime = mostRecentDateTime;
                } else {
                    currentDateTime = DateTime.Now;
                }
            }
            FromDate.Value = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, 0, 0, 0);
            ToDate.Value = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, 23, 59, 59);

        }

        private void SetFromToDateFormat() {

            FromDate.Format = DateTimePickerFormat.Custom;
            ToDate.Format = DateTimePickerFormat.Custom;
            // Both pickers use the user's date format from Units. A units change therefore calls
            // this method again before refreshing.
            FromDate.CustomFormat = Units.GetDateFormatStr(Units.dateFormat, true);
            ToDate.CustomFormat = Units.GetDateFormatStr(Units.dateFormat, true);

        }

        private void SetCheckBoxes() {

            // The all-dates box always starts unticked. The all-transmitters box follows the
            // "IncludeAllTX" setting, where only "1" means ticked.
            IncludeAllDates.Checked = false;
            string s = config.GetAppSetting("IncludeAllTX");
            if (s == "1") {
                IncludeAllChannels.Checked = true;
            } else {
                IncludeAllChannels.Checked = false;
            }

        }

        private void IncludeAllDates_CheckedChanged(object sender, EventArgs e) {

            // Ticking asks for confirmation first. Answering No unticks the box, which raises this
            // handler again with Checked false and re-enables both pickers before the return.
            if (IncludeAllDates.Checked) {
                DialogResult result;
                result = MessageBox.Show("Including all dates may slow down data browsing speed.\nDo you want to continue?", this.Text,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) {
                    IncludeAllDates.Checked = false;
                    return;
                }
            }

            // While all dates are included the pickers are disabled, and GetChannelData leaves the
            // date condition out of the query.
            FromDate.Enabled = !IncludeAllDates.Checked;
            ToDate.Enabled = !IncludeAllDates.Checked;
        }

        /// <summary>
        /// Rebuilds the receiver list in record-ID order and reselects the receiver whose ID was
        /// saved as "BrowserReceiverID". When none matches, the first receiver is selected. Items
        /// hold names only, so other methods map a name back to its ID through the Receivers table.
        /// </summary>
        private void FillAllEnvoys() {
            string selectedEnvoyStr = config.GetAppSetting("BrowserReceiverID");
            
            EnvoyListBox.Items.Clear();

            if (ds.Tables.Contains("Receivers")) {
                foreach (DataRow row in ds.Tables["Receivers"].Rows) {
                    EnvoyListBox.Items.Add(row["ReceiverName"].ToString());

                    // IDs are compared as text. A missing setting is null and matches no row.
                    if (row["ReceiverRecID"].ToString() == selectedEnvoyStr) {
                        EnvoyListBox.SetSelected(EnvoyListBox.Items.Count - 1, true);
                    }
                }
            }

            if (EnvoyListBox.SelectedItems.Count == 0 && EnvoyListBox.Items.Count > 0) {
                EnvoyListBox.SetSelected(0, true);
            }

        }

        private void EnvoyListBox_SelectedIndexChanged(object sender, EventArgs e) {

            // Changing the receiver rebuilds only the transmitter list. The grid keeps showing the
            // old data until the next Refresh.
            UpdateChannelList();

        }

        /// <summary>
        /// Lists the selected receiver's transmitters as "&lt;index+1&gt;: &lt;name&gt;" and
        /// restores the saved selection by 0-based index. With no receiver selected the list stays
        /// empty.
        /// </summary>
        private void UpdateChannelList() {

            DBComms dbComms = new DBComms();

            ChannelListBox.Items.Clear();

            if (EnvoyListBox.SelectedItems.Count == 0) {
                return;
            }

            // Saved indexes are a comma list such as "0,2". Empty entries are dropped, and a
            // missing setting is treated as an empty list.
            string selectedIndex = config.GetAppSetting("BrowserChannelIndex");
            if (selectedIndex == null) {
                selectedIndex = "";
            }

            char[] delimiter = { ',' };
            string[] index = selectedIndex.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            if (ds.Tables.Contains("Receivers") && ds.Tables.Contains("Channels")) {

                string receiverRecID = "";
                string expression1 = "ReceiverName = " + "'" + dbComms.ValidateName(EnvoyListBox.SelectedItem.ToString()) + "'";
                DataRow[] row = ds.Tables["Receivers"].Select(expression1);
                // Only the first receiver row with the selected name is used for the ID.
                receiverRecID = row[0]["ReceiverRecID"].ToString();
                if (receiverRecID != string.Empty) {

                    foreach (DataRow dataRow in ds.Tables["Channels"].Rows) {
                        // The inside channel is never listed. Saved selections are restored by
                        // 0-based index, while the list shows a 1-based number.
                        if (dataRow["ReceiverRecID"].ToString() == receiverRecID
                            && (AppGlobals.ChannelTypes)Convert.ToInt16(dataRow["ChannelType"]) != AppGlobals.ChannelTypes.CHTYPE_INSIDE) {
                            // For example, a channel with ChannelIndex 2 named "Garden" is listed
                            // as "3: Garden".
                            ChannelListBox.Items.Add((Convert.ToInt16(dataRow["ChannelIndex"]) + 1).ToString() + ": "
                                + dataRow["ChannelName"].ToString());
                            // The index text is matched against the saved entries. With the saved
                            // list "0,2", channels 0 and 2 are selected as they are added.
                            if (index.Contains(dataRow["ChannelIndex"].ToString())) {
                                ChannelListBox.SetSelected(ChannelListBox.Items.Count - 1, true);
                            }
                        }
                    }
                    
                    // With all transmitters ticked, every item is selected. Otherwise a selection
                    // of none or of every item is cut down to just the first item, so an unticked
                    // box never starts with the whole list selected.
                    if (IncludeAllChannels.Checked) {
                        for (int j = 0; j < ChannelListBox.Items.Count; j++) {
                            ChannelListBox.SetSelected(j, true);
                        }
                    } else if (ChannelListBox.Items.Count > 0 && (ChannelListBox.SelectedItems.Count == 0 
                        || ChannelListBox.SelectedItems.Count == ChannelListBox.Items.Count)){
                            ChannelListBox.ClearSelected();
                            ChannelListBox.SetSelected(0, true);
                    }
   
                }
            }
        }

        private void UpdateCriteriaMessages() {

            string dateInfo;
            if (!IncludeAllDates.Checked) {
                dateInfo = string.Format("{0:yyyy-MM-dd}", FromDate.Value) + " to " + string.Format("{0:yyyy-MM-dd}", ToDate.Value);
            } else {
                dateInfo = string.Empty;
            }

            string receiverInfo;
            if (EnvoyListBox.SelectedItems.Count > 0) {
                receiverInfo = EnvoyListBox.SelectedItems[0].ToString();
            } else {
                receiverInfo = string.Empty;
            }

            string txInfo;
            if (ChannelListBox.SelectedItems.Count == 1) {
                txInfo = ChannelListBox.SelectedItem.ToString().Substring(3);
            } else {
                txInfo = string.Empty;
            }

        }

        private void ShowHideBtn_Click(object sender, EventArgs e) {

            this.showCriteria = !this.showCriteria;
            ShowHideSettings(this.showCriteria);

        }

        /// <summary>
        /// When shown, the splitter sits 150 pixels down. When hidden, it moves to 0 so the grid
        /// fills the window, and both list captions are hidden. The menu text always offers the
        /// opposite action.
        /// </summary>
        private void ShowHideSettings(bool show) {

            if (show) {
                hideControlsToolStripMenuItem.Text = "Hide Controls";
                splitContainer1.SplitterDistance = 150;
                receiverDevicesLabel.Visible = true;
                transmittersLabel.Visible = true;
            } else {
                hideControlsToolStripMenuItem.Text = "Show Controls";
                splitContainer1.SplitterDistance = 0;
                receiverDevicesLabel.Visible = false;
                transmittersLabel.Visible = false;
            }
        }

        private void GetChannelDataBtn_Click(object sender, EventArgs e) {

            GetChannelData();
            
        }

        /// <summary>
        /// Estimates how many value columns the grid will get for the selected transmitters, so
        /// GetChannelData can turn its value limits into row limits. Each selected channel adds the
        /// selected columns of its type plus the diagnostic columns. Inside columns and two more
        /// are counted once.
        /// </summary>
        private int CalculateNumColumns(string receiverRecID) {

            int numCols = 0;
            DBComms dbComms = new DBComms();

            string[] outsideDataCols = null;
            string[] tempHumDataCols = null;
            string[] windDataCols = null;
            string[] rainDataCols = null;
            string[] leafSoilDataCols = null;
            string[] insideDataCols = null;
            string[] diagDataCols = null;
            string[] rawDataCols = null;

            string strIncludeVolCounts = string.Empty;
            string strIncludeRawVol = string.Empty;

            // The selection arrays come back through ref parameters, together with two flags that
            // are "1" when voltage counts or raw voltages are to be shown.
            dbComms.GetSelectedColumns(ref outsideDataCols, ref tempHumDataCols, ref windDataCols,
                                        ref rainDataCols, ref leafSoilDataCols, ref insideDataCols, ref diagDataCols,
                                        ref rawDataCols, ref strIncludeVolCounts, ref strIncludeRawVol);

            int numOutsideCols = outsideDataCols.Length;
            int numTempHumCols = tempHumDataCols.Length;
            int numWindCols = windDataCols.Length;
            int numRainCols = rainDataCols.Length;
            int numLeafSoilCols = leafSoilDataCols.Length;
            int numInsideCols = insideDataCols.Length;
            int numDiagCols = diagDataCols.Length;
            int numRawCols = rawDataCols.Length;

            // Counts the selected Vue-only diagnostic columns and VP2-Plus-only outside columns,
            // so the channel types without those fields can subtract them.
            int numVueOnlyCols = 0;
            foreach (string col in DBComms.VueOnlyCols) {
                if (diagDataCols.Contains(col)) {
                    numVueOnlyCols++;
                }
            }

            int numVP2PlusOnlyCols = 0;
            foreach (string col in DBComms.VP2PlusOnlyCols) {
                if (outsideDataCols.Contains(col)) {
                    numVP2PlusOnlyCols++;
                }
            }

            int channelIndex;
            string expression;
            AppGlobals.ChannelTypes channelType = AppGlobals.ChannelTypes.CHTYPE_OFF;

            for (int i = 0; i < ChannelListBox.SelectedItems.Count; i++) {
                // The leading character of the "<n>: name" item is parsed and lowered by one. "3:
                // Garden" gives channel index 2.
                channelIndex = Convert.ToInt16(ChannelListBox.SelectedItems[i].ToString().Substring(0, 1)) - 1;
                expression = string.Format("ReceiverRecID = {0} AND ChannelIndex = {1}", receiverRecID, channelIndex);
                foreach (DataRow row in ds.Tables["Channels"].Select(expression)) {
                    channelType = (AppGlobals.ChannelTypes)Convert.ToInt16(row["ChannelType"]);
                    // Example: 10 outside columns of which 2 are VP2-Plus-only, and 4 diagnostic
                    // columns of which 1 is Vue-only. A VP2 ISS then adds 10 - 2 + 4 - 1 = 11. A
                    // VP2 ISS Plus adds 10 + 4 - 1 = 13. A Vue ISS adds 10 - 2 + 4 = 12, plus 1
                    // more when voltage counts are on.
                    switch (channelType) {
                        case AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS:
                            numCols += numOutsideCols;
                            numCols += numDiagCols;
                            numCols -= numVueOnlyCols;
                            break;
                        case AppGlobals.ChannelTypes.CHTYPE_VP2ISS:
                            numCols += numOutsideCols;
                            numCols -= numVP2PlusOnlyCols;
                            numCols += numDiagCols;
                            numCols -= numVueOnlyCols;
                            break;
                        case AppGlobals.ChannelTypes.CHTYPE_VUEISS:
                            numCols += numOutsideCols;
                            numCols -= numVP2PlusOnlyCols;
                            numCols += numDiagCols;
                            if (strIncludeVolCounts == "1") {
                                foreach (string col in DBComms.VueOnlyCols) {
                                    if (diagDataCols.Contains(col)) {
                                        numCols++;
                                    }
                                }
                            }
                            break;
                        case AppGlobals.ChannelTypes.CHTYPE_TEMP:
                        case AppGlobals.ChannelTypes.CHTYPE_TEMPHUM:
                            numCols += numTempHumCols;
                            numCols += numDiagCols;
                            numCols -= numVueOnlyCols;
                            break;
                        case AppGlobals.ChannelTypes.CHTYPE_WIND:
                            numCols += numWindCols;
                            numCols += numDiagCols;
                            numCols -= numVueOnlyCols;
                            break;
                        case AppGlobals.ChannelTypes.CHTYPE_RAIN:
                            numCols += numRainCols;
                            numCols += numDiagCols;
                            numCols -= numVueOnlyCols;
                            break;
                        case AppGlobals.ChannelTypes.CHTYPE_LEAFSOIL:
                            numCols += numLeafSoilCols;
                            numCols += numDiagCols;
                            numCols -= numVueOnlyCols;
                            break;
                        case AppGlobals.ChannelTypes.CHTYPE_LEAFSOILRAW:
                        case AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW:
                            // Raw channels add one set of raw columns, plus another set for each
                            // enabled option among voltage counts and raw voltages. With both
                            // options on and 3 raw columns that makes 9, plus the diagnostic
                            // columns minus the Vue-only ones.
                            numCols += numRawCols;
                            if (strIncludeVolCounts == "1") {
                                numCols += numRawCols;
                                if (strIncludeRawVol == "1") {
                                    numCols += numRawCols;
                                }
                            } else {
                                if (strIncludeRawVol == "1") {
                                    numCols += numRawCols;
                                }
                            }
                            numCols += numDiagCols;
                            numCols -= numVueOnlyCols;
                            break;
                    }
                }
            }

            // inside data and extra columns
            numCols += numInsideCols;
            // A selected console battery column gets one extra counts column when voltage counts
            // are on.
            if (strIncludeVolCounts == "1" && insideDataCols.Contains("ConsoleBatteryVol")) {
                numCols += 1;
            }
            // Two more columns are always added. This keeps the result at least 2, so the
            // divisions in GetChannelData never divide by zero.
            numCols += 2;

            return numCols;
        }

        private DialogResult ShowLimitWarning(string message) {

            // Only interactive queries after startup show the warning. During startup or an
            // automatic download it returns OK, so loading continues silently. On Cancel the wait
            // cursor is reset here because the caller returns at once.
            DialogResult result = DialogResult.OK;

            if (!isStartup && !AppGlobals.AutoDLInProgress) {
                result = MessageBox.Show(message, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Cancel) {
                    this.Cursor = Cursors.Default;
                }
            }
            return result;
        }

        private void GetChannelData() {

            // With no receivers the grid is emptied and nothing is queried. Otherwise one query
            // runs per selected transmitter table, per matching diagnostic table and for the
            // inside table. Each result loads into its own DataTable, and all of them are merged
            // into ResultTable by timestamp, turned into unit-formatted text and bound to the
            // grid.
            if (EnvoyListBox.Items.Count == 0) {
                ChannelDataGridView.Columns.Clear();
                return;
            }

            DBComms dbComms = new DBComms();

            string expression = "";
            string receiverRecID = "";
            int channelIndex;
            AppGlobals.ChannelTypes channelType;
            DataSet newDS = new DataSet();

            // Uses the first selected receiver. receiverRecID stays empty when the name is not in
            // Receivers.
            expression = "ReceiverName = " + "'" + dbComms.ValidateName(EnvoyListBox.SelectedItems[0].ToString()) + "'";
            foreach (DataRow row in ds.Tables["Receivers"].Select(expression)) {
                receiverRecID = row["ReceiverRecID"].ToString();
            }

            DBTable dbTable;
            int dataRows;
            string uniqueTableName;

            int selectedChannels = ChannelListBox.SelectedItems.Count;
            // Inside columns are formatted with channel index MAX_CHANNELS. An empty string means
            // no inside column is selected, and with no transmitter selected either there is
            // nothing to query.
            string selInsideCols = dbComms.FormatSelectedColumns(DBTable.TBL_INSIDEDATA, AppGlobals.MAX_CHANNELS, AppGlobals.ChannelTypes.CHTYPE_INSIDE);
            if (selectedChannels == 0 && selInsideCols == string.Empty) {
                if (!AppGlobals.AutoDLInProgress) {
                    MessageBox.Show("No transmitters selected.",
                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            // Both limits count values, meaning rows times columns, not rows.
            int showNumRowsWarningLimit = 100000;
            int showNumRowsLimit = 1000000;

            int numColumns = CalculateNumColumns(receiverRecID);

            // Example: 20 columns give a warning at 100,000 / 20 = 5,000 rows and a cap of
            // 1,000,000 / 20 = 50,000 rows per table.
            int numRowsWarningLimit = showNumRowsWarningLimit / numColumns;
            int numRowsLimit = showNumRowsLimit / numColumns;

            string warningMsg1 = String.Format("Number of values exceeds {0:N0}.\n\nData loading may take a few moments.", showNumRowsWarningLimit);
            string warningMsg2 = String.Format("Number of values exceeds {0:N0}. \nOnly most recent {1:N0} values will be displayed."
                                                + "\n\nData loading may take a few moments.", showNumRowsLimit, showNumRowsLimit);

            // willCheckLimit guards the hard-cap message and willCheckLimit2 the softer one. Once
            // the hard cap fires both are off, so each message appears at most once per query,
            // across all tables.
            bool willCheckLimit = true;
            bool willCheckLimit2 = true;

            string channelTableName = string.Empty;
            string selCols = string.Empty;
            string select = string.Empty;
            string dateRange = string.Empty;
            string where = string.Empty;
            string orderBy = string.Empty;


            // Rows are fetched newest first, so the cap keeps the most recent records. The
            // DataView later sorts them back into ascending time.
            if (dbComms.GetDatabaseType() == DBTypes.MySQL) {  // Use limit only with MySQL
                select = "SELECT ReceiverRecID, ChannelIndex, RecDateTime ";
                orderBy = string.Format(" ORDER BY RecDateTime DESC LIMIT {0}", numRowsLimit);
            } else {                                        // This is the default because of Access and SQL Server that uses TOP for limit
                select = string.Format("SELECT TOP {0} ReceiverRecID, ChannelIndex, RecDateTime ", numRowsLimit);
                orderBy = " ORDER BY RecDateTime DESC";
            }

            if (!IncludeAllDates.Checked) {

                // Reversed dates stop the load before any query runs. The grid and both pickers
                // keep their current values.
                if (ToDate.Value < FromDate.Value) {
                    eventLogger.LogEvent("Data refresh error - From Date is greater than To Date.");
                    if (!AppGlobals.AutoDLInProgress) {
                        MessageBox.Show("From Date is greater than To Date.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        FromDate.Focus();
                    }
                    return;
                }

                // Both dates go through GetDBDateTimeStr, which writes the date literal for the
                // active database type.
                dateRange = string.Format(" (RecDateTime >= {0} AND RecDateTime <= {1})", Units.GetDBDateTimeStr(FromDate.Value, dbComms.GetDatabaseType()),
                                        Units.GetDBDateTimeStr(ToDate.Value, dbComms.GetDatabaseType()));

            }

            // The wait cursor stays on until the end. The only early returns after this point are
            // the Cancel cases, and ShowLimitWarning resets the cursor for those.
            this.Cursor = Cursors.WaitCursor;

            for (int i = 0; i < selectedChannels; i++) {

                // Same leading-character parsing as in CalculateNumColumns: "3: Garden" becomes
                // channel index 2.
                channelIndex = Convert.ToInt16(ChannelListBox.SelectedItems[i].ToString().Substring(0, 1)) - 1;

                expression = string.Format("ReceiverRecID = {0} AND ChannelIndex = {1}", receiverRecID, channelIndex);
                foreach (DataRow row in ds.Tables["Channels"].Select(expression)) {

                    dbTable = DBTable.TBL_NULL;
                    channelType = (AppGlobals.ChannelTypes)Convert.ToInt16(row["ChannelType"]);
                    // Channel types with no entry in ChnTypesToDBTableDictionary get no table
                    // name, so neither their data nor their diagnostics are queried.
                    if (AppGlobals.ChnTypesToDBTableDictionary.ContainsKey(channelType)) {
                        dbTable = AppGlobals.ChnTypesToDBTableDictionary[channelType];
                        channelTableName = dbComms.GetTableName(dbTable);
                    } else {
                        channelTableName = "";
                    }

                    if (channelTableName != String.Empty) {
                        where = string.Format(" WHERE ReceiverRecID = {0} AND ChannelIndex = {1}", receiverRecID, channelIndex);
                        if (dateRange != string.Empty) {
                            where = where + " AND " + dateRange;
                        }

                        // FormatSelectedColumns returns the selected columns for this table,
                        // channel and type. An empty result skips the query for that table.
                        selCols = dbComms.FormatSelectedColumns(dbTable, channelIndex, channelType);
                        if (selCols != string.Empty) {
                            // The query takes the form "SELECT [TOP n] ReceiverRecID,
                            // ChannelIndex, RecDateTime, <cols> FROM <table> WHERE ... ORDER BY
                            // RecDateTime DESC [LIMIT n]". Its first three columns are the ones
                            // later skipped by ordinal.
                            this.query = select;
                            query += ", " + selCols;
                            query += " FROM " + channelTableName;
                            query += where;
                            query += orderBy;

                            // Adding the channel index gives each channel its own DataTable, so
                            // two channels stored in the same database table do not load into one.
                            uniqueTableName = channelTableName + "_" + channelIndex;
                            dbComms.LoadTable(newDS, uniqueTableName, query);
                            dataRows = newDS.Tables[uniqueTableName].Rows.Count;
                            // A table that reached the cap shows the hard-limit message. Cancel
                            // abandons the whole load, and the grid keeps its previous contents.
                            if (willCheckLimit && dataRows >= numRowsLimit) {
                                willCheckLimit = false;
                                willCheckLimit2 = false;
                                if (ShowLimitWarning(warningMsg2) == DialogResult.Cancel) {
                                    return;
                                }
                            }
                            // The softer message covers tables between the warning threshold and
                            // the cap, and it also allows cancelling.
                            if (willCheckLimit2 && dataRows >= numRowsWarningLimit && dataRows < numRowsLimit) {
                                willCheckLimit2 = false;
                                if (ShowLimitWarning(warningMsg1) == DialogResult.Cancel) {
                                    return;
                                }
                            }
                        }


                        // Each transmitter that has a data table also gets its diagnostic columns,
                        // queried with the same WHERE clause, limits and warnings.
                        dbTable = DBTable.TBL_DIAGNOSTICDATA;
                        channelTableName = dbComms.GetTableName(DBTable.TBL_DIAGNOSTICDATA);
                        selCols = dbComms.FormatSelectedColumns(dbTable, channelIndex, channelType);
                        if (selCols != string.Empty) {
                            this.query = select;
                            query += ", " + selCols;
                            query += " FROM " + channelTableName;
                            query += where;
                            query += orderBy;

                            uniqueTableName = channelTableName + "_" + channelIndex;
                            dbComms.LoadTable(newDS, uniqueTableName, query);
                            dataRows = newDS.Tables[uniqueTableName].Rows.Count;
                            if (willCheckLimit && dataRows >= numRowsLimit) {
                                willCheckLimit = false;
                                willCheckLimit2 = false;
                                if (ShowLimitWarning(warningMsg2) == DialogResult.Cancel) {
                                    return;
                                }
                            }
                            if (willCheckLimit2 && dataRows >= numRowsWarningLimit && dataRows < numRowsLimit) {
                                willCheckLimit2 = false;
                                if (ShowLimitWarning(warningMsg1) == DialogResult.Cancel) {
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // The inside data is always stored under the channel index after the transmitter
            // channels.
            channelIndex = AppGlobals.MAX_CHANNELS;

            // Inside data is queried once for the receiver, with the same date range, row cap and
            // warnings as the transmitter tables.
            if (selInsideCols != string.Empty) {
                channelTableName = dbComms.GetTableName(DBTable.TBL_INSIDEDATA);
                query = select;
                query += ", " + selInsideCols;
                query += " FROM " + channelTableName;
                where = string.Format(" WHERE ReceiverRecID = {0} AND ChannelIndex = {1}", receiverRecID, channelIndex);
                if (dateRange != string.Empty) {
                    where = where + " AND " + dateRange;
                }

                query += where;
                query += orderBy;

                uniqueTableName = channelTableName + "_" + channelIndex;
                dbComms.LoadTable(newDS, uniqueTableName, query);
                dataRows = newDS.Tables[uniqueTableName].Rows.Count;
                if (willCheckLimit && dataRows >= numRowsLimit) {
                    willCheckLimit = false;
                    willCheckLimit2 = false;
                    if (ShowLimitWarning(warningMsg2) == DialogResult.Cancel) {
                        return;
                    }
                }
                if (willCheckLimit2 && dataRows >= numRowsWarningLimit && dataRows < numRowsLimit) {
                    willCheckLimit2 = false;
                    if (ShowLimitWarning(warningMsg1) == DialogResult.Cancel) {
                        return;
                    }
                }

            }

            // The connection is closed once all tables are loaded. The rest of the method works
            // only on the in-memory DataSet.
            dbComms.CloseConnection();

            newDS.Tables.Add("ResultTable");
            DataTable resultTable = newDS.Tables["ResultTable"];
            resultTable.Columns.Add("RecDateTime", Type.GetType("System.DateTime"));
            // RecDateTime is the primary key, so Rows.Find merges rows from different channels
            // that share a timestamp into one grid row.
            resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["RecDateTime"] };

            // "RawData" starts the raw field names. "Counts" and "Vol" are inserted before the
            // underscore to name the extra voltage columns.
            string strRawData = "RawData";
            string strVolCounts = "Counts";
            string strRawDataVol = "Vol";

            ArrayList removeTablesList = new ArrayList();

            // Each loaded table gets two passes. The first adds its columns to ResultTable, and
            // the second copies its formatted values. Empty tables are skipped, so channels
            // without records add no empty columns.
            foreach (DataTable channelDataTable in newDS.Tables) {

                uniqueTableName = channelDataTable.TableName;
                if (uniqueTableName == "ResultTable") {
                    continue;
                } else {
                    if (channelDataTable.Rows.Count == 0) {
                        continue;
                    }
                }

                bool includeVolCounts = dbComms.ShowVolCounts();
                bool includeRawVol = dbComms.ShowRawVol();

                foreach (DataColumn channelDataCol in channelDataTable.Columns) {
                    // Ordinals 0 to 2 are ReceiverRecID, ChannelIndex and RecDateTime from the
                    // SELECT, and only the value columns after them are copied.
                    if (channelDataCol.Ordinal > 2) {
                        string colHeader = channelDataCol.ToString();
                        int index = colHeader.IndexOf('_');
                        if (index > 0) {
                            // Extra columns are added before their value column. With both options
                            // on, "RawData1_X" is preceded by "RawData1Counts_X" and then
                            // "RawData1Vol_X". The fill pass relies on this order when it writes
                            // counts and voltages one or two ordinals before the value.
                            if (includeVolCounts) {
                                if (DBComms.VoltageCols.Contains(colHeader.Substring(0, index)) || colHeader.Contains(strRawData)) {
                                    resultTable.Columns.Add(colHeader.Insert(index, strVolCounts));
                                }
                            }
                            if (includeRawVol && colHeader.Contains(strRawData)) {
                                resultTable.Columns.Add(colHeader.Insert(index, strRawDataVol));
                            }                      
                        }
                        resultTable.Columns.Add(colHeader);
                    }
                }

                // The second pass that fills the data in the temporary results table

                foreach (DataRow row in channelDataTable.Rows) {

                    // An existing row for the timestamp is reused, otherwise a new row is
                    // appended. In this loop dataRows holds the index of the target row, not a
                    // count.
                    DataRow findRow = resultTable.Rows.Find(row["RecDateTime"]);
                    if (findRow != null) {
                        dataRows = resultTable.Rows.IndexOf(findRow);
                    } else {
                        DataRow newRow = resultTable.NewRow();
                        newRow["RecDateTime"] = row["RecDateTime"].ToString();
                        resultTable.Rows.Add(newRow);
                        dataRows = resultTable.Rows.Count - 1;
                    }

                    foreach (DataColumn column in channelDataTable.Columns) {

                        if (column.Ordinal > 2) {
                            string colName = column.ColumnName;
                            string colVal = row[colName].ToString();
                            int index = colName.IndexOf('_');
                            if (index > 0) {
                                // The field name before the underscore picks the conversion.
                                // Temperature, wind, barometer, rain, ET, status and UV values go
                                // through the Units formatters, so the grid holds display text
                                // rather than numbers.
                                string dbColName = colName.Substring(0, index);
                                if (DBComms.TempCols.Contains(dbColName)) {
                                    colVal = Units.GetTemperatureStr(Convert.ToInt16(colVal));
                                } else if (DBComms.WindSpeedCols.Contains(dbColName)) {
                                    colVal = Units.GetWindSpeedStr(Convert.ToInt16(colVal));
                                } else if (DBComms.WindDirCols.Contains(dbColName)) {
                                    colVal = Units.GetWindDirStr(Convert.ToByte(colVal));
                                } else if (dbColName == "Barometer") {
                                    colVal = Units.GetBarTrendStr(Convert.ToInt16(colVal));
                                } else if (dbColName == "RainAmount" || dbColName == "HiRainRate") {
                                    colVal = Units.GetRainAmountStr(Convert.ToDouble(colVal));
                                } else if (dbColName == "ET") {
                                    colVal = Units.GetETStr(Convert.ToInt16(colVal));
                                } else if (dbColName == "TXStatus") {
                                    colVal = Units.GetTXStatusStr(Convert.ToByte(colVal));
                                } else if (DBComms.UVCols.Contains(dbColName)) {
                                    colVal = Units.GetUVIndexStr(Convert.ToByte(colVal));
                                } else if (dbColName == "PacketsReceived") {
                                    // A negative packet count, a radio AFC of -128, a short value
                                    // of 32767 and a byte value of 255 are all shown as "----".
                                    if (Convert.ToInt16(colVal) < 0) {
                                        colVal = "----";
                                    }
                                } else if (dbColName == "RadioAFC") {
                                    if (colVal == "-128") {
                                        colVal = "----";
                                    }
                                } else if (dbColName.Contains(strRawData)) {

                                    // The extra columns sit just before the value column. At
                                    // ordinal minus 1 is the Vol column when raw voltages are on.
                                    // The Counts column is at minus 2 when both options are on, or
                                    // at minus 1 when only counts are on. Each column name is
                                    // checked before a value is written.
                                    int colIndex = resultTable.Columns[colName].Ordinal - 1;

                                    if (includeRawVol && resultTable.Columns[colIndex].ColumnName.Contains(dbColName + strRawDataVol)) {
                                        resultTable.Rows[dataRows][colIndex] = Units.GetVoltageStr(Convert.ToInt16(colVal));
                                    }

                                    if (includeVolCounts) {
                                        if (includeRawVol) {
                                            colIndex = resultTable.Columns[colName].Ordinal - 2;
                                        }
                                        if (resultTable.Columns[colIndex].ColumnName.Contains(dbColName + strVolCounts)) {
                                            resultTable.Rows[dataRows][colIndex] = Units.GetVoltageCountsStr(Convert.ToInt16(colVal));
                                        }
                                    }

                                    rec.Clear();
                                    // The text three characters past the underscore is read as a
                                    // 1-based channel number and lowered by one. The raw index is
                                    // the field name after the 7-letter "RawData" prefix. Together
                                    // with the receiver, they select the mapping row.
                                    string chIndex = (Convert.ToByte(colName.Substring(index + 3)) - 1).ToString();
                                    string rawIndex = dbColName.Substring(7);
                                    // Without a mapping the raw value shows as "----". With one,
                                    // CalculateRaw scales the reading using the mapping's value
                                    // range and voltage range.
                                    if (!GetMappingInfo(receiverRecID, chIndex, rawIndex, ref rec)) {
                                        colVal = "----";
                                    } else {
                                        colVal = Units.CalculateRaw(Convert.ToInt16(colVal), rec.rangeMin, rec.rangeMax, rec.volRangeMin, rec.volRangeMax);
                                    }

                                } else if (DBComms.VoltageCols.Contains(dbColName)) {
                                    if (includeVolCounts) {
                                        int colIndex = resultTable.Columns[colName].Ordinal - 1;
                                        if (resultTable.Columns[colIndex].ColumnName.Contains(dbColName + strVolCounts)) {
                                            resultTable.Rows[dataRows][colIndex] = Units.GetVoltageCountsStr(Convert.ToInt16(colVal));
                                        }
                                    }
                                    // The console battery has its own voltage formatter, and all
                                    // other voltage fields share GetVoltageStr.
                                    if (dbColName == "ConsoleBatteryVol") {
                                        colVal = Units.GetConsoleBatteryVoltageStr(Convert.ToInt16(colVal));
                                    } else {
                                        colVal = Units.GetVoltageStr(Convert.ToInt16(colVal));
                                    }
                                } else if (row[colName].GetType() == typeof(short)) {
                                    if (colVal == "32767") {
                                        colVal = "----";
                                    }
                                } else if (row[colName].GetType() == typeof(byte)) {
                                    if (colVal == "255") {
                                        colVal = "----";
                                    }
                                }

                                resultTable.Rows[dataRows][colName] = colVal;
                            }
                        }
                    }
                }

                // Each merged channel table is emptied and only queued for removal. Removing it
                // here would change newDS.Tables while the foreach is still enumerating it.
                channelDataTable.Clear();
                removeTablesList.Add(uniqueTableName);

            }  // foreach table

            foreach (string tableName in removeTablesList) {
                if (newDS.Tables.Contains(tableName)) {
                    newDS.Tables.Remove(tableName);
                }
            }

            // Populate the data grid with data
            ChannelDataGridView.Columns.Clear();

            // The grid columns are already cleared, so an empty result leaves an empty grid.
            if (newDS.Tables["ResultTable"].Rows.Count == 0) {
                if (!skipNoDataMsg && !AppGlobals.AutoDLInProgress) {
                    MessageBox.Show("No data available.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            } else {

                // DBNull cells, where a channel has no record at a timestamp, are displayed as
                // "----".
                ChannelDataGridView.DefaultCellStyle.NullValue = "----";

                DataView dataView = new DataView(newDS.Tables["ResultTable"]);
                // The DataView shows rows in ascending time, undoing the newest-first order of the
                // queries.
                dataView.Sort = "RecDateTime";
                ChannelDataGridView.DataSource = dataView;
                // The raw timestamp column stays bound but hidden. Two frozen columns bound to it
                // show the date and the time in the user's formats. Value columns therefore start
                // at grid index 3, which the header code, the export and the delete rely on.
                ChannelDataGridView.Columns["RecDateTime"].Visible = false;
                ChannelDataGridView.Columns["RecDateTime"].Frozen = true;

                DataGridViewTextBoxColumn recDate = new DataGridViewTextBoxColumn();
                recDate.Name = "RecDate";
                recDate.HeaderText = "Date";
                recDate.DefaultCellStyle.Format = Units.GetDateFormatStr(Units.dateFormat, true);
                recDate.DataPropertyName = "RecDateTime";
                recDate.DefaultCellStyle.BackColor = Color.LightGray;
                recDate.Frozen = true;
                ChannelDataGridView.Columns.Insert(1, recDate);

                DataGridViewTextBoxColumn recTime = new DataGridViewTextBoxColumn();
                recTime.Name = "RecTime";
                recTime.HeaderText = "Time";
                recTime.DataPropertyName = "RecDateTime";
                recTime.DefaultCellStyle.Format = Units.GetTimeFormatStr(Units.timeFormat, true);
                recTime.DefaultCellStyle.BackColor = Color.LightGray;
                recTime.Frozen = true;
                ChannelDataGridView.Columns.Insert(2, recTime);

                foreach (DataGridViewColumn dgvDataCol in ChannelDataGridView.Columns) {
                    if (dgvDataCol.Index >= 3) {
                        string unit = string.Empty;
                        string colName = dgvDataCol.Name;
                        int index = colName.IndexOf('_');
                        if (index > 0) {
                            string dbColName = colName.Substring(0, index);
                            // Only fields listed in ColumnHeaderDictionary get a readable header.
                            // Other columns keep their column name as header text.
                            if (DBComms.ColumnHeaderDictionary.Keys.Contains(dbColName)) {

                                string headerText = DBComms.ColumnHeaderDictionary[dbColName];

                                unit = GetUnitString(dbColName);
                                // For raw columns the mapping label replaces the dictionary
                                // header. The extra columns add "Voltage Counts" or "Voltage" on a
                                // second line, and only the plain value column takes the mapping's
                                // unit.
                                if (dbColName.Contains(strRawData)) {
                                    bool isVolCountsCol = dbColName.Contains(strVolCounts);
                                    bool isRawVolCol = dbColName.Contains(strRawDataVol);
                                    int cutPosition;
                                    if (isVolCountsCol) {
                                        cutPosition = dbColName.IndexOf(strVolCounts);
                                    } else if (isRawVolCol) {
                                        cutPosition = dbColName.IndexOf(strRawDataVol);
                                    } else {
                                        cutPosition = dbColName.Length;
                                    }
                                    rec.Clear();
                                    string chIndex = (Convert.ToByte(colName.Substring(index + 3)) - 1).ToString();
                                    // cutPosition drops a "Counts" or "Vol" suffix, so
                                    // "RawData1Counts" and "RawData1" both yield raw index "1".
                                    string rawIndex = dbColName.Substring(7, cutPosition - 7);  // get rid of "RawData" 
                                    GetMappingInfo(receiverRecID, chIndex, rawIndex, ref rec);
                                    if (rec.rawDataLabel != string.Empty) {
                                        headerText = rec.rawDataLabel;
                                        if (isVolCountsCol) {
                                            headerText = headerText + "\nVoltage Counts";
                                        } else if (isRawVolCol) {
                                            headerText = headerText + "\nVoltage";
                                        }
                                    }
                                    if (!isVolCountsCol && !isRawVolCol) {
                                        unit = rec.rawDataUnit;
                                    }
                                }

                                // Inside fields show "Header" or "Header\n(unit)". Other fields
                                // add the text after the underscore, giving "Header\nSuffix" or
                                // "Header\nSuffix (unit)".
                                if (unit == string.Empty) {
                                    if (DBComms.InsideDataCols.Contains(dbColName)) {
                                        dgvDataCol.HeaderText = headerText;
                                    } else {
                                        dgvDataCol.HeaderText = String.Format("{0}\n{1}", headerText, colName.Substring(index + 1));
                                    }
                                } else {
                                    if (DBComms.InsideDataCols.Contains(dbColName)) {
                                        dgvDataCol.HeaderText = String.Format("{0}\n({1})", headerText, unit);
                                    } else {
                                        dgvDataCol.HeaderText = String.Format("{0}\n{1} ({2})", headerText, colName.Substring(index + 1), unit);
                                    }
                                }
                            }
                        }
                        // Sorting is turned off on value columns, so the rows always stay in time
                        // order.
                        dgvDataCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                }

            }

            ChannelDataGridView.Refresh();
            if (ChannelDataGridView.RowCount != 0) {
                // Scrolls to the last row, which is the newest record.
                ChannelDataGridView.FirstDisplayedScrollingRowIndex = ChannelDataGridView.RowCount - 1;
            }
            UpdateCriteriaMessages();
            SetExportExcelBtn();
            SetDeleteBtn();
            // A completed load saves the current receiver and channels, so the next start restores
            // this view.
            SaveBrowserSettings();

            // Stored only after a load that reached this point. A cancelled or aborted load keeps
            // the previous ID.
            lastQueriedReceiverID = receiverRecID;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Maps a field name to the display unit text from Units. Fields outside these groups get
        /// an empty string, which leaves the unit out of the header.
        /// </summary>
        private string GetUnitString(string dbColName) {

            string unit = string.Empty;

            if (DBComms.TempCols.Contains(dbColName)) {
                unit = Units.GetTempStr();
            } else if (DBComms.HumCols.Contains(dbColName)) {
                unit = Units.GetHumStr();
            } else if (DBComms.WindSpeedCols.Contains(dbColName)) {
                unit = Units.GetWindSpeedStr();
            } else if (dbColName == "Barometer") {
                unit = Units.GetBarStr();
            } else if (dbColName == "RainAmount") {
                unit = Units.GetRainStr();
            } else if (dbColName == "HiRainRate") {
                unit = Units.GetRainRateStr();
            } else if (DBComms.ElevationCols.Contains(dbColName)) {
                unit = Units.GetElevationStr();
            } else if (DBComms.VoltageCols.Contains(dbColName)) {
                unit = Units.GetVoltageStr();
            }
            return unit;
        }

        /// <summary>
        /// Fills rec from the cached RawDataMapping row for the receiver, channel and raw index. It
        /// returns false when the table is not loaded or no row matches, leaving rec as the caller
        /// cleared it. When several rows match, the last one wins.
        /// </summary>
        private bool GetMappingInfo(string receiverRecID, string chIndex, string rawIndex, ref RawDataMappingRec rec) {

            bool ret = false;
            if (!ds.Tables.Contains("RawDataMapping")) {
                return ret;
            }
            string expression = string.Format("ReceiverRecID = {0} AND ChannelIndex = {1} AND RawDataIndex = {2}", receiverRecID, chIndex, rawIndex);
            foreach (DataRow row in ds.Tables["RawDataMapping"].Select(expression)) {
                rec.receiverRecID = Convert.ToInt32(row["ReceiverRecID"].ToString());
                rec.channelIndex = Convert.ToByte(row["ChannelIndex"].ToString());
                rec.rawDataIndex = Convert.ToByte(row["RawDataIndex"].ToString());
                rec.rawDataLabel = row["RawDataLabel"].ToString();
                rec.rawDataUnit = row["RawDataUnit"].ToString();
                rec.rangeMin = (float)Convert.ToDouble(row["RangeMin"].ToString());
                rec.rangeMax = (float)Convert.ToDouble(row["RangeMax"].ToString());
                rec.volRangeMin = (float)Convert.ToDouble(row["VolRangeMin"].ToString());
                rec.volRangeMax = (float)Convert.ToDouble(row["VolRangeMax"].ToString());
                ret = true;
            }
            return ret;
        }

        private void CloseBtn_Click(object sender, EventArgs e) {

            Close();

        }

        /// <summary>
        /// Exports the grid as it is displayed. It asks for a file, checks that the file can be
        /// written, writes it through Excel automation or as delimited text, and then opens it with
        /// the system's handler for that file type.
        /// </summary>
        private void ExcelBtn_Click(object sender, EventArgs e) {

            // Only do export if something is actually in the grid!
            if (ChannelDataGridView.RowCount == 0) {
                MessageBox.Show("No data to Export.",
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Convert.ToInt32 turns a missing setting into 0, and any value below 1 becomes 1.
            int outputOption = Convert.ToInt32(config.GetAppSetting("BrowserOutputFileType"));
            string exportDir = config.GetAppSetting("BrowserExcelExportDir");

            if (outputOption < 1) {
                outputOption = 1;
            }

            if (exportDir == null) {
                // Without a saved folder, exports go to an ExcelExport folder next to the
                // executable, which is created if needed.
                exportDir = Path.GetDirectoryName(Application.ExecutablePath) + "\\ExcelExport";
            }
            if (!Directory.Exists(exportDir)) {
                Directory.CreateDirectory(exportDir);
            }

            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Title = "Export data to Excel";
            dialog.DefaultExt = "csv";
            dialog.InitialDirectory = exportDir;
            dialog.Filter = "CSV (Comma delimited) (*.csv)|*.csv";
            dialog.RestoreDirectory = false;
            dialog.FileName = EnvoyListBox.Text;
            dialog.ShowHelp = true;
            dialog.HelpRequest += new EventHandler(OnHelpRequestExcelExport);

            if (dialog.ShowDialog() != DialogResult.OK) {
                return;
            }

            string fileName = dialog.FileName;
            // The chosen filter index replaces the saved type. Index 2 takes the Excel path below,
            // and any other value takes the text path.
            outputOption = dialog.FilterIndex;

            if (outputOption == 2 && !AppGlobals.IsExcelInstalled()) {
                MessageBox.Show("Microsoft Excel is not installed. \nPlease choose CSV format for export.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FileInfo info = new FileInfo(fileName);
            // The folder of the chosen file is saved, so the next export dialog opens there.
            exportDir = info.Directory.ToString();

            config.UpdateAppSetting("BrowserOutputFileType", outputOption.ToString());
            config.UpdateAppSetting("BrowserExcelExportDir", exportDir);

            // A file that cannot be opened for exclusive read-write access, such as one open in
            // another program or marked read-only, stops the export before anything is written.
            if (File.Exists(fileName)) {
                try {
                    // 1. Test for read-only mode or other errors
                    // 2. First check for files with the same name and ask for overwrite permission
                    //      before Excel asks for permission and gets hung up on the confirmation step!

                    using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) {
                        stream.Close();
                    }

                } catch (Exception) {
                    MessageBox.Show("The file specified is locked by other applications or read-only. \nPlease close the file and try again.", this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (outputOption == 2) {

                DialogResult result = MessageBox.Show("It will take a few minutes to export to Excel. \nDo you want to continue?", this.Text,
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) {
                    return;
                }
            }

            this.Cursor = Cursors.WaitCursor;

            int rows = ChannelDataGridView.RowCount;
            int columns = ChannelDataGridView.ColumnCount;

            // Larger grids are cut to their first 65,000 rows. Because the grid is sorted
            // ascending, these are the oldest records in range.
            if (rows > 65000) { // Excel csv only allows a maximum row number of approximately 65000 (65536?)
                MessageBox.Show("Number of rows to export exceeds the Excel maximum rows for a worksheet. \n Only the first 65000 rows of data will be exported.", 
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                rows = 65000;
            }

            if (outputOption == 2){

                eventLogger.LogEvent("Start Excel export. Total Cells = " + (ChannelDataGridView.Rows.Count * (ChannelDataGridView.Columns.Count - 1)));
                
                XL.Worksheet workSheet = null;
                XL.Workbook workBook;
                object misValue = System.Reflection.Missing.Value;

                // DisplayAlerts is off, so Excel does not raise its own prompts during the save.
                var excelApp = new XL.Application { DisplayAlerts = false };

                // An existing workbook is reopened with every sheet cleared, and the first sheet
                // receives the data. Otherwise a new workbook is created.
                if (File.Exists(fileName)) {
                    workBook = excelApp.Workbooks.Open(fileName, misValue, misValue, misValue, misValue,
                                                    misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue);
                    foreach (XL.Worksheet ws in workBook.Sheets) {
                        ws.Cells.Clear();
                    }
                } else {
                    workBook = excelApp.Workbooks.Add(misValue);
                }                

                // The sheet is named after the selected receiver. Row 1 holds the centred headers,
                // and data rows start at row 2, right-aligned.
                workSheet = (XL.Worksheet)workBook.Worksheets[1];
                workSheet.Name = EnvoyListBox.Text;
                XL.Range range = workSheet.Range[workSheet.Cells[1, 1], workSheet.Cells[1, columns]];
                range.HorizontalAlignment = XL.XlHAlign.xlHAlignCenter;
                range = workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[rows + 1, columns]];
                range.HorizontalAlignment = XL.XlHAlign.xlHAlignRight;
                range = workSheet.Range[workSheet.Cells[1, 1], workSheet.Cells[rows + 1, columns]];
                range.VerticalAlignment = XL.XlVAlign.xlVAlignCenter;

                workSheet.Cells[1, 1] = "Date Time";
                range = workSheet.Range[workSheet.Cells[2, 1], workSheet.Cells[rows + 2, 1]];
                // The Units date-time format is reused, with "tt" changed to Excel's "AM/PM".
                range.NumberFormat = Units.GetDateTimeFormatStr(Units.dateFormat, false, Units.timeFormat, true).Replace("tt", "AM/PM");

                for (int j = 0; j < rows; j++) {
                    string val = ChannelDataGridView["RecDate", j].FormattedValue.ToString();
                    // A date text containing a comma loses its first five characters before the
                    // date and time are joined into one cell.
                    if (val.Contains(",")) {
                        val = val.Remove(0, 5);
                    }
                    workSheet.Cells[j + 2, 1] = val + " " + ChannelDataGridView["RecTime", j].FormattedValue;
                }

                // Grid column i goes to sheet column i - 1, because grid columns 0 to 2 collapse
                // into the single Date Time column. Grid column 3 therefore lands in sheet column
                // 2.
                for (int i = 3; i < columns; i++) {

                    workSheet.Cells[1, i - 1] = ChannelDataGridView.Columns[i].HeaderText;
                    range = workSheet.Range[workSheet.Cells[2, i - 1], workSheet.Cells[rows + 2, i - 1]];

                    // Number formats follow the field: one decimal for temperature, UV and wind in
                    // m/s, two for barometer, and for rain and ET two decimals in inches or one in
                    // other units.
                    int index = ChannelDataGridView.Columns[i].Name.IndexOf('_');
                    if (index > 0) {
                        string str = ChannelDataGridView.Columns[i].Name.Substring(0, index);
                        if (DBComms.TempCols.Contains(str)) {
                            range.NumberFormat = "0.0";
                        } else if (DBComms.WindSpeedCols.Contains(str)) {
                            if (Units.windSpeed == Unit.mps) {
                                range.NumberFormat = "0.0";
                            }
                        } else if (str == "Barometer") {
                            range.NumberFormat = "0.00";
                        } else if (str == "RainAmount" || str == "ET") {
                            if (Units.rain == Unit.inches) {
                                range.NumberFormat = "0.00";
                            } else {
                                range.NumberFormat = "0.0";
                            }
                        } else if (DBComms.UVCols.Contains(str)) {
                            range.NumberFormat = "0.0";
                        }
                    }

                    for (int j = 0; j < rows; j++) {
                        workSheet.Cells[j + 2, i - 1] = ChannelDataGridView[i, j].FormattedValue;
                    }
                }

                try {
                    // Save and close errors are logged and shown. The COM objects are released
                    // afterwards in every case.
                    workBook.SaveAs(fileName, XL.XlFileFormat.xlWorkbookNormal, misValue, misValue, misValue, misValue,
                                    XL.XlSaveAsAccessMode.xlExclusive, misValue, misValue, misValue, misValue, misValue);

                    workBook.Close(true, misValue, misValue);
                    excelApp.Quit();
                } catch (Exception exc) {
                    eventLogger.LogEvent("Export to Excel", exc.Message);
                    MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                try {
                    Marshal.ReleaseComObject(workSheet);
                    Marshal.ReleaseComObject(workBook);
                    Marshal.ReleaseComObject(excelApp);
                } catch (Exception exc) {
                    eventLogger.LogEvent("Export to Excel", exc.Message);
                    MessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                eventLogger.LogEvent("End Excel export");

            } else {    // outputOption == 1, export as commas delimited file

                // The text path writes UTF-8 and overwrites any existing file.
                StreamWriter myFile = new StreamWriter(fileName, false, Encoding.UTF8);

                //write columns first
                string s = String.Empty;

                // Fields are separated by the current culture's list separator rather than a fixed
                // comma.
                string listSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

                // When the first row's date text contains a comma, an extra "Day of the Week"
                // header is written. In each data row that comma becomes a separator, so the text
                // before it lands in that column.
                if (ChannelDataGridView.Rows[0].Cells["RecDate"].FormattedValue.ToString().Contains(",")) {
                    s = s + "Day of the Week " + listSeparator;
                }

                s = s + "Date Time " + listSeparator;
                for (int i = 3; i < columns ; i++) {
                    // Line breaks in headers become spaces, so the header stays on one line.
                    s = s + ChannelDataGridView.Columns[i].HeaderText.Replace("\n", " ");
                    if (i < columns - 1) {
                        s = s + listSeparator;
                    }
                }
                myFile.Write(s);
                myFile.Write(myFile.NewLine);

                for (int i = 0; i < rows; i++) {
                    DataGridViewRow dataRow = ChannelDataGridView.Rows[i];
                    s = dataRow.Cells[1].FormattedValue + " " + dataRow.Cells[2].FormattedValue + listSeparator;
                    // The replacement runs on the date and time part before any values are
                    // appended, so commas inside values are left as they are.
                    s = s.Replace(",", listSeparator);
                    for (int j = 3; j < columns; j++) {
                        // "----" placeholders are written as empty fields.
                        if (dataRow.Cells[j].FormattedValue.ToString() != "----") {
                            s += dataRow.Cells[j].FormattedValue;
                        }
                        if (j < columns - 1) {
                            s = s + listSeparator;
                        }
                    }
                    myFile.Write(s);
                    myFile.Write(myFile.NewLine);
                }
                myFile.Close();   // Close the file
            }

            // Launch the file
            if (File.Exists(fileName)) {
                try {
                    Process.Start(fileName);
                } catch (System.ComponentModel.Win32Exception) {
                    // Mono starts no viewer for a data file itself; the desktop's opener does.
                    Process.Start("xdg-open", "\"" + fileName.Replace('\\', Path.DirectorySeparatorChar) + "\"");
                }
            }

            this.Cursor = Cursors.Default;

        }

        private void RefreshButton_Click(object sender, EventArgs e) {

            // With needReload set, the whole Load reruns, reloading lookup tables and lists.
            // Otherwise only the query runs. The flag is cleared afterwards in either case.
            if (needReload) {
                BrowseChannelDataForm_Load(sender, e);
            } else {
                GetChannelData();
            }

            needReload = false;
        }

        private void ColSelectBtn_Click(object sender, EventArgs e) {

            // After OK, the column choices are reloaded into DBComms before the grid is queried
            // again.
            SelectColumnForm form = new SelectColumnForm();
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK) {
                DBComms dbComms = new DBComms();
                dbComms.LoadSelectedColumns();
                GetChannelData();
            }

        }

        private void DeleteBtn_Click(object sender, EventArgs e) {

            // For each selected grid row, deletes every record with that timestamp from every data
            // table of the last queried receiver, not only from the transmitters on screen. It
            // then requeries the grid.
            DataGridViewSelectedRowCollection selections = ChannelDataGridView.SelectedRows;

            if (selections.Count > 0) {
                if (MessageBox.Show(String.Format("Are you SURE you want to delete the selected {0} records?", selections.Count),
                                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }
            } else {
                MessageBox.Show("No rows selected to delete.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            DBComms dbComms = new DBComms();

            AppGlobals.ChannelTypes channelType;
            ArrayList tableAlreadyProcessed = new ArrayList();

            ArrayList rows = new ArrayList();
            string dateTimeList = string.Empty;

            for (int i = 0; i < selections.Count; i++) {
                // RecDate is bound to RecDateTime, so its Value is the record's DateTime rather
                // than the formatted text.
                DateTime dateTime = (DateTime)selections[i].Cells["RecDate"].Value;
                dateTimeList = dateTimeList + Units.GetDBDateTimeStr(dateTime, dbComms.GetDatabaseType()) + ",";
                // Timestamps are batched into IN lists. Once a list passes 50,000 characters, its
                // trailing comma is dropped, the list is stored and a new one is started.
                if (dateTimeList.Length > 50000) {
                    dateTimeList = dateTimeList.Remove(dateTimeList.Length - 1);
                    rows.Add(dateTimeList);
                    dateTimeList = string.Empty;
                }
            }
            if (dateTimeList != string.Empty) {
                dateTimeList = dateTimeList.Remove(dateTimeList.Length - 1);
                rows.Add(dateTimeList);
            }

            string expression = "ReceiverRecID = " + lastQueriedReceiverID;
            DBResult dbResult;
            DBTable dbTable;
            
            // One pass runs per channel row of the receiver. tableAlreadyProcessed keeps channel
            // types that share a table from deleting from it twice.
            foreach (DataRow row in ds.Tables["Channels"].Select(expression)) {

                dbResult = DBResult.DB_NULL;
                dbTable = DBTable.TBL_NULL;
                channelType = (AppGlobals.ChannelTypes)Convert.ToInt16(row["ChannelType"]);
                if (AppGlobals.ChnTypesToDBTableDictionary.ContainsKey(channelType)) {
                    dbTable = AppGlobals.ChnTypesToDBTableDictionary[channelType];
                    tableName = dbComms.GetTableName(dbTable);
                } else {
                    tableName = "";
                }               

                if (tableName != string.Empty && !tableAlreadyProcessed.Contains(tableName)) {

                    for (int i = 0; i < rows.Count; i++) {
                        dateTimeList = rows[i].ToString();
                        query = string.Format("DELETE FROM {0} WHERE ReceiverRecID = {1} AND RecDateTime IN ({2})",
                                                        tableName, lastQueriedReceiverID, dateTimeList);
                        dbResult = dbComms.ExecuteSQLStmt(query, false, false);

                        if (dbResult != DBResult.DB_SUCCESS) {
                            string msg = string.Format("Delete records of {0} failed.", AppGlobals.ChnTypesDictionary[channelType]);
                            MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // For ISS data tables the diagnostic rows with the same timestamps are
                        // removed as well.
                        if (dbTable == DBTable.TBL_ISSDATA) {

                            string diagTableName = dbComms.GetTableName(DBTable.TBL_DIAGNOSTICDATA);
                            query = string.Format("DELETE FROM {0} WHERE ReceiverRecID = {1} AND RecDateTime IN ({2})",
                                                            diagTableName, lastQueriedReceiverID, dateTimeList);
                            dbResult = dbComms.ExecuteSQLStmt(query, false, false);

                            if (dbResult != DBResult.DB_SUCCESS) {
                                MessageBox.Show("Delete diagnostic data for ISS transmitters failed.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }

                    // A table is marked done only when its last statement succeeded. For ISS
                    // tables that last statement is the diagnostic delete. A table not marked is
                    // tried again for the next channel stored in it.
                    if (dbResult == DBResult.DB_SUCCESS) {
                        tableAlreadyProcessed.Add(tableName); // don't want to delete the same data from a table repeatedly
                    }
                }


            }

            // The requery runs quietly, so deleting every shown row leaves an empty grid without
            // the "No data available" box.
            skipNoDataMsg = true;
            GetChannelData();
            skipNoDataMsg = false;
            this.Cursor = Cursors.Default;
            MessageBox.Show("Records deleted.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        private void ChannelDataGridView_SelectionChanged(object sender, EventArgs e) {

            SetDeleteBtn();

        }

        private void BrowseChannelDataForm_FormClosed(object sender, FormClosedEventArgs e) {

            // Saves the browser settings, offers to compact an Access database file larger than
            // 10,000,000 bytes, and then archives the event log.
            this.SaveBrowserSettings();

            DBComms dbComms = new DBComms();
            if (dbComms.GetDatabaseType() == DBTypes.MSAccess) {

                string fileName = string.Empty;
                // The Access file path is taken from the "Data Source" key of the stored Access
                // connection string.
                System.Data.Common.DbConnectionStringBuilder connStrBuilder = new System.Data.Common.DbConnectionStringBuilder();
                connStrBuilder.ConnectionString = config.GetUserConnStr((int)DBTypes.MSAccess);
                if (connStrBuilder.ContainsKey("Data Source")) {
                    fileName = connStrBuilder["Data Source"].ToString();
                }

                if (fileName != string.Empty && File.Exists(fileName)) {
                    if (connStrBuilder.ConnectionString != null) {
                        bool toCompact = true;
                        FileInfo fInfo = new FileInfo(fileName);
                        if (fInfo.Length > 10000000) {
                            DialogResult result = MessageBox.Show("Would you like to compact your Access database before exiting?", this.Text,
                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.No) {
                                toCompact = false;
                            }

                            // The application's connection must close first. If closing fails,
                            // compaction is skipped.
                            if (toCompact && dbComms.CloseConnection() == DBResult.DB_SUCCESS) {
                                this.CompactAccessDB(connStrBuilder.ConnectionString, fileName);
                            }
                        }
                    }
                }
            }

            eventLogger.ArchiveEventLog();

        }

        /// <summary>
        /// Persists the receiver ID, the selected channel indexes and the all-transmitters flag.
        /// Nothing is saved while no receiver is selected.
        /// </summary>
        private void SaveBrowserSettings() {

            DBComms dbComms = new DBComms();

            if (EnvoyListBox.SelectedItems.Count == 0) {
                return;
            }

            string s = string.Empty;
            string receiverRecID = "";
            string expression = "ReceiverName = " + "'" + dbComms.ValidateName(EnvoyListBox.SelectedItem.ToString()) + "'";
            if (ds.Tables.Contains("Receivers")) {
                DataRow[] row = ds.Tables["Receivers"].Select(expression);
                // With the Receivers table loaded, the ID is read from the first row with the
                // selected name.
                receiverRecID = row[0]["ReceiverRecID"].ToString();
            }
            s = receiverRecID;

            config.UpdateAppSetting("BrowserReceiverID", s);

            s = "";
            foreach (object selectedItem in ChannelListBox.SelectedItems) {
                // Each selected item stores its 0-based index. Selected items "1: A" and "3: B"
                // are saved as "0,2".
                s = s + (Convert.ToInt16(selectedItem.ToString().Substring(0, 1)) - 1).ToString() + ",";
            }
            if (s.Length > 0) {
                s = s.Remove(s.Length - 1);
            }
            config.UpdateAppSetting("BrowserChannelIndex", s);

            if (IncludeAllChannels.Checked) {
                s = "1";
            } else {
                s = "0";
            }
            config.UpdateAppSetting("IncludeAllTX", s);

        }

        /// <summary>
        /// Returns the ID of the named receiver from the cached table, or an empty string when no
        /// row matches. The last match wins.
        /// </summary>
        private string FindReceiverID(string receiverName) {

            DBComms dbComms = new DBComms();
            string expression = "ReceiverName = " + "'" + dbComms.ValidateName(receiverName) + "'";
            string receiverRecID = string.Empty;
            foreach (DataRow row in ds.Tables["Receivers"].Select(expression)) {
                receiverRecID = row["ReceiverRecID"].ToString();
            }

            return receiverRecID;
        }

        private void DownloadData(bool fullDownload) {

            // Runs the download dialog on the shared port. When the dialog reports new data, it
            // moves the browser to the downloaded receiver and requeries. Nothing happens when
            // OpenComPort fails.
            if (OpenComPort()) {

                DownloadForm downloadForm = new DownloadForm(comPort);
                downloadForm.fullDownload = fullDownload;
                if (fullDownload) { 
                    downloadForm.Text = "Full Download"; 
                }
                downloadForm.ShowDialog();
                // The port is closed right after the modal dialog returns, before any grid work.
                this.CloseComPort();
                if (downloadForm.loadDownloadedData) {
                    int downloadedReceiverRecID = downloadForm.GetReceiverID();
                    if (ds.Tables.Contains("Receivers")) {
                        string expression1 = "ReceiverRecID = " + downloadedReceiverRecID.ToString();
                        DataRow[] row = ds.Tables["Receivers"].Select(expression1);
                        string downloadedReceiverName = string.Empty;
                        // A receiver ID missing from the cache leaves the name empty.
                        // FindStringExact then finds no item, and the selection stays where it
                        // was.
                        if (row.Count() > 0) {
                            downloadedReceiverName = row[0]["ReceiverName"].ToString();
                        }
                        if (EnvoyListBox.SelectedItem.ToString() != downloadedReceiverName) {
                            int index = EnvoyListBox.FindStringExact(downloadedReceiverName);
                            if(index >= 0){
                                EnvoyListBox.SetSelected(index, true);  // Moves to a new receiver
                            }
                            SetCheckBoxes();
                            UpdateChannelList();
                        }
                        SetDefaultFromToDate();
                        // This equals !AutoDLInProgress || refreshAfterAutoDL. Manual downloads
                        // always refresh, and automatic ones refresh only when that option is on.
                        if (!AppGlobals.AutoDLInProgress || AppGlobals.AutoDLInProgress && this.refreshAfterAutoDL) {
                            GetChannelData();
                        }
                    }
                }
            }
        }

        #endregion


        #region Main Menu

        //****************************************************************************************
        // File Menu
        //****************************************************************************************

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {

            // Mono's Application.Exit raises no FormClosed, so the window is closed first and its
            // settings are saved.
            this.Close();
            // Runs after Close, so the FormClosed handler has already saved settings.
            Application.Exit();

        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e) {

            // The manual flag keeps the auto-download timer from starting a download while this
            // one runs, even if a tick fires during the modal download dialog.
            AppGlobals.ManualDLInProgress = true;
            DownloadData(false);
            AppGlobals.ManualDLInProgress = false;

        }

        //****************************************************************************************
        // Setup Menu
        //****************************************************************************************

        DialogResult comSetupDialogResult;

        private void setupCommunicationPortToolStripMenuItem_Click(object sender, EventArgs e) {

            // The port is opened before the dialog, with open errors ignored, and the dialog gets
            // the shared port object. On OK, or when a test in the dialog worked, the dialog's
            // port replaces it. Otherwise the original object is restored. The port is closed
            // afterwards in every branch.
            ComPortSetupForm form = new ComPortSetupForm();

            try {
                if (comPort != null) {
                    comPort.Open();
                }
            } catch (System.Exception) {
                // Ignore Open Exceptions
            }

            form.comPort = this.comPort;
            SerialPort origPort = this.comPort;
            comSetupDialogResult = form.ShowDialog();
            // testWorked lets a successful port test count even when the dialog was not closed
            // with OK.
            if (comSetupDialogResult == DialogResult.OK || form.testWorked == true) {
                if (form.comPort != null) {
                    comPort = form.comPort;
                    comPort.ReadTimeout = 10000;
                }
            } else {
                comPort = origPort;
                if (comPort != null) {
                    comPort.ReadTimeout = 10000;
                }
            }

            // comSetupDialogResult keeps the dialog result for addNewEnvoyToolStripMenuItem_Click,
            // which reads it after calling this handler.
            CloseComPort();
            WriteFormTitle(comPort != null ? comPort.PortName : string.Empty);

        }

        //****************************************************************************************
        // Help Menu
        //****************************************************************************************

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {

            // The firmware version is read only when the port opens. Any communication error
            // leaves it empty, and the About box still opens.
            string fwVersion = String.Empty;

            if (OpenComPort()) {
                try {
                    StationComms sC = new StationComms(comPort);
                    fwVersion = sC.GetVersionNumberStr();
                } catch (Exception) { }

                CloseComPort();
            }

            AboutIEForm form = new AboutIEForm(fwVersion);
            form.ShowDialog();

        }

        #endregion

        #region Setup Menu

        private void ConnToDBToolStripMenuItem_Click(object sender, EventArgs e) {

            DBConnForm dbConnForm = new DBConnForm();
            dbConnForm.ShowDialog();

            // Only a changed connection triggers the full reload through Refresh.
            if (dbConnForm.IsDBChanged()) {
                needReload = true;
                RefreshButton_Click(sender, e);
            }
        }

        private bool AutoTest(StationComms sC) {

            // Any model number other than 18, or an exception while asking for it, counts as no
            // receiver found. The exception is logged.
            try {
                int model = sC.GetModel();
                if (model != 18) {
                    return false;
                }
                return true;
            } catch (System.Exception err) {
                eventLogger.LogEvent(err.Message);
                return false;
            }
        }

        private void addNewEnvoyToolStripMenuItem_Click(object sender, EventArgs e) {

            // Walks through setting up a new receiver. It first locates the receiver on a COM
            // port, then steps through transmitters, units, barometer, rain increment, clock and
            // export profile. Each step offers Yes, No or Cancel. Cancel asks whether to quit, and
            // quitting offers an archive clear when an earlier step required one.
            bool archiveCleared = false;
            int setupEnvoyID = 0;
            DialogResult result;

            bool mustFindStation = false;
            AppConfig config = new AppConfig();
            string selectedPortName = config.GetAppSetting("ComPortSelected");

            // A receiver is probed only on a saved port that opens. Any failure, including a wrong
            // model reply, leads into the COM port selection loop.
            if (selectedPortName != null) {
                if (OpenComPort()) {

                    this.Cursor = Cursors.WaitCursor;

                    StationComms sC = new StationComms(comPort);
                    if (AutoTest(sC) == false) {
                        mustFindStation = true;
                    }

                    this.Cursor = Cursors.Default;

                } else {
                    mustFindStation = true;
                }
            } else {
                mustFindStation = true;
            }

            // The loop repeats the COM port dialog until it returns OK or the user confirms
            // quitting.
            while (mustFindStation) {

                string strErr = string.Empty;
                if (selectedPortName != null) {
                    strErr = "Receiver not found on " + selectedPortName;
                } else {
                    strErr = "Receiver's communication port has not been set up";
                }

                MessageBox.Show(string.Format("{0}. Please choose the COM port it's connected to.", strErr), "Choose COM Port",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.CloseComPort();
                setupCommunicationPortToolStripMenuItem_Click(sender, e);  // Go to COM port setup

                if (comSetupDialogResult != DialogResult.OK) {
                    DialogResult diaRet = QuitWalkthroughQuestion();
                    if (diaRet == DialogResult.Yes) {
                        ForceClear(archiveCleared);
                        this.CloseComPort();
                        return;
                    } else {
                        continue;
                    }
                } else {
                    break;
                }
            }

            // After a new port choice, the saved setting is read again and the receiver is probed
            // once more. A failed probe aborts the walkthrough.
            if (mustFindStation) {

                // Get correct selected port
                selectedPortName = config.GetAppSetting("ComPortSelected");
                if (selectedPortName == null) {
                    MessageBox.Show("Add New Receiver aborted due to COM port error.", "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // COM port is set up and station is detected
                this.Cursor = Cursors.WaitCursor;
                if (OpenComPort()) {
                    StationComms sC = new StationComms(comPort);
                    if (AutoTest(sC) == false) {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(string.Format("Receiver is not found on {0}.\nPlease check COM port setup and Receiver connections.", comPort.PortName),
                                        "Add New Receiver", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                this.Cursor = Cursors.Default;
            }

            // The setup forms that follow need an open port. If it cannot be opened, the
            // walkthrough aborts here.
            if (!comPort.IsOpen) {
                if (!OpenComPort()) {
                    MessageBox.Show("Open COM port failed. Add New Receiver aborted.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            WriteFormTitle(comPort.PortName);

            while (true) {

                // Transmitter step. OK opens IESetupForm; cancelling that form asks whether to
                // quit and otherwise repeats the step. A changed receiver sets needReload, and a
                // form that needs an archive clear sets archiveCleared.
                result = MessageBox.Show("Please specify all the transmitters you want this receiver to listen to.",
                                        "Receiver Configuration", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (result == DialogResult.OK) {
                    IESetupForm form = new IESetupForm(comPort);
                    result = form.ShowDialog();

                    if (result == DialogResult.Cancel) {
                        DialogResult diaRet = QuitWalkthroughQuestion();
                        if (diaRet == DialogResult.Yes) {
                            this.CloseComPort();
                            return;
                        } else {
                            continue;
                        }
                    }

                    setupEnvoyID = form.GetSetupEnvoyID();
                    if (form.IsEnvoyChanged()) {
                        needReload = true;
                    }

                    if (form.NeedClearArchive()) {
                        archiveCleared = true;
                        break;
                    }

                } else {
                    if (result == DialogResult.Cancel) {
                        DialogResult diaRet = QuitWalkthroughQuestion();
                        if (diaRet == DialogResult.Yes) {
                            this.ForceClear(archiveCleared);
                            this.CloseComPort();
                            return;
                        } else {
                            continue;
                        }
                    }
                }
                break;
            }

            while (true) {

                // Units step. Confirming new units sets needReload, so the grid is rebuilt with
                // the new formats at the end.
                result = MessageBox.Show("Do you want to choose display units for your weather data now?",
                                                  "Set Units", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                    SetUnitsForm setUnitsForm = new SetUnitsForm();
                    DialogResult setUnitsRet = setUnitsForm.ShowDialog();
                    if (setUnitsRet == DialogResult.OK) {
                        needReload = true;
                    }
                    break;
                } else {
                    if (result == DialogResult.Cancel) {
                        DialogResult diaRet = QuitWalkthroughQuestion();
                        if (diaRet == DialogResult.Yes) {
                            this.ForceClear(archiveCleared);
                            if (needReload) {
                                RefreshButton_Click(sender, e);
                            }
                            this.CloseComPort();
                            return;
                        } else {
                            continue;
                        }
                    }
                }
                break;
            }

            // set barometer
            while (true) {

                // Barometer step. From here on, quitting also refreshes the browser when
                // needReload is already set.
                result = MessageBox.Show("Do you want to set the barometer now?",
                                                  "Set Barometer", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                    SetBar setBarForm = new SetBar(comPort);
                    setBarForm.ShowDialog();
                    break;
                } else {
                    if (result == DialogResult.Cancel) {
                        DialogResult diaRet = QuitWalkthroughQuestion();
                        if (diaRet == DialogResult.Yes) {
                            this.ForceClear(archiveCleared);
                            if (needReload) {
                                RefreshButton_Click(sender, e);
                            }
                            this.CloseComPort();
                            return;
                        } else {
                            continue;
                        }
                    }
                }
                break;
            }

            // set rain calibration
            while (true) {

                // Rain collector increment step, with the same quit handling as the barometer
                // step.
                result = MessageBox.Show("Do you want to set the rain collector increment?",
                                                  "Rain Collector Increment", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                    SetRainCal setRainCalForm = new SetRainCal(comPort);
                    setRainCalForm.ShowDialog();
                    break;
                } else {
                    if (result == DialogResult.Cancel) {
                        DialogResult diaRet = QuitWalkthroughQuestion();
                        if (diaRet == DialogResult.Yes) {
                            this.ForceClear(archiveCleared);
                            if (needReload) {
                                RefreshButton_Click(sender, e);
                            }
                            this.CloseComPort();
                            return;
                        } else {
                            continue;
                        }
                    }
                }
                break;
            }

            while (true) {

                // Clock step. A time change that requires clearing the archive sets archiveCleared
                // for the final prompt.
                result = MessageBox.Show(
                     "Do you want to set the date and time on your receiver now?",
                     "Set Date & Time", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Yes) {
                    SetTimeForm setTimeForm = new SetTimeForm(comPort);
                    setTimeForm.ShowDialog();
                    if (setTimeForm.clearArchive) {
                        archiveCleared = true;
                        break;
                    }
                } else {
                    if (result == DialogResult.Cancel) {
                        DialogResult diaRet = QuitWalkthroughQuestion();
                        if (diaRet == DialogResult.Yes) {
                            this.ForceClear(archiveCleared);
                            if (needReload) {
                                RefreshButton_Click(sender, e);
                            }
                            this.CloseComPort();
                            return;
                        } else {
                            continue;
                        }
                    }
                }
                break;
            }

            while (true) {

                // Export profile step, opened for the receiver ID returned by the transmitter
                // step.
                result = MessageBox.Show("Do you want to set up the WeatherLink Export profiles for this Envoy8X?",
                    "WeatherLink Export Profile Setup", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Yes) {
                    WLExport form = new WLExport();
                    form.SetCurrentReceiverID(setupEnvoyID);
                    form.ShowDialog();
                    break;
                } else {
                    if (result == DialogResult.Cancel) {
                        DialogResult diaRet = QuitWalkthroughQuestion();
                        if (diaRet == DialogResult.Yes) {
                            this.ForceClear(archiveCleared);
                            if (needReload) {
                                RefreshButton_Click(sender, e);
                            }
                            this.CloseComPort();
                            return;
                        } else {
                            continue;
                        }
                    }
                }
                break;
            }

            // Final archive prompt. OK clears the archive. Cancel still forces the clear offer
            // when an earlier step required one.
            result = MessageBox.Show("Click OK to clear the archive memory and begin logging. (Recommended for first time setup.)",
                                                            "Clear Archive Memory", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK) {
                ClearArchiveForm dlg = new ClearArchiveForm(comPort);
                dlg.ShowDialog();
            } else if (result == DialogResult.Cancel) {
                if (archiveCleared) {
                    this.ForceClear(archiveCleared); // Force clear archive memory to make sure there's no data mismatch
                }
            }

            this.CloseComPort();
            archiveCleared = false;

            MessageBox.Show("The new receiver has been set up.  If you need to make changes in the future, go to the Setup menu.",
                            "You're Done!", MessageBoxButtons.OK, MessageBoxIcon.Information);


            if (needReload) {
                // needReload is set when the transmitter step changed the receiver.
                RefreshButton_Click(sender, e);  // To move to the new receiver added
            }
            
        }

        private void channelConfigurationToolStripMenuItem_Click(object sender, EventArgs e) {

            // Opens the transmitter setup in configuration-only mode. When the receiver changed, a
            // required archive clear is offered first, then the browser reloads before the port is
            // closed.
            if (OpenComPort()) {
                IESetupForm form = new IESetupForm(comPort);
                form.justConfig = true;
                form.ShowDialog();
                if (form.IsEnvoyChanged()) { // Show only if changed
                    if (form.NeedClearArchive()) {
                        ClearArchiveForm dlg = new ClearArchiveForm(comPort);
                        dlg.ShowDialog();
                    }
                    needReload = true;
                    this.RefreshButton_Click(sender, e);
                }
                this.CloseComPort();

            }

        }

        private DialogResult QuitWalkthroughQuestion() {

            // Yes means quit. The callers continue the current step on No.
            return MessageBox.Show("Are you SURE you want to QUIT adding the new receiver?", "Confirm",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void ForceClear(bool mustClear) {

            // Does nothing unless an earlier step required the clear. The user can still decline
            // with Cancel.
            if (mustClear) {
                DialogResult result = MessageBox.Show(
                    "Because important setup information has changed in the receiver, you MUST clear the archive memory to log the new data PROPERLY.",
                    "Clear Archive Memory", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK) {
                    ClearArchiveForm dlg = new ClearArchiveForm(comPort);
                    dlg.ShowDialog();
                }
            }
        }

        private void setDateTimeToolStripMenuItem_Click(object sender, EventArgs e) {

            // A clock change that requires clearing the archive opens the clear dialog while the
            // port is still open.
            if (OpenComPort()) {
                SetTimeForm form = new SetTimeForm(comPort);
                form.ShowDialog();
                if (form.clearArchive) {
                    ClearArchiveForm dlg = new ClearArchiveForm(comPort);
                    dlg.ShowDialog();
                }
                this.CloseComPort();
            }
        }

        private void setArchiveIntervalToolStripMenuItem_Click(object sender, EventArgs e) {

            // A changed archive interval that requires clearing opens the clear dialog before the
            // port is closed.
            if (OpenComPort()) {
                SetArchiveIntervalForm form = new SetArchiveIntervalForm(comPort);
                form.ShowDialog();
                if (form.clearArchive) {
                    ClearArchiveForm dlg = new ClearArchiveForm(comPort);
                    dlg.ShowDialog();
                }
                this.CloseComPort();
            }
        }

        private void clearArchiveToolStripMenuItem_Click(object sender, EventArgs e) {

            // Asks for confirmation before the port is even opened.
            DialogResult result = MessageBox.Show("Are you SURE you want to CLEAR the archive memory?", "Confirmation",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No) {
                return;
            }

            if (OpenComPort()) {
                ClearArchiveForm form = new ClearArchiveForm(comPort);
                form.ShowDialog();
                CloseComPort();
            }
        }

        private void setDownloadSpeedToolStripMenuItem_Click(object sender, EventArgs e) {

            // This handler and the barometer, rain, wind, temperature, humidity and alarm handlers
            // below share one pattern: open the port, show the modal device dialog, close the
            // port. Each dialog runs only when OpenComPort reports that it opened the port.
            if (OpenComPort()) {
                DownloadSpeed form = new DownloadSpeed(comPort);
                form.ShowDialog();
                CloseComPort();
            }

        }

        private void setBarometerToolStripMenuItem_Click(object sender, EventArgs e) {

            if (OpenComPort()) {
                SetBar form = new SetBar(comPort);
                form.ShowDialog();
                CloseComPort();
            }

        }

        private void rainCalibrationToolStripMenuItem_Click(object sender, EventArgs e) {

            if (OpenComPort()) {
                SetRainCal form = new SetRainCal(comPort);
                form.ShowDialog();
                CloseComPort();
            }

        }

        private void windCupSizeToolStripMenuItem_Click(object sender, EventArgs e) {

            if (OpenComPort()) {
                SetCupSize form = new SetCupSize(comPort);
                form.ShowDialog();
                CloseComPort();
            }

        }

        private void windDirCalToolStripMenuItem_Click(object sender, EventArgs e) {

            if (OpenComPort()) {
                WindDirCal form = new WindDirCal(comPort);
                form.ShowDialog();
                CloseComPort();
            }

        }

        private void temperatureCalToolStripMenuItem_Click(object sender, EventArgs e) {

            if (OpenComPort()) {
                SetTempCal form = new SetTempCal(comPort);
                form.ShowDialog();
                CloseComPort();
            }

        }

        private void humidityCalToolStripMenuItem_Click(object sender, EventArgs e) {

            if (OpenComPort()) {
                SetHumCal form = new SetHumCal(comPort);
                form.ShowDialog();
                CloseComPort();
            }
        }

        private void setUnitsToolStripMenuItem_Click(object sender, EventArgs e) {

            SetUnitsForm form = new SetUnitsForm();
            DialogResult result = form.ShowDialog();
            // On OK the picker formats are updated first, then Refresh requeries the grid.
            if (result == DialogResult.OK) {
                SetFromToDateFormat();
                RefreshButton_Click(sender, e);
            }
        }

        private void setAlarmsToolStripMenuItem_Click(object sender, EventArgs e) {

            if (OpenComPort()) {
                Alarms form = new Alarms(comPort);
                form.ShowDialog();
                CloseComPort();
            }

        }

        private void weatherlinkExportWithPortToolStripMenuItem_Click(object sender, EventArgs e) {
            
            if (OpenComPort()) {
                WLExport form = new WLExport();
                form.ShowDialog();
                CloseComPort();
            }
        }


        #endregion

        #region View Menu

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e) {

            RefreshButton_Click(sender, e);

        }

        private void hideControlsToolStripMenuItem_Click(object sender, EventArgs e) {

            // Same toggle as the criteria panel state used by ShowHideSettings.
            showCriteria = !showCriteria;
            ShowHideSettings(showCriteria);

        }

        private void selectDataFieldsToolStripMenuItem_Click(object sender, EventArgs e) {

            ColSelectBtn_Click(sender, e);

        }

        #endregion

        #region File Menu

        private void exportToExcelToolStripMenuItem_Click(object sender, EventArgs e) {

            ExcelBtn_Click(sender, e);
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e) {
            
            // Database export runs entirely in its own dialog and needs no refresh.
            ExportForm form = new ExportForm();
            form.ShowDialog();

        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e) {

            OpenFileDialog dlg = new OpenFileDialog();
            string fileName = string.Empty;

            // The import dialog starts in the saved "ExportDir" folder, or in the program folder
            // when none is saved.
            string exportDir = config.GetAppSetting("ExportDir");
            if (exportDir == null) {
                exportDir = Path.GetDirectoryName(Application.ExecutablePath);
            }

            dlg.Title = "Select File to Import";
            dlg.InitialDirectory = exportDir;
            dlg.Filter = " Zip Files (*.zip)|*.zip";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = false;
            dlg.ShowHelp = true;
            dlg.HelpRequest += new EventHandler(this.OnHelpRequestImport);

            if (dlg.ShowDialog() == DialogResult.OK) {
                fileName = dlg.FileName;
                if (File.Exists(fileName)) {
                    ImportForm form = new ImportForm(fileName);
                    form.ShowDialog();
                    // needReload comes from the import form. Refresh runs either way, and without
                    // an import it only requeries.
                    needReload = form.IsDataImported();
                    RefreshButton_Click(sender, e);
                } else {
                    MessageBox.Show("Import file doesn't exist.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        }

        #endregion

        #region View Menu

        private void currentReadingsToolStripMenuItem_Click(object sender, EventArgs e) {

            // The readings window is shown modelessly and the port is left open for it. While it
            // stays open, OpenComPort returns false for other commands.
            if (OpenComPort()) {
                CurrentReadings form = new CurrentReadings(comPort);
                form.Show();
            }
        }

        private void channelStatusToolStripMenuItem_Click(object sender, EventArgs e) {

            // Same as the readings window: the status window keeps the port open after this
            // handler returns.
            if (OpenComPort()) {
                CHStatus form = new CHStatus(comPort);
                form.Show();
            }

        }

        #endregion

        #region Help Menu

        private void IEHelpToolStripMenuItem_Click(object sender, EventArgs e) {

            // Opens the general help file from the startup folder rather than a specific topic.
            Help.ShowHelp(this, Application.StartupPath + AppGlobals.CHM_HELP_FILE_NAME); // More general, not tied to certain topic
            
        }

        #endregion

        private void weatherlinkExportToolStripMenuItem_Click(object sender, EventArgs e) {

            // The export profile editor opens without the port.
            WLExport form = new WLExport();
            form.ShowDialog();
            
        }

        private void forceFullDownloadToolStripMenuItem_Click(object sender, EventArgs e) {

            // Same as a normal manual download but with fullDownload set.
            AppGlobals.ManualDLInProgress = true;
            DownloadData(true);
            AppGlobals.ManualDLInProgress = false;

        }

        private void BrowseChannelDataForm_Shown(object sender, EventArgs e) {

            // After the window appears, the add-receiver walkthrough is offered only when the
            // database setup succeeded and no receiver is listed.
            if (AppGlobals.DBSetupOK && EnvoyListBox.Items.Count == 0) {
                DialogResult result = MessageBox.Show("Do you want to add a new receiver?",
                                                        this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                    addNewEnvoyToolStripMenuItem_Click(sender, e);
                }
            }
        }

        private void envoysToolStripMenuItem_Click(object sender, EventArgs e) {

            EnvoyBrowserForm form = new EnvoyBrowserForm();
            form.ShowDialog();
            // needReload is overwritten with the receiver browser's answer, so a reload runs only
            // when that form reports a change.
            needReload = form.NeedReload();

            if (needReload) {
                RefreshButton_Click(sender, e);
            }
        }

        public void OnHelpRequestImport(object sender, EventArgs e) {

            // Help buttons of the import and export dialogs open fixed topic IDs through
            // AppGlobals.
            AppGlobals.ShowHelpTopic(this, "70");

        }

        public void OnHelpRequestExcelExport(object sender, EventArgs e) {

            AppGlobals.ShowHelpTopic(this, "90");

        }

        public void CompactAccessDB(String connStr, String mdbFileName) {

            // Does nothing for an empty connection string, an empty file name or a missing file.
            if(connStr == string.Empty || mdbFileName == string.Empty){
                return;
            }

            if (!File.Exists(mdbFileName)) {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            
            try {
                // The database is compacted through the JRO JetEngine COM object into a temporary
                // file, which then replaces the original. An error before the original is deleted
                // leaves it untouched, and errors are only logged.
                String tempFile = @"C:\WDTUTempdb.mdb";

                if (File.Exists(tempFile)) {
                    File.Delete(tempFile);
                }

                Object[] oPara = { connStr, String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Engine Type=5", tempFile) };
                
                Object JetEngine = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                JetEngine.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, JetEngine, oPara);

                if (File.Exists(mdbFileName)) {
                    File.Delete(mdbFileName);
                }
                File.Move(tempFile, mdbFileName);
                Marshal.ReleaseComObject(JetEngine);
                JetEngine = null;

            } catch (System.Exception err) {
                eventLogger.LogEvent("Compact and repair Access database failed. Error = " + err.Message);
            }

            this.Cursor = Cursors.Default;

        }

        private void IncludeAllChannels_CheckedChanged(object sender, EventArgs e) {

            // Ticking selects every transmitter. When the box is unticked while every item is
            // selected, the selection is cleared.
            if (IncludeAllChannels.Checked) {
                for (int j = 0; j < ChannelListBox.Items.Count; j++) {
                    ChannelListBox.SetSelected(j, true);
                }
            } else if (ChannelListBox.SelectedItems.Count == ChannelListBox.Items.Count) {
                // Unticked by the user: a click that deselects one channel unticks it too and
                // keeps the rest.
                ChannelListBox.SelectedItems.Clear();
            }
            
        }

        private void FullWeatherLinkExportToolStripMenuItem_Click(object sender, EventArgs e) {

            // Downloads the full archive into an export file only. Cancelling the reminder closes
            // the port right away.
            if (OpenComPort()) {

                DialogResult diaRet = MessageBox.Show("Note, to save time, this option creates an export file, but does NOT save data to the datbase.", 
                                                        "Full WeatherLink Export Reminder", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                if (diaRet == DialogResult.Cancel) {
                    CloseComPort();
                    return;
                }

                DownloadForm downloadForm = new DownloadForm(comPort);
                downloadForm.Text = "Download for Full WeatherLink Export";
                downloadForm.fullDownload = true;
                downloadForm.fullWeatherlinkExport = true;
                downloadForm.ShowDialog();
                CloseComPort();
            }
        }

        private void ChannelListBox_MouseClick(object sender, MouseEventArgs e) {

            // Keeps the checkbox in step with the selection after each click. Setting Checked
            // raises IncludeAllChannels_CheckedChanged, which leaves a partial selection as it is.
            if (ChannelListBox.SelectedItems.Count == ChannelListBox.Items.Count) {
                IncludeAllChannels.Checked = true;
            } else {
                IncludeAllChannels.Checked = false;
            }
        }

        private void SetAutoDownloadToolStripMenuItem_Click(object sender, EventArgs e) {
            
            SetAutoDownloadForm form = new SetAutoDownloadForm();
            // Only OK re-reads the settings, and StartAutoDownloadTimer then starts, stops or
            // re-times the timer.
            if (form.ShowDialog() == DialogResult.OK) {
                config.GetAutoDownloadSettings(ref autoDownload, ref refreshAfterAutoDL, ref autoDownloadInterval);
                StartAutoDownloadTimer();
            }


        }

        private void StartAutoDownloadTimer() {
            
            // Minutes become milliseconds. For example, 15 minutes gives 900,000 ms.
            int downloadEveryXMins = autoDownloadInterval * 60000;
            string msg = "Auto Download started with " + autoDownloadInterval.ToString() + " minutes interval" + "\n";

            // A running timer stops when auto download is off or the interval is not positive, and
            // restarts only when the interval changed. A stopped timer starts only when enabled
            // with a positive interval and no automatic download running.
            if (AutoDLTimer.Enabled) {
                if (!autoDownload || autoDownloadInterval <= 0) {
                    AutoDLTimer.Stop();
                    eventLogger.LogEvent("Auto Download stopped" + "\n");
                    return;
                } else {
                    if (downloadEveryXMins != AutoDLTimer.Interval) {
                        AutoDLTimer.Stop();
                        AutoDLTimer.Interval = downloadEveryXMins;
                        AutoDLTimer.Start();
                        eventLogger.LogEvent(msg);
                    }
                }
            } else {
                if (autoDownload && autoDownloadInterval > 0 && !AppGlobals.AutoDLInProgress) {
                    AutoDLTimer.Interval = downloadEveryXMins;
                    AutoDLTimer.Start();
                    eventLogger.LogEvent(msg);
                }
            }  
        }

        private void AutoDLTimer_Tick(object sender, EventArgs e) {

            // The first tick starts the watchdog thread that flags downloads running too long.
            if (startAutoDLTimeCheckThread) {
                autoDLTimeCheckThread = new Thread(CheckAutoDLTime);
                autoDLTimeCheckThread.Start();
                startAutoDLTimeCheckThread = false;
            }

            // A tick starts nothing while another download, an import or a receiver deletion is in
            // progress. A tick flagged by the watchdog is skipped once and the flag is cleared.
            if (!AppGlobals.AutoDLInProgress && !AppGlobals.ManualDLInProgress && !AppGlobals.DBImportInProgress && !AppGlobals.DeleteReceiverInProgress) {
                if (!delayAutoDLTimer) {
                    eventLogger.LogEvent("Auto Download Started");
                    lastAutoDLStartTime = DateTime.Now;
                    AppGlobals.AutoDLInProgress = true;
                    // The download runs on the UI thread. The flag set just before it stops the
                    // next tick, which can still fire during the modal dialog, from starting
                    // another download.
                    DownloadData(false);
                    AppGlobals.AutoDLInProgress = false;
                    eventLogger.LogEvent("Auto Download Finished" + "\n");
                } else {
                    eventLogger.LogEvent("Auto Download is skipped. To avoid this, set download interval longer or browse less data.");
                    delayAutoDLTimer = false;
                }
            } 

        }

        /// <summary>
        /// Set by the watchdog thread and read and cleared by the next timer tick, so one tick
        /// after an overlong download is skipped.
        /// </summary>
        bool delayAutoDLTimer = false;

        /// <summary>
        /// Start time of the current automatic download, read by the watchdog thread.
        /// </summary>
        private DateTime lastAutoDLStartTime;
        Thread autoDLTimeCheckThread;

        private void CheckAutoDLTime() { 

            // Every 10 seconds, checks whether an automatic download has run longer than the
            // interval minus 20 seconds. For a 5-minute interval the limit is 280 seconds. The
            // thread ends, and allows a new one, once the timer is stopped.
            while(true) {
                Thread.Sleep(10000);
                if (!AutoDLTimer.Enabled) {
                    startAutoDLTimeCheckThread = true;
                    break;
                }
                if (AppGlobals.AutoDLInProgress) {
                    TimeSpan elapsedTime = (DateTime.Now - lastAutoDLStartTime);
                    int secondsUsed = (int)elapsedTime.TotalSeconds;
                    if (secondsUsed > (autoDownloadInterval * 60 - 20)) {
                        delayAutoDLTimer = true;
                    }
                }
            }
        }

        private void openEventLogToolStripMenuItem_Click(object sender, EventArgs e) {
            
            // The log is opened with the system's default handler for text files, and a missing
            // file shows an error instead.
            string logFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\EventLog.txt";
            if (File.Exists(logFile)) {
                try {
                    System.Diagnostics.Process.Start(logFile);
                } catch (System.ComponentModel.Win32Exception) {
                    System.Diagnostics.Process.Start("xdg-open", "\"" + logFile.Replace('\\', Path.DirectorySeparatorChar) + "\"");
                }
            } else {
                MessageBox.Show("Event Log doesn't exist.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
