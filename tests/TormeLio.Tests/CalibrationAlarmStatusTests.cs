using System;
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
            using (SerialPort port = Station.Open())
            {
                SetHumCal form = new SetHumCal(port);
                Ui.Call(form, "SetHumCal_Load", null, EventArgs.Empty);
                TextBox[] adjusted = Ui.Get<TextBox[]>(form, "adjustedReading");
                TextBox[] raw = Ui.Get<TextBox[]>(form, "rawReading");
                Assert.False(adjusted[3].Enabled);
                adjusted[0].Text = (int.Parse(raw[0].Text) + 3).ToString();
                adjusted[2].Text = "250";
                Assert.Single(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
                adjusted[2].Text = raw[2].Text;
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
                StationComms sC = new StationComms(port);
                Assert.Equal(3, sC.ReadHumCal()[0]);
                sC.CalHums(new byte[9], new sbyte[9]);
            }
        }

        [Fact]
        public void AlarmThresholdSetReadsBackAndAReadingBeyondItRaisesTheAlarm()
        {
            using (SerialPort port = Station.Open())
            {
                Alarms form = new Alarms(port);
                Ui.Call(form, "Alarms_Load", null, EventArgs.Empty);
                DataGridView grid = Ui.Get<DataGridView>(form, "AlarmGrid");
                Assert.Equal("High Inside Temperature", grid.Rows[0].Cells[1].Value);
                Assert.Equal("----", grid.Rows[0].Cells[2].Value);
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "TX 4" && (string)r.Cells[1].Value == "High Soil Moisture 1");

                grid.Rows[0].Cells[2].Value = "500";
                Assert.StartsWith("Text input 500 out of range.", Assert.Single(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click"))));
                grid.Rows[0].Cells[2].Value = "warm";
                Assert.Single(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
                string threshold = Units.AlarmTempGetStr(90 + 40, 90);
                grid.Rows[0].Cells[2].Value = threshold;
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));

                StationComms sC = new StationComms(port);
                AlarmBitStruct bits = new AlarmBitStruct();
                sC.GetAlarmBits(ref bits);
                Assert.True(bits.HaveInsideAlarm());
                StringCollection texts = new StringCollection();
                bits.GetInsideAlarms(texts);
                Assert.Equal(new[] { "High Inside Temperature" }, new[] { texts[0] });
                Assert.False(bits.HaveAlarm(0));

                form = new Alarms(port);
                Ui.Call(form, "Alarms_Load", null, EventArgs.Empty);
                grid = Ui.Get<DataGridView>(form, "AlarmGrid");
                Assert.Equal(threshold, grid.Rows[0].Cells[2].Value);
                grid.Rows[0].Cells[2].Value = "--";
                Ui.Click(form, "Set_Click");
                sC.GetAlarmBits(ref bits);
                Assert.False(bits.HaveInsideAlarm());
            }
        }

        [Fact]
        public void TransmitterStatusShowsTheReceiversValuesAndRefreshes()
        {
            Db.Fresh();
            Db.AddReceiver(11, "Status");
            CHStatus form = new CHStatus(Station.Open());
            Assert.Empty(Ui.Answering(DialogResult.OK, () =>
            {
                Ui.Call(form, "CHStatus_Load", null, EventArgs.Empty);
                Ui.Call(form, "timer1_Tick", null, EventArgs.Empty);
            }));
            string text = Ui.Get<RichTextBox>(form, "textBox1").Text;
            form.Dispose();
            Assert.Contains("TX 1: Backyard ISS", text);
            Assert.Contains("Battery: " + Units.GetVoltageStr(3800) + " V", text);
            Assert.Contains("Status: L (0x02)", text);
            Assert.DoesNotContain("TX 5:", text);
        }
    }
}
