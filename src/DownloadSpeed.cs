/*
 * Reads the receiver's setup block when the dialog loads and shows its speed code as a choice
 * among Speeds. On Set, the chosen index is written back into that same block, and the block is
 * sent whole to the receiver.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TormeLio
{
    /// <summary>
    /// Sets the speed the receiver downloads its archive at: the code in setup block byte 18
    /// (0 = 19200, 1 = 38400, 2 = 57600, 3 = 115200 baud).
    /// </summary>
    public partial class DownloadSpeed : Form
    {
        /// <summary>
        /// Each index equals the stored speed code, so the list index is used directly as the byte
        /// value.
        /// </summary>
        public static readonly int[] Speeds = { 19200, 38400, 57600, 115200 };
        public StationComms sC;
        private byte[] setupBlock;

        public DownloadSpeed(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void DownloadSpeed_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            foreach (int speed in Speeds)
                Speed.Items.Add(speed.ToString());
            try
            {
                setupBlock = sC.ReadSetup();
                // An out-of-range code, such as 7, selects index 0 (19200) instead of throwing.
                Speed.SelectedIndex = setupBlock[18] < Speeds.Length ? setupBlock[18] : 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void Set_Click(object sender, EventArgs e)
        {
            try
            {
                setupBlock[18] = (byte)Speed.SelectedIndex;
                // Every other byte goes back as it was read, so only the speed changes.
                sC.WriteSetup(setupBlock);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The dialog closes whether or not the write succeeded.
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
