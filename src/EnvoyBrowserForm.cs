/*
 * Loads receiver and channel records into a shared DataSet, copies them into string-typed display
 * tables where stored codes become readable text, and binds those tables to two grids. The load
 * handler fills both source tables, builds the receiver display table and an empty channel display
 * table, binds the receiver grid, then calls UpdateChannels to fill the channel table with the
 * selected receiver's rows. Each selection change reruns that filter. A confirmed delete opens a
 * separate form, sets a flag the opener reads through NeedReload, and reruns the load handler. The
 * fields ds, query and selectedEnvoyID are shared state, and UpdateChannels depends on the load
 * handler having created the channel display table first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Form shows in the datagridview the retrieved records from Receivers and Channels tables.
    /// </summary>
    public partial class EnvoyBrowserForm : Form
    {
        /// <summary>
        /// Gives the real table names and loads query results into ds.
        /// </summary>
        private DBComms dbComms = new DBComms();
        /// <summary>
        /// Holds the two source tables and the two display tables; the tables stay in the DataSet
        /// across reloads and only their rows are cleared.
        /// </summary>
        private DataSet ds = new DataSet();
        private string tempEnvoyTableName = "TempEnvoyTable";
        private string tempChnTableName = "TempChnTable";
        private string envoyTableName;
        private string channelTableName;
        private string query;
        /// <summary>
        /// ID of the selected receiver, kept as text; it goes into the row filter in UpdateChannels
        /// and is converted to an integer for the delete form.
        /// </summary>
        private string selectedEnvoyID = "0";
        /// <summary>
        /// Width in pixels for the columns that hold free text.
        /// </summary>
        private int textColWidth = 200;
        /// <summary>
        /// Set once a delete dialog has closed, whatever it did; read by the opener through
        /// NeedReload.
        /// </summary>
        private bool needReload = false;

        public EnvoyBrowserForm()
        {
            InitializeComponent();
        }

        private void EnvoyBrowserForm_Load(object sender, EventArgs e)
        {
            DBResult result;

            try
            {
                // Empties every table, including display tables from an earlier run, so a rerun
                // after a delete does not show duplicate rows.
                ds.Clear();
                envoyTableName = dbComms.GetTableName(DBTable.TBL_RECEIVERS);
                query = "SELECT ReceiverRecID, ReceiverName, ReceiverLoc, Elevation, " +
                    "Latitude, Longitude, TimeZone, DSNow, IntervalIndex, HWRev, FWRev, " +
                    "BWRev, ReceiverType, Settings FROM " + envoyTableName + " ORDER BY ReceiverRecID";
                result = dbComms.LoadTable(ds, envoyTableName, query);
                // On a failed connection the handler returns with the form left open and the grids
                // not rebound.
                if (result == DBResult.OPEN_CONN_FAILED)
                {
                    MessageBox.Show("Connect to database failed.\n",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                channelTableName = dbComms.GetTableName(DBTable.TBL_CHANNELS);
                query = "SELECT ReceiverRecID, ChannelIndex, ChannelName, ChannelType, Repeater, " +
                     "RainCollectorType, RainCollectorInc, Settings  FROM " + channelTableName +
                     " ORDER BY ChannelIndex";
                result = dbComms.LoadTable(ds, channelTableName, query);
                if (result == DBResult.OPEN_CONN_FAILED)
                {
                    MessageBox.Show("Connect to database failed." + "\n\n",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (System.SystemException ex)
            {
                // Only the two loads are inside this try; an exception here shows its message and
                // closes the form.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            DataTable dt;

            // Clone copies the schema without rows, which lets the four coded columns be retyped
            // to string before any data arrives. On a rerun the table already exists and is
            // reused.
            if (!ds.Tables.Contains(tempEnvoyTableName))
            {
                dt = ds.Tables[envoyTableName].Clone();
                dt.TableName = tempEnvoyTableName;
                dt.Columns["Elevation"].DataType = typeof(string);
                dt.Columns["TimeZone"].DataType = typeof(string);
                dt.Columns["DSNow"].DataType = typeof(string);
                dt.Columns["IntervalIndex"].DataType = typeof(string);
                ds.Tables.Add(dt);
            }

            string colVal;
            int i = 0;
            foreach (DataRow row in ds.Tables[envoyTableName].Rows)
            {
                // ImportRow copies the source values, then the new last row is overwritten with
                // display text; the index check skips the overwrite if no row was added.
                ds.Tables[tempEnvoyTableName].ImportRow(row);
                i = ds.Tables[tempEnvoyTableName].Rows.Count - 1;

                if (i >= 0)
                {
                    colVal = row["Elevation"].ToString();
                    ds.Tables[tempEnvoyTableName].Rows[i]["Elevation"] =
                        Units.GetElevationStr(Convert.ToInt32(colVal));

                    colVal = row["TimeZone"].ToString();
                    ds.Tables[tempEnvoyTableName].Rows[i]["TimeZone"] =
                        Units.GetTimeZoneStr(Convert.ToInt32(colVal));

                    colVal = row["DSNow"].ToString();
                    ds.Tables[tempEnvoyTableName].Rows[i]["DSNow"] =
                        Units.GetDaylightSavingStr(Convert.ToInt32(colVal));

                    colVal = row["IntervalIndex"].ToString();
                    // The stored value is used directly as an index into
                    // AppGlobals.IntervalStrings.
                    ds.Tables[tempEnvoyTableName].Rows[i]["IntervalIndex"] =
                        AppGlobals.IntervalStrings[Convert.ToInt32(colVal)];
                }
            }

            // The channel display table is created empty here; UpdateChannels fills it for the
            // selected receiver.
            if (!ds.Tables.Contains(tempChnTableName))
            {
                dt = ds.Tables[channelTableName].Clone();
                dt.TableName = tempChnTableName;
                dt.Columns["ChannelType"].DataType = typeof(string);
                dt.Columns["Repeater"].DataType = typeof(string);
                dt.Columns["RainCollectorType"].DataType = typeof(string);
                dt.Columns["RainCollectorInc"].DataType = typeof(string);
                ds.Tables.Add(dt);
            }

            // Binding creates the grid columns from the display table, so the column names used
            // below are the SQL column names.
            EnvoyGridView.DataSource = ds;
            EnvoyGridView.DataMember = tempEnvoyTableName;
            EnvoyGridView.Refresh();

            // The frozen ID and name columns stay in view while scrolling sideways.
            EnvoyGridView.Columns["ReceiverRecID"].Frozen = true;
            EnvoyGridView.Columns["ReceiverName"].Frozen = true;
            EnvoyGridView.Columns["ReceiverRecID"].DefaultCellStyle.BackColor = Color.Gainsboro;
            EnvoyGridView.Columns["ReceiverName"].DefaultCellStyle.BackColor = Color.Gainsboro;
            EnvoyGridView.Columns["ReceiverType"].Visible = false;
            EnvoyGridView.Columns["Settings"].Visible = false;
            EnvoyGridView.Columns["HWRev"].Visible = false;
            EnvoyGridView.Columns["BWRev"].Visible = false;
            EnvoyGridView.Columns["ReceiverName"].Width = textColWidth;
            EnvoyGridView.Columns["ReceiverLoc"].Width = textColWidth;
            EnvoyGridView.Columns["TimeZone"].Width = textColWidth;

            // Called after binding so the channel grid reflects whichever row the grid selected.
            UpdateChannels();

            string headerStr;
            foreach (DataGridViewColumn col in EnvoyGridView.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Headers come from DBComms.ColumnHeaderDictionary keyed by column name, falling
                // back to the raw name.
                if (DBComms.ColumnHeaderDictionary.ContainsKey(col.Name))
                {
                    headerStr = DBComms.ColumnHeaderDictionary[col.Name];
                }
                else
                {
                    headerStr = col.Name;
                }
                col.HeaderText = headerStr;
                if (col.Name == "Elevation")
                {
                    // This overload returns the elevation unit label; if the header is "H" and the
                    // label is "U", the header becomes "H (U)". An empty label leaves the header
                    // as it is.
                    colVal = Units.GetElevationStr();
                    if (colVal != string.Empty)
                    {
                        col.HeaderText = headerStr + " (" + colVal + ")";
                    }
                }
            }

            foreach (DataGridViewColumn col in ChannelGridView.Columns)
            {
                if (DBComms.ColumnHeaderDictionary.ContainsKey(col.Name))
                {
                    col.HeaderText = DBComms.ColumnHeaderDictionary[col.Name];
                }
                else
                {
                    col.HeaderText = col.Name;
                }
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // With no row selected the delete button is disabled.
            if (EnvoyGridView.SelectedRows.Count == 0)
            {
                DeleteBtn.Enabled = false;
            }
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DeleteBtn_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so only SelectedRows[0] matters.
            if (EnvoyGridView.SelectedRows.Count > 0)
            {
                // confirm with user if he/she wants to delete the selected envoy and its data
                string envoyName = EnvoyGridView.SelectedRows[0].Cells["ReceiverName"].Value.ToString();
                string msg = string.Format("Are you SURE you want to permanently delete {0} and its data from database?", envoyName);
                if (MessageBox.Show(msg, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    selectedEnvoyID = EnvoyGridView.SelectedRows[0].Cells["ReceiverRecID"].Value.ToString();
                    // The deletion itself happens in DeleteReceiverForm; ShowDialog blocks until
                    // it closes.
                    DeleteReceiverForm deleteForm = new DeleteReceiverForm(Convert.ToInt32(selectedEnvoyID));
                    deleteForm.ShowDialog();
                    deleteForm.Dispose();
                    needReload = true;
                    // Reruns the whole load so both grids show the database as it is after the
                    // delete.
                    EnvoyBrowserForm_Load(sender, e);
                }
            }
            else
            {
                MessageBox.Show("No Receiver is selected.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps the channel grid in step with the receiver selection.
        /// </summary>
        private void EnvoyGridView_SelectionChanged(object sender, EventArgs e)
        {
            UpdateChannels();
        }

        private void UpdateChannels()
        {
            // Removes the previous receiver's channels first; with no selection the table stays
            // empty and the label keeps its old text.
            ds.Tables[tempChnTableName].Clear();
            if (EnvoyGridView.SelectedRows.Count > 0)
            {
                string envoyName = EnvoyGridView.SelectedRows[0].Cells["ReceiverName"].Value.ToString();
                ChannelLabel.Text = string.Format("Channels for {0}:", envoyName);
                selectedEnvoyID = EnvoyGridView.SelectedRows[0].Cells["ReceiverRecID"].Value.ToString();
                // DataTable.Select filter comparing the numeric ID without quotes; an ID of "3"
                // gives "ReceiverRecID = 3".
                query = "ReceiverRecID = " + selectedEnvoyID;
                string colVal;
                int i = 0;
                AppGlobals.ChannelTypes thisChnType;
                string collectorType;

                foreach (DataRow row in ds.Tables[channelTableName].Select(query))
                {
                    ds.Tables[tempChnTableName].ImportRow(row);
                    i = ds.Tables[tempChnTableName].Rows.Count - 1;

                    if (i >= 0)
                    {
                        colVal = row["ChannelIndex"].ToString();
                        // Stored channel indexes start at zero and are shown starting at one, so 0
                        // is displayed as 1.
                        ds.Tables[tempChnTableName].Rows[i]["ChannelIndex"] =
                            Convert.ToInt32(colVal) + 1;

                        colVal = row["ChannelType"].ToString();
                        // The integer is cast to AppGlobals.ChannelTypes; a value with no entry in
                        // ChnTypesDictionary is shown as "----".
                        thisChnType = (AppGlobals.ChannelTypes)Convert.ToInt32(colVal);
                        if (AppGlobals.ChnTypesDictionary.ContainsKey(thisChnType))
                        {
                            ds.Tables[tempChnTableName].Rows[i]["ChannelType"] =
                                AppGlobals.ChnTypesDictionary[thisChnType];
                        }
                        else
                        {
                            ds.Tables[tempChnTableName].Rows[i]["ChannelType"] = "----";
                        }

                        colVal = row["Repeater"].ToString();
                        ds.Tables[tempChnTableName].Rows[i]["Repeater"] =
                            Units.GetRepeaterStr(Convert.ToInt32(colVal));

                        // The collector type is read once because the increment text is formatted
                        // from both the type and the stored increment.
                        collectorType = row["RainCollectorType"].ToString();
                        ds.Tables[tempChnTableName].Rows[i]["RainCollectorType"] =
                            Units.GetRainCollectorSizeStr(Convert.ToInt32(collectorType));
                        ds.Tables[tempChnTableName].Rows[i]["RainCollectorInc"] =
                            Units.GetRainCollectorIncStr(Convert.ToInt32(collectorType),
                            Convert.ToDouble(row["RainCollectorInc"].ToString()));
                    }
                }

                // Column settings are applied again after each bind.
                ChannelGridView.DataSource = ds;
                ChannelGridView.DataMember = tempChnTableName;
                ChannelGridView.Refresh();

                ChannelGridView.Columns["ReceiverRecID"].Frozen = true;
                ChannelGridView.Columns["ChannelIndex"].Frozen = true;
                ChannelGridView.Columns["ChannelName"].Frozen = true;
                // Hidden because every row shown belongs to the selected receiver.
                ChannelGridView.Columns["ReceiverRecID"].Visible = false;
                ChannelGridView.Columns["Settings"].Visible = false;
                ChannelGridView.Columns["ChannelName"].Width = textColWidth;
                ChannelGridView.Columns["ChannelType"].Width = textColWidth;
            }
        }

        /// <summary>
        /// Tells the opener whether a delete ran so it can refresh its own data.
        /// </summary>
        public bool NeedReload()
        {
            return needReload;
        }

        #region ShowHelpTopic
        private void EnvoyBrowserForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The title-bar help button, F1 and the Help button all open the same help topic.
            AppGlobals.ShowHelpTopic(this, "340");
        }

        private void EnvoyBrowserForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppGlobals.ShowHelpTopic(this, "340");
        }

        private void HelpBtn_Click(object sender, EventArgs e)
        {
            AppGlobals.ShowHelpTopic(this, "340");
        }
        #endregion
    }
}
