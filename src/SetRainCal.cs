/*
 * Shows one collector-size choice per transmitter channel, taken from the station's setup block.
 * On load it reads the block over the given serial port, enables only the channels whose type is
 * rain, and preselects their stored sizes. Set_Click packs each channel's size into two bits of
 * bytes 13 and 14 and writes the whole block back to the station. It then saves one ChannelRec per
 * chosen rain channel to the database. Errors are shown in a message box, and the dialog closes
 * after loading fails or after any save attempt.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections;
using TormeLio.Utilities;

namespace TormeLio
{
    public partial class SetRainCal : Form
    {
        /// <summary>
        /// Built in the constructor from the port passed in; it is used for the setup read in
        /// SetRainCal_Load and the write in Set_Click.
        /// </summary>
        public StationComms sC;

        /// <summary>
        /// Filled on load and changed in place by Set_Click, which rewrites only bytes 13 and 14
        /// before writing the whole block back.
        /// </summary>
        private byte[] setupBlock;
        private ComboBox[] rainCalComboBox;
        /// <summary>
        /// Read from the setup block on load and stamped on every ChannelRec saved to the database.
        /// </summary>
        private int receiverID;

        public SetRainCal(SerialPort comPort)
        {
            sC = new StationComms(comPort);

            InitializeComponent();
        }

        #region EVENT_HANDLERS

        private void SetRainCal_Load(object sender, EventArgs e)
        {
            this.CenterToScreen();

            // The eight Ch boxes go into an array so that channel i maps to index i here and in
            // Set_Click. Each box gets the same three size strings in order, so a choice's index
            // is the size code for that channel.
            rainCalComboBox = new ComboBox[AppGlobals.MAX_CHANNELS];
            rainCalComboBox[0] = Ch1;
            rainCalComboBox[1] = Ch2;
            rainCalComboBox[2] = Ch3;
            rainCalComboBox[3] = Ch4;
            rainCalComboBox[4] = Ch5;
            rainCalComboBox[5] = Ch6;
            rainCalComboBox[6] = Ch7;
            rainCalComboBox[7] = Ch8;
            for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
            {
                rainCalComboBox[i].Items.Add(Units.GetRainCollectorSizeStr(0));
                rainCalComboBox[i].Items.Add(Units.GetRainCollectorSizeStr(1));
                rainCalComboBox[i].Items.Add(Units.GetRainCollectorSizeStr(2));
            }


            try
            {
                setupBlock = sC.ReadSetup();

                receiverID = sC.ReadEnvoyID(setupBlock);

                // Only the low four bits of the first eight bytes are compared below. They are
                // masked in a copy, so Set_Click writes the block back as it was read.
                byte[] slotType = (byte[])setupBlock.Clone();
                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                    slotType[i] &= 0x0f;

                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                {
                    if (AppGlobals.IsRainChannel(slotType[i]))
                    {
                        // A stored size of 0xff leaves the box enabled with nothing selected. Any
                        // other value becomes SelectedIndex, so it must be 0, 1 or 2; a larger one
                        // throws and ends in the catch below.
                        if (sC.RainCollectorSize(i, setupBlock) == 0xff)
                        {
                            MessageBox.Show("Rain increment not " + (i + 1) + " not programmed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            rainCalComboBox[i].SelectedIndex = sC.RainCollectorSize(i, setupBlock);
                        }
                    }
                    else
                    {
                        // A channel that is not a rain channel is disabled; Set_Click then writes
                        // code 0 into its two bits and saves no database row for it.
                        rainCalComboBox[i].Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading or decoding the setup shows the message and closes the
                // dialog, so Set cannot be used with a partly loaded block.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.Close();
            }
        }
        private void Set_Click(object sender, EventArgs e)
        {
            int collectorSize;
            byte sizeMask;
            ArrayList channelRecs = new ArrayList();

            for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
            {
                // A channel left not programmed, with no size chosen, keeps its bits and its
                // database row.
                if (rainCalComboBox[i].Enabled && rainCalComboBox[i].SelectedIndex < 0)
                    continue;
                if (rainCalComboBox[i].Enabled)
                {
                    // The selected index serves both as the collector type stored in the database
                    // and as the two-bit code packed below.
                    collectorSize = rainCalComboBox[i].SelectedIndex;

                    ChannelRec rec = new ChannelRec();
                    rec.receiverRecID = receiverID;
                    rec.channelIndex = (byte)i;
                    rec.rainCollectorType = (byte)collectorSize;
                    // The increment saved is the default for the chosen type, not a value entered
                    // by the user.
                    rec.rainCollectorInc = (float)Units.GetDefaultRainCollectorInc(rec.rainCollectorType);

           
                    channelRecs.Add(rec);
                }
                else
                    collectorSize = 0;

                // Channels 0-3 use byte 13 and channels 4-7 use byte 14, two bits each from the
                // low end. For example, for i = 2 the mask 0x03 shifted by 4 is 0x30, and its
                // inverse 0xCF clears bits 4-5 before the size is OR-ed in at shift 4. For i = 5
                // the shift is 2, so bits 2-3 of byte 14 are cleared and set.
                sizeMask = 0x03;
                if (i < 4)
                {
                    sizeMask <<= (i * 2);
                    sizeMask = (byte)~sizeMask;

                    setupBlock[13] &= sizeMask;
                    setupBlock[13] |= (byte)(collectorSize << (i * 2));
                }
                else
                {
                    sizeMask <<= ((i - 4) * 2);
                    sizeMask = (byte)~sizeMask;

                    setupBlock[14] &= sizeMask;
                    setupBlock[14] |= (byte)(collectorSize << ((i - 4) * 2));
                }

            } 

            try{
                    // The station is written first, and the database update runs only if
                    // WriteSetup does not throw. Either failure only shows a message.
                    sC.WriteSetup(setupBlock);

                    DBComms comms = new DBComms();
                    
                    if (comms.UpdateRainCollectorType(channelRecs) != DBResult.DB_SUCCESS)
                    {
                        MessageBox.Show("Save rain calibartion to database failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
            }
            catch (Exception ex)
            {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The dialog closes whether or not the writes succeeded.
            this.Close();
        }
        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The Help button, the title-bar help button and F1 all open help topic 200.
        /// </summary>
        private void HelpBtn_Click(object sender, EventArgs e)
        {
            AppGlobals.ShowHelpTopic(this, "200");
        }
        private void SetRainCal_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            AppGlobals.ShowHelpTopic(this, "200");
        }
        private void SetRainCal_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppGlobals.ShowHelpTopic(this, "200");
        }

        #endregion EVENT_HANDLERS

    }
}
