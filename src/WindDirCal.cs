/*
 * Shows, for each transmitter channel, its current wind direction and an editable direction offset
 * in degrees, and writes the offsets back through a StationComms wrapped around the given serial
 * port. On load it reads the setup block and the stored wind direction calibration, then enables
 * an offset box only where the channel's type, taken from the low nibble of its setup byte, is one
 * of SetCupSize.WindTypes. Set checks every enabled box, copies the values into the same
 * calibration array and writes the whole array back, so disabled channels keep the values read on
 * load. Any error while loading shows a message and closes the form.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Calibrates the wind direction of each transmitter that carries wind: shows its current
    /// direction and sets the offset in degrees that the receiver adds to it.
    /// </summary>
    public partial class WindDirCal : Form
    {
        public StationComms sC;
        private short[] dirCal;

        public WindDirCal(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void WindDirCal_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            try
            {
                byte[] setupBlock = sC.ReadSetup();
                // Kept in a field because Set_Click changes only the enabled entries and writes
                // all of them back.
                dirCal = sC.ReadWindDirCal();
                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                {
                    offset[i].Enabled = Array.IndexOf(SetCupSize.WindTypes, (AppGlobals.ChannelTypes)(setupBlock[i] & 0x0F)) >= 0;
                    if (offset[i].Enabled)
                    {
                        offset[i].Text = dirCal[i].ToString();
                        // The direction is the 16-bit value at byte 16 of that channel's buffer,
                        // passed through Units._32767isOut before the degree sign is added.
                        direction[i].Text = Units._32767isOut(BitConverter.ToInt16(sC.GetLoop2Buffer((byte)i), 16)) + " °";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void Set_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
            {
                if (!offset[i].Enabled)
                    continue;
                short value;
                // Text such as "400", "12.5" or "" fails here; the method returns before anything
                // is written and leaves the form open, and entries already copied for earlier
                // channels are simply overwritten on the next try.
                if (!short.TryParse(offset[i].Text, out value) || value < -359 || value > 359)
                {
                    MessageBox.Show(string.Format("Text input {0} out of range.  Min: -359° Max: 359°", offset[i].Text), "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    offset[i].Focus();
                    return;
                }
                dirCal[i] = value;
            }
            try
            {
                sC.WriteWindDirCal(dirCal);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The form closes even when the write fails, after the error is shown.
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
