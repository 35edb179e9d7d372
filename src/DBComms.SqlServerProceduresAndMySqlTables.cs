/*
 * Sets up database objects for two back ends. On SQL Server it drops and recreates a fixed set of
 * insert and update stored procedures. On MySQL it drops and recreates the tables for receivers,
 * channels and per-channel sensor records, and CreateMySqlDBObjects then adds the MySQL procedures
 * and updates the stored database version. Each create method opens the connection through
 * OpenConnection, runs its statements one at a time through a single reused command object, and
 * calls CloseConnection before returning, except when the open itself fails. Drops are tried one
 * by one and failures are only logged, while the creates share one try block, so the first failing
 * statement stops the rest and is reported as a failure DBResult.
 */
using System.Data.SqlClient;

namespace TormeLio
{
    /// <summary>
    /// Database communication class
    /// </summary>
    partial class DBComms
    {
        /// <summary>
        /// Creates the SQL server procedures.
        /// </summary>
        public DBResult CreateSqlServerProcedures()
        {
            // Opening first means a connection failure comes back as OpenConnection's own DBResult
            // code, and nothing is dropped or created.
            DBResult Ret = OpenConnection();
            if (Ret != DBResult.DB_SUCCESS)
            {
                // This early return does not call CloseConnection, unlike both later exits.
                return Ret;
            }

            // One command object is reused for every statement below, and only its CommandText
            // changes. After an exception the text still holds the statement that threw, which is
            // what the catch block logs.
            SqlCommand SqlCmd = new SqlCommand();
            // The command is bound to the sqlConn field opened above. The MySQL methods further
            // down use mysqlConn instead.
            SqlCmd.Connection = this.sqlConn;

            // Drop procedure if it exist
            for (int i = 0; i < StoredProcedures.Count; ++i)
            {
                // Each drop has its own try block. A procedure that does not exist yet, as on a
                // fresh database, only produces a log entry, and the loop goes on to the next name
                // instead of aborting the setup.
                try
                {                    
                    // The name comes from the StoredProcedures list via ToString and is joined
                    // straight into the statement. Plain DROP PROCEDURE raises an error in SQL
                    // Server when the procedure is absent, which is why each drop is caught. If
                    // the list is empty, the loop does nothing, and any procedure that already
                    // exists makes its CREATE below fail.
                    SqlCmd.CommandText = "DROP PROCEDURE " + StoredProcedures[i].ToString();
                    SqlCmd.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    // Only the exception message is logged. Ret keeps the value OpenConnection
                    // returned, so failed drops never change what the method returns.
                    this.eventLogger.LogEvent(ex.Message);
                }
            }


            // SQL Server requires CREATE PROCEDURE to be the only statement in its batch, so each
            // procedure gets its own ExecuteNonQuery. All of them share this one try block, so the
            // first that throws skips the rest, and procedures created before it stay in the
            // database.
            try
            {
                // Receiver
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertReceiver \n" +
                "@in_ReceiverRecID SMALLINT, \n" +
                "@in_ReceiverName VARCHAR(80), \n" +
                "@in_ReceiverLoc VARCHAR(80), \n" +
                "@in_Elevation SMALLINT, \n" +
                "@in_Latitude REAL, \n" +
                "@in_Longitude REAL, \n" +
                "@in_TimeZone TINYINT, \n" +
                "@in_DSNow TINYINT, \n" +
                "@in_IntervalIndex TINYINT, \n" +
                "@in_HWRev VARCHAR(10), \n" +
                "@in_FWRev VARCHAR(10), \n" +
                "@in_BWRev VARCHAR(10), \n" +
                "@in_ReceiverType TINYINT, \n" +
                "@in_Settings TINYINT \n" +
                "AS \n" +
                "INSERT INTO Receivers(ReceiverRecID, ReceiverName, ReceiverLoc, \n" +
                "Elevation, Latitude, Longitude, TimeZone, DSNow, \n" +
                "IntervalIndex,HWRev, FWRev, BWRev, ReceiverType, Settings)  \n" +
                "VALUES (@in_ReceiverRecID, @in_ReceiverName, @in_ReceiverLoc, \n" +
                "@in_Elevation, @in_Latitude, @in_Longitude, @in_TimeZone, @in_DSNow, \n" +
                "@in_IntervalIndex, @in_HWRev, @in_FWRev, @in_BWRev, @in_ReceiverType, @in_Settings); \n";
                // InsertReceiver adds one Receivers row with all fourteen columns taken from the
                // parameters. The VARCHAR(80) and VARCHAR(10) sizes match the Receivers columns in
                // the MySQL schema below.
                SqlCmd.ExecuteNonQuery();

                SqlCmd.CommandText = "CREATE PROCEDURE dbo.UpdateReceiver \n" +
                "@in_ReceiverRecID SMALLINT, \n" +
                "@in_ReceiverName VARCHAR(80), \n" +
                "@in_ReceiverLoc VARCHAR(80), \n" +
                "@in_Elevation SMALLINT, \n" +
                "@in_Latitude REAL, \n" +
                "@in_Longitude REAL, \n" +
                "@in_TimeZone TINYINT, \n" +
                "@in_DSNow TINYINT, \n" +
                "@in_IntervalIndex TINYINT, \n" +
                "@in_HWRev VARCHAR(10), \n" +
                "@in_FWRev VARCHAR(10), \n" +
                "@in_BWRev VARCHAR(10), \n" +
                "@in_ReceiverType TINYINT, \n" +
                "@in_Settings TINYINT \n" +
                "AS \n" +
                "UPDATE Receivers \n" +
                "SET ReceiverRecID = @in_ReceiverRecID, ReceiverName = @in_ReceiverName, ReceiverLoc = @in_ReceiverLoc, \n" +
                "Elevation = @in_Elevation, Latitude = @in_Latitude, Longitude = @in_Longitude,  \n" +
                "TimeZone = @in_TimeZone, DSNow = @in_DSNow, IntervalIndex = @in_IntervalIndex, HWRev = @in_HWRev, FWRev = @in_FWRev, BWRev = @in_BWRev,  \n" +
                "ReceiverType = @in_ReceiverType, Settings = @in_Settings \n" +
                "WHERE ReceiverRecID = @in_ReceiverRecID; \n";
                // UpdateReceiver finds the row by ReceiverRecID and overwrites every column,
                // setting the ID to the value it already has. If no row has that ID, the UPDATE
                // affects zero rows without raising an error, so this procedure never adds a
                // receiver.
                SqlCmd.ExecuteNonQuery();

                // Channel
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertChannel \n" +
                "@in_ReceiverRecID INT, \n" +
                "@in_ChannelIndex TINYINT, \n" +
                "@in_ChannelName VARCHAR(80), \n" +
                "@in_ChannelType TINYINT, \n" +
                "@in_Repeater TINYINT, \n" +
                "@in_RainCollectorType TINYINT, \n" +
                "@in_RainCollectorInc REAL, \n" +
                "@in_Settings TINYINT \n" +
                "AS \n" +
                "INSERT INTO Channels(ReceiverRecID, ChannelIndex, ChannelName, ChannelType, Repeater, \n" +
                "RainCollectorType, RainCollectorInc, Settings) \n" +
                "VALUES (@in_ReceiverRecID, @in_ChannelIndex, @in_ChannelName, @in_ChannelType, @in_Repeater, \n" +
                "@in_RainCollectorType, @in_RainCollectorInc, @in_Settings); \n";
                // InsertChannel writes one Channels row. The MySQL Channels table below is keyed
                // on ReceiverRecID plus ChannelIndex.
                SqlCmd.ExecuteNonQuery();

                // ISS
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertISSRec \n" +
                "@in_ReceiverRecID INT, \n" +
                "@in_ChannelIndex TINYINT, \n" +
                "@in_RecDateTime DATETIME, \n" +
                "@in_TempOut SMALLINT, \n" +
                "@in_HiTempOut SMALLINT, \n" +
                "@in_LowTempOut SMALLINT, \n" +
                "@in_HumOut TINYINT, \n" +
                "@in_WindSpeed SMALLINT, \n" +
                "@in_ScalerAvgWindDir SMALLINT, \n" +
                "@in_HiWindSpeed SMALLINT, \n" +
                "@in_HiWindDir TINYINT, \n" +
                "@in_DominantDir TINYINT, \n" +
                "@in_DewPoint SMALLINT, \n" +
                "@in_LowWindChill SMALLINT, \n" +
                "@in_HeatIndex SMALLINT, \n" +
                "@in_THSWIndex SMALLINT, \n" +
                "@in_RainCollectorType TINYINT, \n" +
                "@in_RainCollectorInc REAL, \n" +
                "@in_TotalRainClicks SMALLINT, \n" +
                "@in_HiRainRate SMALLINT, \n" +
                "@in_ET SMALLINT, \n" +
                "@in_UV TINYINT, \n" +
                "@in_HiUV TINYINT, \n" +
                "@in_SolarRad SMALLINT, \n" +
                "@in_HiSolarRad SMALLINT, \n" +
                "@in_IntervalIndex TINYINT \n" +
                "AS \n" +
                "INSERT INTO ISSData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                "TempOut, HiTempOut, LowTempOut, HumOut, \n" +
                "WindSpeed, ScalerAvgWindDir, HiWindSpeed, HiWindDir, DominantDir, \n" +
                "DewPoint, LowWindChill, HeatIndex, THSWIndex, \n" +
                "RainCollectorType, RainCollectorInc, TotalRainClicks, HiRainRate, \n" +
                "ET, UV, HiUV, SolarRad, HiSolarRad, IntervalIndex) \n" +
                "VALUES (@in_ReceiverRecID , @in_ChannelIndex, @in_RecDateTime, \n" +
                "@in_TempOut, @in_HiTempOut, @in_LowTempOut, @in_HumOut, \n" +
                "@in_WindSpeed, @in_ScalerAvgWindDir, @in_HiWindSpeed, @in_HiWindDir, @in_DominantDir, \n" +
                "@in_DewPoint, @in_LowWindChill, @in_HeatIndex, @in_THSWIndex, \n" +
                "@in_RainCollectorType, @in_RainCollectorInc, @in_TotalRainClicks, @in_HiRainRate, \n" +
                "@in_ET, @in_UV, @in_HiUV, @in_SolarRad, @in_HiSolarRad, @in_IntervalIndex); \n";
                // InsertISSRec carries the widest record: temperature, humidity, wind, rain, ET,
                // UV and solar values for one ReceiverRecID, ChannelIndex and RecDateTime. Each
                // value goes into its column exactly as passed, with no conversion in the
                // procedure.
                SqlCmd.ExecuteNonQuery();

                // TempHum
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertTempHumRec \n" +
                "@in_ReceiverRecID INT, \n" +
                "@in_ChannelIndex TINYINT, \n" +
                "@in_RecDateTime DATETIME, \n" +
                "@in_TempOut SMALLINT, \n" +
                "@in_HiTempOut SMALLINT, \n" +
                "@in_LowTempOut SMALLINT, \n" +
                "@in_HumOut TINYINT, \n" +
                "@in_DewPoint SMALLINT, \n" +
                "@in_HeatIndex SMALLINT, \n" +
                "@in_IntervalIndex TINYINT \n" +
                "AS \n" +
                "INSERT INTO TempHumData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                "TempOut, HiTempOut, LowTempOut, \n" +
                "HumOut, DewPoint, HeatIndex, IntervalIndex) \n" +
                "VALUES (@in_ReceiverRecID , @in_ChannelIndex, @in_RecDateTime, \n" +
                "@in_TempOut, @in_HiTempOut, @in_LowTempOut, \n" +
                "@in_HumOut, @in_DewPoint, @in_HeatIndex, @in_IntervalIndex); \n";
                // InsertTempHumRec stores the temperature, humidity, dew point and heat index
                // fields that ISSData also has, plus the three key columns and IntervalIndex.
                SqlCmd.ExecuteNonQuery();

                // Wind
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertWindRec \n" +
                "@in_ReceiverRecID INT, \n" +
                "@in_ChannelIndex TINYINT, \n" +
                "@in_RecDateTime DATETIME, \n" +
                "@in_WindSpeed SMALLINT, \n" +
                "@in_ScalerAvgWindDir SMALLINT, \n" +
                "@in_HiWindSpeed SMALLINT, \n" +
                "@in_HiWindDir TINYINT, \n" +
                "@in_DominantDir TINYINT, \n" +
                "@in_LowWindChill SMALLINT, \n" +
                "@in_IntervalIndex TINYINT \n" +
                "AS \n" +
                "INSERT INTO WindData(ReceiverRecID, ChannelIndex, RecDateTime, WindSpeed, ScalerAvgWindDir, \n" +
                "HiWindSpeed, HiWindDir, DominantDir, IntervalIndex) \n" +
                "VALUES (@in_ReceiverRecID , @in_ChannelIndex, @in_RecDateTime, @in_WindSpeed, @in_ScalerAvgWindDir, \n" +
                "@in_HiWindSpeed, @in_HiWindDir, @in_DominantDir, @in_IntervalIndex); \n";
                // InsertWindRec inserts the five wind speed and direction columns together with
                // the three key columns and IntervalIndex.
                SqlCmd.ExecuteNonQuery();

                // Rain
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertRainRec \n" +
                "@in_ReceiverRecID INT, \n" +
                "@in_ChannelIndex TINYINT, \n" +
                "@in_RecDateTime DATETIME, \n" +
                "@in_RainCollectorType TINYINT, \n" +
                "@in_RainCollectorInc REAL, \n" +
                "@in_TotalRainClicks SMALLINT, \n" +
                "@in_HiRainRate SMALLINT, \n" +
                "@in_IntervalIndex TINYINT \n" +
                "AS \n" +
                "INSERT INTO RainData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                "RainCollectorType, RainCollectorInc, TotalRainClicks, HiRainRate, IntervalIndex) \n" +
                "VALUES (@in_ReceiverRecID , @in_ChannelIndex, @in_RecDateTime, \n" +
                "@in_RainCollectorType, @in_RainCollectorInc, @in_TotalRainClicks, @in_HiRainRate, @in_IntervalIndex); \n";
                // InsertRainRec writes the collector type and increment on every row next to
                // TotalRainClicks and HiRainRate, so each row holds its own copy of those
                // settings.
                SqlCmd.ExecuteNonQuery();

                // LeafSoil
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertLeafSoilRec \n" +
                "@in_ReceiverRecID INT, \n" +
                "@in_ChannelIndex TINYINT, \n" +
                "@in_RecDateTime DATETIME, \n" +
                "@in_LeafWetness1 TINYINT, \n" +
                "@in_LeafWetness2 TINYINT, \n" +
                "@in_SoilMoist1 TINYINT, \n" +
                "@in_SoilMoist2 TINYINT, \n" +
                "@in_SoilMoist3 TINYINT, \n" +
                "@in_SoilMoist4 TINYINT, \n" +
                "@in_LeafSoilTemp1 SMALLINT, \n" +
                "@in_LeafSoilTemp2 SMALLINT, \n" +
                "@in_LeafSoilTemp3 SMALLINT, \n" +
                "@in_LeafSoilTemp4 SMALLINT, \n" +
                "@in_IntervalIndex TINYINT \n" +
                "AS \n" +
                "INSERT INTO LeafSoilData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                "LeafWetness1, LeafWetness2, SoilMoist1, SoilMoist2, SoilMoist3, SoilMoist4, \n" +
                "LeafSoilTemp1, LeafSoilTemp2, LeafSoilTemp3, LeafSoilTemp4, IntervalIndex) \n" +
                "VALUES (@in_ReceiverRecID , @in_ChannelIndex, @in_RecDateTime, \n" +
                "@in_LeafWetness1, @in_LeafWetness2, @in_SoilMoist1, @in_SoilMoist2, @in_SoilMoist3, @in_SoilMoist4, \n" +
                "@in_LeafSoilTemp1, @in_LeafSoilTemp2, @in_LeafSoilTemp3, @in_LeafSoilTemp4, @in_IntervalIndex); \n";
                // InsertLeafSoilRec takes two leaf wetness values, four soil moisture values and
                // four temperature values as separate numbered columns.
                SqlCmd.ExecuteNonQuery();

                // Inside
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertInsideRec \n" +
                "@in_ReceiverRecID INT, \n" +
                "@in_ChannelIndex TINYINT, \n" +
                "@in_RecDateTime DATETIME, \n" +
                "@in_Barometer SMALLINT, \n" +
                "@in_TempIn SMALLINT, \n" +
                "@in_HumIn TINYINT, \n" +
                "@in_DewPointIn SMALLINT, \n" +
                "@in_HeatIndexIn SMALLINT, \n" +
                "@in_ConsoleBatteryVol SMALLINT, \n" +
                "@in_GlobalStatus TINYINT, \n" +
                "@in_IntervalIndex TINYINT \n" +
                "AS \n" +
                "INSERT INTO InsideData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                "Barometer, TempIn, HumIn, DewPointIn, \n" +
                "HeatIndexIn, ConsoleBatteryVol, GlobalStatus, IntervalIndex) \n" +
                "VALUES (@in_ReceiverRecID , @in_ChannelIndex, @in_RecDateTime, \n" +
                "@in_Barometer, @in_TempIn, @in_HumIn, @in_DewPointIn, \n" +
                "@in_HeatIndexIn, @in_ConsoleBatteryVol, @in_GlobalStatus, @in_IntervalIndex); \n";
                // InsertInsideRec records barometer, inside temperature, humidity, dew point, heat
                // index, console battery voltage and global status for one key triple.
                SqlCmd.ExecuteNonQuery();

                // Diagnostic
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertDiagnosticRec \n" +
                "@in_ReceiverRecID INT, \n" +
                "@in_ChannelIndex TINYINT, \n" +
                "@in_RecDateTime DATETIME, \n" +
                "@in_PacketsReceived SMALLINT, \n" +
                "@in_SuperCapVol SMALLINT, \n" +
                "@in_SolarPanelVol SMALLINT, \n" +
                "@in_ChannelBatteryVol SMALLINT, \n" +
                "@in_ReedClosed SMALLINT, \n" +
                "@in_ReedOpen SMALLINT, \n" +
                "@in_RadioRSSI TINYINT, \n" +
                "@in_RadioAFC SMALLINT, \n" +
                "@in_RadioResynchs TINYINT, \n" +
                "@in_TXStatus TINYINT, \n" +
                "@in_IntervalIndex TINYINT \n" +
                "AS \n" +
                "INSERT INTO DiagnosticData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                "PacketsReceived, SuperCapVol, SolarPanelVol, ChannelBatteryVol, \n" +
                "ReedClosed, ReedOpen, RadioRSSI, RadioAFC, RadioResynchs, TXStatus, IntervalIndex) \n" +
                "VALUES (@in_ReceiverRecID , @in_ChannelIndex, @in_RecDateTime, \n" +
                "@in_PacketsReceived, @in_SuperCapVol, @in_SolarPanelVol, @in_ChannelBatteryVol, \n" +
                "@in_ReedClosed, @in_ReedOpen, @in_RadioRSSI, @in_RadioAFC, @in_RadioResynchs, @in_TXStatus, @in_IntervalIndex); \n";
                // InsertDiagnosticRec stores the packet count, the three voltages, the reed counts
                // and the radio values for one key triple.
                SqlCmd.ExecuteNonQuery();

                // Raw
                SqlCmd.CommandText = "CREATE PROCEDURE dbo.InsertRawRec \n" +
                "@in_ReceiverRecID INT, \n" +
                "@in_ChannelIndex TINYINT, \n" +
                "@in_RecDateTime DATETIME, \n" +
                "@in_RawData1 SMALLINT, \n" +
                "@in_RawData2 SMALLINT, \n" +
                "@in_RawData3 SMALLINT, \n" +
                "@in_RawData4 SMALLINT, \n" +
                "@in_RawData5 SMALLINT, \n" +
                "@in_RawData6 SMALLINT, \n" +
                "@in_RawData7 SMALLINT, \n" +
                "@in_RawData8 SMALLINT, \n" +
                "@in_RawData9 SMALLINT, \n" +
                "@in_RawData10 SMALLINT, \n" +
                "@in_IntervalIndex TINYINT \n" +
                "AS \n" +
                "INSERT INTO RawData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                "RawData1, RawData2, RawData3, RawData4, RawData5, \n" +
                "RawData6, RawData7, RawData8, RawData9, RawData10, IntervalIndex) \n" +
                "VALUES (@in_ReceiverRecID , @in_ChannelIndex, @in_RecDateTime, \n" +
                "@in_RawData1, @in_RawData2, @in_RawData3, @in_RawData4, @in_RawData5, \n" +
                "@in_RawData6, @in_RawData7, @in_RawData8, @in_RawData9, @in_RawData10, @in_IntervalIndex); \n";
                // InsertRawRec passes ten raw values through unchanged. The MySQL schema below
                // also has a RawDataMapping table with label, unit and range columns per
                // RawDataIndex.
                SqlCmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                // The message of the failing statement is logged first, then its full text read
                // back from the reused command.
                eventLogger.LogEvent(ex.Message);
                eventLogger.LogEvent("Command = " + SqlCmd.CommandText);
                // Every creation failure is reported as CREATEPROC_FAILED, whatever the underlying
                // SQL error was. The detail exists only in the log.
                Ret = DBResult.CREATEPROC_FAILED;
                // The connection is closed on this path as well as at the normal end, so it does
                // not stay open after a failed create.
                CloseConnection();
                return Ret;
            }
            CloseConnection();
            // On success Ret still holds the DB_SUCCESS from OpenConnection, because neither the
            // drop loop nor the create block assigns it.
            return Ret;
        }

