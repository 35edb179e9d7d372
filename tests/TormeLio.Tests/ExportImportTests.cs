/*
 * Exports the whole database, or a date range, to a zip through the export dialog and imports it
 * back through the import dialog. The tests check that a fresh database gets the same rows, that a
 * repeat import adds none, and that an import whose lookup rows were deleted adds a second
 * receiver. Snapshot turns the main tables into one string, so a single comparison covers
 * receivers, channels and three data tables. Export and Import each drive their dialog and assert
 * the one message it raises.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TormeLio.Utilities;
using Xunit;

namespace TormeLio.Tests
{
    public class ExportImportTests
    {
        public ExportImportTests()
        {
            Program.Start();
        }

        /// <summary>
        /// Each GROUP_CONCAT is ordered, so the string depends only on the stored values, not on
        /// insert order. CONCAT_WS joins the five parts with a bar.
        /// </summary>
        const string Snapshot = "SELECT CONCAT_WS('|', " +
            "(SELECT GROUP_CONCAT(ReceiverRecID, ReceiverName, Latitude ORDER BY ReceiverRecID) FROM Receivers), " +
            "(SELECT GROUP_CONCAT(ReceiverRecID, ChannelIndex, ChannelName, ChannelType ORDER BY ChannelIndex) FROM Channels), " +
            "(SELECT GROUP_CONCAT(ReceiverRecID, ChannelIndex, RecDateTime, TempOut, RainCollectorInc ORDER BY RecDateTime) FROM ISSData), " +
            "(SELECT GROUP_CONCAT(ReceiverRecID, RecDateTime, TempIn ORDER BY RecDateTime) FROM InsideData), " +
            "(SELECT GROUP_CONCAT(ReceiverRecID, ChannelIndex, RecDateTime, RadioAFC ORDER BY ChannelIndex, RecDateTime) FROM DiagnosticData))";

        static void Export(BrowseChannelDataForm main, string file, DateTime? from, DateTime? to)
        {
            List<string> texts = null;
            Ui.Menu(main, "exportToolStripMenuItem_Click", form =>
            {
                // A null from date means all dates. When from is given, to must be given too.
                Ui.Get<CheckBox>(form, "AllDates").Checked = from == null;
                if (from != null)
                {
                    Ui.Get<DateTimePicker>(form, "FromDate").Value = from.Value;
                    Ui.Get<DateTimePicker>(form, "ToDate").Value = to.Value;
                }
                Ui.Get<TextBox>(form, "FileName").Text = file;
                texts = Ui.Answering(DialogResult.OK, () => Ui.Click(form, "Export_Click"));
            });
            Assert.Equal(new[] { "Database Export finished successfully." }, texts);
        }

        static string Import(BrowseChannelDataForm main, string file)
        {
            List<string> texts = Ui.Menu(main, "importToolStripMenuItem_Click", dialog =>
            {
                if (dialog is ImportForm)
                    return;
                // Any dialog other than ImportForm is treated as the file chooser and given the
                // zip path.
                Ui.ChooseFile(dialog, file, "Open");
            });
            Assert.False(AppGlobals.DBImportInProgress);
            return Assert.Single(texts);
        }

        [Fact]
        public void AnExportImportedIntoAnEmptyDatabaseGivesTheSameRowsOnce()
        {
            Db.Fresh();
            // The name holds an apostrophe and a comma, and must come back unchanged after export
            // and import.
            Db.Exec("INSERT INTO Receivers (ReceiverRecID, ReceiverName, Latitude) VALUES (21, 'O''Brien, Hill', 45.5)");
            Db.Exec("INSERT INTO Channels (ReceiverRecID, ChannelIndex, ChannelName, ChannelType) VALUES (21, 0, 'ISS', 5), (21, 8, 'Inside', 16)");
            foreach (string day in new[] { "2026-01-01 10:30:00", "2026-02-01 11:00:00", "2026-03-01 12:00:00" })
            {
                Db.Exec("INSERT INTO ISSData (ReceiverRecID, ChannelIndex, RecDateTime, TempOut, RainCollectorInc) VALUES (21, 0, '" + day + "', 655, 0.01)");
                Db.Exec("INSERT INTO InsideData (ReceiverRecID, ChannelIndex, RecDateTime, TempIn) VALUES (21, 8, '" + day + "', 701)");
                Db.Exec("INSERT INTO DiagnosticData (ReceiverRecID, ChannelIndex, RecDateTime, RadioAFC) VALUES (21, 0, '" + day + "', -3)");
            }
            string before = (string)Db.Scalar(Snapshot);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            BrowseChannelDataForm main = Ui.OpenBrowser();

            // Exporting records the chosen folder under ExportDir.
            Export(main, Path.Combine(folder, "all.zip"), null, null);
            Assert.Equal(folder, new AppConfig().GetAppSetting("ExportDir"));
            Export(main, Path.Combine(folder, "range.zip"), new DateTime(2026, 1, 15), new DateTime(2026, 2, 15));
            ZipUtil.Extract(Path.Combine(folder, "range.zip"), Path.Combine(folder, "range"));
            // The extracted file is closed again.
            using (new FileStream(Path.Combine(folder, "range.zip"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            string[] iss = File.ReadAllLines(Path.Combine(folder, "range", "ISSData.txt"));
            Assert.Equal(3, iss.Length);
            // The range export's ISSData.txt must have three lines, the last being the only ISS
            // record within the range.
            Assert.Contains(",2026-02-01 11:00:00,", iss[2]);

            Db.Fresh();
            Assert.StartsWith("Database Import finished successfully.", Import(main, Path.Combine(folder, "all.zip")));
            // An archive zipped from no files is closed again too.
            ZipUtil.Zip(Path.Combine(folder, "none.zip"), new ArrayList());
            using (new FileStream(Path.Combine(folder, "none.zip"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            Assert.Equal(before, Db.Scalar(Snapshot));
            Assert.Equal(new[] { "O'Brien, Hill" }, Ui.Get<ListBox>(main, "EnvoyListBox").Items.Cast<object>().Select(i => i.ToString()));

            // Importing the same zip again adds no rows, reports 11 as already stored, and leaves
            // the snapshot unchanged.
            Assert.Equal("Database Import finished successfully. 0 rows imported, 11 already stored.", Import(main, Path.Combine(folder, "all.zip")));
            Assert.Equal(before, Db.Scalar(Snapshot));

            // With DataTransferLookup emptied, the same zip is imported as receiver 22, named with
            // " (2)" appended, with its own three ISS rows.
            Db.Exec("DELETE FROM DataTransferLookup");
            Import(main, Path.Combine(folder, "all.zip"));
            Assert.Equal("O'Brien, Hill (2)", Db.Scalar("SELECT ReceiverName FROM Receivers WHERE ReceiverRecID = 22"));
            Assert.Equal(3L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM ISSData WHERE ReceiverRecID = 22")));
        }
    }
}
