/*
 * Reads the receiver's setup block when the dialog loads and shows byte 10 as the selected entry
 * of a drop-down filled from AppGlobals.IntervalStrings. On Set, a changed index goes into that
 * same block, which is written back to the receiver, and the receiver's database record, found by
 * the ID read from that block, gets the new index. Only byte 10 of the block read at load is
 * altered here.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TormeLio
{
    /// <summary>
    /// Sets the receiver's archive interval (setup block byte 10, an AppGlobals.IntervalStrings
    /// index) and the receiver's IntervalIndex in the database. A change means the archive must
    /// be cleared.
    /// </summary>
    public partial class SetArchiveIntervalForm : Form
    {
        public StationComms sC;
        /// <summary>
        /// Becomes true only once WriteSetup returns without throwing for a changed index; it stays
        /// false on Cancel, on an unchanged selection, or when the write throws.
        /// </summary>
        public bool clearArchive;
        private byte[] setupBlock;

        public SetArchiveIntervalForm(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void SetArchiveIntervalForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            Interval.Items.AddRange(AppGlobals.IntervalStrings);
            try
            {
                setupBlock = sC.ReadSetup();
                // An out-of-range stored byte selects the default interval instead of throwing on
                // SelectedIndex; e.g. with five strings, a stored 7 falls back to the index of
                // DEFAULT_INTERVAL_STR.
                Interval.SelectedIndex = setupBlock[10] < AppGlobals.IntervalStrings.Length ? setupBlock[10] :
                    AppGlobals.GetIntervalIndex(AppGlobals.DEFAULT_INTERVAL_STR);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void Set_Click(object sender, EventArgs e)
        {
            // The drop-down is DropDownList, so its text is one of the listed strings and maps
            // back to a list index.
            byte index = AppGlobals.GetIntervalIndex(Interval.Text);
            // An unchanged index skips the receiver write, the database update and the
            // clearArchive flag; the dialog just closes.
            if (index != setupBlock[10])
            {
                try
                {
                    setupBlock[10] = index;
                    sC.WriteSetup(setupBlock);
                    // Set before the database step, so a later database failure still leaves the
                    // flag true.
                    clearArchive = true;

                    DBComms dbComms = new DBComms();
                    ReceiverRec rec = new ReceiverRec();
                    // When no record matches the ID, nothing is saved and no message is shown.
                    if (dbComms.GetReceiver(sC.ReadEnvoyID(setupBlock), ref rec) == DBResult.DB_SUCCESS)
                    {
                        rec.intervalIndex = index;
                        if (dbComms.UpdateReceiver(rec) != DBResult.DB_SUCCESS)
                            MessageBox.Show("Save archive interval to database failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
