/*
 * Shows a live text report of a receiver's transmitters in one rich text box. On load it reads the
 * setup block through StationComms, looks up the receiver and channel names in the database, and
 * writes the first report. ShowChannelData builds each report: it fetches alarm bits, prints
 * inside data, then hands each active channel slot to a Show* printer chosen by that slot's masked
 * type byte. Each printer asks StationComms for one raw buffer and decodes fields at fixed byte
 * offsets through Units helpers. A ten-second timer reopens the port, rebuilds the text, closes
 * the port again and restores the scroll position.
 */
using System;
using System.IO.Ports;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;
using MySql.Data.MySqlClient;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Form that owns one StationComms for its lifetime. Load closes the port after the first
    /// report, and each timer tick opens it only for the length of a rebuild.
    /// </summary>
    public class CurrentReadings : System.Windows.Forms.Form
    {

        /// <summary>
        /// Public, so other code can reach the link. Every station read in this form goes through
        /// it and its comPort.
        /// </summary>
        public StationComms    sC;
        /// <summary>
        /// Setup bytes read once at load. The first MAX_CHANNELS bytes are masked to their low four
        /// bits in place and then read as channel types. The whole array is also passed to
        /// ReadEnvoyID and RainCollectorSize.
        /// </summary>
        private byte[]         setupBlock;
        /// <summary>
        /// underlineFont is created here for section headings and disposed in Dispose. startFont is
        /// the box's own selection font, captured at load so text can switch back to it after each
        /// heading.
        /// </summary>
        private System.Drawing.Font underlineFont, startFont;
        /// <summary>
        /// Maps channel index to display name and is filled once from the database at load. Slots
        /// with no entry print an empty, padded name. A repeated index makes Dictionary.Add throw,
        /// which lands in Load's catch and closes the form.
        /// </summary>
        private Dictionary<int,string> channelNames = new Dictionary<int,string>();

        /// <summary>
        /// Stays null if the receiver lookup does not return DB_SUCCESS. String.Format then prints
        /// nothing after "Current Conditions for".
        /// </summary>
        private String         envoyName;
        /// <summary>
        /// Scratch list shared by both alarm printers: each clears it, has AlarmBitStruct fill it,
        /// then prints it. It is created in Load before the first report, so the alarm printers
        /// depend on Load having run.
        /// </summary>
        private StringCollection alarmNames;
        /// <summary>
        /// Refreshed by ref at the start of every report, so the alarm checks use bits from the
        /// same pass as the readings.
        /// </summary>
        private AlarmBitStruct alarmBits;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// WinForms timer, so ticks run on the UI thread. InitializeComponent sets its interval; it
        /// is started only after the first report succeeds.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.RichTextBox readingsBox;

        /// <summary>
        /// Win32 edit message that scrolls the text by the line count passed in lParam. It is
        /// paired with the SB_VERT scroll-bar calls to put the view back after a rebuild.
        /// </summary>
        private const int EM_LINESCROLL = 182;
        private const int SB_VERT = 1;

        /// <summary>
        /// Moves only the scroll-bar thumb. The text itself is moved separately with EM_LINESCROLL.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        /// <summary>
        /// Used only to send EM_LINESCROLL to readingsBox.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Reads the vertical thumb position before and after a rebuild. The difference between the
        /// two drives the line scroll.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first so readingsBox and the timer exist before anything
        /// touches them. The port is only wrapped here; nothing is read until Load. The style flags
        /// make the form paint through a double buffer.
        /// </summary>
        public CurrentReadings(SerialPort comPort)
        {
            InitializeComponent();

            sC = new StationComms(comPort);
            alarmBits = new AlarmBitStruct();
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                              ControlStyles.DoubleBuffer, true);
        }

        #endregion

        /// <summary>
        /// Prints the four rain lines for a rain-only transmitter. Every value goes through
        /// GetRainStr with the collector size RainCollectorSize derives for this channel from
        /// setupBlock, so the same raw count can print differently on different channels. A failure
        /// shows a message box and ends this channel's lines, but the report goes on with the next
        /// slot.
        /// </summary>
        private void ShowRainChannel(int channel)
        {
            try
            {
                // One read per call, so every line below decodes from the same buffer and sample.
                byte[] loop2Buffer = sC.GetLoop2Buffer((byte)channel);

                // The label is right-aligned in 23 columns and the value in 6, followed by the
                // unit, so values line up in the monospaced box. Every printer uses this pattern.
                // Offsets: 50 daily total, 52 fifteen-minute total, 58 day-long total, 41 rate.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Daily Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 50),
                        (RainCollectorSize)sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 15 min of Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 52),
                        (RainCollectorSize)sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 24 hr of Rain:",
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 58),
                        (RainCollectorSize)sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                // The rate formats its number with GetRainStr but takes its unit from
                // GetRainRateStr.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Rain Rate:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 41),
                        (RainCollectorSize)sC.RainCollectorSize(channel, setupBlock)), Units.GetRainRateStr()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints the wind block and wind chill for a wind-only transmitter from one buffer.
        /// Offsets: 20 speed, 16 direction, 18 ten-minute average, 22 gust, 24 gust direction, 37
        /// wind chill.
        /// </summary>
        private void ShowWindChannel(int channel)
        {
            try
            {
                byte[] loop2Buffer = sC.GetLoop2Buffer((byte)channel);

                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 20)), Units.GetWindSpeedStr()));
                // The direction is passed to _32767isOut for formatting. The degree sign comes
                // from the format string, not from the helper.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir:", 
                    Units._32767isOut(BitConverter.ToInt16(loop2Buffer, 16))));
                // The ten-minute average uses GetWindSpeedIntStr, while current speed and gust use
                // GetWindSpeedStr. All three take their unit from GetWindSpeedStr().
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed 10 min:", 
                    Units.GetWindSpeedIntStr(BitConverter.ToInt16(loop2Buffer, 18)), Units.GetWindSpeedStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Gust 10 min:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 22)), Units.GetWindSpeedStr()));
                // Gust direction at offset 24 is read only when the gust at offset 22 is positive.
                // For a zero or negative gust, -1 is passed instead, so MinusOneIsOut formats the
                // no-gust case. Example: with a gust of 0, byte 24 is ignored and the line shows
                // whatever MinusOneIsOut returns for -1.
                if(BitConverter.ToInt16(loop2Buffer, 22) > 0)
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(BitConverter.ToInt16(loop2Buffer, 24))));
                }
                else
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(-1)));
                }
                // Wind chill is formatted as a whole-degree value with the temperature unit.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Chill:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 37)), Units.GetTempStr()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Prints the full set of lines for the type routed here: temperature, humidity, the wind
        /// block, dew point, heat index, wind chill and rain. It reads the same offsets and prints
        /// the same lines as ShowVP2Data.
        /// </summary>
        private void ShowVueData(int channel)
        {
            try
            {
                byte[] loop2Buffer = sC.GetLoop2Buffer((byte)channel);

                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Temperature:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 12)), Units.GetTempStr()));
                // Humidity is one byte at 33, not a 16-bit word, so it is indexed directly rather
                // than read with BitConverter.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Humidity:", 
                    Units._255isOut(loop2Buffer[33]), Units.GetHumStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 20)), Units.GetWindSpeedStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir:", 
                    Units._32767isOut(BitConverter.ToInt16(loop2Buffer, 16))));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed 10 min:", 
                    Units.GetWindSpeedIntStr(BitConverter.ToInt16(loop2Buffer, 18)), Units.GetWindSpeedStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Gust 10 min:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 22)), Units.GetWindSpeedStr()));
                // Same gust rule as the wind printer: offset 24 is used only when the gust at 22
                // is above zero.
                if(BitConverter.ToInt16(loop2Buffer, 22) > 0)
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(BitConverter.ToInt16(loop2Buffer, 24))));
                }
                else
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(-1)));
                }
                // Dew point at 30, heat index at 35 and wind chill at 37 sit at both odd and even
                // offsets. BitConverter.ToInt16 reads two bytes from any index and needs no
                // alignment.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Dew Point:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 30)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Heat Index:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 35)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Chill:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 37)), Units.GetTempStr()));
                // Rain lines use the same offsets and collector-size lookup as ShowRainChannel.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Daily Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 50),
                        (RainCollectorSize)sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 15 min of Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 52),
                        (RainCollectorSize)sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 24 hr of Rain:",
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 58),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Rain Rate:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 41),
                        (RainCollectorSize)sC.RainCollectorSize(channel, setupBlock)), Units.GetRainRateStr()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints the same lines from the same offsets as ShowVueData, for the VP2 ISS channel
        /// type.
        /// </summary>
        private void ShowVP2Data(int channel)
        {
            try
            {
                byte[] loop2Buffer = sC.GetLoop2Buffer((byte)channel);

                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Temperature:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 12)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Humidity:", 
                    Units._255isOut(loop2Buffer[33]), Units.GetHumStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 20)), Units.GetWindSpeedStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir:", 
                    Units._32767isOut(BitConverter.ToInt16(loop2Buffer, 16))));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed 10 min:", 
                    Units.GetWindSpeedIntStr(BitConverter.ToInt16(loop2Buffer, 18)), Units.GetWindSpeedStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Gust 10 min:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 22)), Units.GetWindSpeedStr()));
                // Gust direction is shown only for a positive gust; otherwise -1 goes to
                // MinusOneIsOut.
                if(BitConverter.ToInt16(loop2Buffer, 22) > 0)
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(BitConverter.ToInt16(loop2Buffer, 24))));
                }
                else
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(-1)));
                }
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Dew Point:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 30)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Heat Index:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 35)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Chill:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 37)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Daily Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 50),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 15 min of Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 52),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 24 hr of Rain:",
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 58),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Rain Rate:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 41),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainRateStr()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Subset for temperature and humidity transmitters: temperature at 12, humidity byte at
        /// 33, dew point at 30 and heat index at 35.
        /// </summary>
        private void ShowTempHumChannel(int channel)
        {
            try
            {
                byte[] loop2Buffer = sC.GetLoop2Buffer((byte)channel);

                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Temperature:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 12)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Humidity:", 
                    Units._255isOut(loop2Buffer[33]), Units.GetHumStr()));

                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Dew Point:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 30)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Heat Index:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 35)), Units.GetTempStr()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints only the temperature word at offset 12.
        /// </summary>
        private void ShowTempChannel(int channel)
        {
            try
            {
                byte[] loop2Buffer = sC.GetLoop2Buffer((byte)channel);

                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Temperature:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 12)), Units.GetTempStr()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints the VP2 lines plus THSWI at 39, UV byte at 43, solar radiation at 44 and ET at
        /// 56. It is also the default branch in ShowChannelData's switch, so a type the switch does
        /// not list still prints this full block.
        /// </summary>
        private void ShowVP2PlusData(int channel)
        {
            try
            {
                byte[] loop2Buffer = sC.GetLoop2Buffer((byte)channel);

                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Temperature:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 12)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Humidity:", 
                    Units._255isOut(loop2Buffer[33]), Units.GetHumStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 20)), Units.GetWindSpeedStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir:", 
                    Units._32767isOut(BitConverter.ToInt16(loop2Buffer, 16))));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed 10 min:", 
                    Units.GetWindSpeedIntStr(BitConverter.ToInt16(loop2Buffer, 18)), Units.GetWindSpeedStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Gust 10 min:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 22)), Units.GetWindSpeedStr()));
                if(BitConverter.ToInt16(loop2Buffer, 22) > 0)
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(BitConverter.ToInt16(loop2Buffer, 24))));
                }
                else
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(-1)));
                }
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Dew Point:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 30)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Heat Index:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 35)), Units.GetTempStr()));
                // THSWI is formatted like the other derived temperatures and uses the temperature
                // unit.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "THSWI:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 39)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Chill:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 37)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Daily Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 50),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 15 min of Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 52),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 24 hr of Rain:",
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 58),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Rain Rate:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 41),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainRateStr()));
                // UV is a single byte at 43. The word "index" is literal text in the format
                // string.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} index\r\n", "UV:",
                    Units.GetUVIndexStr(loop2Buffer[43])));
                // Solar radiation goes through _32767isOut, and its unit is literal text.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} W/m^2\r\n", "Solar Rad:",
                    Units._32767isOut(BitConverter.ToInt16(loop2Buffer, 44))));
                // ET is formatted by GetETStr but shown with the rain unit.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "ET:", Units.GetETStr(BitConverter.ToInt16(loop2Buffer, 56)), Units.GetRainStr()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For raw-type channels. It matches ShowVP2Data except that the direction at 16 is printed
        /// as the bare short, and the words at 44 and 46 are turned into voltages in place of solar
        /// and UV values.
        /// </summary>
        private void ShowVP2RawData(int channel)
        {
            try
            {
                byte[] loop2Buffer = sC.GetLoop2Buffer((byte)channel);

                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Temperature:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 12)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Outside Humidity:", 
                    Units._255isOut(loop2Buffer[33]), Units.GetHumStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 20)), Units.GetWindSpeedStr()));
                // The short is printed unformatted, so a stored 32767 prints as 32767.
                readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir:", 
                    BitConverter.ToInt16(loop2Buffer, 16)));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Speed 10 min:", 
                    Units.GetWindSpeedIntStr(BitConverter.ToInt16(loop2Buffer, 18)), Units.GetWindSpeedStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Gust 10 min:", 
                    Units.GetWindSpeedStr(BitConverter.ToInt16(loop2Buffer, 22)), Units.GetWindSpeedStr()));
                if(BitConverter.ToInt16(loop2Buffer, 22) > 0)
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(BitConverter.ToInt16(loop2Buffer, 24))));
                }
                else
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} °\r\n", "Wind Dir of Gust:", 
                        Units.MinusOneIsOut(-1)));
                }
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Dew Point:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 30)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Heat Index:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 35)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Wind Chill:",
                    Units.GetWholeTempStr(BitConverter.ToInt16(loop2Buffer, 37)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Daily Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 50),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 15 min of Rain:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 52),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Last 24 hr of Rain:",
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 58),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Rain Rate:", 
                    Units.GetRainStr(BitConverter.ToInt16(loop2Buffer, 41),
                        (RainCollectorSize) sC.RainCollectorSize(channel, setupBlock)), Units.GetRainRateStr()));
                // A value of 32767 prints "----". Any other value v prints 3.0 * v / 4095.0 to
                // three decimals. Examples: v = 2048 gives 1.500 and v = 4095 gives 3.000.
                // Dividing by 4095.0 keeps the arithmetic in double; integer division would give 0
                // for every v below 4095.
                if (BitConverter.ToInt16(loop2Buffer, 44) == 32767)
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} V\r\n", "Solar Rad Input:",
                        "----"));
                }
                else
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} V\r\n", "Solar Rad Input:",
                        (3.0 * (BitConverter.ToInt16(loop2Buffer, 44) / 4095.0)).ToString("F3")));
                }
                // Same check and scaling for the word at offset 46, written inline rather than
                // through AddInputText.
                if (BitConverter.ToInt16(loop2Buffer, 46) == 32767)
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} V\r\n", "UV Input:",
                        "----"));
                }
                else
                {
                    readingsBox.AppendText(String.Format("{0,23} {1, 6} V\r\n", "UV Input:",
                        (3.0 * (BitConverter.ToInt16(loop2Buffer, 46) / 4095.0)).ToString("F3")));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one voltage line for a raw input: "----" for 32767, otherwise 3.0 * v / 4095.0 to
        /// three decimals. Negative values are not filtered and print as negative voltages, for
        /// example -4095 gives -3.000.
        /// </summary>
        private void AddInputText(String label, short inputValue)
        {
            if (inputValue == 32767)
            {
                readingsBox.AppendText(String.Format("{0,23} {1, 6} V\r\n", label,
                    "----"));
            }
            else
            {
                readingsBox.AppendText(String.Format("{0,23} {1, 6} V\r\n", label,
                    (3.0 * (inputValue / 4095.0)).ToString("F3")));
            }
        }

        /// <summary>
        /// Reads the leaf/soil buffer rather than the LOOP2 buffer and prints six inputs as
        /// voltages: leaf words at 14 and 16, then soil temperature words at 6, 8, 10 and 12.
        /// </summary>
        private void ShowRawLeafSoilData(int channel)
        {
            try
            {
                byte[] loop2Buffer = sC.GetLeafChannelData((byte)channel);

                AddInputText("Leaf 1 Input:", BitConverter.ToInt16(loop2Buffer, 14));
                AddInputText("Leaf 2 Input:", BitConverter.ToInt16(loop2Buffer, 16));
                // The blank line separates the leaf group from the soil group.
                readingsBox.AppendText("\r\n");
                AddInputText("Soil Temp 1 Input:", BitConverter.ToInt16(loop2Buffer, 6));
                AddInputText("Soil Temp 2 Input:", BitConverter.ToInt16(loop2Buffer, 8));
                AddInputText("Soil Temp 3 Input:", BitConverter.ToInt16(loop2Buffer, 10));
                AddInputText("Soil Temp 4 Input:", BitConverter.ToInt16(loop2Buffer, 12));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Decoded leaf/soil view from the same buffer as the raw view. Bytes 0–1 are leaf values
        /// and bytes 2–5 soil moisture, each a single byte passed through _255isOut with no unit.
        /// Offsets 6–12 are four 16-bit soil temperatures, the same words the raw view prints as
        /// voltages.
        /// </summary>
        private void ShowLeafSoilData(int channel)
        {
            try
            {
                byte[] loop2Buffer = sC.GetLeafChannelData((byte)channel);

                readingsBox.AppendText(String.Format("{0,23} {1, 6}\r\n", "Leaf 1:", 
                    Units._255isOut(loop2Buffer[0])));
                readingsBox.AppendText(String.Format("{0,23} {1, 6}\r\n", "Leaf 2:", 
                    Units._255isOut(loop2Buffer[1])));
                readingsBox.AppendText(String.Format("{0,23} {1, 6}\r\n", "Soil Moist 1:", 
                    Units._255isOut(loop2Buffer[2])));
                readingsBox.AppendText(String.Format("{0,23} {1, 6}\r\n", "Soil Moist 2:", 
                    Units._255isOut(loop2Buffer[3])));
                readingsBox.AppendText(String.Format("{0,23} {1, 6}\r\n", "Soil Moist 3:", 
                    Units._255isOut(loop2Buffer[4])));
                readingsBox.AppendText(String.Format("{0,23} {1, 6}\r\n", "Soil Moist 4:", 
                    Units._255isOut(loop2Buffer[5])));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Soil Temp 1:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 6)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Soil Temp 2:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 8)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Soil Temp 3:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 10)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Soil Temp 4:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 12)), Units.GetTempStr()));
            }
            catch (Exception ex)
            {
                // Any read or decode failure shows a message box; the rest of the report still
                // prints.
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the channel-0 buffer for console values: temperature at 9, barometer at 7 and
        /// humidity byte at 11.
        /// </summary>
        private void ShowInsideData()
        {
            try
            { 
                byte[] loop2Buffer = sC.GetLoop2Buffer(0);

                // Selection color and font are set before each AppendText so the appended text
                // takes them. The two spaces go in before the underline font so the indent is not
                // underlined. Black and startFont are restored afterwards so the following lines
                // print plainly.
                readingsBox.SelectionColor = Color.Blue;
                readingsBox.AppendText("  ");
                readingsBox.SelectionFont = underlineFont;
                // PadRight(45) gives the underlined heading a fixed width: "Inside Data" has 11
                // characters, so 34 spaces are added.
                readingsBox.AppendText(String.Format("{0}\r\n", "Inside Data".PadRight(45)));
                readingsBox.SelectionFont = startFont;
                readingsBox.SelectionColor = Color.Black;
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Inside Temperature:", 
                    Units.GetTemperatureStr(BitConverter.ToInt16(loop2Buffer, 9)), Units.GetTempStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6} {2}\r\n", "Bar:", 
                    Units.GetBarStr(BitConverter.ToInt16(loop2Buffer, 7)), Units.GetBarStr()));
                readingsBox.AppendText(String.Format("{0,23} {1, 6}\r\n", "Inside Humidity:", 
                    Units._255isOut(loop2Buffer[11])));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints a red underlined heading numbered i + 1 to match the "TX" headings, then one line
        /// for each name AlarmBitStruct reports for slot i, then a blank line.
        /// </summary>
        private void ShowAlarms(int i)
        {
            this.readingsBox.SelectionColor = Color.Red;
            readingsBox.AppendText("  ");
            this.readingsBox.SelectionFont = underlineFont;
            this.readingsBox.AppendText(String.Format("          Alarms for Transmitter {0}   \r\n", i + 1));
            this.readingsBox.SelectionFont = this.startFont;
            this.readingsBox.SelectionColor = Color.Black;
            // Cleared first because the list is shared with ShowInsideAlarms and still holds the
            // previous names.
            alarmNames.Clear();
            alarmBits.GetAlarms(i, alarmNames);
            foreach(String s in alarmNames)
            {
                this.readingsBox.AppendText(String.Format("             {0}\r\n", s));
            }
            readingsBox.AppendText("\r\n");
        }

        /// <summary>
        /// Same pattern for console alarms through GetInsideAlarms. Unlike ShowAlarms it adds no
        /// trailing blank line; ShowChannelData appends one after the call.
        /// </summary>
        private void ShowInsideAlarms()
        {
            this.readingsBox.SelectionColor = Color.Red;
            this.readingsBox.AppendText("  ");
            this.readingsBox.SelectionFont = this.underlineFont;
            this.readingsBox.AppendText(String.Format("        Alarms for Inside Data  \r\n"));
            this.readingsBox.SelectionFont = this.startFont;
            this.readingsBox.SelectionColor = Color.Black;
            this.alarmNames.Clear();
            alarmBits.GetInsideAlarms(alarmNames);
            foreach(String s in alarmNames)
            {
                this.readingsBox.AppendText(String.Format("            {0}\r\n", s));
            }
        }

        /// <summary>
        /// Writes one complete report by appending only, so the box must be empty beforehand. Load
        /// calls it on a fresh box, and the tick handler clears the box first. Date and time come
        /// from the local clock at print time, not from the station.
        /// </summary>
        private void ShowChannelData()
        {
            readingsBox.AppendText(String.Format("       Current Conditions for {0}\r\n\r\n", envoyName));
            readingsBox.AppendText(String.Format("{0,23} {1} \r\n", "Date:", 
                Units.GetDateStr(DateTime.Now, Units.dateFormat, true)));
            readingsBox.AppendText(String.Format("{0,23} {1} \r\n\r\n", "Last Reading:", 
                Units.GetTimeStr(DateTime.Now, Units.timeFormat, true)));

            // Alarm bits are fetched before any readings print. This call has no local catch, so
            // its failure goes to Load's or the tick's handler.
            sC.GetAlarmBits(ref alarmBits);

            ShowInsideData();
            readingsBox.AppendText("\r\n");
            if (alarmBits.HaveInsideAlarm())
            {
                ShowInsideAlarms();
            }
            readingsBox.AppendText("\r\n");
            // setupBlock[i] is read as the channel type. Load has already masked it to its low
            // four bits.
            for (int i=0; i < AppGlobals.MAX_CHANNELS; i++)
            {
                // A slot whose masked type is CHTYPE_OFF is not in use, so nothing is printed for
                // it.
                if((AppGlobals.ChannelTypes)setupBlock[i] != AppGlobals.ChannelTypes.CHTYPE_OFF)
                {
                    // A slot with no database name gets an empty string. Names shorter than 34
                    // characters are padded so every underlined heading is at least that wide:
                    // "Roof" becomes "Roof" plus 30 spaces. Longer names print in full.
                    string chName = string.Empty;
                    if (channelNames.ContainsKey(i)) chName = channelNames[i];
                    if (chName.Length < 34) chName = chName.PadRight(34);
                    this.readingsBox.SelectionColor = Color.Blue;
                    readingsBox.AppendText("  ");
                    this.readingsBox.SelectionFont = this.underlineFont;
                    this.readingsBox.AppendText(String.Format("TX {0}: {1}\r\n", i+1, chName));
                    this.readingsBox.SelectionFont = this.startFont;
                    this.readingsBox.SelectionColor = Color.Black;
                
                    // Each listed type maps to one printer, and any other value falls to
                    // ShowVP2PlusData.
                    switch((AppGlobals.ChannelTypes)setupBlock[i])
                    {
                        case AppGlobals.ChannelTypes.CHTYPE_VP2ISS  :ShowVP2Data(i);        break;
                        case AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS:ShowVP2PlusData(i);  break;
                        case AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW:
                            ShowVP2RawData(i);                                              break;
                        case AppGlobals.ChannelTypes.CHTYPE_VUEISS  :ShowVueData(i);       break;
                        case AppGlobals.ChannelTypes.CHTYPE_LEAFSOIL:ShowLeafSoilData(i);  break;
                        case AppGlobals.ChannelTypes.CHTYPE_LEAFSOILRAW:
                            ShowRawLeafSoilData(i);                                         break;
                        case AppGlobals.ChannelTypes.CHTYPE_WIND    :ShowWindChannel(i);   break;
                        case AppGlobals.ChannelTypes.CHTYPE_RAIN    :ShowRainChannel(i);   break;
                        case AppGlobals.ChannelTypes.CHTYPE_TEMPHUM :ShowTempHumChannel(i);break;
                        case AppGlobals.ChannelTypes.CHTYPE_TEMP    :ShowTempChannel(i);break;
                        default                                     :ShowVP2PlusData(i);   break;
                    }
                    readingsBox.AppendText("\r\n");

                    // A slot's alarms print after its readings and the blank line that follows
                    // them.
                    if (alarmBits.HaveAlarm(i))
                    {
                        ShowAlarms(i);
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here. alarmNames and underlineFont are created and startFont captured
        /// before the first report. Setup is read and masked before it is used for the ID, the
        /// names and the channel types. The port is closed after the first report so the tick,
        /// which acts only on a closed port, can reopen it. Any exception closes the port if it is
        /// open, shows the message and closes the form, so the timer never starts.
        /// </summary>
        private void CurrentReadings_Load(object sender, System.EventArgs e)
        {
            CenterToScreen();
            this.alarmNames = new System.Collections.Specialized.StringCollection();

            DBComms dbComms = new DBComms();
            ReceiverRec rr = new ReceiverRec();
            ChannelRec cr = new ChannelRec();


            underlineFont = new System.Drawing.Font("Courier New", 11F,
                                                   System.Drawing.FontStyle.Underline);
            // Captured before any text is added, so it is the font set in InitializeComponent.
            startFont = readingsBox.SelectionFont;
            try
            {
                setupBlock = sC.ReadSetup();
                // Keeps only the low four bits of each channel byte, in place: 0x35 becomes 0x05.
                // Every later reader of setupBlock gets the masked bytes in these positions.
                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++) setupBlock[i] = (byte)(setupBlock[i] & 0x0F);
                int id = sC.ReadEnvoyID(setupBlock);
                // The receiver name is taken only on DB_SUCCESS; otherwise envoyName stays null.
                if (dbComms.GetReceiver(id, ref rr) == DBResult.DB_SUCCESS)
                {
                    this.envoyName = rr.receiverName;
                }
                ArrayList channels = new ArrayList();
                dbComms.GetChannels(id, ref channels);
                for (int i = 0; i < channels.Count; i++)
                {
                    cr = (ChannelRec)channels[i];
                    // Add throws if the database returns the same channelIndex twice. The
                    // exception reaches the catch below and closes the form.
                    channelNames.Add(cr.channelIndex, cr.channelName);
                }
                ShowChannelData();
                // Closing here makes the first tick's IsOpen check false, so the refresh runs.
                sC.comPort.Close();
                refreshTimer.Start();
            }
            catch (Exception ex)
            {
                if (sC.comPort.IsOpen) sC.comPort.Close();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Refreshes only while the port is closed. If the port is open at tick time, the tick does
        /// nothing and the next one tries again.
        /// </summary>
        private void refreshTimer_Tick(object sender, System.EventArgs e)
        {
            int pos = 0;
            int posAfter = 0;

            try
            {
                //Save current position of scroll bar.
                if (sC.comPort.IsOpen == false)
                {
                    // The box is hidden during the clear and rebuild so the emptied and regrowing
                    // text is not drawn.
                    readingsBox.Visible = false;
                    // The thumb position is saved before Clear resets it.
                    pos = GetScrollPos(readingsBox.Handle, SB_VERT);
                    // Mono throws in Clear() while the box holds a selection.
                    readingsBox.Select(0, 0);
                    readingsBox.Clear();
                    // The port is open only for the rebuild and closed right after it.
                    sC.comPort.Open();
                    ShowChannelData();
                    sC.comPort.Close();
                    // posAfter is wherever the rebuild left the view. SetScrollPos puts the thumb
                    // back at pos, and EM_LINESCROLL moves the text by pos - posAfter. Example:
                    // pos 10 and posAfter 60 send -50, scrolling the text back up by 50.
                    posAfter = GetScrollPos(readingsBox.Handle, SB_VERT);

                    SetScrollPos(readingsBox.Handle, SB_VERT, pos, true);
                    SendMessage(readingsBox.Handle, EM_LINESCROLL, 0, pos - posAfter);
                    readingsBox.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // On any failure the port is released and polling stops for good; the window stays
                // open with the box shown again.
                if (sC.comPort.IsOpen) sC.comPort.Close();
                // The box is made visible again because the failure may have happened while it was
                // hidden.
                readingsBox.Visible = true;
                refreshTimer.Stop();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CurrentReadings_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Stops the timer so no tick touches the port or the box while the form goes away.
            refreshTimer.Stop();
        }

        private void readingsBox_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void CurrentReadings_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The caption help button and F1, handled below, open the same help topic.
            AppGlobals.ShowHelpTopic(this, "300");
        }

        private void CurrentReadings_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppGlobals.ShowHelpTopic(this, "300");
        }

        /// <summary>
        /// Disposes the designer components, including the timer, and the owned underlineFont.
        /// startFont came from the box and is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && underlineFont != null)
                underlineFont.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer setup: the timer is set to 10000 ms (ten seconds) and wired to
        /// refreshTimer_Tick but not started. The box is docked and uses a monospaced font so the
        /// padded columns line up. The Load, HelpButtonClicked, FormClosing and HelpRequested
        /// handlers are attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurrentReadings));
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.readingsBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 10000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // readingsBox
            // 
            this.readingsBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readingsBox.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingsBox.Location = new System.Drawing.Point(0, 0);
            this.readingsBox.Name = "readingsBox";
            this.readingsBox.Size = new System.Drawing.Size(464, 505);
            this.readingsBox.TabIndex = 0;
            this.readingsBox.Text = "";
            // 
            // CurrentReadings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 505);
            this.Controls.Add(this.readingsBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CurrentReadings";
            this.Text = "Current Readings";
            this.Load += new System.EventHandler(this.CurrentReadings_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.CurrentReadings_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CurrentReadings_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CurrentReadings_HelpRequested);
            this.ResumeLayout(false);
        }
        #endregion
                                        
    }
}
