/*
 * Downloads the receiver's archive records into the database through the browser menu, exports
 * them to per-transmitter text files, and checks the results by message text, row counts per table
 * and file lines. Each test adds receiver records, builds an archive with Station.FreshArchive and
 * opens the browser. Moving the receiver's clock forward with SetTime between menu calls is
 * followed by a download that is expected to store only the records after the last stored one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using TormeLio.Utilities;
using Xunit;

namespace TormeLio.Tests
{
    public class DownloadTests
    {
        public DownloadTests()
        {
            Program.Start();
        }

        /// <summary>
        /// Returns the final message text, failing first if none was shown.
        /// </summary>
        static string Last(List<string> texts)
        {
            Assert.NotEmpty(texts);
            return texts[texts.Count - 1];
        }

        static long Count(string table, int id)
        {
            return Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM " + table + " WHERE ReceiverRecID = " + id));
        }

        /// <summary>A fresh archive of 'records' half-hour records ending at the receiver's clock.</summary>
        static void FreshArchive(int records)
        {
            // Both ends are one day ahead of now, and the span is 30 minutes per record: 4 records
            // span 120 minutes.
            Station.FreshArchive(DateTime.Now.AddDays(1), DateTime.Now.AddDays(1).AddMinutes(30 * records));
        }

        [Fact]
        public void ADownloadStoresEachSlotsRowsThenOnlyNewerOnesAndShowsTheReceiver()
        {
            Db.Fresh();
            Db.Exec("INSERT INTO Receivers (ReceiverRecID, ReceiverName) VALUES (11, 'Another')");
            Db.AddReceiver(12, "Downloader");
            FreshArchive(4);
            // The browser starts on receiver 11. A download must move the selection to Downloader.
            new AppConfig().UpdateAppSetting("BrowserReceiverID", "11");
            BrowseChannelDataForm main = Ui.OpenBrowser();
            ListBox receivers = Ui.Get<ListBox>(main, "EnvoyListBox");
            Assert.Equal("Another", receivers.SelectedItem);

            // 4 records give 36 rows: 4 each in the ISS, TempHum, Raw, LeafSoil and Inside tables
            // (20), plus 16 diagnostic rows, four per record.
            Assert.Equal(new[] { "4 records downloaded, 36 rows stored." }, Ui.Menu(main, "downloadToolStripMenuItem_Click"));
            Assert.Equal("Downloader", receivers.SelectedItem);
            Assert.NotEmpty(Ui.Get<DataGridView>(main, "ChannelDataGridView").Rows);
            Assert.Equal(4, Count("ISSData", 12));
            Assert.Equal(4, Count("TempHumData", 12));
            Assert.Equal(4, Count("RawData", 12));
            Assert.Equal(4, Count("LeafSoilData", 12));
            Assert.Equal(4L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM InsideData WHERE ReceiverRecID = 12 AND ChannelIndex = 8")));
            Assert.Equal(16, Count("DiagnosticData", 12));
            byte[] first;
            using (SerialPort port = Station.Open())
                first = new StationComms(port).ReadArchive(new DateTime(1973, 1, 1), 1)[0];
            // The first record's bytes are compared with the oldest stored rows: a 16-bit value at
            // offset 20 with TempOut, one at 20 + 56 * 2 + 4 = 136 with RawData3, and byte 12 with
            // HumIn.
            Assert.Equal(BitConverter.ToInt16(first, 20), Convert.ToInt16(Db.Scalar("SELECT TempOut FROM ISSData ORDER BY RecDateTime LIMIT 1")));
            Assert.Equal(BitConverter.ToInt16(first, 20 + 56 * 2 + 4), Convert.ToInt16(Db.Scalar("SELECT RawData3 FROM RawData ORDER BY RecDateTime LIMIT 1")));
            Assert.Equal(first[12], Convert.ToByte(Db.Scalar("SELECT HumIn FROM InsideData ORDER BY RecDateTime LIMIT 1")));

            // With the clock six half-hours past the start, the next download must store just two
            // records, making 6 ISS rows.
            using (SerialPort port = Station.Open())
                new StationComms(port).SetTime(DateTime.Now.AddDays(1).AddMinutes(30 * 6));
            Assert.StartsWith("2 records downloaded", Last(Ui.Menu(main, "downloadToolStripMenuItem_Click")));
            Assert.Equal(6, Count("ISSData", 12));

            // A forced full download reads all six records again but adds no ISS rows. Diagnostic
            // rows grow from 16 to 24, four per record.
            Assert.StartsWith("6 records downloaded", Last(Ui.Menu(main, "forceFullDownloadToolStripMenuItem_Click")));
            Assert.Equal(6, Count("ISSData", 12));
            Assert.Equal(24, Count("DiagnosticData", 12));
        }

        [Fact]
        public void AFullWeatherLinkExportWritesEachProfileFileAfreshAndADownloadAppendsOnlyNewRecords()
        {
            Db.Fresh();
            Db.AddReceiver(13, "Exporter");
            FreshArchive(3);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            BrowseChannelDataForm main = Ui.OpenBrowser();
            // Without a saved export profile the full export stops with a message.
            Assert.StartsWith("No WeatherLink export profile", Last(Ui.Menu(main, "FullWeatherLinkExportToolStripMenuItem_Click")));

            string listed = null;
            Ui.Menu(main, "weatherlinkExportToolStripMenuItem_Click", dialog =>
            {
                CheckedListBox transmitters = Ui.Get<CheckedListBox>(dialog, "Transmitters");
                listed = (string)transmitters.Items[0];
                // Only the first two transmitters are checked, so TX1 and TX2 files are written
                // and no TX3 file.
                transmitters.SetItemChecked(0, true);
                transmitters.SetItemChecked(1, true);
                Ui.Get<TextBox>(dialog, "Folder").Text = folder;
                Ui.Click(dialog, "Save_Click");
            });
            Assert.Equal("1: Backyard ISS", listed);

            string tx1 = Path.Combine(folder, "Exporter_TX1.txt");
            // Run twice: each full export rewrites the file, so it holds a header and three lines
            // both times, not six data lines.
            for (int i = 0; i < 2; i++)
            {
                List<string> texts = Ui.Menu(main, "FullWeatherLinkExportToolStripMenuItem_Click");
                Assert.StartsWith("Note, to save time, this option creates an export file", texts[0]);
                Assert.Equal("3 records exported to the WeatherLink files.", Last(texts));
                Assert.Equal(4, File.ReadAllLines(tx1).Length);
            }
            // The export only writes files; no ISS rows are stored for receiver 13.
            Assert.Equal(0, Count("ISSData", 13));
            Assert.StartsWith("Date\tTime\tTempOut\t", File.ReadAllLines(tx1)[0]);
            Assert.Equal(4, File.ReadAllLines(Path.Combine(folder, "Exporter_TX2.txt")).Length);
            Assert.False(File.Exists(Path.Combine(folder, "Exporter_TX3.txt")));

            using (SerialPort port = Station.Open())
                new StationComms(port).SetTime(DateTime.Now.AddDays(1).AddMinutes(30 * 5));
            // The database is still empty, so 5 records are downloaded, but the file gains only
            // the 2 records newer than its last line, giving a header and 5 lines.
            Assert.StartsWith("5 records downloaded", Last(Ui.Menu(main, "downloadToolStripMenuItem_Click")));
            string[] lines = File.ReadAllLines(tx1);
            Assert.Equal(6, lines.Length);
            string[] times = lines.Skip(1).Select(l => l.Substring(0, 16)).ToArray();
            // The times, the first 16 characters of each data line, must be sorted and without
            // repeats.
            Assert.Equal(times.OrderBy(t => t).Distinct(), times);

            // An unknown receiver ID makes the download refuse with a message, and the ISS count
            // stays at 5.
            Station.SetReceiverID(99);
            Assert.Equal("This receiver is not in the database. Please add it first with Setup > Add New Receiver.",
                Last(Ui.Menu(main, "downloadToolStripMenuItem_Click")));
            Assert.Equal(5, Count("ISSData", 13));
        }

        [Fact]
        public void TheAutomaticDownloadTimerStoresTheNewRecordsWithNoMessage()
        {
            Db.Fresh();
            Db.AddReceiver(14, "Timed");
            FreshArchive(2);
            BrowseChannelDataForm main = Ui.OpenBrowser();
            // The timer tick must raise no message box, clear AutoDLInProgress and store both
            // records.
            Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Call(main, "AutoDLTimer_Tick", null, EventArgs.Empty)));
            Assert.False(AppGlobals.AutoDLInProgress);
            Assert.Equal(2, Count("ISSData", 14));
        }
    }
}
