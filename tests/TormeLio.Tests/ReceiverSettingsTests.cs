/*
 * Drives the receiver settings menus of the main window and checks each change twice: in the
 * dialog, and by reading the receiver back over its serial port with StationComms. Where a rule
 * applies, an out-of-range input is tried first and must give exactly one refusal message before a
 * valid value is accepted. Most tests then write the changed setup byte, calibration or clock
 * back, since every test talks to the same receiver through Station.Open.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;
using Xunit;

namespace TormeLio.Tests
{
    public class ReceiverSettingsTests
    {
        /// <summary>
        /// Passed as the start date to each GetArchiveCount call here, so a result of 0 means the
        /// archive is empty.
        /// </summary>
        static readonly DateTime NeverFilled = new DateTime(1973, 1, 1);

        public ReceiverSettingsTests()
        {
            // xUnit builds a new instance per test, so Program.Start runs before each test.
            Program.Start();
        }

        static string TimeText(DateTime time)
        {
            // Builds the text the SetTimeForm box is filled with, using the current date and time
            // formats.
            return Units.GetDateStr(time, Units.dateFormat, false) + " " + Units.GetTimeStr(time, Units.timeFormat, true);
        }

        [Fact]
        public void DateAndTimeSetIsTheReceiversClockAndOneBeforeTheArchivedRecordsClearsThem()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser();
            // The archive spans now to one hour ahead. A clock set after its end keeps it; a clock
            // set before its end clears it.
            Station.FreshArchive(DateTime.Now, DateTime.Now.AddHours(1));
            DateTime later = DateTime.Now.AddHours(2);
            List<string> refused = null;
            bool cleared = false;
            Ui.Menu(main, "setDateTimeToolStripMenuItem_Click", dialog =>
            {
                if (dialog is SetTimeForm)
                {
                    // With PC time off, the typed text is used. "yesterday" is not a date text and
                    // must be refused with one message.
                    Ui.Get<CheckBox>(dialog, "UsePCTime").Checked = false;
                    Ui.Get<TextBox>(dialog, "NewTime").Text = "yesterday";
                    refused = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "Set_Click"));
                    // Two hours ahead is past every archived record, so no ClearArchiveForm may
                    // appear.
                    Ui.Get<TextBox>(dialog, "NewTime").Text = TimeText(later);
                    Ui.Click(dialog, "Set_Click");
                }
                else if (dialog is ClearArchiveForm)
                    cleared = true;
            });
            Assert.Single(refused);
            Assert.False(cleared);
            // The clock must land from 2 s before to 5 s after the requested time, allowing for
            // the seconds since it was set.
            using (SerialPort port = Station.Open())
                Assert.InRange((new StationComms(port).GetTime() - later).TotalSeconds, -2, 5);

            Ui.Menu(main, "setDateTimeToolStripMenuItem_Click", dialog =>
            {
                // This pass keeps the dialog's defaults and the clock ends near the PC time, as
                // checked below. That is before the archive's last record, so the clear form must
                // appear.
                if (dialog is SetTimeForm)
                    Ui.Click(dialog, "Set_Click");
                else if (dialog is ClearArchiveForm)
                {
                    cleared = Ui.Get<Label>(dialog, "Message").Text.Contains("has been cleared");
                    Ui.Click(dialog, "OK_Click");
                }
            });
            Assert.True(cleared);
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                Assert.InRange((sC.GetTime() - DateTime.Now).TotalSeconds, -5, 5);
                // After the clear, no records remain.
                Assert.Equal(0, sC.GetArchiveCount(NeverFilled));
            }
        }

        [Fact]
        public void ArchiveIntervalIsSetInTheReceiverAndTheDatabaseAndClearsTheArchive()
        {
            Db.Fresh();
            // Receiver 9 supplies the database row whose IntervalIndex the dialog updates.
            Db.AddReceiver(9, "Interval");
            BrowseChannelDataForm main = Ui.OpenBrowser();
            string shown = null;
            bool cleared = false;
            Ui.Menu(main, "setArchiveIntervalToolStripMenuItem_Click", dialog =>
            {
                if (dialog is SetArchiveIntervalForm)
                {
                    ComboBox interval = Ui.Get<ComboBox>(dialog, "Interval");
                    // The interval shown on opening is read before index 9 is picked.
                    shown = interval.Text;
                    interval.SelectedIndex = 9;
                    Ui.Click(dialog, "Set_Click");
                }
                else if (dialog is ClearArchiveForm)
                {
                    cleared = true;
                    Ui.Click(dialog, "OK_Click");
                }
            });
            Assert.Equal("30 min", shown);
            Assert.True(cleared);
            Assert.Equal(9, Convert.ToInt32(Db.Scalar("SELECT IntervalIndex FROM Receivers WHERE ReceiverRecID = 9")));
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                byte[] setup = sC.ReadSetup();
                // Byte 10 of the setup block holds the chosen index, the same value stored in the
                // database.
                Assert.Equal(9, setup[10]);
                // Byte 10 is set to 10 and written back, undoing the change.
                setup[10] = 10;
                sC.WriteSetup(setup);
            }
        }

        [Fact]
        public void ClearArchiveEmptiesTheReceiversArchiveOnlyWhenConfirmed()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser();
            // Two hours of records make the count positive before any clear.
            Station.FreshArchive(DateTime.Now, DateTime.Now.AddHours(2));
            Func<int> count = () =>
            {
                using (SerialPort port = Station.Open())
                    return new StationComms(port).GetArchiveCount(NeverFilled);
            };
            Assert.True(count() > 0);
            // Answering No shows only the confirmation and leaves the archive as it was.
            Assert.Equal(new[] { "Are you SURE you want to CLEAR the archive memory?" },
                Ui.Menu(main, "clearArchiveToolStripMenuItem_Click", null, DialogResult.No));
            Assert.True(count() > 0);

            string message = null;
            // Answering Yes opens ClearArchiveForm, whose message reports the clear.
            Ui.Menu(main, "clearArchiveToolStripMenuItem_Click", dialog =>
            {
                message = Ui.Get<Label>(dialog, "Message").Text;
                Ui.Click(dialog, "OK_Click");
            }, DialogResult.Yes);
            Assert.Contains("has been cleared", message);
            Assert.Equal(0, count());
            // Finally the receiver clock is set to the PC time.
            using (SerialPort port = Station.Open())
                new StationComms(port).SetTime(DateTime.Now);
        }

        [Fact]
        public void DownloadSpeedCodeIsStoredInTheReceiver()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser();
            Ui.Menu(main, "setDownloadSpeedToolStripMenuItem_Click", dialog =>
            {
                // Index 1 is stored as byte 18 of the setup block. Reopening shows it as 38400,
                // and index 0 is then set back.
                Ui.Get<ComboBox>(dialog, "Speed").SelectedIndex = 1;
                Ui.Click(dialog, "Set_Click");
            });
            using (SerialPort port = Station.Open())
                Assert.Equal(1, new StationComms(port).ReadSetup()[18]);
            string shown = null;
            Ui.Menu(main, "setDownloadSpeedToolStripMenuItem_Click", dialog =>
            {
                shown = Ui.Get<ComboBox>(dialog, "Speed").Text;
                Ui.Get<ComboBox>(dialog, "Speed").SelectedIndex = 0;
                Ui.Click(dialog, "Set_Click");
            });
            Assert.Equal("38400", shown);
        }

        [Fact]
        public void BarometerAndElevationAreSetAndAReadingOutOfRangeIsRefused()
        {
            Db.Fresh();
            Db.AddReceiver(10, "Barometric");
            BrowseChannelDataForm main = Ui.OpenBrowser();
            List<string> refused = null;
            Ui.Menu(main, "setBarometerToolStripMenuItem_Click", dialog =>
            {
                // 40.00 is refused with a message naming the text. 29.50 and elevation 120 are
                // then set together.
                Ui.Get<TextBox>(dialog, "Barometer").Text = "40.00";
                refused = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "Set_Click"));
                Ui.Get<TextBox>(dialog, "Barometer").Text = "29.50";
                Ui.Get<TextBox>(dialog, "Elevation").Text = "120";
                Ui.Click(dialog, "Set_Click");
            });
            Assert.StartsWith("Text input 40.00 out of range.", Assert.Single(refused));
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                // The 16-bit value at offset 7 of GetLoop2Buffer(0) holds the barometer in
                // thousandths: 29.50 gives 29500, allowed one either way.
                Assert.InRange(BitConverter.ToInt16(sC.GetLoop2Buffer(0), 7), 29499, 29501);
                // Elevation is a 16-bit value at offset 20 of the setup block and is also saved to
                // the Receivers row.
                Assert.Equal(120, BitConverter.ToInt16(sC.ReadSetup(), 20));
            }
            Assert.Equal(120, Convert.ToInt32(Db.Scalar("SELECT Elevation FROM Receivers WHERE ReceiverRecID = 10")));
        }

        [Fact]
        public void CupSizeIsSetForWindTransmittersOnly()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser();
            bool[] enabled = null;
            Ui.Menu(main, "windCupSizeToolStripMenuItem_Click", dialog =>
            {
                ComboBox[] sizes = Ui.Get<ComboBox[]>(dialog, "cupSize");
                // The first cup combo is enabled and the second is not; only the first is changed.
                enabled = new[] { sizes[0].Enabled, sizes[1].Enabled };
                sizes[0].SelectedIndex = 1;
                Ui.Click(dialog, "Set_Click");
            });
            Assert.Equal(new[] { true, false }, enabled);
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                byte[] setup = sC.ReadSetup();
                // Bit 0 of setup byte 15 records the choice. The whole byte is then zeroed and
                // written back.
                Assert.Equal(1, setup[15] & 0x01);
                setup[15] = 0;
                sC.WriteSetup(setup);
            }
        }

        [Fact]
        public void WindDirectionOffsetIsSetAndAnOffsetOutOfRangeIsRefused()
        {
            BrowseChannelDataForm main = Ui.OpenBrowser();
            List<string> refused = null;
            Ui.Menu(main, "windDirCalToolStripMenuItem_Click", dialog =>
            {
                TextBox[] offsets = Ui.Get<TextBox[]>(dialog, "offset");
                // 400 is out of range and must give exactly one refusal; 20 is then accepted.
                offsets[0].Text = "400";
                refused = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "Set_Click"));
                offsets[0].Text = "20";
                Ui.Click(dialog, "Set_Click");
            });
            Assert.Single(refused);
            string offset = null, direction = null;
            Ui.Menu(main, "windDirCalToolStripMenuItem_Click", dialog =>
            {
                offset = Ui.Get<TextBox[]>(dialog, "offset")[0].Text;
                // The direction label begins with a number that must be a bearing from 0 to 359.
                direction = Ui.Get<Label[]>(dialog, "direction")[0].Text;
                Ui.Click(dialog, "Cancel_Click");
            });
            Assert.Equal("20", offset);
            Assert.InRange(int.Parse(direction.Split(' ')[0]), 0, 359);
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                // The receiver returns the 20 set for the first transmitter. Eight zero offsets
                // then reset them all.
                Assert.Equal(20, sC.ReadWindDirCal()[0]);
                sC.WriteWindDirCal(new short[8]);
            }
        }
    }
}
