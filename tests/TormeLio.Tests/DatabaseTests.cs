/*
 * Checks DBComms and the database connection dialog against a live database. The tests cover
 * switching the browser between databases, running statements and table loads, picking a
 * receiver's newest stored time, turning selected column settings into query columns, and the
 * result codes on failure. ConnectTo fills the connection dialog and returns the texts its connect
 * button raised. Tests that change the stored connection string put it back under index 3 in a
 * finally block, so later tests still reach the usual database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TormeLio.Utilities;
using Xunit;

namespace TormeLio.Tests
{
    public class DatabaseTests
    {
        public DatabaseTests()
        {
            Program.Start();
        }

        /// <summary>
        /// Selects index 2 of the database type box before naming the database. Every call here
        /// uses the same type.
        /// </summary>
        static List<string> ConnectTo(BrowseChannelDataForm main, string database)
        {
            List<string> texts = null;
            Ui.Menu(main, "ConnToDBToolStripMenuItem_Click", dialog =>
            {
                Ui.Get<ComboBox>(dialog, "DBTypeComboBox").SelectedIndex = 2;
                Ui.Get<TextBox>(dialog, "DBName").Text = database;
                Ui.Get<TextBox>(dialog, "Password").Text = "tormelio";
                texts = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "DBConnBtn_Click"));
            });
            return texts;
        }

        [Fact]
        public void ConnectToDatabaseSwitchesTheBrowserAndFindsAnExistingSchemaWithNothingToDo()
        {
            Db.Fresh();
            Db.AddReceiver(1, "Kept");
            BrowseChannelDataForm main = Ui.OpenBrowser();
            ListBox receivers = Ui.Get<ListBox>(main, "EnvoyListBox");
            // The event log beside the executable is deleted first, so its existence after the two
            // switches means something was logged.
            string log = Path.GetDirectoryName(Application.ExecutablePath) + "/EventLog.txt";
            File.Delete(log);
            try
            {
                // After connecting to the second database it must hold 13 tables, and the browser
                // must list no receivers.
                ConnectTo(main, "tormelio2");
                Assert.Equal(13L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = 'tormelio2'")));
                Assert.Empty(receivers.Items);

                // Switching back gives a single success message and reloads the kept receiver,
                // whose channel 8 row must exist exactly once.
                Assert.Equal(new[] { "Connected to database successfully." }, ConnectTo(main, "tormelio"));
                Assert.True(AppGlobals.DBSetupOK);
                Assert.Equal(new[] { "Kept" }, receivers.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Channels WHERE ReceiverRecID = 1 AND ChannelIndex = 8")));
                // The stored DB_VERSION is read: no SQL error in the event log.
                Assert.False(File.Exists(log), File.Exists(log) ? File.ReadAllText(log) : "");
            }
            finally
            {
                new AppConfig().UpdateUserConnStr(3, Db.ConnStr);
            }
        }

        [Fact]
        public void StatementsLoadsAndTheNewestTimeStampWorkOnStoredRows()
        {
            Db.Fresh();
            DBComms db = new DBComms();
            Assert.Equal(DBResult.DB_SUCCESS, db.ExecuteSQLStmt("INSERT INTO TempHumData (ReceiverRecID, ChannelIndex, RecDateTime, TempOut) VALUES (4, 1, '2026-05-01 10:00:00', 701)", false, false));
            Assert.Equal(DBResult.DB_SUCCESS, db.ExecuteSQLStmt("INSERT INTO InsideData (ReceiverRecID, ChannelIndex, RecDateTime, TempIn) VALUES (4, 8, '2026-05-02 11:30:00', 690)", false, false));
            // A newer row for receiver 5 must not count. Receiver 4's newest time is the later of
            // its two rows across TempHumData and InsideData.
            Db.Exec("INSERT INTO InsideData (ReceiverRecID, ChannelIndex, RecDateTime) VALUES (5, 8, '2027-01-01 00:00:00')");

            DateTime newest = DateTime.MinValue;
            Assert.Equal(DBResult.DB_SUCCESS, db.GetMostRecentTimeStamp(4, ref newest));
            Assert.Equal(new DateTime(2026, 5, 2, 11, 30, 0), newest);
            // A receiver with no rows gives DB_NULL rather than success.
            Assert.Equal(DBResult.DB_NULL, db.GetMostRecentTimeStamp(6, ref newest));

            DataSet ds = new DataSet();
            Assert.Equal(DBResult.DB_SUCCESS, db.LoadTable(ds, "TempHumData", "SELECT * FROM TempHumData WHERE ReceiverRecID = 4"));
            // TempOut comes back as a short, so the boxed value is compared with (short)701.
            Assert.Equal((short)701, ds.Tables["TempHumData"].Rows[0]["TempOut"]);

            // A call converted for SQL Server keeps the parentheses and words of its quoted values.
            Assert.Equal("EXEC UpdateReceiver 2, 'CALL box (north)' ", db.ConvertMySQLToMSStyle("CALL UpdateReceiver(2, 'CALL box (north)')"));
        }

        [Fact]
        public void SelectedColumnsBecomeTheQueryColumnsTheBrowserReads()
        {
            Db.Fresh();
            AppConfig config = new AppConfig();
            config.UpdateAppSetting("ISSSelectedCols", "TempOut,RainAmount,UV");
            config.UpdateAppSetting("DiagnosticSelectedCols", "SuperCapVol,ChannelBatteryVol");
            DBComms db = new DBComms();
            db.LoadSelectedColumns();

            // Aliases carry the transmitter number, index + 1: index 2 gives _TX3. RainAmount
            // becomes TotalRainClicks * RainCollectorInc. UV is dropped for CHTYPE_VP2ISS but kept
            // for CHTYPE_VP2ISSPLUS.
            Assert.Equal("TempOut AS TempOut_TX3, TotalRainClicks * RainCollectorInc AS RainAmount_TX3",
                db.FormatSelectedColumns(DBTable.TBL_ISSDATA, 2, AppGlobals.ChannelTypes.CHTYPE_VP2ISS));
            Assert.Contains("UV AS UV_TX1", db.FormatSelectedColumns(DBTable.TBL_ISSDATA, 0, AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS));
            // For diagnostics, index 0 with CHTYPE_VP2ISS gets only battery voltage, while index 1
            // with CHTYPE_VUEISS lists SuperCapVol first.
            Assert.Equal("ChannelBatteryVol AS ChannelBatteryVol_TX1",
                db.FormatSelectedColumns(DBTable.TBL_DIAGNOSTICDATA, 0, AppGlobals.ChannelTypes.CHTYPE_VP2ISS));
            Assert.StartsWith("SuperCapVol AS SuperCapVol_TX2", db.FormatSelectedColumns(DBTable.TBL_DIAGNOSTICDATA, 1, AppGlobals.ChannelTypes.CHTYPE_VUEISS));

            Db.Exec("INSERT INTO ISSData (ReceiverRecID, ChannelIndex, RecDateTime, TempOut, TotalRainClicks, RainCollectorInc) VALUES (1, 2, '2026-01-01', 500, 12, 0.01)");
            DataSet ds = new DataSet();
            db.LoadTable(ds, "ISSData_2", "SELECT ReceiverRecID, ChannelIndex, RecDateTime, " +
                db.FormatSelectedColumns(DBTable.TBL_ISSDATA, 2, AppGlobals.ChannelTypes.CHTYPE_VP2ISS) + " FROM ISSData");
            // 12 clicks times 0.01 gives 0.12 in RainAmount_TX3, compared to three decimal places.
            Assert.Equal(0.12, Convert.ToDouble(ds.Tables["ISSData_2"].Rows[0]["RainAmount_TX3"]), 3);

            string[] iss = null, tempHum = null, wind = null, rain = null, leafSoil = null, inside = null, diag = null, raw = null;
            string volCounts = null, rawVol = null;
            // Fills ten ref variables; only iss is checked, and it must match the setting in
            // order.
            db.GetSelectedColumns(ref iss, ref tempHum, ref wind, ref rain, ref leafSoil, ref inside, ref diag, ref raw, ref volCounts, ref rawVol);
            Assert.Equal(new[] { "TempOut", "RainAmount", "UV" }, iss);
            // The same variables are then overwritten with the default columns.
            db.GetDefaultColumns(ref iss, ref tempHum, ref wind, ref rain, ref leafSoil, ref inside, ref diag, ref raw, ref volCounts, ref rawVol);
            // The Default button of Select Data Fields checks these: each must be one of its fields.
            SelectColumnForm dialog = new SelectColumnForm();
            foreach (string column in iss.Concat(tempHum).Concat(wind).Concat(rain).Concat(leafSoil).Concat(inside).Concat(diag).Concat(raw))
                Assert.NotEmpty(dialog.Controls.Find(column, true));
        }

        [Fact]
        public void AWrongPasswordOrABadStatementFailsWithItsResult()
        {
            Db.Fresh();
            // A statement on a table that does not exist returns SQLCOMMAND_FAILED.
            Assert.Equal(DBResult.SQLCOMMAND_FAILED, new DBComms().ExecuteSQLStmt("DELETE FROM NoSuchTable", false, false));
            new AppConfig().UpdateUserConnStr(3, Db.ConnStr.Replace("Password=tormelio", "Password=wrong"));
            try
            {
                DataSet ds = new DataSet();
                // With a wrong password the load returns OPEN_CONN_FAILED, yet the named table is
                // present in the DataSet with no rows.
                Assert.Equal(DBResult.OPEN_CONN_FAILED, new DBComms().LoadTable(ds, "Receivers", "SELECT * FROM Receivers"));
                Assert.Equal(0, ds.Tables["Receivers"].Rows.Count);
            }
            finally
            {
                new AppConfig().UpdateUserConnStr(3, Db.ConnStr);
            }
        }
    }
}
