/*
 * Prepares the database for the rest of DBComms: it holds static lists shared by every instance,
 * rebuilds a fixed set of MySQL stored procedures, and detects, creates and stamps the schema
 * version. ConfigureDB calls GetDBConfiguration, which opens a connection and looks for exactly
 * one CONFIG table through the provider's schema API. It then reads the stored version and sets
 * needCreate when the table or a recognised version is missing, and ConfigureDB runs the creation
 * routine for the current dbType. UpdateDBVersion writes the version string that
 * ConvertDBVersionStringToNumber later recognises. Each method that talks to the database opens
 * its own connection and closes it after a successful open, logging database failures through
 * eventLogger and returning them as DBResult codes.
 */
using System;
using System.Text;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Data.OleDb;

using TormeLio.Utilities;

namespace TormeLio
{
    partial class DBComms
    {
        //DATA COLLECTIONS
        private static System.Collections.ArrayList StoredProcedures = new System.Collections.ArrayList();
        private static System.Collections.ArrayList Tables = new System.Collections.ArrayList();
        /// <summary>
        /// These lists are static, so one set is shared by every DBComms instance, and the public
        /// ones can be changed by any code that can see the class.
        /// </summary>
        public static System.Collections.ArrayList TempCols = new System.Collections.ArrayList();
        public static System.Collections.ArrayList HumCols = new System.Collections.ArrayList();
        public static System.Collections.ArrayList WindSpeedCols = new System.Collections.ArrayList();
        public static System.Collections.ArrayList WindDirCols = new System.Collections.ArrayList();
        public static System.Collections.ArrayList UVCols = new System.Collections.ArrayList();
        public static System.Collections.ArrayList VoltageCols = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ElevationCols = new System.Collections.ArrayList();
        public static System.Collections.ArrayList VP2PlusOnlyCols = new System.Collections.ArrayList();
        public static System.Collections.ArrayList VueOnlyCols = new System.Collections.ArrayList();
        public static System.Collections.ArrayList InsideDataCols = new System.Collections.ArrayList();

