using System;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;
using Xunit;

namespace TormeLio.Tests
{
    public class ReceiverSettingsTests
    {
        public ReceiverSettingsTests()
        {
            Program.Start();
        }

        static T Open<T>(SerialPort port, string load) where T : Form
        {
            T form = (T)Activator.CreateInstance(typeof(T), port);
            Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Call(form, load, null, EventArgs.Empty)));
            return form;
        }

        [Fact]
        public void DateAndTimeSetIsTheReceiversClockAndAnEarlierOneAsksForAClear()
        {
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                sC.SetTime(DateTime.Now);
                sC.ClearArchive();
                sC.SetTime(DateTime.Now.AddHours(1));
                Assert.True(sC.GetArchiveCount(DateTime.Now) > 0);
                SetTimeForm form = Open<SetTimeForm>(port, "SetTimeForm_Load");
                DateTime earlier = DateTime.Now.AddDays(-1);
                Ui.Get<CheckBox>(form, "UsePCTime").Checked = false;
                Ui.Get<TextBox>(form, "NewTime").Text = Units.GetDateStr(earlier, Units.dateFormat, false) + " " + Units.GetTimeStr(earlier, Units.timeFormat, true);
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
                Assert.True(form.clearArchive);
                Assert.InRange((new StationComms(port).GetTime() - earlier).TotalSeconds, -2, 5);

                form = Open<SetTimeForm>(port, "SetTimeForm_Load");
                DateTime later = DateTime.Now.AddHours(2);
                Ui.Get<CheckBox>(form, "UsePCTime").Checked = false;
                Ui.Get<TextBox>(form, "NewTime").Text = Units.GetDateStr(later, Units.dateFormat, false) + " " + Units.GetTimeStr(later, Units.timeFormat, true);
                Ui.Click(form, "Set_Click");
                Assert.False(form.clearArchive);

                form = Open<SetTimeForm>(port, "SetTimeForm_Load");
                Ui.Click(form, "Set_Click");
                Assert.InRange((sC.GetTime() - DateTime.Now).TotalSeconds, -5, 5);

                form = Open<SetTimeForm>(port, "SetTimeForm_Load");
                Ui.Get<CheckBox>(form, "UsePCTime").Checked = false;
                Ui.Get<TextBox>(form, "NewTime").Text = "yesterday";
                Assert.Single(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
            }
        }

        [Fact]
        public void ArchiveIntervalIsSetInTheReceiverAndTheDatabase()
        {
            Db.Fresh();
            Db.AddReceiver(9, "Interval");
            using (SerialPort port = Station.Open())
            {
                SetArchiveIntervalForm form = Open<SetArchiveIntervalForm>(port, "SetArchiveIntervalForm_Load");
                ComboBox interval = Ui.Get<ComboBox>(form, "Interval");
                Assert.Equal("30 min", interval.Text);
                interval.SelectedIndex = 9;
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
                Assert.True(form.clearArchive);
                Assert.Equal(9, new StationComms(port).ReadSetup()[10]);
                Assert.Equal(9, Convert.ToInt32(Db.Scalar("SELECT IntervalIndex FROM Receivers WHERE ReceiverRecID = 9")));

                form = Open<SetArchiveIntervalForm>(port, "SetArchiveIntervalForm_Load");
                Ui.Get<ComboBox>(form, "Interval").SelectedIndex = 10;
                Ui.Click(form, "Set_Click");
            }
        }

        [Fact]
        public void ClearArchiveEmptiesTheReceiversArchive()
        {
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                sC.SetTime(DateTime.Now.AddHours(2));
                Assert.True(sC.GetArchiveCount(new DateTime(1973, 1, 1)) > 0);
                ClearArchiveForm form = Open<ClearArchiveForm>(port, "ClearArchiveForm_Load");
                Assert.Contains("has been cleared", Ui.Get<Label>(form, "Message").Text);
                Assert.Equal(0, sC.GetArchiveCount(new DateTime(1973, 1, 1)));
                sC.SetTime(DateTime.Now);
            }
        }

        [Fact]
        public void DownloadSpeedCodeIsStoredInTheReceiver()
        {
            using (SerialPort port = Station.Open())
            {
                DownloadSpeed form = Open<DownloadSpeed>(port, "DownloadSpeed_Load");
                Ui.Get<ComboBox>(form, "Speed").SelectedIndex = 1;
                Ui.Click(form, "Set_Click");
                Assert.Equal(1, new StationComms(port).ReadSetup()[18]);
                form = Open<DownloadSpeed>(port, "DownloadSpeed_Load");
                Assert.Equal("38400", Ui.Get<ComboBox>(form, "Speed").Text);
                Ui.Get<ComboBox>(form, "Speed").SelectedIndex = 0;
                Ui.Click(form, "Set_Click");
            }
        }

        [Fact]
        public void BarometerAndElevationAreSetAndAReadingOutOfRangeIsRefused()
        {
            Db.Fresh();
            Db.AddReceiver(10, "Barometric");
            using (SerialPort port = Station.Open())
            {
                SetBar form = Open<SetBar>(port, "SetBar_Load");
                Ui.Get<TextBox>(form, "Barometer").Text = "40.00";
                var texts = Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click"));
                Assert.StartsWith("Text input 40.00 out of range.", Assert.Single(texts));

                Ui.Get<TextBox>(form, "Barometer").Text = "29.50";
                Ui.Get<TextBox>(form, "Elevation").Text = "120";
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
                StationComms sC = new StationComms(port);
                Assert.InRange(BitConverter.ToInt16(sC.GetLoop2Buffer(0), 7), 29499, 29501);
                Assert.Equal(120, BitConverter.ToInt16(sC.ReadSetup(), 20));
                Assert.Equal(120, Convert.ToInt32(Db.Scalar("SELECT Elevation FROM Receivers WHERE ReceiverRecID = 10")));
                form = Open<SetBar>(port, "SetBar_Load");
                Assert.Equal("120", Ui.Get<TextBox>(form, "Elevation").Text);
            }
        }

        [Fact]
        public void CupSizeIsSetForWindTransmittersOnly()
        {
            using (SerialPort port = Station.Open())
            {
                SetCupSize form = Open<SetCupSize>(port, "SetCupSize_Load");
                ComboBox[] sizes = Ui.Get<ComboBox[]>(form, "cupSize");
                Assert.True(sizes[0].Enabled);
                Assert.False(sizes[1].Enabled);
                sizes[0].SelectedIndex = 1;
                Ui.Click(form, "Set_Click");
                Assert.Equal(1, new StationComms(port).ReadSetup()[15] & 0x01);
                form = Open<SetCupSize>(port, "SetCupSize_Load");
                Assert.Equal("Small", Ui.Get<ComboBox[]>(form, "cupSize")[0].Text);
                Ui.Get<ComboBox[]>(form, "cupSize")[0].SelectedIndex = 0;
                Ui.Click(form, "Set_Click");
            }
        }

        [Fact]
        public void WindDirectionOffsetIsSetAndAnOffsetOutOfRangeIsRefused()
        {
            using (SerialPort port = Station.Open())
            {
                WindDirCal form = Open<WindDirCal>(port, "WindDirCal_Load");
                TextBox[] offsets = Ui.Get<TextBox[]>(form, "offset");
                offsets[0].Text = "400";
                Assert.Single(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Set_Click")));
                offsets[0].Text = "20";
                Ui.Click(form, "Set_Click");
                Assert.Equal(20, new StationComms(port).ReadWindDirCal()[0]);
                form = Open<WindDirCal>(port, "WindDirCal_Load");
                Assert.Equal("20", Ui.Get<TextBox[]>(form, "offset")[0].Text);
                Assert.EndsWith("°", Ui.Get<Label[]>(form, "direction")[0].Text);
                Ui.Get<TextBox[]>(form, "offset")[0].Text = "0";
                Ui.Click(form, "Set_Click");
            }
        }
    }
}
