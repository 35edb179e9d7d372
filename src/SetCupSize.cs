/*
 * Reads the setup block at load and enables one drop-down per transmitter slot whose type, the low
 * nibble of setup byte i, is in WindTypes, selecting Standard or Small from bit i of byte 15. Set
 * changes only the bits of enabled slots in that same block and writes it back, closing whether or
 * not the write succeeds.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TormeLio
{
    /// <summary>
    /// Sets the anemometer cup size of each transmitter that carries wind: bit i of setup block
    /// byte 15 (clear = standard cups, set = small cups).
    /// </summary>
    public partial class SetCupSize : Form
    {
        /// <summary>Slot types that carry a wind sensor.</summary>
        public static readonly AppGlobals.ChannelTypes[] WindTypes = { AppGlobals.ChannelTypes.CHTYPE_VUEISS,
            AppGlobals.ChannelTypes.CHTYPE_WIND, AppGlobals.ChannelTypes.CHTYPE_VP2ISS, AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS,
            AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW };
        public StationComms sC;
        private byte[] setupBlock;

        public SetCupSize(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void SetCupSize_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            try
            {
                setupBlock = sC.ReadSetup();
                // Assumes AppGlobals.MAX_CHANNELS is at most the eight combos the designer
                // creates, one per bit of byte 15.
                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                {
                    cupSize[i].Items.AddRange(new object[] { "Standard", "Small" });
                    // Only the low four bits give the slot type; e.g. setup byte 0x35 is tested as
                    // type value 5.
                    cupSize[i].Enabled = Array.IndexOf(WindTypes, (AppGlobals.ChannelTypes)(setupBlock[i] & 0x0F)) >= 0;
                    // Disabled slots get no selection, so SelectedIndex stays -1.
                    if (cupSize[i].Enabled)
                        cupSize[i].SelectedIndex = (setupBlock[15] >> i) & 0x01;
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
                // Skipping disabled slots keeps their bits exactly as read.
                if (!cupSize[i].Enabled)
                    continue;
                // Example for slot 2: Small ORs in 0x04, Standard ANDs with 0xFB, leaving the
                // other bits alone.
                if (cupSize[i].SelectedIndex == 1)
                    setupBlock[15] |= (byte)(1 << i);
                else
                    setupBlock[15] &= (byte)~(1 << i);
            }
            try
            {
                sC.WriteSetup(setupBlock);
            }
            catch (Exception ex)
            {
                // The dialog still closes after a failed write.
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
