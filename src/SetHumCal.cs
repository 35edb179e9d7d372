/*
 * Reads the setup block, nine humidity bytes and nine calibration offsets at load, then shows per
 * enabled row the current reading as the adjusted value and that reading minus its offset as the
 * raw value. Set computes each new offset as adjusted minus raw and passes the raw readings and
 * offsets together to CalHums. Row 0 is the inside sensor and row i is transmitter slot i-1.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Calibrates the humidity of the inside sensor and of each transmitter with humidity: the
    /// offset is the adjusted reading minus the raw one, in whole percent.
    /// </summary>
    public partial class SetHumCal : Form
    {
        /// <summary>Slot types that carry a humidity sensor.</summary>
        internal static readonly AppGlobals.ChannelTypes[] HumTypes = { AppGlobals.ChannelTypes.CHTYPE_VUEISS,
            AppGlobals.ChannelTypes.CHTYPE_TEMPHUM, AppGlobals.ChannelTypes.CHTYPE_VP2ISS, AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS,
            AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW };
        public StationComms sC;
        /// <summary>
        /// Index 0 is inside, 1 to 8 the transmitter slots; 0xFF marks a row with no reading, which
        /// is then disabled.
        /// </summary>
        private byte[] hums;
        /// <summary>
        /// Same indexing as hums; overwritten in Set_Click, with zero for disabled rows.
        /// </summary>
        private sbyte[] humCal;

        public SetHumCal(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void SetHumCal_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            try
            {
                byte[] setupBlock = sC.ReadSetup();
                hums = sC.ReadHums();
                humCal = sC.ReadHumCal();
                for (int i = 0; i < 9; i++)
                {
                    // i == 0 short-circuits, so setupBlock[-1] is never read; row i checks setup
                    // byte i-1.
                    bool enabled = i == 0 || Array.IndexOf(HumTypes, (AppGlobals.ChannelTypes)(setupBlock[i - 1] & 0x0F)) >= 0;
                    adjustedReading[i].Enabled = enabled && hums[i] != 0xFF;
                    if (adjustedReading[i].Enabled)
                    {
                        adjustedReading[i].Text = hums[i].ToString();
                        // Example: a reading of 55 with offset 3 shows raw 52.
                        rawReading[i].Text = (hums[i] - humCal[i]).ToString();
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
            byte[] raw = new byte[9];
            for (int i = 0; i < 9; i++)
            {
                // Disabled rows are sent as raw 0xFF with a zero offset.
                raw[i] = 0xFF;
                if (!adjustedReading[i].Enabled)
                {
                    humCal[i] = 0;
                    continue;
                }
                try
                {
                    // The raw box is read-only and holds the text set at load; a value below 0 or
                    // above 255 makes byte.Parse throw and is reported like bad input.
                    raw[i] = byte.Parse(rawReading[i].Text);
                    // Example: adjusted 60 and raw 52 give an offset of 8.
                    int offset = Units.ParseHum(adjustedReading[i].Text) - raw[i];
                    // The ±100 limit keeps the offset within sbyte range before the cast.
                    if (offset < -100 || offset > 100)
                        throw new System.IO.IOException(string.Format("Text input {0} out of range.", adjustedReading[i].Text));
                    humCal[i] = (sbyte)offset;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    adjustedReading[i].Focus();
                    // Returns at the first bad row without sending; offsets of earlier rows are
                    // already changed in memory.
                    return;
                }
            }
            try
            {
                // Sent only after every row has parsed; the dialog closes even if this throws.
                sC.CalHums(raw, humCal);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
