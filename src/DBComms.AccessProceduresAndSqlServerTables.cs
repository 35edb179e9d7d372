/*
 * Builds a database schema in two back ends: it recreates a set of parameterised insert and update
 * procedures over an OLE DB connection, and it drops and recreates a set of SQL Server tables.
 * Both builders follow the same shape. Each calls OpenConnection, runs a drop loop whose errors
 * are only logged, runs CREATE statements in order through one reused command object inside a
 * single try block, then calls CloseConnection. A failing CREATE stops the block, logs the
 * exception text and the statement that threw, closes the connection and returns a method-specific
 * DBResult failure code. CreateSqlServerDBObjects chains table creation, procedure creation and a
 * version update, and stops at the first result that is not DB_SUCCESS.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace TormeLio
{
    partial class DBComms
    {
        /// <summary>
        /// Drops every procedure named in StoredProcedures, then creates eleven procedures. Each
        /// procedure wraps one INSERT or one UPDATE, and every in_ parameter feeds the column of
        /// the same name without the prefix. The method returns DB_SUCCESS when every CREATE runs,
        /// CREATEPROC_FAILED when one throws, or OpenConnection's own non-success result when the
        /// connection step fails.
        /// </summary>
        public DBResult CreateAccessProcedures()
        {
            // This early return skips CloseConnection, and no drop or create is attempted. The
            // caller gets OpenConnection's failure code unchanged, which keeps it apart from
            // CREATEPROC_FAILED further down.
            DBResult dbResult = OpenConnection();
            if (dbResult != DBResult.DB_SUCCESS)
            {
                return dbResult;
            }

            // One command object serves every statement in this method, bound to oleDbConn. Only
            // CommandText changes between executions, and it is assigned just before each
            // ExecuteNonQuery, so after an exception it still holds the statement that threw.
            OleDbCommand sqlCmd = new OleDbCommand();
            sqlCmd.Connection = oleDbConn;

            // The drops come before the creates so that a rerun can build procedures whose names
            // already exist. Each drop has its own try, so one failing drop does not stop the
            // rest.
            for (int i = 0; i < StoredProcedures.Count; i++)
            {
                // A drop can fail, for example because the procedure is not there yet on a fresh
                // database. The error is logged and the loop goes on to the next name. With three
                // names where the second is missing, the first and third are dropped, one message
                // is logged, and the create phase still runs.
                try
                {
                    sqlCmd.CommandText = "DROP PROCEDURE " + StoredProcedures[i].ToString();
                    sqlCmd.ExecuteNonQuery();
                }
                catch (Exception Ex)
                {
                    eventLogger.LogEvent(Ex.Message);
                }
            }

            // All creates share this one try block, so the first statement that throws ends it.
            // Procedures created before that statement stay in place and those after it are not
            // attempted, so a partial set can remain after a failure.
            try
            {
                // InsertReceiver is a parameter list, then AS, then one INSERT into Receivers with
                // fourteen columns in the same order as the fourteen parameters. Joining a char
                // such as '\n' onto a string produces a string, so each fragment ends with a
                // newline. That puts every clause on its own line in the text logged on failure.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertReceiver( " + '\n' +
                    "in_ReceiverRecID SMALLINT, " + '\n' +
                    "in_ReceiverName VARCHAR(80), " + '\n' +
                    "in_ReceiverLoc VARCHAR(80), " + '\n' +
                    "in_Elevation SMALLINT, " + '\n' +
                    "in_Latitude REAL, " + '\n' +
                    "in_Longitude REAL, " + '\n' +
                    "in_TimeZone BYTE, " + '\n' +
                    "in_DSNow BYTE, " + '\n' +
                    "in_IntervalIndex BYTE, " + '\n' +
                    "in_HWRev VARCHAR(10), " + '\n' +
                    "in_FWRev VARCHAR(10), " + '\n' +
                    "in_BWRev VARCHAR(10), " + '\n' +
                    "in_ReceiverType BYTE, " + '\n' +
                    "in_Settings BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO Receivers(ReceiverRecID, ReceiverName, ReceiverLoc, " + '\n' +
                    "Elevation, Latitude, Longitude, TimeZone, DSNow, " + '\n' +
                    "IntervalIndex,HWRev, FWRev, BWRev, ReceiverType, Settings)  " + '\n' +
                    "VALUES (in_ReceiverRecID, in_ReceiverName, in_ReceiverLoc, " + '\n' +
                    "in_Elevation, in_Latitude, in_Longitude, in_TimeZone, in_DSNow, " + '\n' +
                    "in_IntervalIndex, in_HWRev, in_FWRev, in_BWRev, in_ReceiverType, in_Settings); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // UpdateReceiver finds the row by in_ReceiverRecID and overwrites every column,
                // including ReceiverRecID, which is set to the same value it was matched on. When
                // no row has that ID the UPDATE affects zero rows and raises no error.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE UpdateReceiver( " + '\n' +
                    "in_ReceiverRecID SMALLINT, " + '\n' +
                    "in_ReceiverName VARCHAR(80), " + '\n' +
                    "in_ReceiverLoc VARCHAR(80), " + '\n' +
                    "in_Elevation SMALLINT, " + '\n' +
                    "in_Latitude REAL, " + '\n' +
                    "in_Longitude REAL, " + '\n' +
                    "in_TimeZone BYTE, " + '\n' +
                    "in_DSNow BYTE, " + '\n' +
                    "in_IntervalIndex BYTE, " + '\n' +
                    "in_HWRev VARCHAR(10), " + '\n' +
                    "in_FWRev VARCHAR(10), " + '\n' +
                    "in_BWRev VARCHAR(10), " + '\n' +
                    "in_ReceiverType BYTE, " + '\n' +
                    "in_Settings BYTE) " + '\n' +
                    "AS " + '\n' +
                    "UPDATE Receivers " + '\n' +
                    "SET ReceiverRecID = in_ReceiverRecID, ReceiverName = in_ReceiverName, ReceiverLoc = in_ReceiverLoc, " + '\n' +
                    "Elevation = in_Elevation, Latitude = in_Latitude, Longitude = in_Longitude,  " + '\n' +
                    "TimeZone = in_TimeZone, DSNow = in_DSNow, IntervalIndex = in_IntervalIndex, HWRev = in_HWRev, FWRev = in_FWRev, BWRev = in_BWRev,  " + '\n' +
                    "ReceiverType = in_ReceiverType, Settings = in_Settings " + '\n' +
                    "WHERE ReceiverRecID = in_ReceiverRecID; " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsertChannel copies eight values, one per parameter, into a single Channels row
                // for one receiver and channel index.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertChannel( " + '\n' +
                    "in_ReceiverRecID INT, " + '\n' +
                    "in_ChannelIndex BYTE, " + '\n' +
                    "in_ChannelName VARCHAR(80), " + '\n' +
                    "in_ChannelType BYTE, " + '\n' +
                    "in_Repeater BYTE, " + '\n' +
                    "in_RainCollectorType BYTE, " + '\n' +
                    "in_RainCollectorInc REAL, " + '\n' +
                    "in_Settings BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO Channels(ReceiverRecID, ChannelIndex, ChannelName, ChannelType, Repeater, " + '\n' +
                    "RainCollectorType, RainCollectorInc, Settings) " + '\n' +
                    "VALUES (in_ReceiverRecID, in_ChannelIndex, in_ChannelName, in_ChannelType, in_Repeater, " + '\n' +
                    "in_RainCollectorType, in_RainCollectorInc, in_Settings); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsertISSRec is the widest procedure, with 26 parameters covering temperature,
                // humidity, wind, rain, ET, UV and solar columns plus ReceiverRecID, ChannelIndex,
                // RecDateTime and IntervalIndex. The TempHum, Wind and Rain procedures below each
                // take a subset of these same columns plus those four shared ones.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertISSRec( " + '\n' +
                    "in_ReceiverRecID INT, " + '\n' +
                    "in_ChannelIndex BYTE, " + '\n' +
                    "in_RecDateTime DATETIME, " + '\n' +
                    "in_TempOut SMALLINT, " + '\n' +
                    "in_HiTempOut SMALLINT, " + '\n' +
                    "in_LowTempOut SMALLINT, " + '\n' +
                    "in_HumOut BYTE, " + '\n' +
                    "in_WindSpeed SMALLINT, " + '\n' +
                    "in_ScalerAvgWindDir SMALLINT, " + '\n' +
                    "in_HiWindSpeed SMALLINT, " + '\n' +
                    "in_HiWindDir BYTE, " + '\n' +
                    "in_DominantDir BYTE, " + '\n' +
                    "in_DewPoint SMALLINT, " + '\n' +
                    "in_LowWindChill SMALLINT, " + '\n' +
                    "in_HeatIndex SMALLINT, " + '\n' +
                    "in_THSWIndex SMALLINT, " + '\n' +
                    "in_RainCollectorType BYTE, " + '\n' +
                    "in_RainCollectorInc REAL, " + '\n' +
                    "in_TotalRainClicks SMALLINT, " + '\n' +
                    "in_HiRainRate SMALLINT, " + '\n' +
                    "in_ET SMALLINT, " + '\n' +
                    "in_UV BYTE, " + '\n' +
                    "in_HiUV BYTE, " + '\n' +
                    "in_SolarRad SMALLINT, " + '\n' +
                    "in_HiSolarRad SMALLINT, " + '\n' +
                    "in_IntervalIndex BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO ISSData(ReceiverRecID, ChannelIndex, RecDateTime, " + '\n' +
                    "TempOut, HiTempOut, LowTempOut, HumOut, " + '\n' +
                    "WindSpeed, ScalerAvgWindDir, HiWindSpeed, HiWindDir, DominantDir, " + '\n' +
                    "DewPoint, LowWindChill, HeatIndex, THSWIndex, " + '\n' +
                    "RainCollectorType, RainCollectorInc, TotalRainClicks, HiRainRate, " + '\n' +
                    "ET, UV, HiUV, SolarRad, HiSolarRad, IntervalIndex) " + '\n' +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, " + '\n' +
                    "in_TempOut, in_HiTempOut, in_LowTempOut, in_HumOut, " + '\n' +
                    "in_WindSpeed, in_ScalerAvgWindDir, in_HiWindSpeed, in_HiWindDir, in_DominantDir, " + '\n' +
                    "in_DewPoint, in_LowWindChill, in_HeatIndex, in_THSWIndex, " + '\n' +
                    "in_RainCollectorType, in_RainCollectorInc, in_TotalRainClicks, in_HiRainRate, " + '\n' +
                    "in_ET, in_UV, in_HiUV, in_SolarRad, in_HiSolarRad, in_IntervalIndex); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsertTempHumRec takes the temperature, humidity, dew point and heat index
                // subset of InsertISSRec's columns and writes it to TempHumData instead of
                // ISSData.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertTempHumRec( " + '\n' +
                    "in_ReceiverRecID INT, " + '\n' +
                    "in_ChannelIndex BYTE, " + '\n' +
                    "in_RecDateTime DATETIME, " + '\n' +
                    "in_TempOut SMALLINT, " + '\n' +
                    "in_HiTempOut SMALLINT, " + '\n' +
                    "in_LowTempOut SMALLINT, " + '\n' +
                    "in_HumOut BYTE, " + '\n' +
                    "in_DewPoint SMALLINT, " + '\n' +
                    "in_HeatIndex SMALLINT, " + '\n' +
                    "in_IntervalIndex BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO TempHumData(ReceiverRecID, ChannelIndex, RecDateTime, " + '\n' +
                    "TempOut, HiTempOut, LowTempOut, " + '\n' +
                    "HumOut, DewPoint, HeatIndex, IntervalIndex) " + '\n' +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, " + '\n' +
                    "in_TempOut, in_HiTempOut, in_LowTempOut, " + '\n' +
                    "in_HumOut, in_DewPoint, in_HeatIndex, in_IntervalIndex); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsertWindRec takes the five wind columns that InsertISSRec also writes and
                // stores them in WindData.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertWindRec( " + '\n' +
                    "in_ReceiverRecID INT, " + '\n' +
                    "in_ChannelIndex BYTE, " + '\n' +
                    "in_RecDateTime DATETIME, " + '\n' +
                    "in_WindSpeed SMALLINT, " + '\n' +
                    "in_ScalerAvgWindDir SMALLINT, " + '\n' +
                    "in_HiWindSpeed SMALLINT, " + '\n' +
                    "in_HiWindDir BYTE, " + '\n' +
                    "in_DominantDir BYTE, " + '\n' +
                    "in_IntervalIndex BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO WindData(ReceiverRecID, ChannelIndex, RecDateTime, WindSpeed, ScalerAvgWindDir, " + '\n' +
                    "HiWindSpeed, HiWindDir, DominantDir, IntervalIndex) " + '\n' +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, in_WindSpeed, in_ScalerAvgWindDir, " + '\n' +
                    "in_HiWindSpeed, in_HiWindDir, in_DominantDir, in_IntervalIndex); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsertRainRec takes the collector type and increment, the click total and the
                // high rate, the same four rain columns as InsertISSRec, and writes them to
                // RainData.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertRainRec( " + '\n' +
                    "in_ReceiverRecID INT, " + '\n' +
                    "in_ChannelIndex BYTE, " + '\n' +
                    "in_RecDateTime DATETIME, " + '\n' +
                    "in_RainCollectorType BYTE, " + '\n' +
                    "in_RainCollectorInc REAL, " + '\n' +
                    "in_TotalRainClicks SMALLINT, " + '\n' +
                    "in_HiRainRate SMALLINT, " + '\n' +
                    "in_IntervalIndex BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO RainData(ReceiverRecID, ChannelIndex, RecDateTime, " + '\n' +
                    "RainCollectorType, RainCollectorInc, TotalRainClicks, HiRainRate, IntervalIndex) " + '\n' +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, " + '\n' +
                    "in_RainCollectorType, in_RainCollectorInc, in_TotalRainClicks, in_HiRainRate, in_IntervalIndex); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsertLeafSoilRec stores two leaf wetness values, four soil moisture values and
                // four temperature values per record. Parameter and column names carry matching
                // numeric suffixes, so LeafWetness1 fills LeafWetness1 and so on.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertLeafSoilRec( " + '\n' +
                    "in_ReceiverRecID INT, " + '\n' +
                    "in_ChannelIndex BYTE, " + '\n' +
                    "in_RecDateTime DATETIME, " + '\n' +
                    "in_LeafWetness1 BYTE, " + '\n' +
                    "in_LeafWetness2 BYTE, " + '\n' +
                    "in_SoilMoist1 BYTE, " + '\n' +
                    "in_SoilMoist2 BYTE, " + '\n' +
                    "in_SoilMoist3 BYTE, " + '\n' +
                    "in_SoilMoist4 BYTE, " + '\n' +
                    "in_LeafSoilTemp1 SMALLINT, " + '\n' +
                    "in_LeafSoilTemp2 SMALLINT, " + '\n' +
                    "in_LeafSoilTemp3 SMALLINT, " + '\n' +
                    "in_LeafSoilTemp4 SMALLINT, " + '\n' +
                    "in_IntervalIndex BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO LeafSoilData(ReceiverRecID, ChannelIndex, RecDateTime, " + '\n' +
                    "LeafWetness1, LeafWetness2, SoilMoist1, SoilMoist2, SoilMoist3, SoilMoist4, " + '\n' +
                    "LeafSoilTemp1, LeafSoilTemp2, LeafSoilTemp3, LeafSoilTemp4, IntervalIndex) " + '\n' +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, " + '\n' +
                    "in_LeafWetness1, in_LeafWetness2, in_SoilMoist1, in_SoilMoist2, in_SoilMoist3, in_SoilMoist4, " + '\n' +
                    "in_LeafSoilTemp1, in_LeafSoilTemp2, in_LeafSoilTemp3, in_LeafSoilTemp4, in_IntervalIndex); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsertInsideRec writes the barometer, the inside temperature, humidity, dew
                // point and heat index, the console battery value and GlobalStatus to InsideData,
                // keyed like the other data records.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertInsideRec( " + '\n' +
                    "in_ReceiverRecID INT, " + '\n' +
                    "in_ChannelIndex BYTE, " + '\n' +
                    "in_RecDateTime DATETIME, " + '\n' +
                    "in_Barometer SMALLINT, " + '\n' +
                    "in_TempIn SMALLINT, " + '\n' +
                    "in_HumIn BYTE, " + '\n' +
                    "in_DewPointIn SMALLINT, " + '\n' +
                    "in_HeatIndexIn SMALLINT, " + '\n' +
                    "in_ConsoleBatteryVol SMALLINT, " + '\n' +
                    "in_GlobalStatus BYTE, " + '\n' +
                    "in_IntervalIndex BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO InsideData(ReceiverRecID, ChannelIndex, RecDateTime, " + '\n' +
                    "Barometer, TempIn, HumIn, DewPointIn, " + '\n' +
                    "HeatIndexIn, ConsoleBatteryVol, GlobalStatus, IntervalIndex) " + '\n' +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, " + '\n' +
                    "in_Barometer, in_TempIn, in_HumIn, in_DewPointIn, " + '\n' +
                    "in_HeatIndexIn, in_ConsoleBatteryVol, in_GlobalStatus, in_IntervalIndex); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsertDiagnosticRec records the packet count, three voltage values, two reed
                // values, radio fields and TXStatus for one channel at one RecDateTime.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertDiagnosticRec( " + '\n' +
                    "in_ReceiverRecID INT, " + '\n' +
                    "in_ChannelIndex BYTE, " + '\n' +
                    "in_RecDateTime DATETIME, " + '\n' +
                    "in_PacketsReceived SMALLINT, " + '\n' +
                    "in_SuperCapVol SMALLINT, " + '\n' +
                    "in_SolarPanelVol SMALLINT, " + '\n' +
                    "in_ChannelBatteryVol SMALLINT, " + '\n' +
                    "in_ReedClosed SMALLINT, " + '\n' +
                    "in_ReedOpen SMALLINT, " + '\n' +
                    "in_RadioRSSI BYTE, " + '\n' +
                    "in_RadioAFC SMALLINT, " + '\n' +
                    "in_RadioResynchs BYTE, " + '\n' +
                    "in_TXStatus BYTE, " + '\n' +
                    "in_IntervalIndex BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO DiagnosticData(ReceiverRecID, ChannelIndex, RecDateTime, " + '\n' +
                    "PacketsReceived, SuperCapVol, SolarPanelVol, ChannelBatteryVol, " + '\n' +
                    "ReedClosed, ReedOpen, RadioRSSI, RadioAFC, RadioResynchs, TXStatus, IntervalIndex) " + '\n' +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, " + '\n' +
                    "in_PacketsReceived, in_SuperCapVol, in_SolarPanelVol, in_ChannelBatteryVol, " + '\n' +
                    "in_ReedClosed, in_ReedOpen, in_RadioRSSI, in_RadioAFC, in_RadioResynchs, in_TXStatus, in_IntervalIndex); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsertRawRec carries ten numbered SMALLINT slots, RawData1 to RawData10. The
                // procedure attaches no meaning to them; it only copies each into the column with
                // the same number.
                sqlCmd.CommandText =
                    "CREATE PROCEDURE InsertRawRec( " + '\n' +
                    "in_ReceiverRecID INT, " + '\n' +
                    "in_ChannelIndex BYTE, " + '\n' +
                    "in_RecDateTime DATETIME, " + '\n' +
                    "in_RawData1 SMALLINT, " + '\n' +
                    "in_RawData2 SMALLINT, " + '\n' +
                    "in_RawData3 SMALLINT, " + '\n' +
                    "in_RawData4 SMALLINT, " + '\n' +
                    "in_RawData5 SMALLINT, " + '\n' +
                    "in_RawData6 SMALLINT, " + '\n' +
                    "in_RawData7 SMALLINT, " + '\n' +
                    "in_RawData8 SMALLINT, " + '\n' +
                    "in_RawData9 SMALLINT, " + '\n' +
                    "in_RawData10 SMALLINT, " + '\n' +
                    "in_IntervalIndex BYTE) " + '\n' +
                    "AS " + '\n' +
                    "INSERT INTO RawData(ReceiverRecID, ChannelIndex, RecDateTime, " + '\n' +
                    "RawData1, RawData2, RawData3, RawData4, RawData5, " + '\n' +
                    "RawData6, RawData7, RawData8, RawData9, RawData10, IntervalIndex) " + '\n' +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, " + '\n' +
                    "in_RawData1, in_RawData2, in_RawData3, in_RawData4, in_RawData5, " + '\n' +
                    "in_RawData6, in_RawData7, in_RawData8, in_RawData9, in_RawData10, in_IntervalIndex); " + '\n';

                // Reaching this point means every one of the eleven CREATE PROCEDURE statements
                // ran without throwing.
                sqlCmd.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
                // The exception message is logged first, then the statement that threw, so the two
                // log lines together show both the error and the exact SQL text behind it.
                eventLogger.LogEvent(Ex.Message);
                eventLogger.LogEvent("Command = " + sqlCmd.CommandText);
                // The failure code is set only here. Any create error, whichever procedure it hit,
                // becomes the single value CREATEPROC_FAILED.
                dbResult = DBResult.CREATEPROC_FAILED;
                // The connection is closed before returning on this path as well, so both exits
                // that follow a successful OpenConnection call CloseConnection.
                CloseConnection();
                return dbResult;
            }

            // On this path dbResult still holds the DB_SUCCESS that passed the check after
            // OpenConnection.
            CloseConnection();
            return dbResult;
        }





        /// <summary>
        /// Runs three setup steps in a fixed order: tables, then procedures, then
        /// UpdateDBVersion(true). It returns the first result that is not DB_SUCCESS. For example,
        /// if CreateSqlServerTables returns CREATETABLE_FAILED, both later checks see a non-success
        /// value, neither later step runs, and CREATETABLE_FAILED is returned. The version update
        /// therefore runs only after both schema steps report success.
        /// </summary>
        public DBResult CreateSqlServerDBObjects()
        {
            // The next line overwrites this value; the assignment only gives the variable a
            // definite starting value.
            DBResult dbResult = DBResult.DB_SUCCESS;

            dbResult = CreateSqlServerTables();
            if (dbResult == DBResult.DB_SUCCESS)
            {
                dbResult = CreateSqlServerProcedures();
            }
            // This is checked on its own rather than nested, so a procedure failure also skips the
            // version update, and that failure code becomes the return value.
            if (dbResult == DBResult.DB_SUCCESS)
            {
                dbResult = UpdateDBVersion(true);
            }
            return dbResult;
        }





        /// <summary>
        /// Drops the tables listed in Tables, then creates thirteen tables: Receivers, Channels,
        /// eight timestamped data tables, RawDataMapping, DataTransferLookup and Config. The open,
        /// drop, create, close sequence matches CreateAccessProcedures, but the statements run
        /// through a SqlCommand on sqlConn and a create failure returns CREATETABLE_FAILED.
        /// </summary>
        public DBResult CreateSqlServerTables()
        {
            DBResult dbResult = OpenConnection();
            if (dbResult != DBResult.DB_SUCCESS)
            {
                return dbResult;
            }

            // A single SqlCommand is reused for every drop and create. Its CommandText is replaced
            // before each execution, so the catch block logs the statement that failed.
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;



            // Each drop runs in its own try. A missing table, as on a new database, is logged and
            // skipped, and the loop moves on to the next name.
            for (int i = 1; i < Tables.Count; i++)
            {
                try
                {
                    // The drop uses the same dbo. prefix as the CREATE statements below, so it
                    // targets the table that a create will make again.
                    sqlCmd.CommandText = @"DROP TABLE dbo." + Tables[i].ToString();
                    sqlCmd.ExecuteNonQuery();
                }
                catch (Exception Ex)
                {
                    eventLogger.LogEvent(Ex.Message);
                }
            }

            // None of these tables declares a foreign key, so neither the drop order nor this
            // create order is forced by constraints. The first CREATE that throws still ends the
            // block, and the tables after it are not created.
            try
            {
                // Receivers is keyed on ReceiverRecID alone, and that column has no default, so
                // every insert must supply it. Every other column is NOT NULL with a default. An
                // insert naming only the ID therefore succeeds, with empty strings and zeros
                // elsewhere, except IntervalIndex, which gets 10.
                sqlCmd.CommandText =
                    @"CREATE TABLE dbo.Receivers( " + '\n' +
                    "ReceiverRecID INT PRIMARY KEY, " + '\n' +
                    "ReceiverName VARCHAR(80) NOT NULL DEFAULT '', " + '\n' +
                    "ReceiverLoc VARCHAR(80) NOT NULL DEFAULT '', " + '\n' +
                    "Elevation SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "Latitude REAL NOT NULL DEFAULT 0, " + '\n' +
                    "Longitude REAL NOT NULL DEFAULT 0, " + '\n' +
                    "TimeZone TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "DSNow TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "IntervalIndex TINYINT NOT NULL DEFAULT 10, " + '\n' +
                    "HWRev VARCHAR(10) NOT NULL DEFAULT '', " + '\n' +
                    "FWRev VARCHAR(10) NOT NULL DEFAULT '', " + '\n' +
                    "BWRev VARCHAR(10) NOT NULL DEFAULT '', " + '\n' +
                    "ReceiverType TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "Settings TINYINT NOT NULL DEFAULT 0); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // Channels is keyed on ReceiverRecID plus ChannelIndex without IGNORE_DUP_KEY. A
                // second insert of the same pair, such as receiver 5 with channel 2 twice, fails
                // instead of being skipped. RainCollectorInc defaults to 0.01 when not given.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.Channels( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "ChannelName VARCHAR(80) NOT NULL DEFAULT '', " + '\n' +
                    "ChannelType TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "Repeater TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RainCollectorType TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RainCollectorInc REAL NOT NULL DEFAULT 0.01, " + '\n' +
                    "Settings TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // Each data table from here on is keyed on ReceiverRecID, ChannelIndex and
                // RecDateTime with IGNORE_DUP_KEY = ON. An insert matching an existing row on all
                // three keys is discarded with a warning instead of failing, so the first stored
                // row for that moment is kept. Several defaults sit at the edge of their type:
                // 32767 and -32768 are the SMALLINT maximum and minimum, and 255 is the TINYINT
                // maximum. HiTempOut starts at the minimum while LowTempOut starts at the maximum.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.ISSData( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', " + '\n' +
                    "TempOut SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "HiTempOut SMALLINT NOT NULL DEFAULT -32768, " + '\n' +
                    "LowTempOut SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "HumOut TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "WindSpeed SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "ScalerAvgWindDir SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "HiWindSpeed SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "HiWindDir TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "DominantDir TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "DewPoint SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "LowWindChill SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "HeatIndex SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "THSWIndex SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RainCollectorType TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RainCollectorInc REAL NOT NULL DEFAULT 0.01, " + '\n' +
                    "TotalRainClicks SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "HiRainRate SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "ET SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "UV TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "HiUV TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "SolarRad SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "HiSolarRad SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "IntervalIndex TINYINT NOT NULL DEFAULT 10, " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime) WITH (IGNORE_DUP_KEY = ON)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // TempHumData repeats ISSData's temperature and humidity columns with the same
                // defaults and the same duplicate-ignoring three-part key.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.TempHumData( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', " + '\n' +
                    "TempOut SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "HiTempOut SMALLINT NOT NULL DEFAULT -32768, " + '\n' +
                    "LowTempOut SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "HumOut TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "DewPoint SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "HeatIndex SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "IntervalIndex TINYINT NOT NULL DEFAULT 10, " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime) WITH (IGNORE_DUP_KEY = ON)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // WindData repeats ISSData's wind columns with the same defaults: speeds at 0 and
                // both direction bytes at 255.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.WindData( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', " + '\n' +
                    "WindSpeed SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "ScalerAvgWindDir SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "HiWindSpeed SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "HiWindDir TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "DominantDir TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "IntervalIndex TINYINT NOT NULL DEFAULT 10, " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime) WITH (IGNORE_DUP_KEY = ON)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // RainData repeats ISSData's four rain columns with the same defaults, including
                // 0.01 for RainCollectorInc.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.RainData( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', " + '\n' +
                    "RainCollectorType TINYINT NOT NULL DEFAULT 0,  " + '\n' +
                    "RainCollectorInc REAL NOT NULL DEFAULT 0.01, " + '\n' +
                    "TotalRainClicks SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "HiRainRate SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "IntervalIndex TINYINT NOT NULL DEFAULT 10, " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime) WITH (IGNORE_DUP_KEY = ON)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // The wetness and moisture readings default to the TINYINT maximum 255, and the
                // four temperatures default to the SMALLINT maximum 32767. An insert that omits
                // them stores those edge values.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.LeafSoilData( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', " + '\n' +
                    "LeafWetness1 TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "LeafWetness2 TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "SoilMoist1 TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "SoilMoist2 TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "SoilMoist3 TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "SoilMoist4 TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "LeafSoilTemp1 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "LeafSoilTemp2 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "LeafSoilTemp3 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "LeafSoilTemp4 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "IntervalIndex TINYINT NOT NULL DEFAULT 10, " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime) WITH (IGNORE_DUP_KEY = ON)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // InsideData defaults the inside temperature, dew point and heat index to 32767,
                // like the outside tables. ConsoleBatteryVol defaults to -1 and Barometer to 0.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.InsideData( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', " + '\n' +
                    "Barometer SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "TempIn SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "HumIn TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "DewPointIn SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "HeatIndexIn SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "ConsoleBatteryVol SMALLINT NOT NULL DEFAULT -1, " + '\n' +
                    "GlobalStatus TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "IntervalIndex TINYINT NOT NULL DEFAULT 10, " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime) WITH (IGNORE_DUP_KEY = ON)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // DiagnosticData defaults its three voltage columns to -1, RadioAFC to -128 and
                // RadioRSSI to 255. Counters such as PacketsReceived and RadioResynchs default to
                // 0.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.DiagnosticData( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', " + '\n' +
                    "PacketsReceived SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "SuperCapVol SMALLINT NOT NULL DEFAULT -1, " + '\n' +
                    "SolarPanelVol SMALLINT NOT NULL DEFAULT -1, " + '\n' +
                    "ChannelBatteryVol SMALLINT NOT NULL DEFAULT -1, " + '\n' +
                    "ReedClosed SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "ReedOpen SMALLINT NOT NULL DEFAULT 0, " + '\n' +
                    "RadioRSSI TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "RadioAFC SMALLINT NOT NULL DEFAULT -128, " + '\n' +
                    "RadioResynchs TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "TXStatus TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "IntervalIndex TINYINT NOT NULL DEFAULT 10, " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime) WITH (IGNORE_DUP_KEY = ON)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // RawData's ten numbered slots all default to 32767, so an insert that fills only
                // some of them leaves the rest at that value.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.RawData( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', " + '\n' +
                    "RawData1 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RawData2 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RawData3 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RawData4 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RawData5 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RawData6 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RawData7 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RawData8 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RawData9 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "RawData10 SMALLINT NOT NULL DEFAULT 32767, " + '\n' +
                    "IntervalIndex TINYINT NOT NULL DEFAULT 10, " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime) WITH (IGNORE_DUP_KEY = ON)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // RawDataMapping is keyed on ReceiverRecID, ChannelIndex and RawDataIndex without
                // IGNORE_DUP_KEY, so a repeated triple fails. RangeMin and RangeMax have no
                // default and must be supplied, while VolRangeMin and VolRangeMax fall back to 0.0
                // and 3.0. The '\t' after VolRangeMax's comma is only whitespace to SQL Server.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.RawDataMapping( " + '\n' +
                    "ReceiverRecID INT NOT NULL, " + '\n' +
                    "ChannelIndex TINYINT NOT NULL DEFAULT 0, " + '\n' +
                    "RawDataIndex TINYINT NOT NULL DEFAULT 255, " + '\n' +
                    "RawDataLabel VARCHAR(32) NOT NULL DEFAULT '', " + '\n' +
                    "RawDataUnit VARCHAR(8) NOT NULL DEFAULT '', " + '\n' +
                    "RangeMin REAL NOT NULL, " + '\n' +
                    "RangeMax REAL NOT NULL, " + '\n' +
                    "VolRangeMin REAL NOT NULL DEFAULT 0.0, " + '\n' +
                    "VolRangeMax REAL NOT NULL DEFAULT 3.0," + '\t' + " " + '\n' +
                    "PRIMARY KEY(ReceiverRecID, ChannelIndex, RawDataIndex)); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // DataTransferLookup holds one row per ReceiverGlobalID string of up to 36
                // characters. It pairs two INT receiver IDs, OriReceiverRecID and
                // NewReceiverRecID, and both are required because they have no defaults.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.DataTransferLookup( " + '\n' +
                    "ReceiverGlobalID VARCHAR(36) PRIMARY KEY, " + '\n' +
                    "OriReceiverRecID INT NOT NULL, " + '\n' +
                    "NewReceiverRecID INT NOT NULL); " + '\n';

                sqlCmd.ExecuteNonQuery();

                // Config is a key-value table: ConfigKey is the primary key, so each key can be
                // stored once. Both key and value are limited to 32 characters.
                sqlCmd.CommandText =
                    "CREATE TABLE dbo.Config( " + '\n' +
                    "ConfigKey VARCHAR(32) PRIMARY KEY, " + '\n' +
                    "ConfigValue VARCHAR(32) NOT NULL);  " + '\n';

                sqlCmd.ExecuteNonQuery();

            }
            catch (Exception Ex)
            {
                // The exception text is logged, then the CREATE TABLE statement that threw, which
                // CommandText still holds because it is assigned before each execution.
                eventLogger.LogEvent(Ex.Message);
                eventLogger.LogEvent("Command = " + sqlCmd.CommandText);
                // Any create failure, whichever table it hit, is reported as the single code
                // CREATETABLE_FAILED, and the connection is closed before returning.
                dbResult = DBResult.CREATETABLE_FAILED;
                CloseConnection();
                return dbResult;
            }

            // On this path dbResult is still the DB_SUCCESS checked after OpenConnection, and
            // every table in the block was created.
            CloseConnection();
            return dbResult;
        }
    }
}