        //Export
        public static System.Collections.Generic.Dictionary<string, string> ColumnHeaderDictionary =
            new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Rebuilds the MySQL stored procedures in two phases: it first drops every name listed in
        /// StoredProcedures, then creates eleven procedures in a fixed order. CREATE PROCEDURE
        /// fails if the procedure already exists, so a rerun succeeds only when each name created
        /// below also appears in StoredProcedures and was dropped first.
        /// </summary>
        public DBResult CreateMySqlProcedures()
        {
            //Open connection
            DBResult dbResult = OpenConnection();
            // The OpenConnection code is passed back unchanged, and nothing is dropped or created
            // when the connection cannot be opened.
            if (dbResult != DBResult.DB_SUCCESS)
                return dbResult;

            // One command object serves every statement that follows; only CommandText changes
            // between executions, which is why the catch below can log the statement that failed.
            MySqlCommand mysqlCommand = new MySqlCommand();
            mysqlCommand.Connection = mysqlConn;

            //Drop
            for (int i = 0; i < StoredProcedures.Count; i++)
            {
                // Each drop has its own try, so a failed drop is logged and the loop still moves
                // on to the next name instead of ending the drop phase.
                try
                {
                    //Create drop stored procedure command
                    mysqlCommand.CommandText = string.Format("DROP PROCEDURE IF EXISTS {0}", StoredProcedures[i].ToString());
                    //Drop procedure
                    mysqlCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    //Log the error. We could be trying to drop something which does not exist
                    eventLogger.LogEvent(ex.Message);
                }
            }

            //Create procedures
            try
            {
                //Insert receiver
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertReceiver( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ReceiverName VARCHAR(80), \n" +
                    "in_ReceiverLoc VARCHAR(80), \n" +
                    "in_Elevation SMALLINT, \n" +
                    "in_Latitude FLOAT, \n" +
                    "in_Longitude FLOAT, \n" +
                    "in_TimeZone TINYINT UNSIGNED, \n" +
                    "in_DSNow TINYINT UNSIGNED, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED, \n" +
                    "in_HWRev VARCHAR(10), \n" +
                    "in_FWRev VARCHAR(10), \n" +
                    "in_BWRev VARCHAR(10), \n" +
                    "in_ReceiverType TINYINT UNSIGNED, \n" +
                    "in_Settings TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT INTO Receivers(ReceiverRecID, ReceiverName, ReceiverLoc, \n" +
                    "Elevation, Latitude, Longitude, TimeZone, DSNow, \n" +
                    "IntervalIndex,HWRev, FWRev, BWRev, ReceiverType, Settings) \n" +
                    "VALUES (in_ReceiverRecID, in_ReceiverName, in_ReceiverLoc, \n" +
                    "in_Elevation, in_Latitude, in_Longitude, in_TimeZone, in_DSNow, \n" +
                    "in_IntervalIndex, in_HWRev, in_FWRev, in_BWRev, in_ReceiverType, in_Settings ); \n" +
                    "END";

                // Uses a plain INSERT, unlike the record procedures further down, so a row that
                // breaks a key constraint on Receivers makes the procedure call fail instead of
                // being skipped.
                mysqlCommand.ExecuteNonQuery();

                //Update receiver
                mysqlCommand.CommandText = "CREATE PROCEDURE UpdateReceiver( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ReceiverName VARCHAR(80), \n" +
                    "in_ReceiverLoc VARCHAR(80), \n" +
                    "in_Elevation SMALLINT, \n" +
                    "in_Latitude FLOAT, \n" +
                    "in_Longitude FLOAT, \n" +
                    "in_TimeZone TINYINT UNSIGNED, \n" +
                    "in_DSNow TINYINT UNSIGNED, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED, \n" +
                    "in_HWRev VARCHAR(10), \n" +
                    "in_FWRev VARCHAR(10), \n" +
                    "in_BWRev VARCHAR(10), \n" +
                    "in_ReceiverType TINYINT UNSIGNED, \n" +
                    "in_Settings TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "UPDATE Receivers \n" +
                    "SET ReceiverRecID = in_ReceiverRecID, ReceiverName = in_ReceiverName, ReceiverLoc = in_ReceiverLoc, \n" +
                    "Elevation = in_Elevation, Latitude = in_Latitude, Longitude = in_Longitude, \n" +
                    "TimeZone = in_TimeZone, DSNow = in_DSNow, IntervalIndex = in_IntervalIndex, HWRev = in_HWRev, FWRev = in_FWRev, BWRev = in_BWRev, \n" +
                    "ReceiverType = in_ReceiverType, Settings = in_Settings \n" +
                    "WHERE ReceiverRecID = in_ReceiverRecID; \n" +
                    "END";


                // The row is found by ReceiverRecID, and setting ReceiverRecID to that same value
                // leaves it unchanged. If no row matches, the procedure updates nothing and raises
                // no error.
                mysqlCommand.ExecuteNonQuery();

                //Insert channel
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertChannel( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ChannelIndex TINYINT UNSIGNED, \n" +
                    "in_ChannelName VARCHAR(80), \n" +
                    "in_ChannelType TINYINT UNSIGNED, \n" +
                    "in_Repeater TINYINT UNSIGNED, \n" +
                    "in_RainCollectorType TINYINT UNSIGNED, \n" +
                    "in_RainCollectorInc FLOAT, \n" +
                    "in_Settings TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT INTO Channels(ReceiverRecID, ChannelIndex, ChannelName, ChannelType, Repeater, \n" +
                    "RainCollectorType, RainCollectorInc, Settings) \n" +
                    "VALUES (in_ReceiverRecID, in_ChannelIndex, in_ChannelName, in_ChannelType, in_Repeater, \n" +
                    "in_RainCollectorType, in_RainCollectorInc, in_Settings); \n" +
                    "END";

                // Channels also gets a plain INSERT, so a duplicate channel row makes the call
                // fail.
                mysqlCommand.ExecuteNonQuery();

                //Insert ISS rec
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertISSRec( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ChannelIndex TINYINT UNSIGNED, \n" +
                    "in_RecDateTime DATETIME, \n" +
                    "in_TempOut SMALLINT, \n" +
                    "in_HiTempOut SMALLINT, \n" +
                    "in_LowTempOut SMALLINT, \n" +
                    "in_HumOut TINYINT UNSIGNED, \n" +
                    "in_WindSpeed SMALLINT, \n" +
                    "in_ScalerAvgWindDir SMALLINT, \n" +
                    "in_HiWindSpeed SMALLINT, \n" +
                    "in_HiWindDir TINYINT UNSIGNED, \n" +
                    "in_DominantDir TINYINT UNSIGNED, \n" +
                    "in_DewPoint SMALLINT, \n" +
                    "in_LowWindChill SMALLINT, \n" +
                    "in_HeatIndex SMALLINT, \n" +
                    "in_THSWIndex SMALLINT, \n" +
                    "in_RainCollectorType TINYINT UNSIGNED, \n" +
                    "in_RainCollectorInc FLOAT, \n" +
                    "in_TotalRainClicks SMALLINT, \n" +
                    "in_HiRainRate SMALLINT, \n" +
                    "in_ET SMALLINT, \n" +
                    "in_UV TINYINT UNSIGNED, \n" +
                    "in_HiUV TINYINT UNSIGNED, \n" +
                    "in_SolarRad SMALLINT, \n" +
                    "in_HiSolarRad SMALLINT, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT IGNORE INTO ISSData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                    "TempOut, HiTempOut, LowTempOut, HumOut, \n" +
                    "WindSpeed, ScalerAvgWindDir, HiWindSpeed, HiWindDir, DominantDir, \n" +
                    "DewPoint, LowWindChill, HeatIndex, THSWIndex, \n" +
                    "RainCollectorType, RainCollectorInc, TotalRainClicks, HiRainRate, \n" +
                    "ET, UV, HiUV, SolarRad, HiSolarRad, IntervalIndex) \n" +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, \n" +
                    "in_TempOut, in_HiTempOut, in_LowTempOut, in_HumOut, \n" +
                    "in_WindSpeed, in_ScalerAvgWindDir, in_HiWindSpeed, in_HiWindDir, in_DominantDir, \n" +
                    "in_DewPoint, in_LowWindChill, in_HeatIndex, in_THSWIndex, \n" +
                    "in_RainCollectorType, in_RainCollectorInc, in_TotalRainClicks, in_HiRainRate, \n" +
                    "in_ET, in_UV, in_HiUV, in_SolarRad, in_HiSolarRad, in_IntervalIndex); \n" +
                    "END";


                // INSERT IGNORE makes a record that collides with an existing key, such as the
                // same receiver, channel and time stored twice, be dropped silently instead of
                // failing the caller. The later record procedures insert the same way.
                mysqlCommand.ExecuteNonQuery();

                //Insert temphum
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertTempHumRec( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ChannelIndex TINYINT UNSIGNED, \n" +
                    "in_RecDateTime DATETIME, \n" +
                    "in_TempOut SMALLINT, \n" +
                    "in_HiTempOut SMALLINT, \n" +
                    "in_LowTempOut SMALLINT, \n" +
                    "in_HumOut TINYINT UNSIGNED, \n" +
                    "in_DewPoint SMALLINT, \n" +
                    "in_HeatIndex SMALLINT, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT IGNORE INTO TempHumData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                    "TempOut, HiTempOut, LowTempOut, \n" +
                    "HumOut, DewPoint, HeatIndex, IntervalIndex) \n" +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, \n" +
                    "in_TempOut, in_HiTempOut, in_LowTempOut, \n" +
                    "in_HumOut, in_DewPoint, in_HeatIndex, in_IntervalIndex); \n" +
                    "END";


                // All CREATE statements share one try block, so the first failure stops the
                // sequence. Procedures created before it stay in the database, and the ones after
                // it are never created.
                mysqlCommand.ExecuteNonQuery();

                //Insert wind
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertWindRec( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ChannelIndex TINYINT UNSIGNED, \n" +
                    "in_RecDateTime DATETIME, \n" +
                    "in_WindSpeed SMALLINT, \n" +
                    "in_ScalerAvgWindDir SMALLINT, \n" +
                    "in_HiWindSpeed SMALLINT, \n" +
                    "in_HiWindDir TINYINT UNSIGNED, \n" +
                    "in_DominantDir TINYINT UNSIGNED, \n" +
                    "in_LowWindChill SMALLINT, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT IGNORE INTO WindData(ReceiverRecID, ChannelIndex, RecDateTime, WindSpeed, ScalerAvgWindDir, \n" +
                    "HiWindSpeed, HiWindDir, DominantDir, IntervalIndex) \n" +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, in_WindSpeed, in_ScalerAvgWindDir, \n" +
                    "in_HiWindSpeed, in_HiWindDir, in_DominantDir, in_IntervalIndex); \n" +
                    "END";


                mysqlCommand.ExecuteNonQuery();

                //Insert rain
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertRainRec( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ChannelIndex TINYINT UNSIGNED, \n" +
                    "in_RecDateTime DATETIME, \n" +
                    "in_RainCollectorType TINYINT UNSIGNED, \n" +
                    "in_RainCollectorInc FLOAT, \n" +
                    "in_TotalRainClicks SMALLINT, \n" +
                    "in_HiRainRate SMALLINT, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT IGNORE INTO RainData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                    "RainCollectorType, RainCollectorInc, TotalRainClicks, HiRainRate, IntervalIndex) \n" +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, \n" +
                    "in_RainCollectorType, in_RainCollectorInc, in_TotalRainClicks, in_HiRainRate, in_IntervalIndex); \n" +
                    "END";

                // Each procedure's parameter list and VALUES list are matched by position, so
                // adding a column means editing the table, the procedure text and every caller
                // together.
                mysqlCommand.ExecuteNonQuery();

                //Insert leafsoil
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertLeafSoilRec( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ChannelIndex TINYINT UNSIGNED, \n" +
                    "in_RecDateTime DATETIME, \n" +
                    "in_LeafWetness1 TINYINT UNSIGNED, \n" +
                    "in_LeafWetness2 TINYINT UNSIGNED, \n" +
                    "in_SoilMoist1 TINYINT UNSIGNED, \n" +
                    "in_SoilMoist2 TINYINT UNSIGNED, \n" +
                    "in_SoilMoist3 TINYINT UNSIGNED, \n" +
                    "in_SoilMoist4 TINYINT UNSIGNED, \n" +
                    "in_LeafSoilTemp1 SMALLINT, \n" +
                    "in_LeafSoilTemp2 SMALLINT, \n" +
                    "in_LeafSoilTemp3 SMALLINT, \n" +
                    "in_LeafSoilTemp4 SMALLINT, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT IGNORE INTO LeafSoilData(ReceiverRecID, ChannelIndex, RecDateTime,  \n" +
                    "LeafWetness1, LeafWetness2, SoilMoist1, SoilMoist2, SoilMoist3, SoilMoist4, \n" +
                    "LeafSoilTemp1, LeafSoilTemp2, LeafSoilTemp3, LeafSoilTemp4, IntervalIndex) \n" +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, \n" +
                    "in_LeafWetness1, in_LeafWetness2, in_SoilMoist1, in_SoilMoist2, in_SoilMoist3, in_SoilMoist4, \n" +
                    "in_LeafSoilTemp1, in_LeafSoilTemp2, in_LeafSoilTemp3, in_LeafSoilTemp4, in_IntervalIndex); \n" +
                    "END";


                // Leaf and soil readings arrive as four numbered moisture slots, two wetness slots
                // and four temperature slots, each stored in its own column.
                mysqlCommand.ExecuteNonQuery();

                //Insert inside
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertInsideRec( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ChannelIndex TINYINT UNSIGNED, \n" +
                    "in_RecDateTime DATETIME, \n" +
                    "in_Barometer SMALLINT, \n" +
                    "in_TempIn SMALLINT, \n" +
                    "in_HumIn TINYINT UNSIGNED, \n" +
                    "in_DewPointIn SMALLINT, \n" +
                    "in_HeatIndexIn SMALLINT, \n" +
                    "in_ConsoleBatteryVol SMALLINT, \n" +
                    "in_GlobalStatus TINYINT UNSIGNED, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT IGNORE INTO InsideData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                    "Barometer, TempIn, HumIn, DewPointIn, \n" +
                    "HeatIndexIn, ConsoleBatteryVol, GlobalStatus, IntervalIndex) \n" +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, \n" +
                    "in_Barometer, in_TempIn, in_HumIn, in_DewPointIn, \n" +
                    "in_HeatIndexIn, in_ConsoleBatteryVol, in_GlobalStatus, in_IntervalIndex); \n" +
                    "END";

                // Stores the readings sent with channel index and timestamp into InsideData,
                // skipping duplicates like the other record procedures.
                mysqlCommand.ExecuteNonQuery();

                //Insert diagnostic
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertDiagnosticRec( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ChannelIndex TINYINT UNSIGNED, \n" +
                    "in_RecDateTime DATETIME, \n" +
                    "in_PacketsReceived SMALLINT, \n" +
                    "in_SuperCapVol SMALLINT, \n" +
                    "in_SolarPanelVol SMALLINT, \n" +
                    "in_ChannelBatteryVol SMALLINT, \n" +
                    "in_ReedClosed SMALLINT, \n" +
                    "in_ReedOpen SMALLINT, \n" +
                    "in_RadioRSSI TINYINT UNSIGNED, \n" +
                    "in_RadioAFC SMALLINT, \n" +
                    "in_RadioResynchs TINYINT UNSIGNED, \n" +
                    "in_TXStatus TINYINT UNSIGNED, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT IGNORE INTO DiagnosticData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                    "PacketsReceived, SuperCapVol, SolarPanelVol, ChannelBatteryVol, \n" +
                    "ReedClosed, ReedOpen, RadioRSSI, RadioAFC, RadioResynchs, TXStatus, IntervalIndex) \n" +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, \n" +
                    "in_PacketsReceived, in_SuperCapVol, in_SolarPanelVol, in_ChannelBatteryVol, \n" +
                    "in_ReedClosed, in_ReedOpen, in_RadioRSSI, in_RadioAFC, in_RadioResynchs, in_TXStatus, in_IntervalIndex); \n" +
                    "END";


                // Diagnostic counters and radio values go into DiagnosticData under the same
                // receiver, channel and time key pattern.
                mysqlCommand.ExecuteNonQuery();

                //Insert raw
                mysqlCommand.CommandText = "CREATE PROCEDURE InsertRawRec( \n" +
                    "in_ReceiverRecID INT, \n" +
                    "in_ChannelIndex TINYINT UNSIGNED, \n" +
                    "in_RecDateTime DATETIME, \n" +
                    "in_RawData1 SMALLINT, \n" +
                    "in_RawData2 SMALLINT, \n" +
                    "in_RawData3 SMALLINT, \n" +
                    "in_RawData4 SMALLINT, \n" +
                    "in_RawData5 SMALLINT, \n" +
                    "in_RawData6 SMALLINT, \n" +
                    "in_RawData7 SMALLINT, \n" +
                    "in_RawData8 SMALLINT, \n" +
                    "in_RawData9 SMALLINT, \n" +
                    "in_RawData10 SMALLINT, \n" +
                    "in_IntervalIndex TINYINT UNSIGNED) \n" +
                    "BEGIN \n" +
                    "INSERT IGNORE INTO RawData(ReceiverRecID, ChannelIndex, RecDateTime, \n" +
                    "RawData1, RawData2, RawData3, RawData4, RawData5, \n" +
                    "RawData6, RawData7, RawData8, RawData9, RawData10, IntervalIndex) \n" +
                    "VALUES (in_ReceiverRecID , in_ChannelIndex, in_RecDateTime, \n" +
                    "in_RawData1, in_RawData2, in_RawData3, in_RawData4, in_RawData5, \n" +
                    "in_RawData6, in_RawData7, in_RawData8, in_RawData9, in_RawData10, in_IntervalIndex); \n" +
                    "END";

                // This is the last CREATE, so getting past it means all eleven procedures were
                // created.
                mysqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The exception message is logged first, followed by the full text of the
                // statement that failed, taken from the shared command object.
                eventLogger.LogEvent(ex.Message);
                eventLogger.LogEvent(string.Format("Command = {0}", mysqlCommand.CommandText));
                // Any failure in the create phase collapses to CREATEPROC_FAILED; drop failures
                // never change the result.
                dbResult = DBResult.CREATEPROC_FAILED;
                // The connection is closed on the failure path too, so a later OpenConnection
                // starts from a closed state.
                CloseConnection();

                return dbResult;
            }

            // On success dbResult still holds the value returned by OpenConnection, which the
            // check above made DB_SUCCESS.
            CloseConnection();
            return dbResult;
        }

        /// <summary>
        /// Runs the version check and, only when it asks for creation, calls the creation routine
        /// for the active database type. It returns that routine's result, DB_NULL when no creation
        /// was needed, or the check's failure code.
        /// </summary>
        public DBResult ConfigureDB()
        {
            // Stays DB_NULL when no creation is needed.
            DBResult result = DBResult.DB_NULL;
            // Both flags start false here, so when GetDBConfiguration returns early on a failed
            // open they still read false.
            bool needCreate = false;
            bool needUpgrade = false;

            // If the connection fails to open or the version cannot be read, that result comes
            // back and nothing is created.
            DBResult configResult = GetDBConfiguration(ref needCreate, ref needUpgrade);
            if (configResult != DBResult.DB_SUCCESS)
                return configResult;

            // Only needCreate selects an action here; a database whose version was recognised
            // returns DB_NULL.
            if (needCreate == true)
            {
                // If dbType matches none of the three types, no branch runs and result stays
                // DB_NULL even though creation was requested.
                if (dbType == DBTypes.MSAccess)
                {
                    result = CreateAccessDBObjects();
                }
                else if (dbType == DBTypes.MSSQLSERVER)
                {
                    result = CreateSqlServerDBObjects();
                }
                else if (dbType == DBTypes.MySQL)
                {
                    result = CreateMySqlDBObjects();
                }
            }

            return result;
        }

        /// <summary>
        /// Decides whether the schema must be created by checking for a CONFIG table and reading
        /// its version entry. The verdict comes back through the two ref flags, and the return
        /// value only reports whether the check itself ran.
        /// </summary>
        public DBResult GetDBConfiguration(ref bool needCreate, ref bool needUpgrade)
        {
            DBResult dbResult = OpenConnection();
            // When the open fails, the flags are not reset and keep whatever values the caller
            // passed in.
            if (dbResult != DBResult.DB_SUCCESS)
                return dbResult;

            // The flags are cleared only after a successful open, so any true value below comes
            // from this call.
            needCreate = false;
            needUpgrade = false;
            string dbVersion = String.Empty;
            int num = -1;

            // One query text serves all three providers, and it is also what the catch logs even
            // when the failure came from the schema lookup.
            string query = String.Format("SELECT ConfigValue FROM CONFIG WHERE ConfigKey = '{0}'", AppGlobals.CONFIG_KEY_DB_VERSION);

            //Look for the CONFIG table
            DataTable dt = null;
            try
            {
                // Each provider has its own restriction layout for GetSchema("Tables"): catalog,
                // schema or owner, table name, and table type. Access calls a user table "TABLE",
                // while SQL Server and MySQL call one "BASE TABLE", and SQL Server is also limited
                // to the dbo schema.
                if (dbType == DBTypes.MSAccess)
                {
                    string[] restrictions = { null, null, "CONFIG", "TABLE" };
                    dt = oleDbConn.GetSchema("Tables", restrictions);
                }
                else if (dbType == DBTypes.MSSQLSERVER)
                {
                    // Limiting the lookup to dbo means a CONFIG table under another schema is not
                    // counted, and creation is requested.
                    string[] restrictions = { null, "dbo", "CONFIG", "BASE TABLE" };
                    dt = sqlConn.GetSchema("Tables", restrictions);
                }
                else if (dbType == DBTypes.MySQL)
                {
                    string[] restrictions = { null, null, "CONFIG", "BASE TABLE" };
                    // If dbType matches none of these branches, dt stays null and reading dt.Rows
                    // below throws, which the catch turns into SQLCOMMAND_FAILED.
                    dt = mysqlConn.GetSchema("Tables", restrictions);
                }

                //Found the table
                if (dt.Rows.Count == 1)
                {
                    //Get db version string
                    if (dbType == DBTypes.MSAccess)
                    {
                        OleDbCommand command = new OleDbCommand(query, oleDbConn);
                        oleDbDataReader = command.ExecuteReader();

                        // Only the first row is read; when no row carries the version key,
                        // dbVersion stays empty.
                        if (oleDbDataReader.Read())
                            dbVersion = oleDbDataReader.GetString(0);
                    }
                    else if (dbType == DBTypes.MSSQLSERVER)
                    {
                        SqlCommand command = new SqlCommand(query, sqlConn);
                        // The reader is kept in a class field rather than a local, and it is not
                        // closed in this method.
                        sqlDataReader = command.ExecuteReader();

                        if (sqlDataReader.Read())
                            dbVersion = sqlDataReader.GetString(0);
                    }
                    else if (dbType == DBTypes.MySQL)
                    {
                        MySqlCommand command = new MySqlCommand(query, mysqlConn);
                        // Same lookup through the MySQL connector; GetString(0) expects the first
                        // column of the first row to be text.
                        mysqlDataReader = command.ExecuteReader();

                        if (mysqlDataReader.Read())
                            dbVersion = mysqlDataReader.GetString(0);
                    }

                    //Did we get the version string
                    num = ConvertDBVersionStringToNumber(dbVersion);
                    // Example: the CONFIG table exists but has no version row, so dbVersion stays
                    // empty, the converter gives -1 and needCreate is set. A stored value equal to
                    // entry 0 gives 0, which leaves both flags false.
                    if (num == -1)
                    {
                        needCreate = true;
                    }
                    else if (num < 0)
                    {
                        needUpgrade = true;
                    }
                }
                else
                {
                    //No CONFIG table or we have more than one => recreate
                    needCreate = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the schema lookup, the query or the read ends up here.
                // needCreate keeps whatever it held when the error occurred, and the
                // SQLCOMMAND_FAILED result tells ConfigureDB to skip creation.
                eventLogger.LogEvent(ex.Message);
                eventLogger.LogEvent(query);
                dbResult = DBResult.SQLCOMMAND_FAILED;
            }

            // The connection is closed on both the success path and the error path before the
            // result is returned.
            CloseConnection();
            return dbResult;


        }

        /// <summary>
        /// Writes the current version string, entry 0 of TormeLioVersionStrings, under the key
        /// DB_VERSION. Pass true after creating a fresh schema, when no row exists yet. Pass false
        /// to overwrite an existing row.
        /// </summary>
        public DBResult UpdateDBVersion(bool toInsert)
        {
            DBResult dbResult = OpenConnection();
            if (dbResult != DBResult.DB_SUCCESS)
                return dbResult;

            string query = string.Empty;

            // Callers choose the statement: an INSERT when no version row exists yet, or an UPDATE
            // for an existing row.
            if (toInsert == true)
            {
                // The INSERT gives no column list, so it depends on the Config table having
                // exactly two columns, with the key first and the value second.
                query = String.Format("INSERT INTO Config VALUES ('{0}', '{1}')", AppGlobals.CONFIG_KEY_DB_VERSION,
                        AppGlobals.TormeLioVersionStrings[0]);
            }
            else
            {
                // If no row has the version key, this UPDATE changes zero rows without an error,
                // and the method still returns DB_SUCCESS.
                query = String.Format("UPDATE Config SET ConfigValue = '{0}' WHERE ConfigKey = '{1}'",
                        AppGlobals.TormeLioVersionStrings[0], AppGlobals.CONFIG_KEY_DB_VERSION);
            }

            try
            {
                // The same SQL text is run through whichever provider matches dbType; an unmatched
                // type runs nothing and still reports success.
                if (dbType == DBTypes.MSAccess)
                {
                    OleDbCommand command = new OleDbCommand(query, oleDbConn);
                    command.ExecuteNonQuery();

                }
                else if (dbType == DBTypes.MSSQLSERVER)
                {
                    SqlCommand command = new SqlCommand(query, sqlConn);
                    command.ExecuteNonQuery();
                }
                else if (dbType == DBTypes.MySQL)
                {
                    MySqlCommand command = new MySqlCommand(query, mysqlConn);
                    command.ExecuteNonQuery();
                }
            }
            catch (SystemException ex)
            {
                // Provider errors derive from DbException, which is a SystemException, so failures
                // from all three providers are caught here, logged with the query text, and
                // reported as SQLCOMMAND_FAILED.
                eventLogger.LogEvent(ex.Message);
                eventLogger.LogEvent(query);
                dbResult = DBResult.SQLCOMMAND_FAILED;
            }

            // The connection is closed whether or not the statement succeeded.
            CloseConnection();

            return dbResult;
        }

        /// <summary>
        /// Maps a stored version string to its index in TormeLioVersionStrings, or returns -1. For
        /// example, a value equal to entry 0 gives 0, and an empty or unknown string gives -1.
        /// </summary>
        public int ConvertDBVersionStringToNumber(string dbVersion)
        {
            int result = -1;

            // An empty string takes the -1 path without being compared to the version list; a null
            // value fails the comparison below and also gives -1.
            if (dbVersion == string.Empty)
            {
                result = -1;
            }
            else
            {
                // The loop bound is 1, so only entry 0 is compared, and the result is always
                // either 0 or -1.
                for (int i = 0; i < 1; i++)
                {
                    // The comparison is an exact, case-sensitive string match, so a stored value
                    // with extra spaces or different casing gives -1 and leads GetDBConfiguration
                    // to request creation.
                    if (dbVersion == AppGlobals.TormeLioVersionStrings[i])
                    {
                        result = i;
                        break;
                    }
                }
            }

            return result;
        }
    }

}
