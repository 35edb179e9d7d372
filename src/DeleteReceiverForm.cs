/*
 * Shows a small progress dialog while a background thread deletes every row tied to one receiver,
 * table by table, over a fixed range of database tables. Loading the form starts a timer. The
 * first tick launches the worker thread and raises a global in-progress flag. Later ticks copy the
 * worker's current table name and count into the label and progress bar. When the thread is no
 * longer alive, the timer shows the outcome stored in delResult, clears the flag and closes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using TormeLio.Utilities;

namespace TormeLio
{
    public class DeleteReceiverForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label ProgressMsg;
        private System.Windows.Forms.ProgressBar ProgBar;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Timer ProgressTimer;
        private System.ComponentModel.IContainer components;
        private Thread deleteThread;

        private AppConfig config = new AppConfig();
        private EventLogger eventLogger = new EventLogger();

        private string tableName = string.Empty;
        private int receiverID;
        private bool startThread = true;
        private bool isCanceled;
        /// <summary>
        /// Equals the last table index the worker visits, so the bar advances one step per table.
        /// </summary>
        private int progressBarMax = (int)DBTable.TBL_DATATRANSFERLOOKUP;   //number of steps for the ProgressBar
        private int tablesProcessed;

        /// <summary>
        /// Indexed by the numeric value of DeleteReceiverResults, so index 0 is the empty text for
        /// RESULT_NONE.
        /// </summary>
        private string[] resultMessage = new string[]{ string.Empty, "Receiver deleted successfully.", 
                                                       "Receiver deletion is canceled.", "Delete Receiver failed due to database errors." };
        
        /// <summary>
        /// The numeric values must stay aligned with the resultMessage indices.
        /// </summary>
        private enum DeleteReceiverResults { RESULT_NONE = 0, SUCCESSFUL = 1, RESULT_CANCELED = 2, FAILED_DBERROR = 3 };
        private DeleteReceiverResults delResult;

        public DeleteReceiverForm(int receiverRecID)
        {
            InitializeComponent();
            receiverID = receiverRecID;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteReceiverForm));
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
            this.ProgressMsg.Size = new System.Drawing.Size(133, 13);
            this.ProgressMsg.TabIndex = 0;
            this.ProgressMsg.Text = "Delete data, please wait ...";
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
            this.CancelBtn.Location = new System.Drawing.Point(257, 11);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(78, 26);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Visible = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // ProgressTimer
            // 
            this.ProgressTimer.Tick += new System.EventHandler(this.ProgressTimer_Tick);
            // 
            // DeleteReceiverForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 86);
            this.ControlBox = false;
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ProgBar);
            this.Controls.Add(this.ProgressMsg);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DeleteReceiverForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Delete Receiver and Data";
            this.Load += new System.EventHandler(this.DeleteReceiverForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void DeleteReceiverForm_Load(object sender, System.EventArgs e)
        {
            ProgBar.Minimum = 0;
            ProgBar.Maximum = progressBarMax;
            ProgressTimer.Start();
        }

        private void ProgressTimer_Tick(object sender, System.EventArgs e)
        {
            // Starts the worker only once, on the first tick after loading, so the dialog is
            // already showing when deletion begins.
            if (startThread)
            {
                this.Cursor = Cursors.WaitCursor;
                deleteThread = new Thread(new ThreadStart(DeleteData));
                deleteThread.Start();
                AppGlobals.DeleteReceiverInProgress = true;
                startThread = false;
            }

            if (deleteThread.IsAlive)
            {
                ProgressMsg.Text = string.Format("Delete {0} ...", tableName);
                // Keeps Value within the bar's Maximum of progressBarMax.
                if (tablesProcessed <= progressBarMax) ProgBar.Value = tablesProcessed;
            }
            else
            {
                ProgressTimer.Stop();
                this.Cursor = Cursors.Default;
                // delResult is read only after the worker has finished writing it.
                string resultMsg = resultMessage[(int)delResult];
                ProgressMsg.Text = resultMsg;
                // RESULT_NONE shows no message box before closing.
                if (delResult == DeleteReceiverResults.RESULT_CANCELED ||
                    delResult == DeleteReceiverResults.SUCCESSFUL)
                {
                    MessageBox.Show(resultMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (delResult == DeleteReceiverResults.FAILED_DBERROR)
                {
                    MessageBox.Show(resultMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                    
                AppGlobals.DeleteReceiverInProgress = false;
                Close();
            }
        }

        private void CancelBtn_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to cancel?",
                this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                isCanceled = true;
        }

        /// <summary>
        /// Records RESULT_CANCELED as the result whenever it reports true.
        /// </summary>
        private bool IsDeletionCanceled()
        {
            if (isCanceled)
            {
                delResult = DeleteReceiverResults.RESULT_CANCELED;
                return true;
            }
            return false;
        }

        private void DeleteData()
        {
            DBComms dbCom = new DBComms();
            DBResult dbResult = DBResult.DB_NULL;
            string sql = string.Empty;

            // Assumed until a statement fails, which replaces it with FAILED_DBERROR.
            delResult = DeleteReceiverResults.SUCCESSFUL;
            // Visits tables in enum order from 1 through TBL_DATATRANSFERLOOKUP inclusive; if that
            // value were 5, five DELETE statements run and tablesProcessed ends at 5, filling the
            // bar.
            for (int i = 1; i <= (int)DBTable.TBL_DATATRANSFERLOOKUP; i++)
            {
                tableName = dbCom.GetTableName((DBTable)i);
                // DataTransferLookup keys the receiver by NewReceiverRecID instead of
                // ReceiverRecID.
                if ((DBTable)i == DBTable.TBL_DATATRANSFERLOOKUP)
                    sql = string.Format("DELETE FROM {0} WHERE NewReceiverRecID = {1}", tableName, receiverID);
                else
                    sql = string.Format("DELETE FROM {0} WHERE ReceiverRecID = {1}", tableName, receiverID);

                dbResult = dbCom.ExecuteSQLStmt(sql, true, true);
                // Set before checking the result, so a failing table still counts as processed on
                // the bar.
                tablesProcessed = i;
                // Stops at the first failing table; rows already deleted from earlier tables are
                // not restored here.
                if (dbResult != DBResult.DB_SUCCESS)
                {
                    delResult = DeleteReceiverResults.FAILED_DBERROR;
                    dbCom.CloseConnection();
                    return;
                }
            }
            
            // The failure path closes the connection itself before returning, so both exits
            // release it.
            dbCom.CloseConnection();
        }
    } // class DeleteReceiverForm
} // namespace TormeLio
