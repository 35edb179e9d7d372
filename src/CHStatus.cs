/*
 * Lists, for each transmitter whose setup type is not off, the status the receiver returns: packet
 * count, voltages, reed switch counts and radio figures, under the transmitter's name from the
 * database. Load reads the setup block and the names once and keeps them. ShowStatus then queries
 * each transmitter again and rebuilds the whole text on every poll. Between polls the port is
 * closed, and each tick reopens it only for the length of one refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Shows the radio and power status of each configured transmitter, as CurrentReadings shows
    /// the readings: read on load, then every ten seconds with the port opened for each poll.
    /// </summary>
    public partial class CHStatus : Form
    {
        public StationComms sC;
        private byte[] setupBlock;
        /// <summary>
        /// Names keyed by the 0-based channel index; a channel with no database row gets a null
        /// name, which prints as nothing after the colon.
        /// </summary>
        private Dictionary<int, string> channelNames = new Dictionary<int, string>();

        public CHStatus(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void ShowStatus()
        {
            // Mono throws in Clear() while the box holds a selection.
            readingsBox.Select(0, 0);
            readingsBox.Clear();
            readingsBox.AppendText(string.Format("       Transmitter Status at {0}\r\n\r\n", Units.GetTimeStr(DateTime.Now, Units.timeFormat, true)));
            for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
            {
                if ((setupBlock[i] & 0x0F) == (int)AppGlobals.ChannelTypes.CHTYPE_OFF)
                    continue;
                // The reply is read as sixteen bytes: 16-bit values at 0-10, then single bytes at
                // 12-15.
                byte[] status = sC.GetChannelStatus((byte)i);
                string name;
                channelNames.TryGetValue(i, out name);
                readingsBox.AppendText(string.Format("  TX {0}: {1}\r\n", i + 1, name));
                short packets = BitConverter.ToInt16(status, 0);
                // A negative packet count is shown as a dash.
                AddLine("Packets Received:", packets < 0 ? Units.dashStr : packets.ToString());
                AddLine("Super Cap:", Units.GetVoltageStr(BitConverter.ToInt16(status, 2)) + " V");
                AddLine("Solar Panel:", Units.GetVoltageStr(BitConverter.ToInt16(status, 4)) + " V");
                AddLine("Battery:", Units.GetVoltageStr(BitConverter.ToInt16(status, 6)) + " V");
                AddLine("Reed Closed:", BitConverter.ToInt16(status, 8).ToString());
                AddLine("Reed Open:", BitConverter.ToInt16(status, 10).ToString());
                AddLine("Radio RSSI:", Units._255isOut(status[12]));
                // AFC is a signed byte, and -128 is shown as a dash.
                AddLine("Radio AFC:", (sbyte)status[13] == -128 ? Units.dashStr : ((sbyte)status[13]).ToString());
                AddLine("Radio Resynchs:", status[14].ToString());
                AddLine("Status:", Units.GetTXStatusStr(status[15]));
                readingsBox.AppendText("\r\n");
            }
        }

        private void AddLine(string label, string value)
        {
            // Right-aligns each label in 23 characters so the values line up in the monospaced
            // box.
            readingsBox.AppendText(string.Format("{0,23} {1}\r\n", label, value));
        }

        private void CHStatus_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            try
            {
                // Load uses the port in whatever state it was handed over and closes it
                // afterwards; each later tick reopens it.
                setupBlock = sC.ReadSetup();
                ArrayList channels = new ArrayList();
                // The names come from this receiver's database rows, found through the ID read
                // from the setup block.
                new DBComms().GetChannels(sC.ReadEnvoyID(setupBlock), ref channels);
                foreach (ChannelRec rec in channels)
                    channelNames[rec.channelIndex] = rec.channelName;
                ShowStatus();
                sC.comPort.Close();
                refreshTimer.Start();
            }
            catch (Exception ex)
            {
                if (sC.comPort.IsOpen) sC.comPort.Close();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Polls only while no other dialog holds the port.
                if (!sC.comPort.IsOpen)
                {
                    sC.comPort.Open();
                    ShowStatus();
                    sC.comPort.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure releases the port and stops polling for good, though the window
                // stays open with its last text.
                if (sC.comPort.IsOpen) sC.comPort.Close();
                refreshTimer.Stop();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CHStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops polling so that no tick touches the port after the window is gone.
            refreshTimer.Stop();
        }
    }
}
