/*
 * Extracts an export file into a unique temporary folder and replays each table's data rows as
 * INSERT statements, redirecting them to the ReceiverRecID this database gives the exported
 * receiver. A form timer starts the worker thread on its first tick and then polls volatile
 * progress fields every 250 ms, and when the thread ends it shows and logs the result message and
 * closes. Cancel only sets a flag that the worker checks between files and rows. Rows rejected as
 * duplicates are counted and skipped; any other database error stops the import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Database import of a file made by the database export: extracts it and inserts each
    /// table's rows under the receiver's ReceiverRecID in this database, found through
    /// DataTransferLookup by the exported receiver's GUID or given anew. Rows stored before are
    /// skipped. Runs on a worker thread, in the style of ExportProgressForm.
    /// </summary>
    public partial class ImportForm : Form
    {
        private string zipFileName;
        private Thread importThread;
        private EventLogger eventLogger = new EventLogger();
        /// <summary>
        /// Written by the UI thread and read by the worker; the worker stops at its next file or
        /// row boundary.
        /// </summary>
        private volatile bool canceled;
        private volatile int filesTotal;
        private volatile int filesProcessed;
        private volatile string tableName = string.Empty;
        /// <summary>
        /// These counters and the result message are written by the worker and read only after it
        /// has ended.
        /// </summary>
        private int rowsImported;
        private int duplicates;
        private string resultMessage = string.Empty;

        public ImportForm(string zipFileName)
        {
            this.zipFileName = zipFileName;
            InitializeComponent();
        }

        public bool IsDataImported()
        {
            return rowsImported > 0;
        }

        private void ImportForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            ProgressTimer.Start();
        }

        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            // Starting the worker on the first tick, not in Load, lets the form appear before the
            // import begins.
            if (importThread == null)
            {
                Cursor = Cursors.WaitCursor;
                AppGlobals.DBImportInProgress = true;
                importThread = new Thread(ImportData);
                importThread.Start();
            }
            if (importThread.IsAlive)
            {
                ProgressMsg.Text = string.Format("Importing {0} ...", tableName);
                // The maximum is at least 1 so the bar stays valid before the file count is known.
                ProgBar.Maximum = Math.Max(filesTotal, 1);
                ProgBar.Value = Math.Min(filesProcessed, ProgBar.Maximum);
                return;
            }
            ProgressTimer.Stop();
            AppGlobals.DBImportInProgress = false;
            Cursor = Cursors.Default;
            ProgressMsg.Text = resultMessage;
            eventLogger.LogEvent("Database Import: " + resultMessage);
            MessageBox.Show(resultMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to cancel the database import?", Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                canceled = true;
        }

        /// <summary>Worker: extract, map the receiver, then insert the tables in dependency order.</summary>
        private void ImportData()
        {
            // A GUID in the folder name keeps concurrent or earlier imports from sharing files.
            string folder = Path.Combine(Path.GetTempPath(), "TormeLioImport" + Guid.NewGuid().ToString("N"));
            DBComms dbComms = new DBComms();
            try
            {
                ZipUtil.Extract(zipFileName, folder);
                List<string> files = new List<string>(Directory.GetFiles(folder, "*.txt"));
                // Receivers first, then Channels and the mapping, then the data tables.
                files.Sort((a, b) => Order(a).CompareTo(Order(b)));
                filesTotal = files.Count;
                string receiversFile = Path.Combine(folder, "Receivers.txt");
                if (!File.Exists(receiversFile))
                {
                    resultMessage = "Database Import failed: the file holds no receiver.";
                    return;
                }

                // The first line of Receivers.txt starts with the exported receiver's GUID and its
                // original ReceiverRecID.
                string[] header = File.ReadAllLines(receiversFile)[0].Split(',');
                int newID;
                // The receiver's own row is imported only when MapReceiver had to assign an ID,
                // that is, when the receiver was not known here.
                bool newReceiver = !MapReceiver(dbComms, header[0], Convert.ToInt32(header[1]), out newID);
                if (newID < 0)
                {
                    resultMessage = "Database Import failed due to database errors.";
                    return;
                }

                foreach (string file in files)
                {
                    if (canceled)
                        break;
                    string[] lines = File.ReadAllLines(file);
                    // The table name is the third value of each file's first line; data rows start
                    // at the third line.
                    tableName = lines[0].Split(',')[2];
                    if (tableName != "Receivers" || newReceiver)
                    {
                        for (int i = 2; i < lines.Length && !canceled; i++)
                        {
                            string line = tableName == "Receivers" ? UniqueReceiverName(dbComms, lines[i]) : lines[i];
                            string sql = "INSERT INTO " + tableName + " VALUES " + dbComms.GetFormattedValueStmt(line, tableName, newID);
                            // A duplicate key counts as already stored, so importing the same file
                            // twice inserts nothing new; any other error abandons the rest.
                            if (dbComms.ExecuteSQLStmt(sql, true, false) == DBResult.DB_SUCCESS)
                                rowsImported++;
                            else if (dbComms.IsDuplicate(dbComms.LastErrorMessage))
                                duplicates++;
                            else
                            {
                                resultMessage = "Database Import failed due to database errors.";
                                return;
                            }
                        }
                    }
                    filesProcessed++;
                }
                resultMessage = string.Format("Database Import {0}. {1} rows imported, {2} already stored.",
                    canceled ? "is canceled" : "finished successfully", rowsImported, duplicates);
            }
            catch (Exception ex)
            {
                resultMessage = "Database Import failed: " + ex.Message;
            }
            finally
            {
                // Runs on every exit path, including early returns; a failed folder delete is
                // logged and does not change the result message.
                dbComms.CloseConnection();
                try
                {
                    if (Directory.Exists(folder))
                        Directory.Delete(folder, true);
                }
                catch (Exception ex)
                {
                    eventLogger.LogEvent("DatabaseImport - Delete temporary files failed: " + ex.Message);
                }
            }
        }

        private static int Order(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            // Parents sort before the rows that refer to them; every other table ranks 3.
            return name == "Receivers" ? 0 : name == "Channels" ? 1 : name == "RawDataMapping" ? 2 : 3;
        }

        /// <summary>
        /// The ReceiverRecID the exported receiver has in this database: the one DataTransferLookup
        /// gives its GUID (true), or a new one, its own ID when free, saved with the GUID (false).
        /// newID is -1 on a database error.
        /// </summary>
        private bool MapReceiver(DBComms dbComms, string guid, int oriID, out int newID)
        {
            newID = -1;
            DataSet ds = new DataSet();
            if (dbComms.LoadTable(ds, "DataTransferLookup", "SELECT * FROM DataTransferLookup") != DBResult.DB_SUCCESS ||
                dbComms.LoadTable(ds, "Receivers", "SELECT ReceiverRecID FROM Receivers") != DBResult.DB_SUCCESS)
                return false;
            List<int> taken = new List<int>();
            foreach (DataRow row in ds.Tables["Receivers"].Rows)
                taken.Add(Convert.ToInt32(row["ReceiverRecID"]));
            foreach (DataRow row in ds.Tables["DataTransferLookup"].Rows)
            {
                // A GUID match counts only when its mapped ID still exists in Receivers, so a
                // deleted receiver gets a new ID.
                if (row["ReceiverGlobalID"].ToString() == guid && taken.Contains(Convert.ToInt32(row["NewReceiverRecID"])))
                {
                    newID = Convert.ToInt32(row["NewReceiverRecID"]);
                    return true;
                }
            }
            // The first free ID from the original upward: original 3 with 3 and 4 taken gives 5.
            newID = oriID;
            while (taken.Contains(newID))
                newID++;
            // The mapping is saved so the next import of this receiver finds the same ID; a failed
            // save reports -1.
            if (dbComms.SaveGUID(guid, oriID, newID) != DBResult.DB_SUCCESS)
                newID = -1;
            return false;
        }

        /// <summary>Gives the receiver row a name no other receiver has, as CheckName finds them.</summary>
        private static string UniqueReceiverName(DBComms dbComms, string line)
        {
            // The name is the quoted second value, its quotes doubled: "ID,'name',..."
            int start = line.IndexOf(",'") + 2;
            int end = start;
            // Scans to the closing quote, stepping over doubled quotes: in 7,'Roof''s',... the
            // name is Roof's.
            while (end < line.Length && (line[end] != '\'' || (end + 1 < line.Length && line[end + 1] == '\'')))
                end += line[end] == '\'' ? 2 : 1;
            string name = line.Substring(start, end - start).Replace("''", "'");
            string unique = name;
            bool duplicate = false;
            // Tries the name, then "name (2)", "name (3)" and on, until CheckName finds no
            // duplicate or fails.
            for (int n = 2; dbComms.CheckName(unique, DBTable.TBL_RECEIVERS, ref duplicate) == DBResult.DB_SUCCESS && duplicate; n++)
                unique = string.Format("{0} ({1})", name, n);
            // The chosen name, passed through ValidateName, replaces the quoted text while the
            // quotes and the rest of the row stay as they were.
            return line.Substring(0, start) + dbComms.ValidateName(unique) + line.Substring(end);
        }
    }
}
