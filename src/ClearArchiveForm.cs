/*
 * Sends the clear-archive command as soon as the dialog loads and shows the result in its label; a
 * failure's exception text is shown instead of being raised. OK only closes the dialog.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TormeLio
{
    /// <summary>
    /// Clears the receiver's archive memory when it opens and says whether that worked.
    /// </summary>
    public partial class ClearArchiveForm : Form
    {
        public StationComms sC;

        public ClearArchiveForm(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void ClearArchiveForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            try
            {
                // Runs on Load, so opening this form clears the archive without asking first.
                sC.ClearArchive();
                Message.Text = "The archive memory has been cleared. The receiver begins logging.";
            }
            catch (Exception ex)
            {
                Message.Text = "Clearing the archive memory failed: " + ex.Message;
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
