/*
 * Reads the receiver's clock through one StationComms on the given port, shows it in the user's
 * date and time formats, and writes a new time from the PC clock or the edited text. After a
 * successful set it records in clearArchive whether the archive count for the new time is above
 * zero, then closes.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Shows the receiver's clock and sets it from the PC clock or from a date and time entered in
    /// the user's date and time formats.
    /// </summary>
    public partial class SetTimeForm : Form
    {
        public StationComms sC;
        /// <summary>True when the new time lies before records in the archive.</summary>
        public bool clearArchive;

        public SetTimeForm(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void SetTimeForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            // The hint shows the same formats used to display the receiver time.
            FormatLabel.Text = "(" + Units.GetDateTimeFormatStr(Units.dateFormat, false, Units.timeFormat, true) + ")";
            try
            {
                DateTime time = sC.GetTime();
                ReceiverTime.Text = Units.GetDateStr(time, Units.dateFormat, false) + " " +
                    Units.GetTimeStr(time, Units.timeFormat, true);
                // Prefilled so that pressing Set without edits sends back the displayed time.
                NewTime.Text = ReceiverTime.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void UsePCTime_CheckedChanged(object sender, EventArgs e)
        {
            NewTime.Enabled = !UsePCTime.Checked;
        }

        private void Set_Click(object sender, EventArgs e)
        {
            try
            {
                // A parse error falls to the catch, keeping the form open for correction.
                DateTime time = UsePCTime.Checked ? DateTime.Now : Units.ConvertStringToDateTime(NewTime.Text);
                sC.SetTime(time);
                // Reached only after SetTime succeeds; on failure clearArchive keeps its earlier
                // value.
                clearArchive = sC.GetArchiveCount(time) > 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
