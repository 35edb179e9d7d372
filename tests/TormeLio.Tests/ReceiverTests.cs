/*
 * Tests the serial link to the receiver: choosing, testing and auto-detecting its port in the port
 * dialog, reading current conditions, writing rain and temperature calibration, and how
 * StationComms copes with an error reply, a stray byte and a silent line. Extra ports are made as
 * symbolic links under /dev, or as a socat pseudo-terminal pair for the silent line, and finally
 * blocks remove the links or kill socat. Values written to the receiver are read back through
 * StationComms and then reset.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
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
            // xUnit builds a new instance per test, so Program.Start runs before each one.
            Program.Start();
        }

        [Fact]
        public void ThePortChosenAndTestedInThePortDialogIsSavedAndNamedInTheTitle()
        {
            // With no port passed, the title ends in /COM?.
            BrowseChannelDataForm main = Ui.OpenBrowser(null);
            Assert.EndsWith("/COM?", main.Text);
            List<string> texts = null;
            Ui.Menu(main, "setupCommunicationPortToolStripMenuItem_Click", dialog =>
            {
                ComboBox ports = Ui.Get<ComboBox>(dialog, "ChoosePort");
                // Station.PortName is the receiver's port, picked by its position in the combo's
                // items.
                ports.SelectedIndex = ports.Items.IndexOf(Station.PortName);
                texts = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "Test_Click"));
                Ui.Click(dialog, "Ok_Click");
            });
            Assert.Equal(new[] { "Receiver device detected on /dev/ttyUSB9." }, texts);
            Assert.Equal(Station.PortName, new AppConfig().GetAppSetting("ComPortSelected"));
            // The title ends in a slash and then the port, so a /dev path shows two slashes.
            Assert.EndsWith(" //dev/ttyUSB9", main.Text);
        }

        static void Link(string link, string target)
        {
            // The old link is removed first because ln -s fails on an existing name. A null target
            // only removes it.
            File.Delete(link);
            // WaitForExit makes sure the link exists before the caller lists or opens ports.
            if (target != null)
                Process.Start("ln", "-s " + target + " " + link).WaitForExit();
        }

        [Fact]
        public void ThePortDialogFindsTheReceiverAfterTheFirstPortFailsAndSavesNoPortWhenNoneAnswers()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser(null);
            List<string> texts = null;
            // A port that cannot be opened, listed first as the newest, with no port at the start.
            Link("/dev/ttyUSB8", "/nonexistent");
            try
            {
                // The broken link must sort first in GetPortNames, so detection meets it before
                // the receiver's port.
                Assert.Equal("/dev/ttyUSB8", SerialPort.GetPortNames()[0]);
                // Clearing the private comPort field by reflection makes the dialog start with no
                // port in use.
                typeof(BrowseChannelDataForm).GetField("comPort", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, null);
                Ui.Menu(main, "setupCommunicationPortToolStripMenuItem_Click", dialog =>
                {
                    texts = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "AutoDetect_Click"));
                    Ui.Click(dialog, "Ok_Click");
                });
            }
            finally { Link("/dev/ttyUSB8", null); }
            // The last message must name the receiver's port even though the first port failed.
            Assert.Equal("Receiver device detected on /dev/ttyUSB9.", texts.Last());
            Assert.Equal(Station.PortName, new AppConfig().GetAppSetting("ComPortSelected"));

            // A second name for the receiver, which echoes nothing: the loopback test finds no plug.
            Link("/dev/ttyUSB7", Station.PortName);
            try
            {
                // ttyUSB7 points at the receiver, which sends no echo, so the loopback check
                // fails. The saved port and the title keep the receiver's port.
                Ui.Menu(main, "setupCommunicationPortToolStripMenuItem_Click", dialog =>
                {
                    texts = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "LoopBack_Click"));
                    Ui.Click(dialog, "Ok_Click");
                });
            }
            finally { Link("/dev/ttyUSB7", null); }
            Assert.StartsWith("The Loopback connector was not found", texts.Last());
            Assert.Equal(Station.PortName, new AppConfig().GetAppSetting("ComPortSelected"));
            Assert.EndsWith(" //dev/ttyUSB9", main.Text);
        }

        [Fact]
        public void CurrentReadingsShowsTheReceiversValuesAndNamesAndRefreshes()
        {
            Db.Fresh();
            Db.AddReceiver(7, "Hilltop");
            BrowseChannelDataForm main = Ui.OpenBrowser();
            string text = Ui.LiveText<CurrentReadings>(main, "currentReadingsToolStripMenuItem_Click");
            // The receiver name from the database heads the text. Transmitters are listed by
            // number and name, and TX 5 must be absent.
            Assert.Contains("Current Conditions for Hilltop", text);
            Assert.Contains("TX 1: Backyard ISS", text);
            Assert.Contains("TX 2: Greenhouse", text);
            Assert.DoesNotContain("TX 5:", text);
            short insideTemp;
            using (SerialPort port = Station.Open())
                insideTemp = new StationComms(port).ReadTemps()[0];
            double shown = double.Parse(Regex.Match(text, @"Inside Temperature:\s+(-?\d+\.\d)").Groups[1].Value);
            // ReadTemps gives tenths, and the shown value may differ by up to one degree between
            // the two reads: 705 allows 69.5 to 71.5.
            Assert.InRange(shown, (insideTemp - 10) / 10.0, (insideTemp + 10) / 10.0);
            Assert.Matches(@"Inside Humidity:\s+\d+", text);
        }

        [Fact]
        public void RainCollectorIncrementIsWrittenToTheReceiverAndTheChannels()
        {
            Db.Fresh();
            Db.AddReceiver(8, "Rainy");
            BrowseChannelDataForm main = Ui.OpenBrowser();
            bool[] enabled = null;
            Ui.Menu(main, "rainCalibrationToolStripMenuItem_Click", dialog =>
            {
                ComboBox[] combos = Ui.Get<ComboBox[]>(dialog, "rainCalComboBox");
                // Only the first rain combo is enabled. Choosing index 1 there must reach both the
                // receiver and channel 0's row.
                enabled = new[] { combos[0].Enabled, combos[1].Enabled };
                combos[0].SelectedIndex = 1;
                Ui.Click(dialog, "Set_Click");
            });
            Assert.Equal(new[] { true, false }, enabled);
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                Assert.Equal(1, sC.RainCollectorSize(0, sC.ReadSetup()));
            }
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT RainCollectorType FROM Channels WHERE ReceiverRecID = 8 AND ChannelIndex = 0")));
            // Index 1 stores an increment of 0.2 mm in inches, 0.2 / 25.4 ≈ 0.0079, compared to
            // four decimals.
            Assert.Equal(0.2 / 25.4, Convert.ToDouble(Db.Scalar("SELECT RainCollectorInc FROM Channels WHERE ReceiverRecID = 8 AND ChannelIndex = 0")), 4);
            int shown = -1;
            Ui.Menu(main, "rainCalibrationToolStripMenuItem_Click", dialog =>
            {
                ComboBox[] combos = Ui.Get<ComboBox[]>(dialog, "rainCalComboBox");
                // Reopening shows index 1 again, then index 0 is set back.
                shown = combos[0].SelectedIndex;
                combos[0].SelectedIndex = 0;
                Ui.Click(dialog, "Set_Click");
            });
            Assert.Equal(1, shown);

            // A rain channel that is not programmed and is left unchosen keeps its bits and its row.
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                byte[] setup = sC.ReadSetup();
                // Setting the low two bits of byte 13 makes RainCollectorSize report 0xff for
                // channel 0. A Set with nothing chosen must leave that alone.
                setup[13] |= 0x03;
                sC.WriteSetup(setup);
            }
            Assert.Equal(new[] { "Rain increment not 1 not programmed." },
                Ui.Menu(main, "rainCalibrationToolStripMenuItem_Click", dialog => Ui.Click(dialog, "Set_Click")));
            // Channel 0's row keeps the type 0 set just before.
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT RainCollectorType FROM Channels WHERE ReceiverRecID = 8 AND ChannelIndex = 0")));
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                byte[] setup = sC.ReadSetup();
                Assert.Equal(0xff, sC.RainCollectorSize(0, setup));
                // Clearing the same two bits restores the byte.
                setup[13] &= 0xFC;
                sC.WriteSetup(setup);
            }
        }

        [Fact]
        public void TemperatureOffsetsSetAreWhatTheReceiverReturns()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser();
            bool noTemperature = false;
            List<string> texts = null;
            Ui.Menu(main, "temperatureCalToolStripMenuItem_Click", dialog =>
            {
                TextBox[] adjusted = Ui.Get<TextBox[]>(dialog, "adjustedReading");
                TextBox[] raw = Ui.Get<TextBox[]>(dialog, "rawReading");
                // Transmitter 5's adjusted box is disabled, marking it as having no temperature.
                noTemperature = !adjusted[5].Enabled;
                // Setting adjusted to 1.5 below raw asks for −1.5°, stored as −15 in tenths.
                // Transmitter 0 gets its raw value back and so a zero offset.
                adjusted[2].Text = (double.Parse(raw[2].Text) - 1.5).ToString("F1");
                adjusted[0].Text = raw[0].Text;
                texts = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "Set_Click"));
            });
            Assert.True(noTemperature);
            // Valid offsets must raise no message at all.
            Assert.Empty(texts);
            using (SerialPort port = Station.Open())
            {
                sbyte[] cal = new StationComms(port).ReadTempCal();
                Assert.Equal(-15, cal[2]);
                Assert.Equal(0, cal[0]);
                // Nine zero readings and offsets reset the calibration.
                new StationComms(port).CalTemps(new short[9], new sbyte[9]);
            }
        }

        [Fact]
        public void ProtocolErrorsTimeoutsAndAStrayLoopbackByte()
        {
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                // Slot 9 is refused by the receiver and surfaces as an IOException carrying the
                // receiver's text.
                IOException error = Assert.Throws<IOException>(() => sC.GetLoop2Buffer(9));
                Assert.Equal("Receiver error: slot out of range", error.Message);
                // A stray "U" left on the line must not break GetModel, which still returns 18.
                // The port's 100 ms ReadTimeout must be the same afterwards.
                port.Write("U");
                port.ReadTimeout = 100;
                Assert.Equal(18, sC.GetModel());
                Assert.Equal(100, port.ReadTimeout);
            }

            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // socat makes two linked pseudo-terminals under a temporary folder. Nothing answers on
            // b, so a is a silent port.
            Process socat = Process.Start("socat", string.Format("pty,raw,echo=0,link={0}/a pty,raw,echo=0,link={0}/b", dir));
            try
            {
                // Waits up to 50 × 100 ms = 5 s for socat to create the link.
                for (int i = 0; i < 50 && !File.Exists(dir + "/a"); i++) Thread.Sleep(100);
                using (SerialPort silent = new SerialPort(dir + "/a", 19200, Parity.None, 8, StopBits.One))
                {
                    silent.ReadTimeout = 1000;
                    silent.Open();
                    // With a 1000 ms read timeout, GetModel on the silent line must throw
                    // TimeoutException rather than wait forever.
                    Assert.Throws<TimeoutException>(() => new StationComms(silent).GetModel());
                }
            }
            finally { socat.Kill(); }
        }
    }
}
