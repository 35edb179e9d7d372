/*
 * Lets the user pick which of a receiver's transmitter slots go into the WeatherLink export and
 * which folder the files go to, then saves that as the receiver's DownloadForm.WeatherLinkProfile.
 * Load reads the Receivers and Channels tables once into a DataSet. Choosing a receiver rebuilds
 * the transmitter list from the cached Channels rows and that receiver's saved profile, and Save
 * turns the checked items back into slot numbers. SetCurrentReceiverID has to be called before the
 * form loads for its receiver to be preselected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TormeLio
{
    /// <summary>
    /// Edits the WeatherLink export profile of a receiver: which transmitters are exported and
    /// the folder their files go to. Downloads append to those files.
    /// </summary>
    public partial class WLExport : Form
    {
        /// <summary>
        /// Stays 0 unless SetCurrentReceiverID is called, and is read only in WLExport_Load.
        /// </summary>
        private int currentReceiverID;
        /// <summary>
        /// Filled once on load and read by every later handler; the Receivers rows stay in the same
        /// order as the list items.
        /// </summary>
        private DataSet ds = new DataSet();

        public WLExport()
        {
            InitializeComponent();
        }

        /// <summary>Preselects the receiver whose profile is edited.</summary>
        public void SetCurrentReceiverID(int receiverID)
        {
            currentReceiverID = receiverID;
        }

        private void WLExport_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            DBComms dbComms = new DBComms();
            // If either query fails, the error is shown and the form closes before any list is
            // filled.
            if (dbComms.LoadTable(ds, "Receivers", "SELECT ReceiverRecID, ReceiverName FROM Receivers ORDER BY ReceiverRecID") != DBResult.DB_SUCCESS ||
                dbComms.LoadTable(ds, "Channels", "SELECT ReceiverRecID, ChannelIndex, ChannelName, ChannelType FROM Channels ORDER BY ChannelIndex") != DBResult.DB_SUCCESS)
            {
                MessageBox.Show("Connect to database failed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            foreach (DataRow row in ds.Tables["Receivers"].Rows)
            {
                Receiver.Items.Add(row["ReceiverName"].ToString());
                // The first receiver is selected as a fallback and replaced when a later row
                // matches currentReceiverID. Each assignment raises Receiver_SelectedIndexChanged,
                // so the transmitter list is rebuilt for every selection made here.
                if (Convert.ToInt32(row["ReceiverRecID"]) == currentReceiverID || Receiver.SelectedIndex < 0)
                    Receiver.SelectedIndex = Receiver.Items.Count - 1;
            }
        }

        private int SelectedReceiverID()
        {
            // Receiver items were added in row order, so the list index is also the row index.
            return Convert.ToInt32(ds.Tables["Receivers"].Rows[Receiver.SelectedIndex]["ReceiverRecID"]);
        }

        private void Receiver_SelectedIndexChanged(object sender, EventArgs e)
        {
            int receiverID = SelectedReceiverID();
            // A null profile means none was saved: no slot is checked and the folder defaults to
            // the program's own directory.
            DownloadForm.WeatherLinkProfile profile = DownloadForm.WeatherLinkProfile.Load(receiverID);
            Transmitters.Items.Clear();
            foreach (DataRow row in ds.Tables["Channels"].Select("ReceiverRecID = " + receiverID))
            {
                int slot = Convert.ToInt32(row["ChannelIndex"]);
                // Slots at or past AppGlobals.MAX_CHANNELS are left out of the list.
                if (slot >= AppGlobals.MAX_CHANNELS)
                    continue;
                // The item text starts with the one-based slot and a colon, which Save_Click
                // parses back.
                Transmitters.Items.Add(string.Format("{0}: {1}", slot + 1, row["ChannelName"]), profile != null && profile.slots.Contains(slot));
            }
            Folder.Text = profile != null ? profile.folder : Path.GetDirectoryName(Application.ExecutablePath);
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = Folder.Text;
            if (dialog.ShowDialog() == DialogResult.OK)
                Folder.Text = dialog.SelectedPath;
        }

        private void Save_Click(object sender, EventArgs e)
        {
            // With no receiver selected, as when the Receivers table is empty, the form closes
            // without saving.
            if (Receiver.SelectedIndex < 0)
            {
                Close();
                return;
            }
            // A missing folder keeps the form open so another can be chosen.
            if (!Directory.Exists(Folder.Text))
            {
                MessageBox.Show("Please choose an existing folder for the export files.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DownloadForm.WeatherLinkProfile profile = new DownloadForm.WeatherLinkProfile();
            foreach (object item in Transmitters.CheckedItems)
                profile.slots.Add(Convert.ToInt32(item.ToString().Split(':')[0]) - 1);
            profile.folder = Folder.Text;
            // Replaces the saved profile with a new one built only from the current checks and
            // folder.
            profile.Save(SelectedReceiverID());
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
