using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TormeLio.Utilities;
using Xunit;

namespace TormeLio.Tests
{
    public class ReceiverTests
    {
        public ReceiverTests()
        {
            Program.Start();
        }

        [Fact]
        public void ThePortDialogsTestFindsTheReceiver()
        {
            ComPortSetupForm form = new ComPortSetupForm();
            form.comPort = Station.Open();
            Ui.Call(form, "ComPort_Load", null, EventArgs.Empty);
            var texts = Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Test_Click"));
            form.comPort.Close();
            Assert.Equal(new[] { "Receiver device detected on /dev/ttyUSB9." }, texts);
            Assert.True(form.testWorked);
            Assert.Equal("/dev/ttyUSB9", new AppConfig().GetAppSetting("ComPortSelected"));
        }

        [Fact]
        public void CurrentReadingsShowsTheReceiversValuesAndNamesAndRefreshes()
        {
            Db.Fresh();
            Db.AddReceiver(7, "Hilltop");
            CurrentReadings form = new CurrentReadings(Station.Open());
            var texts = Ui.Answering(DialogResult.OK, () =>
            {
                Ui.Call(form, "CurrentReadings_Load", null, EventArgs.Empty);
                Ui.Call(form, "timer1_Tick", null, EventArgs.Empty);
                Ui.Call(form, "timer1_Tick", null, EventArgs.Empty);
            });
            Assert.Empty(texts);
            string text = Ui.Get<RichTextBox>(form, "textBox1").Text;
            form.Dispose();
            Assert.Contains("Current Conditions for Hilltop", text);
            Assert.Contains("TX 1: Backyard ISS", text);
            Assert.Contains("TX 2: Greenhouse", text);
            Assert.DoesNotContain("TX 5:", text);
            short insideTemp;
            using (SerialPort port = Station.Open())
                insideTemp = new StationComms(port).ReadTemps()[0];
            double shown = double.Parse(Regex.Match(text, @"Inside Temperature:\s+(-?\d+\.\d)").Groups[1].Value);
            Assert.InRange(shown, (insideTemp - 10) / 10.0, (insideTemp + 10) / 10.0);
            Assert.Matches(@"Inside Humidity:\s+\d+", text);
        }

        [Fact]
        public void RainCollectorIncrementIsWrittenToTheReceiverAndTheChannels()
        {
            Db.Fresh();
            Db.AddReceiver(8, "Rainy");
            SetRainCal form;
            using (SerialPort port = Station.Open())
            {
                form = new SetRainCal(port);
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "SetRainCal_Load", null, EventArgs.Empty));
                ComboBox[] combos = Ui.Get<ComboBox[]>(form, "rainCalComboBox");
                Assert.True(combos[0].Enabled);
                Assert.False(combos[1].Enabled);
                combos[0].SelectedIndex = 1;
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
                combos[0].SelectedIndex = 0;
                StationComms sC = new StationComms(port);
                Assert.Equal(1, sC.RainCollectorSize(0, sC.ReadSetup()));
            }
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT RainCollectorType FROM Channels WHERE ReceiverRecID = 8 AND ChannelIndex = 0")));
            Assert.Equal(0.2 / 25.4, Convert.ToDouble(Db.Scalar("SELECT RainCollectorInc FROM Channels WHERE ReceiverRecID = 8 AND ChannelIndex = 0")), 4);
            using (SerialPort port = Station.Open())
            {
                form = new SetRainCal(port);
                Ui.Call(form, "SetRainCal_Load", null, EventArgs.Empty);
                Assert.Equal(1, Ui.Get<ComboBox[]>(form, "rainCalComboBox")[0].SelectedIndex);
                Ui.Get<ComboBox[]>(form, "rainCalComboBox")[0].SelectedIndex = 0;
                Ui.Click(form, "Set_Click");
            }
        }

        [Fact]
        public void TemperatureOffsetsSetAreWhatTheReceiverReturns()
        {
            using (SerialPort port = Station.Open())
            {
                SetTempCal form = new SetTempCal(port);
                Ui.Call(form, "SetTempCal_Load", null, EventArgs.Empty);
                TextBox[] adjusted = Ui.Get<TextBox[]>(form, "adjustedReading");
                TextBox[] raw = Ui.Get<TextBox[]>(form, "rawReading");
                Assert.False(adjusted[5].Enabled);
                adjusted[2].Text = (double.Parse(raw[2].Text) - 1.5).ToString("F1");
                adjusted[0].Text = raw[0].Text;
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
                sbyte[] cal = new StationComms(port).ReadTempCal();
                Assert.Equal(-15, cal[2]);
                Assert.Equal(0, cal[0]);
                new StationComms(port).CalTemps(new short[9], new sbyte[9]);
            }
        }

        [Fact]
        public void ProtocolErrorsTimeoutsAndAStrayLoopbackByte()
        {
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                IOException error = Assert.Throws<IOException>(() => sC.GetLoop2Buffer(9));
                Assert.Equal("Receiver error: slot out of range", error.Message);
                port.Write("U");
                port.ReadTimeout = 100;
                Assert.Equal(18, sC.GetModel());
                Assert.Equal(100, port.ReadTimeout);
            }

            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process socat = Process.Start("socat", string.Format("pty,raw,echo=0,link={0}/a pty,raw,echo=0,link={0}/b", dir));
            try
            {
                for (int i = 0; i < 50 && !File.Exists(dir + "/a"); i++) Thread.Sleep(100);
                using (SerialPort silent = new SerialPort(dir + "/a", 19200, Parity.None, 8, StopBits.One))
                {
                    silent.ReadTimeout = 1000;
                    silent.Open();
                    Assert.Throws<TimeoutException>(() => new StationComms(silent).GetModel());
                }
            }
            finally { socat.Kill(); }
        }
    }
}
