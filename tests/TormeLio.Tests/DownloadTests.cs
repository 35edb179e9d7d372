using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Xunit;

namespace TormeLio.Tests
{
    public class DownloadTests
    {
        public DownloadTests()
        {
            Program.Start();
        }

        static string Download(bool full, bool weatherLink = false)
        {
            using (SerialPort port = Station.Open())
            {
                DownloadForm form = new DownloadForm(port) { fullDownload = full, fullWeatherlinkExport = weatherLink };
                var texts = Ui.Answering(DialogResult.OK, () => form.ShowDialog());
                return Assert.Single(texts);
            }
        }

        static long Count(string table, int id)
        {
            return Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM " + table + " WHERE ReceiverRecID = " + id));
        }

        /// <summary>A fresh archive of 'records' half-hour records ending at the receiver's clock.</summary>
        static void FreshArchive(int records)
        {
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                sC.SetTime(DateTime.Now.AddDays(1));
                sC.ClearArchive();
                sC.SetTime(DateTime.Now.AddDays(1).AddMinutes(30 * records));
            }
        }

        [Fact]
        public void ADownloadStoresEachSlotsRowsAndThenOnlyNewerOnes()
        {
            Db.Fresh();
            Db.AddReceiver(12, "Downloader");
            FreshArchive(4);

            Assert.Equal("4 records downloaded, 36 rows stored.", Download(false));
            Assert.Equal(4, Count("ISSData", 12));
            Assert.Equal(4, Count("TempHumData", 12));
            Assert.Equal(4, Count("RawData", 12));
            Assert.Equal(4, Count("LeafSoilData", 12));
            Assert.Equal(4L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM InsideData WHERE ReceiverRecID = 12 AND ChannelIndex = 8")));
            Assert.Equal(16, Count("DiagnosticData", 12));
            byte[] first;
            using (SerialPort port = Station.Open())
                first = new StationComms(port).ReadArchive(new DateTime(1973, 1, 1), 1)[0];
            Assert.Equal(BitConverter.ToInt16(first, 20), Convert.ToInt16(Db.Scalar("SELECT TempOut FROM ISSData ORDER BY RecDateTime LIMIT 1")));
            Assert.Equal(BitConverter.ToInt16(first, 20 + 56 * 2 + 4), Convert.ToInt16(Db.Scalar("SELECT RawData3 FROM RawData ORDER BY RecDateTime LIMIT 1")));
            Assert.Equal(first[12], Convert.ToByte(Db.Scalar("SELECT HumIn FROM InsideData ORDER BY RecDateTime LIMIT 1")));

            using (SerialPort port = Station.Open())
                new StationComms(port).SetTime(DateTime.Now.AddDays(1).AddMinutes(30 * 6));
            Assert.StartsWith("2 records downloaded", Download(false));
            Assert.Equal(6, Count("ISSData", 12));

            Assert.StartsWith("6 records downloaded", Download(true));
            Assert.Equal(6, Count("ISSData", 12));
            Assert.Equal(24, Count("DiagnosticData", 12));
        }

        [Fact]
        public void AnUnknownReceiverIsRefusedAndAFullWeatherLinkExportWritesFilesOnly()
        {
            Db.Fresh();
            Db.AddReceiver(13, "Exporter");
            FreshArchive(3);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            WLExport profile = new WLExport();
            profile.SetCurrentReceiverID(13);
            Ui.Call(profile, "WLExport_Load", null, EventArgs.Empty);
            CheckedListBox transmitters = Ui.Get<CheckedListBox>(profile, "Transmitters");
            Assert.Equal("1: Backyard ISS", transmitters.Items[0]);
            transmitters.SetItemChecked(0, true);
            transmitters.SetItemChecked(1, true);
            Ui.Get<TextBox>(profile, "Folder").Text = folder;
            Ui.Click(profile, "Save_Click");

            Assert.Equal("3 records exported to the WeatherLink files.", Download(true, true));
            Assert.Equal(0, Count("ISSData", 13));
            string[] iss = File.ReadAllLines(Path.Combine(folder, "Exporter_TX1.txt"));
            Assert.Equal(4, iss.Length);
            Assert.StartsWith("Date\tTime\tTempOut\t", iss[0]);
            Assert.Equal(4, File.ReadAllLines(Path.Combine(folder, "Exporter_TX2.txt")).Length);
            Assert.False(File.Exists(Path.Combine(folder, "Exporter_TX3.txt")));

            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                byte[] setup = sC.ReadSetup();
                sC.WriteEnvoyID(setup, 99);
                sC.WriteSetup(setup);
            }
            Assert.Equal("This receiver is not in the database. Please add it first with Setup > Add New Receiver.", Download(false));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM ISSData")));
        }
    }
}
