/*
 * Lets the user calibrate the inside temperature and each transmitter's temperature on a station
 * reached over a serial port. On load, it reads the setup block, the calibration offsets and the
 * current temperatures through StationComms. It then fills nine rows (index 0 is inside, 1 onward
 * are transmitters), each with an adjusted value, a raw value equal to the adjusted value minus
 * its offset, and an averaging check box taken from bits in setup bytes 16 and 17. Set turns each
 * adjusted-minus-raw difference into an offset in tenths of a degree Fahrenheit, rebuilds those
 * bits, and writes the setup block, temperatures and offsets back. Reset copies raw values into
 * the adjusted boxes.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;


namespace TormeLio
{
    public partial class SetTempCal : System.Windows.Forms.Form
    {
        /// <summary>
        /// Setup block read on load; bytes 16 and 17 are changed in place by Set_Click and the
        /// whole array is written back.
        /// </summary>
        byte[] setupBlock;
        /// <summary>
        /// Editable adjusted-reading boxes, indexed like temps and tempCal: slot 0 is inside, slot
        /// i+1 is transmitter loop index i.
        /// </summary>
        TextBox[] adjustedReading;
        TextBox[] rawReading;
        CheckBox[] averageTemp;
        /// <summary>
        /// Current readings from the station; Set_Click overwrites each slot with the raw value in
        /// tenths of °F, or 32767 for rows without a reading.
        /// </summary>
        short[] temps;
        /// <summary>
        /// Per-row offsets, one signed byte each, so Set_Click only accepts results from -128 to
        /// 127.
        /// </summary>
        sbyte[] tempCal;
        public StationComms sC;

        public SetTempCal(SerialPort comPort)
        {
            // Wraps the given port; SetTempCal_Load later sets its read timeout, so the port
            // belongs to the caller.
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void SetTempCal_Load(object sender, System.EventArgs e)
        {
            // Four seconds for each read from the station during the three Read calls below.
            sC.comPort.ReadTimeout = 4000;
            String str = "(" + Units.GetTempStr() + ")";
            adjustedUnitLabel.Text = str;
            rawUnitLabel.Text = str;
            adjustedReading = new TextBox[9];
            rawReading = new TextBox[9];
            averageTemp = new CheckBox[9];
            this.CenterToScreen();
            adjustedReading[0] = ia;
            adjustedReading[1] = a1;
            adjustedReading[2] = a2;
            adjustedReading[3] = a3;
            adjustedReading[4] = a4;
            adjustedReading[5] = a5;
            adjustedReading[6] = a6;
            adjustedReading[7] = a7;
            adjustedReading[8] = a8;
            rawReading[0] = ir;
            rawReading[1] = r1;
            rawReading[2] = r2;
            rawReading[3] = r3;
            rawReading[4] = r4;
            rawReading[5] = r5;
            rawReading[6] = r6;
            rawReading[7] = r7;
            rawReading[8] = r8;
            averageTemp[0] = AvgInside;
            averageTemp[1] = Avg1;
            averageTemp[2] = Avg2;
            averageTemp[3] = Avg3;
            averageTemp[4] = Avg4;
            averageTemp[5] = Avg5;
            averageTemp[6] = Avg6;
            averageTemp[7] = Avg7;
            averageTemp[8] = Avg8;
            try
            {
                setupBlock = sC.ReadSetup();
                tempCal = sC.ReadTempCal();
                temps = sC.ReadTemps();
                // A clone, so masking does not change setupBlock, which is later written back
                // whole.
                byte[] slotType = (byte[])setupBlock.Clone();
                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                {
                    // Only the low four bits of each transmitter byte are kept, in a copy, so the
                    // comparisons below see just those bits and the block is written back whole.
                    slotType[i] &= 0x0F;
                }

                // Inside Temperature Reading
                if (temps[0] == 32767)
                {
                    ia.Text = "----";
                    ir.Text = "----";
                }
                else
                {
                    ia.Text = Units.GetTemperatureStr(temps[0]);
                    // Raw is the stored adjusted reading minus its offset, e.g. stored 700 with
                    // offset 15 gives 685 before formatting.
                    ir.Text = Units.GetTemperatureStr((short)(temps[0] - tempCal[0]));
                }
                // A clear bit 0 of byte 17 means inside averaging is on; Set_Click writes the same
                // encoding back.
                if ((setupBlock[17] & 0x01) == 0)
                {
                    averageTemp[0].Checked = true;
                }
                else
                {
                    averageTemp[0].Checked = false;
                }

                // Other Temp Readings
                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                {
                    // Only transmitters with a temperature sensor get readings. Every other
                    // transmitter has its row disabled.
                    AppGlobals.ChannelTypes type = (AppGlobals.ChannelTypes)slotType[i];
                    if ((type == AppGlobals.ChannelTypes.CHTYPE_VUEISS) || (type == AppGlobals.ChannelTypes.CHTYPE_TEMP)
                        || (type == AppGlobals.ChannelTypes.CHTYPE_TEMPHUM) || (type == AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS)
                        || (type == AppGlobals.ChannelTypes.CHTYPE_VP2ISS))
                    {
                        // Bit i of byte 16 holds transmitter i's averaging flag, clear meaning
                        // checked, the same rule as the inside flag.
                        if ((setupBlock[16] & (1 << i)) == 0)
                        {
                            averageTemp[i + 1].Checked = true;
                        }
                        else
                        {
                            averageTemp[i + 1].Checked = false;
                        }
                        if (temps[i + 1] == 32767)
                        {
                            adjustedReading[i + 1].Text = "----";
                            rawReading[i + 1].Text = "----";
                        }
                        else
                        {
                            adjustedReading[i + 1].Text = Units.GetTemperatureStr(temps[i + 1]);
                            rawReading[i + 1].Text = Units.GetTemperatureStr((short)(temps[i + 1] -
                                tempCal[i + 1]));
                        }
                    }
                    else
                    {
                        // Disabled rows are the rows Set_Click and Reset_Click skip, because they
                        // test Enabled.
                        averageTemp[i + 1].Enabled = false;
                        rawReading[i + 1].Enabled = false;
                        rawReading[i + 1].Text = "";
                        adjustedReading[i + 1].Enabled = false;
                    }
                }
            }
            catch (Exception caught)
            {
                MessageBox.Show(caught.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any read or parse failure closes the dialog before it is usable, since the
                // arrays would be incomplete.
                this.Close();
                return;
            }
        }

        private void Set_Click(object sender, System.EventArgs e)
        {
            int i, adjustTemp;
            double adjustValue = 0.0;
            // All averaging bits start set (off), and only checked rows with a live reading clear
            // theirs, so unreadable or disabled transmitters always end up unaveraged.
            setupBlock[16] = 0xff;
            if (averageTemp[0].Checked)
            {
                setupBlock[17] &= 0xfe;
            }
            else
            {
                setupBlock[17] |= 1;
            }
            for (i = 0; i < 9; i++)
            {
                if (!adjustedReading[i].Enabled || rawReading[i].Text.Equals("----"))
                {
                    // Rows with no reading get a zero offset and the 32767 marker, whatever the
                    // user typed.
                    tempCal[i] = 0;
                    temps[i] = 32767;
                }
                else
                {
                    if ((i > 0) && averageTemp[i].Checked)
                    {
                        setupBlock[16] &= (byte)~(1 << (i - 1));
                    }
                    try
                    {
                        // The offset is the difference the user introduced: adjusted 72.5 with raw
                        // 71.0 gives 1.5.
                        adjustValue = Convert.ToDouble(adjustedReading[i].Text) - Convert.ToDouble(rawReading[i].Text);
                        if (Units.temperature == Unit.Fahrenheit)
                        {
                            // In Fahrenheit the offset goes straight to tenths: 1.5 becomes 15.
                            adjustTemp = (int)(Units.RoundTemp(adjustValue) * 10);
                            temps[i] = (short)(Convert.ToDouble(rawReading[i].Text) * 10);
                        }
                        else
                        {
                            // A difference converts with 9/5 only, without the 32 offset: a 2.0 °C
                            // difference becomes 3.6 °F, stored as 36.
                            adjustValue = Units.RoundTemp(adjustValue * 9.0 / 5);  // celsius to fahrenheit
                            adjustTemp = (int)(adjustValue * 10);
                            // The raw value is sent in tenths of °F whatever the display unit,
                            // e.g. 20.0 °C becomes 680.
                            temps[i] = (short)(Units.RoundTemp(Units.CelsiusToFahrenheit(
                                Convert.ToDouble(rawReading[i].Text))) * 10);
                        }
                        // The offset must fit one signed byte; 13.0 °F gives 130 and is rejected,
                        // and in Celsius 7.2 becomes 12.96, rounds to 13.0 and is rejected too.
                        if (adjustTemp < -128 || adjustTemp > 127)
                        {
                            if (Units.temperature == Unit.Fahrenheit)
                            {
                                MessageBox.Show(String.Format("Could not calibrate entry '{0}'." +
                                    " Calibration range is -12.8°F to 12.7°F.",
                                    adjustedReading[i].Text), "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show(String.Format("Could not calibrate entry '{0}'." +
                                    " Calibration range is -7.1°C to 7.0°C.",
                                    adjustedReading[i].Text), "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            adjustedReading[i].Focus();
                            // Returning here leaves the dialog open for correction; nothing has
                            // been sent to the station yet.
                            return;
                        }
                        tempCal[i] = (sbyte)adjustTemp;
                    }
                    catch (Exception caught)
                    {
                        // Conversion errors from non-numeric text land here and focus the
                        // offending box.
                        MessageBox.Show(caught.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        adjustedReading[i].Focus();
                        return;
                    }
                }
            }
            try
            {
                // The setup block with the new averaging bits is written before the temperatures
                // and offsets.
                sC.WriteSetup(setupBlock);
                sC.CalTemps(temps, tempCal);
            }
            catch (Exception caught)
            {
                MessageBox.Show(caught.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
            this.Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Making adjusted equal to raw means the next Set computes a zero offset for every enabled
        /// row.
        /// </summary>
        private void Reset_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < 9; i++)
            {
                if (adjustedReading[i].Enabled)
                {
                    adjustedReading[i].Text = rawReading[i].Text;
                }
            }
        }
        private void HelpBtn_Click(object sender, System.EventArgs e)
        {
            // The Help button, the title-bar help button and F1 help requests all open the same
            // topic.
            AppGlobals.ShowHelpTopic(this, "230");
        }

        private void SetTempCal_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppGlobals.ShowHelpTopic(this, "230");
        }

        private void SetTempCal_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppGlobals.ShowHelpTopic(this, "230");        
        }
    }
}