        /// <summary>
        /// Creates the My SQL tables and procedures and updates the database version.
        /// </summary>
        public DBResult CreateMySqlDBObjects()
        {
            // The initial value is overwritten straight away. Each later step runs only when every
            // step before it succeeded.
            DBResult Ret = DBResult.DB_SUCCESS;

            // Tables are created first. Any non-success result here, such as CREATETABLE_FAILED or
            // a connection error, skips both later steps.
            Ret = CreateMySqlTables();
            if (Ret == DBResult.DB_SUCCESS)
            {
                // CreateMySqlProcedures runs only after all tables were created, and its result
                // replaces Ret.
                Ret = CreateMySqlProcedures();
            }
            if (Ret == DBResult.DB_SUCCESS)
            {
                // The version is updated only when both tables and procedures succeeded, so a
                // partial setup never reaches this call.
                Ret = UpdateDBVersion(true);
            }

            // Returns DB_SUCCESS only when all three steps succeeded. Otherwise it returns the
            // code from the first step that failed.
            return Ret;
        }

        /// <summary>
        /// Creates the SQL tables.
        /// </summary>
        public DBResult CreateMySqlTables()
        {
            // As on the SQL Server side, a failed open returns that code at once, and no table is
            // touched.
            DBResult Ret = OpenConnection();
            if (Ret != DBResult.DB_SUCCESS)
            {
                return Ret;
            }

            // A single MySqlCommand on the mysqlConn field is reused for every drop and create, so
            // the catch block can log the text of the statement that failed.
            MySql.Data.MySqlClient.MySqlCommand MySqlCmd = new MySql.Data.MySqlClient.MySqlCommand();
            MySqlCmd.Connection = this.mysqlConn;

            // Drop table if it exist
            for (int i = 1; i < Tables.Count; ++i)
            {
                // The loop starts at index 1, so the entry at index 0 of Tables is not dropped
                // here. Each remaining entry is dropped in its own try block, so one failure is
                // logged and the rest still run.
                try
                {
                    // IF EXISTS makes MySQL skip a missing table without error, so on an empty
                    // database this loop passes quietly. For tables that do exist, all their rows
                    // are discarded.
                    MySqlCmd.CommandText = "DROP TABLE IF EXISTS " + Tables[i].ToString();
                    MySqlCmd.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    // Drop failures are only logged and leave Ret unchanged. A table that stays in
                    // place still makes its CREATE TABLE below throw, because those statements
                    // have no IF NOT EXISTS.
                    this.eventLogger.LogEvent(ex.Message);
                }
            }

            // The tables are created in a fixed order inside one try block. The first failing
            // statement stops the rest and leaves the tables created so far in place.
            try
            {
                // Receivers is keyed by ReceiverRecID alone, so each receiver ID can appear once.
                // Every other column is NOT NULL with a default, so an insert needs only the ID.
                // IntervalIndex defaults to 10 here and in each data table below.
                MySqlCmd.CommandText = "CREATE TABLE Receivers( \n" +
                "ReceiverRecID INT PRIMARY KEY, \n" +
                "ReceiverName VARCHAR(80) NOT NULL DEFAULT '', \n" +
                "ReceiverLoc VARCHAR(80) NOT NULL DEFAULT '', \n" +
                "Elevation SMALLINT NOT NULL DEFAULT 0, \n" +
                "Latitude FLOAT NOT NULL DEFAULT 0, \n" +
                "Longitude FLOAT NOT NULL DEFAULT 0, \n" +
                "TimeZone TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "DSNow TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "IntervalIndex TINYINT UNSIGNED NOT NULL DEFAULT 10, \n" +
                "HWRev VARCHAR(10) NOT NULL DEFAULT '', \n" +
                "FWRev VARCHAR(10) NOT NULL DEFAULT '', \n" +
                "BWRev VARCHAR(10) NOT NULL DEFAULT '', \n" +
                "ReceiverType TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "Settings TINYINT UNSIGNED NOT NULL DEFAULT 0); \n";
                MySqlCmd.ExecuteNonQuery();

                // Channels is keyed by ReceiverRecID plus ChannelIndex. ChannelIndex is TINYINT
                // UNSIGNED, so one receiver can hold at most 256 channel rows (indexes 0 to 255).
                // RainCollectorInc defaults to 0.01.
                MySqlCmd.CommandText = "CREATE TABLE Channels( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "ChannelName VARCHAR(80) NOT NULL DEFAULT '', \n" +
                "ChannelType TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "Repeater TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RainCollectorType TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RainCollectorInc FLOAT NOT NULL DEFAULT 0.01, \n" +
                "Settings TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex)); \n";
                MySqlCmd.ExecuteNonQuery();

                // Each sensor data table uses ReceiverRecID, ChannelIndex and RecDateTime as a
                // composite primary key. A second record for the same receiver, channel and time
                // is therefore rejected as a duplicate key. The numeric defaults are type bounds:
                // 32767 is the SMALLINT maximum, -32768 its minimum and 255 the TINYINT UNSIGNED
                // maximum. HiTempOut starts at the minimum, while TempOut and LowTempOut start at
                // the maximum.
                MySqlCmd.CommandText = "CREATE TABLE ISSData( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                "TempOut SMALLINT NOT NULL DEFAULT 32767, \n" +
                "HiTempOut SMALLINT NOT NULL DEFAULT -32768, \n" +
                "LowTempOut SMALLINT NOT NULL DEFAULT 32767, \n" +
                "HumOut TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "WindSpeed SMALLINT NOT NULL DEFAULT 0, \n" +
                "ScalerAvgWindDir SMALLINT NOT NULL DEFAULT 0, \n" +
                "HiWindSpeed SMALLINT NOT NULL DEFAULT 0, \n" +
                "HiWindDir TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "DominantDir TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "DewPoint SMALLINT NOT NULL DEFAULT 32767, \n" +
                "LowWindChill SMALLINT NOT NULL DEFAULT 32767, \n" +
                "HeatIndex SMALLINT NOT NULL DEFAULT 32767, \n" +
                "THSWIndex SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RainCollectorType TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RainCollectorInc FLOAT NOT NULL DEFAULT 0.01, \n" +
                "TotalRainClicks SMALLINT NOT NULL DEFAULT 0, \n" +
                "HiRainRate SMALLINT NOT NULL DEFAULT 0, \n" +
                "ET SMALLINT NOT NULL DEFAULT 0, \n" +
                "UV TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "HiUV TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "SolarRad SMALLINT NOT NULL DEFAULT 32767, \n" +
                "HiSolarRad SMALLINT NOT NULL DEFAULT 32767, \n" +
                "IntervalIndex TINYINT UNSIGNED NOT NULL DEFAULT 10, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime), \n" +
                "UNIQUE KEY (ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                MySqlCmd.ExecuteNonQuery();

                // TempHumData repeats the temperature, humidity, dew point and heat index columns
                // of ISSData with the same defaults and the same three-column key.
                MySqlCmd.CommandText = "CREATE TABLE TempHumData( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                "TempOut SMALLINT NOT NULL DEFAULT 32767, \n" +
                "HiTempOut SMALLINT NOT NULL DEFAULT -32768, \n" +
                "LowTempOut SMALLINT NOT NULL DEFAULT 32767, \n" +
                "HumOut TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "DewPoint SMALLINT NOT NULL DEFAULT 32767, \n" +
                "HeatIndex SMALLINT NOT NULL DEFAULT 32767, \n" +
                "IntervalIndex TINYINT UNSIGNED NOT NULL DEFAULT 10, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime), \n" +
                "UNIQUE KEY (ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                MySqlCmd.ExecuteNonQuery();

                // In WindData both direction columns default to 255, the TINYINT UNSIGNED maximum,
                // while the speed columns default to 0.
                MySqlCmd.CommandText = "CREATE TABLE WindData( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                "WindSpeed SMALLINT NOT NULL DEFAULT 0, \n" +
                "ScalerAvgWindDir SMALLINT NOT NULL DEFAULT 0, \n" +
                "HiWindSpeed SMALLINT NOT NULL DEFAULT 0, \n" +
                "HiWindDir TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "DominantDir TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "IntervalIndex TINYINT UNSIGNED NOT NULL DEFAULT 10, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime), \n" +
                "UNIQUE KEY (ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                MySqlCmd.ExecuteNonQuery();

                // RainData holds TotalRainClicks and HiRainRate as SMALLINT values, alongside the
                // collector type and increment. RainCollectorInc defaults to 0.01, as in Channels
                // and ISSData.
                MySqlCmd.CommandText = "CREATE TABLE RainData( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                "RainCollectorType TINYINT UNSIGNED NOT NULL DEFAULT 0,  \n" +
                "RainCollectorInc FLOAT NOT NULL DEFAULT 0.01, \n" +
                "TotalRainClicks SMALLINT NOT NULL DEFAULT 0, \n" +
                "HiRainRate SMALLINT NOT NULL DEFAULT 0, \n" +
                "IntervalIndex TINYINT UNSIGNED NOT NULL DEFAULT 10, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime), \n" +
                "UNIQUE KEY (ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                MySqlCmd.ExecuteNonQuery();

                // LeafSoilData defaults the six wetness and moisture columns to 255 and the four
                // temperatures to 32767, the maxima of their column types.
                MySqlCmd.CommandText = "CREATE TABLE LeafSoilData( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                "LeafWetness1 TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "LeafWetness2 TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "SoilMoist1 TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "SoilMoist2 TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "SoilMoist3 TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "SoilMoist4 TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "LeafSoilTemp1 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "LeafSoilTemp2 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "LeafSoilTemp3 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "LeafSoilTemp4 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "IntervalIndex TINYINT UNSIGNED NOT NULL DEFAULT 10, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime), \n" +
                "UNIQUE KEY (ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                MySqlCmd.ExecuteNonQuery();

