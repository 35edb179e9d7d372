/*
 * Drives the calibration, alarm and transmitter status dialogs of the browser form through their
 * menu handlers, then reads back what the receiver holds over a serial port. In each test, the
 * callback given for a menu item edits the dialog's controls and clicks Set. The texts raised by
 * refused input are collected and counted. The receiver is then checked with StationComms, and the
 * values written are set back afterwards: zero humidity offsets, or an alarm threshold cleared
 * with dashes. The constructor calls Program.Start before every test.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using TormeLio.Utilities;
using Xunit;

namespace TormeLio.Tests
{
    public class CalibrationAlarmStatusTests
    {
        public CalibrationAlarmStatusTests()
        {
            Program.Start();
        }

        [Fact]
        public void HumidityOffsetSetIsWhatTheReceiverReturns()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser();
            bool noHumidity = false;
            List<string> refused = null;
            Ui.Menu(main, "humidityCalToolStripMenuItem_Click", dialog =>
            {
                TextBox[] adjusted = Ui.Get<TextBox[]>(dialog, "adjustedReading");
                TextBox[] raw = Ui.Get<TextBox[]>(dialog, "rawReading");
                // The test expects the fourth adjusted box to be disabled.
                noHumidity = !adjusted[3].Enabled;
                // The offset is adjusted minus raw, so raw + 3 in box 0 must come back from
                // ReadHumCal as 3 for slot 0.
                adjusted[0].Text = (int.Parse(raw[0].Text) + 3).ToString();
                // 250 is expected to be refused with exactly one message. The box is then put back
                // to its raw reading before the accepted Set, so only slot 0 carries an offset.
                adjusted[2].Text = "250";
                refused = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "Set_Click"));
                adjusted[2].Text = raw[2].Text;
                Ui.Click(dialog, "Set_Click");
            });
            Assert.True(noHumidity);
            Assert.Single(refused);
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                Assert.Equal(3, sC.ReadHumCal()[0]);
                // Writes nine zero offsets back.
                sC.CalHums(new byte[9], new sbyte[9]);
            }
        }

        [Fact]
        public void AlarmThresholdSetReadsBackAndAReadingBeyondItRaisesTheAlarm()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser();
            // Built once, so the second dialog's cell can be compared with the very same text.
            string threshold = Units.AlarmTempGetStr(90 + 40, 90);
            List<string> refused = new List<string>();
            DataGridViewRow[] rows = null;
            Ui.Menu(main, "setAlarmsToolStripMenuItem_Click", dialog =>
            {
                DataGridView grid = Ui.Get<DataGridView>(dialog, "AlarmGrid");
                rows = grid.Rows.Cast<DataGridViewRow>().ToArray();
                // Row 0 starts with no threshold, shown as four dashes. "500" (out of range) and
                // "warm" are each expected to be refused, for two messages in all. Only the third
                // Set, with the threshold, is accepted.
                Assert.Equal("----", grid.Rows[0].Cells[2].Value);
                grid.Rows[0].Cells[2].Value = "500";
                refused.AddRange(Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "Set_Click")));
                grid.Rows[0].Cells[2].Value = "warm";
                refused.AddRange(Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "Set_Click")));
                grid.Rows[0].Cells[2].Value = threshold;
                Ui.Click(dialog, "Set_Click");
            });
            // rows was captured inside the dialog. Row 0 is the inside temperature alarm, and some
            // TX 4 row is the first soil moisture alarm.
            Assert.Equal("High Inside Temperature", rows[0].Cells[1].Value);
            Assert.Contains(rows, r => (string)r.Cells[0].Value == "TX 4" && (string)r.Cells[1].Value == "High Soil Moisture 1");
            Assert.Equal(2, refused.Count);
            Assert.StartsWith("Text input 500 out of range.", refused[0]);

            using (SerialPort port = Station.Open())
            {
                // After the accepted Set, the receiver's alarm bits must show the inside alarm
                // with its text, and HaveAlarm(0) must be false.
                AlarmBitStruct bits = new AlarmBitStruct();
                new StationComms(port).GetAlarmBits(ref bits);
                Assert.True(bits.HaveInsideAlarm());
                StringCollection texts = new StringCollection();
                bits.GetInsideAlarms(texts);
                Assert.Equal("High Inside Temperature", texts[0]);
                Assert.False(bits.HaveAlarm(0));
            }

            object shown = null;
            Ui.Menu(main, "setAlarmsToolStripMenuItem_Click", dialog =>
            {
                DataGridView grid = Ui.Get<DataGridView>(dialog, "AlarmGrid");
                shown = grid.Rows[0].Cells[2].Value;
                // Two dashes clear the threshold, after which the inside alarm must no longer be
                // set.
                grid.Rows[0].Cells[2].Value = "--";
                Ui.Click(dialog, "Set_Click");
            });
            Assert.Equal(threshold, shown);
            using (SerialPort port = Station.Open())
            {
                AlarmBitStruct bits = new AlarmBitStruct();
                new StationComms(port).GetAlarmBits(ref bits);
                Assert.False(bits.HaveInsideAlarm());
            }
        }

        [Fact]
        public void TransmitterStatusShowsTheReceiversValuesAndRefreshes()
        {
            Db.Fresh();
            Db.AddReceiver(11, "Status");
            BrowseChannelDataForm main = Ui.OpenBrowser();
            // For receiver 11, the status text must list TX 1 with a battery voltage formatted by
            // Units from 3800 and status byte 0x02 shown as L. There must be no TX 5 line.
            string text = Ui.LiveText<CHStatus>(main, "channelStatusToolStripMenuItem_Click");
            Assert.Contains("TX 1: Backyard ISS", text);
            Assert.Contains("Battery: " + Units.GetVoltageStr(3800) + " V", text);
            Assert.Contains("Status: L (0x02)", text);
            Assert.DoesNotContain("TX 5:", text);
        }
    }
}
