/*
 * Exports one receiver's database records to a zip file while a small dialog shows progress.
 * Loading the form starts a timer; its first tick launches ExportData on a worker thread, and
 * later ticks read the fields the worker updates (the phase flags, tableName, tablesProcessed,
 * progressBarMax) to refresh the label and bar. The worker loads the Receivers and Channels rows,
 * then each data table the channel types map to plus diagnostic data. It writes each non-empty
 * table to a text file in a temporary folder, zips the files and deletes the folder. Cancel only
 * sets a flag that the worker polls between steps; once the thread ends, the tick shows the
 * message for expResult and closes the form.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TormeLio.Utilities;

namespace TormeLio
{
    public class ExportProgressForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The values index resultMessage, so the two must stay in the same order; RESULT_NONE maps
        /// to an empty message and no message box.
        /// </summary>
        private enum ExportResults { RESULT_NONE = 0, SUCCESSFUL, RESULT_CANCELED, FAILED_DBERROR };
        private System.Windows.Forms.Label ProgressMsg;
        private System.Windows.Forms.ProgressBar ProgBar;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Timer ProgressTimer;
        private System.Threading.Thread exportThread;

        /// <summary>
        /// config supplies the ExportDir setting, and eventLogger records failed deletes of the
        /// temp folder.
        /// </summary>
        private AppConfig config = new AppConfig();
        private EventLogger eventLogger = new EventLogger();

        /// <summary>
        /// A SQL condition appended after AND to each data-table query except the raw-data mapping
        /// one, so it must be a valid boolean expression on those tables.
        /// </summary>
        private string timeClause = String.Empty;
        private string exportFileName = String.Empty;
        private int receiverID = 0;
        private string tableName = String.Empty;

        /// <summary>
        /// querying, writing and zipping mark the worker's phase for the timer tick, which checks
        /// them in that order; tableName and tablesProcessed are also written by the worker and
        /// read by the tick.
        /// </summary>
        private bool querying = false;
        private bool writing = false;
        private bool zipping = false;
        /// <summary>
        /// Stays true until the first tick starts the worker, so the thread is started only once.
        /// </summary>
        private bool startThread = true;
        private bool isCanceled = false;
        private int progressBarMax = 0;
        private int tablesProcessed = 0;

        private ExportResults expResult = ExportResults.RESULT_NONE;
        // Explore the export result
        private string[] resultMessage = new string[] {
            "",
            "Database Export finished successfully.",
            "Database Export is canceled.",
            "Database Export failed due to database errors."
        };

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// filePathName is the zip to create, receiverRecID selects the receiver's rows in each
        /// table, and timeString becomes timeClause.
        /// </summary>
        public ExportProgressForm(string filePathName, int receiverRecID, string timeString)
        {
            InitializeComponent();
            
            exportFileName = filePathName;
            receiverID = receiverRecID;
            timeClause = timeString;
        }

        private void ExportProgressForm_Load(object sender, System.EventArgs e)
        {
            ProgBar.Minimum = 0;
            ProgressTimer.Start();
        }
        
        // Handle the Progress Bar timer event occurs every 500 milliseconds
        private void ProgressTimer_Tick(object sender, System.EventArgs e)
        {            
            if (startThread)
            {
                // Hourglass cursor while transferring data
                this.Cursor = Cursors.WaitCursor;

                // Create the thread object. This does not start the thread.
                exportThread = new Thread(new ThreadStart(this.ExportData));
                // Start the worker thread.
                exportThread.Start();

                startThread = false;
            }

            // While the worker runs, the label shows the current phase and table. The bar is
            // updated only once tablesProcessed is within progressBarMax, because the worker
            // counts Receivers and Channels before it sets the maximum.
            if (exportThread.IsAlive)
            {
		        if (querying)
                    ProgressMsg.Text = String.Format("Querying {0} ...", tableName);
                else if (writing)
                    ProgressMsg.Text = String.Format("Exporting {0} ...", tableName);
                else if (zipping)
                    ProgressMsg.Text = String.Format("Zipping exported data files ...");

                if (tablesProcessed <= progressBarMax)
                {
                    ProgBar.Maximum = progressBarMax;
                    ProgBar.Value = tablesProcessed;
                }
            }
            else
            {
                // The thread has terminaled so stop the timer
                ProgressTimer.Stop();

                // Restore the cursor
                this.Cursor = Cursors.Default;

                //Show Export Result                
                String strResult = resultMessage[(int)expResult];
                ProgressMsg.Text = strResult;

                // A cancel or a success gets an information box, and a database failure gets an
                // error box; the form then closes.
                if (expResult == ExportResults.RESULT_CANCELED || 
                    expResult == ExportResults.SUCCESSFUL)
                {
                    MessageBox.Show(strResult, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (expResult == ExportResults.FAILED_DBERROR)
                {
                    MessageBox.Show(strResult, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Close();
            }
        }

        private void CancelBtn_Click(object sender, System.EventArgs e)
        {
            // Only a Yes answer sets the flag. The worker sees it at its next IsExportCanceled
            // check, so a table already being loaded finishes first.
            if (MessageBox.Show("Are you sure you want to cancel the database export?", this.Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                isCanceled = true;
            }
        }

        /// <summary>
        /// Besides reporting the flag, this records the canceled result so that the closing tick
        /// shows the cancel message.
        /// </summary>
        private bool IsExportCanceled()
        {
            bool bCanceled = false;

            if (isCanceled)
            {
                expResult = ExportResults.RESULT_CANCELED;
                bCanceled = true;
            }

            return bCanceled;
        }

        /// <summary>
        /// Counts the step even when it failed. A result other than DB_SUCCESS records a database
        /// failure and returns false, so ExportData stops.
        /// </summary>
        private bool UpdateTablesProcessed(DBResult result)
        {
            bool bOK = false;

            tablesProcessed++;
            if (result == DBResult.DB_SUCCESS)
                bOK = true;
            else
                expResult = ExportResults.FAILED_DBERROR;

            return bOK;
        }

        private void ExportData()
        {
            DBComms dbComms = new DBComms();
            dbComms.GetDatabaseType();
            DBResult dbResult = DBResult.DB_NULL;
            DataSet dataSet = new DataSet();
            string selectStatement = String.Empty;
            string strGUID = String.Empty;            

            // Get GUID and add it to the export file if there is GUID
            dbComms.GetGUID(receiverID, ref strGUID);

            if (IsExportCanceled())
                return;

            // With no stored GUID, a new one is generated and passed to SaveGUID; the value goes
            // into the header line of each exported file.
            if (strGUID == String.Empty)
            {
                strGUID = Guid.NewGuid().ToString();
                dbComms.SaveGUID(strGUID, receiverID, receiverID);
            }
            
            // Query Receivers table
            querying = true;
            tableName = dbComms.GetTableName(DBTable.TBL_RECEIVERS);
            
            selectStatement = String.Format("SELECT * FROM {0} WHERE ReceiverRecID = {1}", tableName, receiverID);
            dbResult = dbComms.LoadTable(dataSet, tableName, selectStatement);
            if (!UpdateTablesProcessed(dbResult))
                return;

            // Query Channel table
            tableName = dbComms.GetTableName(DBTable.TBL_CHANNELS);
            selectStatement = String.Format("SELECT * FROM {0} WHERE ReceiverRecID = {1}", tableName, receiverID);
            dbResult = dbComms.LoadTable(dataSet, tableName, selectStatement);
            if (!UpdateTablesProcessed(dbResult))
                return;
            
            // Query Data tables from selected data types
            ArrayList tablesList = new ArrayList();
            // The channel rows are read by the literal name "Channels", so this must match the
            // name under which the channel table was loaded above.
            DataTable chnInfoTable = dataSet.Tables["Channels"];
            AppGlobals.ChannelTypes chnType;
            DBTable dbTable;
            foreach (DataRow dataRow in chnInfoTable.Rows)
            {
                // Get the channel type
                dbTable = DBTable.TBL_NULL;
                chnType = (AppGlobals.ChannelTypes)Convert.ToInt16(dataRow["ChannelType"]);
                // Channel types missing from the dictionary add no table. tablesList keeps each
                // table name once, and a raw-data table also brings in its mapping table.
                if (AppGlobals.ChnTypesToDBTableDictionary.ContainsKey(chnType))
                {
                    dbTable = AppGlobals.ChnTypesToDBTableDictionary[chnType];
                    tableName = dbComms.GetTableName(dbTable);
                    if (!tablesList.Contains(tableName))
                        tablesList.Add(tableName);

                    // Add RawData_Mapping table
                    if (dbTable == DBTable.TBL_RAWDATA)
                    {
                        tableName = dbComms.GetTableName(DBTable.TBL_RAWDATAMAPPING);
                        if (!tablesList.Contains(tableName))
                            tablesList.Add(tableName);
                    }
                }
            }
            // Export always exports diagnostic data
            tablesList.Add(dbComms.GetTableName(DBTable.TBL_DIAGNOSTICDATA));

            // Each listed table counts once when queried and once when written or skipped, plus
            // two for Receivers and Channels. With two channel tables and diagnostics the list
            // holds 3 names, so the maximum is (3 + 2) * 2 = 10.
            progressBarMax = (tablesList.Count + 2) * 2;
            tableName = String.Empty;           
            foreach (object chnTable in tablesList)
            {
                if (IsExportCanceled())
                    return;
            
                tableName = chnTable.ToString();
                if (tableName != String.Empty)
                {
                    // The mapping table is exported for the receiver without the time filter;
                    // every other table also gets "AND timeClause".
                    if (tableName == "RawDataMapping")
                        selectStatement = String.Format("SELECT * FROM {0} WHERE ReceiverRecID = {1}", tableName, receiverID);
                    else
                        selectStatement = String.Format("SELECT * FROM {0} WHERE ReceiverRecID = {1} AND {2}",
                            tableName, receiverID, timeClause);
                    dbResult = dbComms.LoadTable(dataSet, tableName, selectStatement);
                    if (!UpdateTablesProcessed(dbResult))
                        return;
                }
            }
            querying = false;
            
            // Export all data into least size files.
            if (IsExportCanceled())
                return;
        
            writing = true;          
            string exportDir = String.Empty;
            exportDir = config.GetAppSetting("ExportDir");
            // A null ExportDir setting falls back to the folder that holds the executable.
            if (exportDir == null)
            {
                exportDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            }

            string exportPath = exportDir + "\\" + "TempTxt";
            // Create a folder to temporarily save the export files
            Directory.CreateDirectory(exportPath);

            ArrayList zipFilesList = new ArrayList();

            // Walks every table loaded into dataSet, including Receivers and Channels, so each
            // loaded table advances the bar a second time here.
            foreach (DataTable table in dataSet.Tables)
            {
                if (IsExportCanceled())
                {
                    // Delete all temp export files
                    try
                    {
                        // A cancel during writing removes the partly written temp folder. A failed
                        // delete is logged and reported, but the export still ends as canceled.
                        Directory.Delete(exportPath, true);
                    }
                    catch (Exception e) 
                    {
                        eventLogger.LogEvent("DatabaseExport - Delete temparory files failed: " + e.Message);
                        MessageBox.Show("Delete temparory files failed.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }

                tableName = table.TableName;
                // Empty tables produce no file but still count, so the bar can reach its maximum.
                if (table.Rows.Count == 0)
                {
                    tablesProcessed++;
                    continue;
                }

                // Write data into a text file    
                string exportTableFile = exportDir + "\\" + "TempTxt" + "\\" + tableName + ".txt";
                StreamWriter sw = new StreamWriter(exportTableFile);
                zipFilesList.Add(exportTableFile);

                int colCount = table.Columns.Count;
                // File layout: a header line of GUID, receiver ID, table name and row count, then
                // a line of column names, then one comma-separated line per row.
                string strLine = String.Format("{0},{1},{2},{3}", 
                    strGUID, receiverID, tableName, table.Rows.Count);

                sw.Write(strLine);
                sw.Write(sw.NewLine);

                strLine = String.Empty;
                for(int iCol = 0; iCol < colCount; iCol++)
                {
                    strLine = strLine + table.Columns[iCol].ColumnName;
                    if (iCol < colCount - 1)
                        strLine = strLine + ",";
                }
                sw.Write(strLine);
                sw.Write(sw.NewLine);
                DateTime dt = new DateTime();
                foreach (DataRow dataRow in table.Rows)
                {                                         
                    strLine = String.Empty;
                    for(int iCol = 0; iCol < colCount; iCol++)
                    {
                        // Strings go in single quotes after ValidateName, and dates use
                        // Units.GetDBDateTimeStr. Everything else is formatted with the invariant
                        // culture so decimals use a point whatever the locale; an int 5 and a
                        // double 1.5 become 5,1.5. DBNull values fall to the last branch and write
                        // nothing between the commas.
                        if (dataRow[iCol].GetType() == typeof(String))
                        {
                            strLine = strLine + "'" + dbComms.ValidateName(dataRow[iCol].ToString()) + "'";
                        }
                        else if (dataRow[iCol].GetType() == typeof(DateTime))
                        {
                            dt = (DateTime)dataRow[iCol];
                            strLine = strLine + Units.GetDBDateTimeStr(dt);
                        }
                        else
                        {
                            strLine = strLine + String.Format(CultureInfo.InvariantCulture, "{0}", dataRow[iCol]);
                        }
                        if (iCol < colCount - 1)
                            strLine = strLine + ",";
                    }
                    sw.Write(strLine);
                    sw.Write(sw.NewLine);
                }

                sw.Close();
                tablesProcessed++;
            }
            writing = false;

            // Start zipping the exported files
            zipping = true;
            // Zips only the files that were written, as listed in zipFilesList, into the path
            // given to the constructor.
            ZipUtil.Zip(exportFileName, zipFilesList);
            // Delete all temp export files
            try
            {
                // The temp folder is removed after zipping. A failed delete is logged and shown as
                // a warning but does not change the successful result.
                Directory.Delete(exportPath, true);
            }
            catch (Exception e) 
            {
                eventLogger.LogEvent("DatabaseExport - Delete temparory files failed: " + e.Message);
                MessageBox.Show("Delete temparory files failed.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            zipping = false;
            
            dbComms.CloseConnection();
            // Set last, so the tick reports success only after zipping and cleanup have run.
            expResult = ExportResults.SUCCESSFUL;
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportProgressForm));
            this.ProgressMsg = new System.Windows.Forms.Label();
            this.ProgBar = new System.Windows.Forms.ProgressBar();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // ProgressMsg
            // 
            this.ProgressMsg.AutoSize = true;
            this.ProgressMsg.Location = new System.Drawing.Point(21, 18);
            this.ProgressMsg.Name = "ProgressMsg";
            this.ProgressMsg.Size = new System.Drawing.Size(132, 13);
            this.ProgressMsg.TabIndex = 0;
            this.ProgressMsg.Text = "Export data, please wait ...";
            // 
            // ProgBar
            // 
            this.ProgBar.Location = new System.Drawing.Point(24, 43);
            this.ProgBar.Name = "ProgBar";
            this.ProgBar.Size = new System.Drawing.Size(301, 23);
            this.ProgBar.TabIndex = 1;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new System.Drawing.Point(134, 85);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(78, 26);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // ProgressTimer
            // 
            this.ProgressTimer.Tick += new System.EventHandler(this.ProgressTimer_Tick);
            // 
            // ExportProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 120);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ProgBar);
            this.Controls.Add(this.ProgressMsg);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ExportProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Data from Database";
            this.Load += new System.EventHandler(this.ExportProgressForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