                // InsideData defaults ConsoleBatteryVol to -1 and Barometer and HumIn to 0, while
                // its temperature-style columns default to 32767.
                MySqlCmd.CommandText = "CREATE TABLE InsideData( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                "Barometer SMALLINT NOT NULL DEFAULT 0, \n" +
                "TempIn SMALLINT NOT NULL DEFAULT 32767, \n" +
                "HumIn TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "DewPointIn SMALLINT NOT NULL DEFAULT 32767, \n" +
                "HeatIndexIn SMALLINT NOT NULL DEFAULT 32767, \n" +
                "ConsoleBatteryVol SMALLINT NOT NULL DEFAULT -1, \n" +
                "GlobalStatus TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "IntervalIndex TINYINT UNSIGNED NOT NULL DEFAULT 10, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime), \n" +
                "UNIQUE KEY (ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                MySqlCmd.ExecuteNonQuery();

                // DiagnosticData defaults the three voltage columns to -1 and RadioAFC to -128,
                // the signed TINYINT minimum. RadioRSSI defaults to 255, and the count columns
                // default to 0.
                MySqlCmd.CommandText = "CREATE TABLE DiagnosticData( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                "PacketsReceived SMALLINT NOT NULL DEFAULT 0, \n" +
                "SuperCapVol SMALLINT NOT NULL DEFAULT -1, \n" +
                "SolarPanelVol SMALLINT NOT NULL DEFAULT -1, \n" +
                "ChannelBatteryVol SMALLINT NOT NULL DEFAULT -1, \n" +
                "ReedClosed SMALLINT NOT NULL DEFAULT 0, \n" +
                "ReedOpen SMALLINT NOT NULL DEFAULT 0, \n" +
                "RadioRSSI TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "RadioAFC TINYINT NOT NULL DEFAULT -128, \n" +
                "RadioResynchs TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "TXStatus TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "IntervalIndex TINYINT UNSIGNED NOT NULL DEFAULT 10, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime), \n" +
                "UNIQUE KEY (ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                MySqlCmd.ExecuteNonQuery();

                // RawData holds ten numbered SMALLINT slots, each defaulting to 32767.
                MySqlCmd.CommandText = "CREATE TABLE RawData( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                "RawData1 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RawData2 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RawData3 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RawData4 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RawData5 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RawData6 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RawData7 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RawData8 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RawData9 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "RawData10 SMALLINT NOT NULL DEFAULT 32767, \n" +
                "IntervalIndex TINYINT UNSIGNED NOT NULL DEFAULT 10, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime), \n" +
                "UNIQUE KEY (ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                MySqlCmd.ExecuteNonQuery();

                // RawDataMapping has one row per receiver, channel and RawDataIndex. RangeMin and
                // RangeMax are NOT NULL without a default, so inserts must supply them, and in
                // strict SQL mode MySQL rejects a row that omits them. VolRangeMin and VolRangeMax
                // default to 0.0 and 3.0.
                MySqlCmd.CommandText = "CREATE TABLE RawDataMapping( \n" +
                "ReceiverRecID INT NOT NULL, \n" +
                "ChannelIndex TINYINT UNSIGNED NOT NULL DEFAULT 0, \n" +
                "RawDataIndex TINYINT UNSIGNED NOT NULL DEFAULT 255, \n" +
                "RawDataLabel VARCHAR(32) NOT NULL DEFAULT '', \n" +
                "RawDataUnit VARCHAR(8) NOT NULL DEFAULT '', \n" +
                "RangeMin FLOAT NOT NULL, \n" +
                "RangeMax FLOAT NOT NULL, \n" +
                "VolRangeMin FLOAT NOT NULL DEFAULT 0.0, \n" +
                "VolRangeMax FLOAT NOT NULL DEFAULT 3.0, \n" +
                "PRIMARY KEY(ReceiverRecID, ChannelIndex, RawDataIndex)); \n";
                MySqlCmd.ExecuteNonQuery();

                // DataTransferLookup keeps one row per ReceiverGlobalID string of up to 36
                // characters, pairing an original ReceiverRecID with a new one.
                MySqlCmd.CommandText = "CREATE TABLE DataTransferLookup( \n" +
                "ReceiverGlobalID VARCHAR(36) PRIMARY KEY, \n" +
                "OriReceiverRecID INT NOT NULL, \n" +
                "NewReceiverRecID INT NOT NULL); \n";
                MySqlCmd.ExecuteNonQuery();

                // Config is a key/value table with one row per key. Both columns are limited to 32
                // characters.
                MySqlCmd.CommandText = "CREATE TABLE Config( \n" +
                "ConfigKey VARCHAR(32) PRIMARY KEY, \n" +
                "ConfigValue VARCHAR(32) NOT NULL);  \n";
                MySqlCmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                // Logs the error message, then the text of the CREATE statement that raised it.
                eventLogger.LogEvent(ex.Message);
                eventLogger.LogEvent("Command = " + MySqlCmd.CommandText);
                // Any create failure becomes CREATETABLE_FAILED. Tables dropped above but not yet
                // recreated are then absent, and CreateMySqlDBObjects skips its procedure and
                // version steps.
                Ret = DBResult.CREATETABLE_FAILED;
                CloseConnection();
                return Ret;
            }
            // The success path closes the connection and returns the DB_SUCCESS from
            // OpenConnection, which neither the drops nor the creates changed.
            CloseConnection();
            return Ret;
        }
    }
}
