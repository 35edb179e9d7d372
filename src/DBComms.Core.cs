/*
 * Wraps one connection to whichever database type the settings name (Access through OLE DB, SQL
 * Server or MySQL) behind one set of methods, so callers never branch on the type. Statements are
 * written once with @name placeholders, and NewCommand adapts them to the provider. Read,
 * LoadTable and ExecuteSQLStmt each open the connection on demand and close it afterwards unless
 * told or found otherwise. Receiver, channel and GUID rows go through these helpers, and stored
 * procedures go through CallProcedure. Static lists built once hold table names, column groups and
 * display headers, and the static column selection is shared by every instance.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;

using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// The core of DBComms: the connection of the configured database type, reads and statements,
    /// and the column lists the data browser builds its queries from.
    /// </summary>
    partial class DBComms
    {
        /// <summary>
        /// Set in the constructor from the settings; every branch below picks its provider from it.
        /// </summary>
        private DBTypes dbType;
        private string connStr;
        private string query;
        /// <summary>
        /// Failures are logged here, first the error message and then the statement.
        /// </summary>
        private EventLogger eventLogger = new EventLogger();

        /// <summary>The error message of the last statement that failed.</summary>
        public string LastErrorMessage { get; private set; }

        /// <summary>
        /// OpenConnection creates only the connection matching dbType, lazily, and reuses it after
        /// it has been closed.
        /// </summary>
        private OleDbConnection oleDbConn;
        private SqlConnection sqlConn;
        private MySqlConnection mysqlConn;
        private OleDbDataReader oleDbDataReader;
        private SqlDataReader sqlDataReader;
        private MySqlDataReader mysqlDataReader;

        // The selected columns of each group, as GetSelectedColumns reads them from the settings.
        private static string[] selISS, selTempHum, selWind, selRain, selLeafSoil, selInside, selDiag, selRaw;
        private static string selShowVolCounts, selShowRawVol;

        static DBComms()
        {
            // Tables is indexed by DBTable value, as GetMostRecentTimeStamp does, so this order
            // must follow that enum; the empty first entry fills position 0.
            Tables.AddRange(new string[] { "", "Receivers", "Channels", "ISSData", "TempHumData", "WindData", "RainData",
                "LeafSoilData", "InsideData", "DiagnosticData", "RawData", "RawDataMapping", "DataTransferLookup", "Config" });
            StoredProcedures.AddRange(new string[] { "InsertReceiver", "UpdateReceiver", "InsertChannel", "InsertISSRec",
                "InsertTempHumRec", "InsertWindRec", "InsertRainRec", "InsertLeafSoilRec", "InsertInsideRec",
                "InsertDiagnosticRec", "InsertRawRec" });

            // The groups overlap: THSWIndex, for one, is both a temperature column and a VP2 Plus
            // only column.
            TempCols.AddRange(new string[] { "TempOut", "HiTempOut", "LowTempOut", "DewPoint", "LowWindChill", "HeatIndex",
                "THSWIndex", "TempIn", "DewPointIn", "HeatIndexIn", "LeafSoilTemp1", "LeafSoilTemp2", "LeafSoilTemp3", "LeafSoilTemp4" });
            HumCols.AddRange(new string[] { "HumOut", "HumIn" });
            WindSpeedCols.AddRange(new string[] { "WindSpeed", "HiWindSpeed" });
            WindDirCols.AddRange(new string[] { "HiWindDir", "DominantDir" });
            UVCols.AddRange(new string[] { "UV", "HiUV" });
            VoltageCols.AddRange(new string[] { "SuperCapVol", "SolarPanelVol", "ChannelBatteryVol", "ConsoleBatteryVol" });
            ElevationCols.Add("Elevation");
            VP2PlusOnlyCols.AddRange(new string[] { "THSWIndex", "ET", "UV", "HiUV", "SolarRad", "HiSolarRad" });
            VueOnlyCols.AddRange(new string[] { "SuperCapVol", "SolarPanelVol" });
            InsideDataCols.AddRange(new string[] { "Barometer", "TempIn", "HumIn", "DewPointIn", "HeatIndexIn",
                "ConsoleBatteryVol", "GlobalStatus" });

            string[,] headers = {
                { "ReceiverRecID", "ID" }, { "ReceiverName", "Name" }, { "ReceiverLoc", "Location" },
                { "Elevation", "Elevation" }, { "Latitude", "Latitude" }, { "Longitude", "Longitude" },
                { "TimeZone", "Time Zone" }, { "DSNow", "Daylight Saving" }, { "IntervalIndex", "Archive Interval" },
                { "HWRev", "Hardware Rev" }, { "FWRev", "Firmware Rev" }, { "BWRev", "Boot Rev" },
                { "ReceiverType", "Receiver Type" }, { "Settings", "Settings" }, { "ChannelIndex", "Transmitter ID" },
                { "ChannelName", "Transmitter Name" }, { "ChannelType", "Transmitter Type" }, { "Repeater", "Repeater" },
                { "RainCollectorType", "Rain Collector" }, { "RainCollectorInc", "Rain Increment" },
                { "TempOut", "Temp" }, { "HiTempOut", "High Temp" }, { "LowTempOut", "Low Temp" }, { "HumOut", "Hum" },
                { "DewPoint", "Dew Point" }, { "WindSpeed", "Wind Speed" }, { "ScalerAvgWindDir", "Avg Wind Dir" },
                { "HiWindSpeed", "High Wind Speed" }, { "HiWindDir", "High Wind Dir" }, { "DominantDir", "Wind Dir" },
                { "LowWindChill", "Wind Chill" }, { "HeatIndex", "Heat Index" }, { "THSWIndex", "THSW Index" },
                { "RainAmount", "Rain" }, { "HiRainRate", "High Rain Rate" }, { "ET", "ET" }, { "UV", "UV Index" },
                { "HiUV", "High UV Index" }, { "SolarRad", "Solar Rad" }, { "HiSolarRad", "High Solar Rad" },
                { "Barometer", "Barometer" }, { "TempIn", "Inside Temp" }, { "HumIn", "Inside Hum" },
                { "DewPointIn", "Inside Dew Point" }, { "HeatIndexIn", "Inside Heat Index" },
                { "ConsoleBatteryVol", "Console Battery" }, { "GlobalStatus", "Global Status" },
                { "PacketsReceived", "Packets Received" }, { "SuperCapVol", "Super Cap" }, { "SolarPanelVol", "Solar Panel" },
                { "ChannelBatteryVol", "Transmitter Battery" }, { "ReedClosed", "Reed Closed" }, { "ReedOpen", "Reed Open" },
                { "RadioRSSI", "Radio RSSI" }, { "RadioAFC", "Radio AFC" }, { "RadioResynchs", "Radio Resynchs" },
                { "TXStatus", "TX Status" }, { "SoilMoist1", "Soil Moisture 1" }, { "SoilMoist2", "Soil Moisture 2" },
                { "SoilMoist3", "Soil Moisture 3" }, { "SoilMoist4", "Soil Moisture 4" }, { "LeafWetness1", "Leaf Wetness 1" },
                { "LeafWetness2", "Leaf Wetness 2" }, { "LeafSoilTemp1", "Leaf/Soil Temp 1" }, { "LeafSoilTemp2", "Leaf/Soil Temp 2" },
                { "LeafSoilTemp3", "Leaf/Soil Temp 3" }, { "LeafSoilTemp4", "Leaf/Soil Temp 4" } };
            // Add throws on a repeated key, which would fail the static constructor and leave
            // DBComms unusable, so every key here must be unique.
            for (int i = 0; i < headers.GetLength(0); i++)
                ColumnHeaderDictionary.Add(headers[i, 0], headers[i, 1]);
            // Each voltage column also gets a Counts header built from its own, so
            // SuperCapVolCounts becomes Super Cap, a line break and Voltage Counts; this needs
            // every VoltageCols entry to be in the table above.
            foreach (string col in VoltageCols)
                ColumnHeaderDictionary.Add(col + "Counts", ColumnHeaderDictionary[col] + "\nVoltage Counts");
            // Raw data columns 1 to 10 each get three headers, for example RawData3,
            // RawData3Counts and RawData3Vol.
            for (int i = 1; i <= 10; i++)
            {
                ColumnHeaderDictionary.Add("RawData" + i, "Raw Data " + i);
                ColumnHeaderDictionary.Add("RawData" + i + "Counts", "Raw Data " + i + "\nVoltage Counts");
                ColumnHeaderDictionary.Add("RawData" + i + "Vol", "Raw Data " + i + "\nVoltage");
            }
        }

        /// <summary>
        /// Takes the database type and its connection string from the settings; a missing or
        /// empty type is NotSet.
        /// </summary>
        public DBComms()
        {
            AppConfig config = new AppConfig();
            string savedType = config.GetAppSetting("DatabaseType");
            // A saved value that is not a number makes Convert.ToInt16 throw, so the constructor
            // fails instead of falling back to NotSet.
            dbType = (DBTypes)Convert.ToInt16(String.IsNullOrEmpty(savedType) ? "0" : savedType);
            connStr = config.GetUserConnStr((int)dbType);
        }

        public DBTypes GetDatabaseType()
        {
            return dbType;
        }

        /// <summary>
        /// Opens the connection of the configured type; an open connection is kept.
        /// </summary>
        public DBResult OpenConnection()
        {
            try
            {
                // Each branch creates its connection once and opens it only when it is not open,
                // so calling this on an open connection does nothing.
                if (dbType == DBTypes.MSAccess)
                {
                    if (oleDbConn == null)
                        oleDbConn = new OleDbConnection(connStr);
                    if (oleDbConn.State != ConnectionState.Open)
                        oleDbConn.Open();
                }
                else if (dbType == DBTypes.MSSQLSERVER)
                {
                    if (sqlConn == null)
                        sqlConn = new SqlConnection(connStr);
                    if (sqlConn.State != ConnectionState.Open)
                        sqlConn.Open();
                }
                else if (dbType == DBTypes.MySQL)
                {
                    if (mysqlConn == null)
                        mysqlConn = new MySqlConnection(connStr);
                    if (mysqlConn.State != ConnectionState.Open)
                        mysqlConn.Open();
                }
                else
                {
                    // Any other type, NotSet included, reports OPEN_CONN_FAILED without throwing.
                    eventLogger.LogEvent("Database is not set up.");
                    return DBResult.OPEN_CONN_FAILED;
                }
            }
            catch (Exception ex)
            {
                eventLogger.LogEvent("Open database connection failed. " + ex.Message);
                return DBResult.OPEN_CONN_FAILED;
            }
            return DBResult.DB_SUCCESS;
        }

        /// <summary>
        /// Closes the data readers and the connection.
        /// </summary>
        public DBResult CloseConnection()
        {
            try
            {
                // Readers are closed before the connections and then cleared. All three
                // connections are closed whatever dbType is, and the objects are kept for
                // OpenConnection to reopen.
                if (oleDbDataReader != null) oleDbDataReader.Close();
                if (sqlDataReader != null) sqlDataReader.Close();
                if (mysqlDataReader != null) mysqlDataReader.Close();
                oleDbDataReader = null;
                sqlDataReader = null;
                mysqlDataReader = null;
                if (oleDbConn != null) oleDbConn.Close();
                if (sqlConn != null) sqlConn.Close();
                if (mysqlConn != null) mysqlConn.Close();
            }
            catch (Exception ex)
            {
                // A failure here skips the rest of the closing and is reported as
                // SQLCOMMAND_FAILED.
                eventLogger.LogEvent(ex.Message);
                return DBResult.SQLCOMMAND_FAILED;
            }
            return DBResult.DB_SUCCESS;
        }

        private bool IsOpen()
        {
            DbConnection conn = Connection();
            return conn != null && conn.State == ConnectionState.Open;
        }

        private DbConnection Connection()
        {
            if (dbType == DBTypes.MSAccess) return oleDbConn;
            if (dbType == DBTypes.MSSQLSERVER) return sqlConn;
            // Every type other than Access and SQL Server maps to the MySQL connection, which is
            // null until one is created; IsOpen checks for that null.
            return mysqlConn;
        }

        /// <summary>
        /// A command on the open connection. Values are named @name in sql; Access takes them in
        /// order as "?".
        /// </summary>
        private DbCommand NewCommand(string sql, params object[] values)
        {
            // The caller must have opened the connection first, or conn is null here.
            DbConnection conn = Connection();
            DbCommand command = conn.CreateCommand();
            // Names are collected in the order they appear, and value i goes to name i: for
            // "ReceiverRecID = @id AND ChannelIndex = @index" with values 5 and 2, @id gets 5 and
            // @index gets 2, and Access sees "? AND ?" taking them in that same order. There must
            // be at least as many names as values, and a name used twice needs its value passed
            // twice.
            MatchCollection names = Regex.Matches(sql, @"@\w+");
            command.CommandText = dbType == DBTypes.MSAccess ? Regex.Replace(sql, @"@\w+", "?") : sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = names[i].Value;
                // A null value is sent as a database NULL.
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// Fills ds.Tables[tableName] with the rows of sql. The table is there afterwards even when
        /// the query fails. A connection opened here is closed again.
        /// </summary>
        public DBResult LoadTable(DataSet ds, string tableName, string sql)
        {
            // Remembers whether the caller already held an open connection, so only a connection
            // opened here is closed afterwards.
            bool wasOpen = IsOpen();
            DBResult result = OpenConnection();
            if (result == DBResult.DB_SUCCESS)
            {
                try
                {
                    DbDataAdapter adapter;
                    if (dbType == DBTypes.MSAccess)
                        adapter = new OleDbDataAdapter(sql, oleDbConn);
                    else if (dbType == DBTypes.MSSQLSERVER)
                        adapter = new SqlDataAdapter(sql, sqlConn);
                    else
                        adapter = new MySqlDataAdapter(sql, mysqlConn);
                    adapter.Fill(ds, tableName);
                }
                catch (Exception ex)
                {
                    eventLogger.LogEvent(ex.Message);
                    eventLogger.LogEvent(sql);
                    result = DBResult.SQLCOMMAND_FAILED;
                }
                if (!wasOpen)
                    CloseConnection();
            }
            // Runs even when the open failed, so callers can always use ds.Tables[tableName],
            // empty if nothing was read.
            if (!ds.Tables.Contains(tableName))
                ds.Tables.Add(tableName);
            return result;
        }

        /// <summary>
        /// Runs a statement that returns no rows, with its @values in order. keepConnectionOpen
        /// leaves the connection open for the next statement (the caller closes it); logStatement
        /// records the statement in the event log.
        /// </summary>
        public DBResult ExecuteSQLStmt(string sql, bool keepConnectionOpen, bool logStatement, params object[] values)
        {
            // If the open fails, the method returns at once and logs nothing.
            DBResult result = OpenConnection();
            if (result != DBResult.DB_SUCCESS)
                return result;
            try
            {
                NewCommand(sql, values).ExecuteNonQuery();
                // The logged text holds the @names, not the values.
                if (logStatement)
                    eventLogger.LogEvent(sql);
            }
            catch (Exception ex)
            {
                // Set only on failure and never cleared on success, so it means something only
                // right after a SQLCOMMAND_FAILED.
                LastErrorMessage = ex.Message;
                eventLogger.LogEvent(ex.Message);
                eventLogger.LogEvent(sql);
                result = DBResult.SQLCOMMAND_FAILED;
            }
            // CloseConnection closes everything, so with keepConnectionOpen false a connection the
            // caller had opened is closed too.
            if (!keepConnectionOpen)
                CloseConnection();
            return result;
        }

        /// <summary>
        /// Runs a query with values; reader gets the rows. Returns the DBResult.
        /// </summary>
        private DBResult Read(string sql, Action<IDataRecord> reader, params object[] values)
        {
            DBResult result = OpenConnection();
            if (result != DBResult.DB_SUCCESS)
                return result;
            try
            {
                // The data reader is disposed before the connection closes. An exception from the
                // reader callback is caught here as well and makes the result SQLCOMMAND_FAILED,
                // while rows the callback already took stay taken.
                using (DbDataReader dataReader = NewCommand(sql, values).ExecuteReader())
                {
                    while (dataReader.Read())
                        reader(dataReader);
                }
            }
            catch (Exception ex)
            {
                eventLogger.LogEvent(ex.Message);
                eventLogger.LogEvent(sql);
                result = DBResult.SQLCOMMAND_FAILED;
            }
            // Unlike LoadTable, this closes the connection even when it was open before the call.
            CloseConnection();
            return result;
        }

        /// <summary>
        /// The newest RecDateTime stored for the receiver in any data table; DB_NULL when there is
        /// none.
        /// </summary>
        public DBResult GetMostRecentTimeStamp(int receiverID, ref DateTime dt)
        {
            // DateTime.MinValue marks that no table has a row yet.
            DateTime newest = DateTime.MinValue;
            // One query for each data table from TBL_ISSDATA to TBL_RAWDATA, keeping the latest
            // time across them: an ISS maximum of 10:00 and a wind maximum of 10:05 give 10:05. A
            // table whose query fails returns its result at once, and dt is left unchanged.
            for (int i = (int)DBTable.TBL_ISSDATA; i <= (int)DBTable.TBL_RAWDATA; i++)
            {
                DBResult result = Read("SELECT MAX(RecDateTime) FROM " + Tables[i] + " WHERE ReceiverRecID = @id",
                    r => { if (!r.IsDBNull(0) && r.GetDateTime(0) > newest) newest = r.GetDateTime(0); }, receiverID);
                if (result != DBResult.DB_SUCCESS)
                    return result;
            }
            if (newest == DateTime.MinValue)
                return DBResult.DB_NULL;
            dt = newest;
            return DBResult.DB_SUCCESS;
        }

        /// <summary>
        /// Reads the Receivers row of receiverID into rec; DB_NULL when there is none.
        /// </summary>
        public DBResult GetReceiver(int receiverID, ref ReceiverRec rec)
        {
            // A lambda cannot capture a ref parameter, so the row goes into a local first and rec
            // changes only on success.
            ReceiverRec found = null;
            DBResult result = Read("SELECT * FROM Receivers WHERE ReceiverRecID = @id", r =>
            {
                // If several rows match, the last one read wins.
                found = new ReceiverRec();
                found.receiverRecID = Convert.ToInt32(r["ReceiverRecID"]);
                found.receiverName = r["ReceiverName"].ToString();
                found.receiverLoc = r["ReceiverLoc"].ToString();
                found.elevation = Convert.ToInt16(r["Elevation"]);
                found.latitude = Convert.ToSingle(r["Latitude"]);
                found.longitude = Convert.ToSingle(r["Longitude"]);
                found.timeZone = Convert.ToByte(r["TimeZone"]);
                found.DSNow = Convert.ToByte(r["DSNow"]);
                found.intervalIndex = Convert.ToByte(r["IntervalIndex"]);
                found.HWRev = r["HWRev"].ToString();
                found.FWRev = r["FWRev"].ToString();
                found.BWRev = r["BWRev"].ToString();
                found.receiverType = Convert.ToByte(r["ReceiverType"]);
                found.settings = Convert.ToByte(r["Settings"]);
            }, receiverID);
            if (result != DBResult.DB_SUCCESS)
                return result;
            if (found == null)
                return DBResult.DB_NULL;
            rec = found;
            return DBResult.DB_SUCCESS;
        }

        /// <summary>
        /// Adds a ChannelRec for each Channels row of receiverID to list, in channel order.
        /// </summary>
        public DBResult GetChannels(int receiverID, ref ArrayList list)
        {
            // The local copy lets the lambda reach the list. Rows are appended to whatever list
            // already holds, without clearing it.
            ArrayList channels = list;
            return Read("SELECT * FROM Channels WHERE ReceiverRecID = @id ORDER BY ChannelIndex", r =>
            {
                ChannelRec rec = new ChannelRec();
                rec.receiverRecID = Convert.ToInt32(r["ReceiverRecID"]);
                rec.channelIndex = Convert.ToByte(r["ChannelIndex"]);
                rec.channelName = r["ChannelName"].ToString();
                rec.channelType = Convert.ToByte(r["ChannelType"]);
                rec.repeater = Convert.ToByte(r["Repeater"]);
                rec.rainCollectorType = Convert.ToByte(r["RainCollectorType"]);
                rec.rainCollectorInc = Convert.ToSingle(r["RainCollectorInc"]);
                rec.settings = Convert.ToByte(r["Settings"]);
                channels.Add(rec);
            }, receiverID);
        }

        /// <summary>
        /// The export GUID of the receiver with receiverID in this database, or "" when it has
        /// none.
        /// </summary>
        public DBResult GetGUID(int receiverID, ref string guid)
        {
            string found = "";
            DBResult result = Read("SELECT ReceiverGlobalID FROM DataTransferLookup WHERE NewReceiverRecID = @id",
                r => found = r.GetString(0), receiverID);
            // guid is set even when the query fails, then to ""; with several matching rows the
            // last one read wins.
            guid = found;
            return result;
        }

        public DBResult SaveGUID(string guid, int oriReceiverRecID, int newReceiverRecID)
        {
            // Closes the connection afterwards and does not log the statement.
            return ExecuteSQLStmt("INSERT INTO DataTransferLookup (ReceiverGlobalID, OriReceiverRecID, NewReceiverRecID) " +
                "VALUES (@guid, @ori, @new)", false, false, guid, oriReceiverRecID, newReceiverRecID);
        }

        /// <summary>
        /// Writes the rain collector type and increment of each ChannelRec to its Channels row.
        /// </summary>
        public DBResult UpdateRainCollectorType(ArrayList channelRecs)
        {
            DBResult result = DBResult.DB_SUCCESS;
            foreach (ChannelRec rec in channelRecs)
            {
                // The connection stays open across the updates and is closed once after the loop.
                // The first failure ends the loop, and rows updated before it stay updated.
                result = ExecuteSQLStmt("UPDATE Channels SET RainCollectorType = @type, RainCollectorInc = @inc " +
                    "WHERE ReceiverRecID = @id AND ChannelIndex = @index", true, false,
                    rec.rainCollectorType, rec.rainCollectorInc, rec.receiverRecID, rec.channelIndex);
                if (result != DBResult.DB_SUCCESS)
                    break;
            }
            CloseConnection();
            return result;
        }

        /// <summary>
        /// Calls a stored procedure with its parameters in order: CALL for MySQL, EXEC for the
        /// others. keepConnectionOpen leaves the connection open for the next call (the caller
        /// closes it).
        /// </summary>
        public DBResult CallProcedure(string procedure, bool keepConnectionOpen, params object[] values)
        {
            // Placeholders are @p0, @p1 and so on in value order, so three values give CALL
            // InsertRainRec(@p0, @p1, @p2) before ConvertMySQLToMSStyle adapts it for the other
            // databases.
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
                names[i] = "@p" + i;
            string sql = "CALL " + procedure + "(" + string.Join(", ", names) + ")";
            if (dbType != DBTypes.MySQL)
                sql = ConvertMySQLToMSStyle(sql);
            DBResult result = ExecuteSQLStmt(sql, keepConnectionOpen, false, values);
            // A data record stored before is skipped, as the other databases ignore duplicates.
            if (result == DBResult.SQLCOMMAND_FAILED && procedure.EndsWith("Rec") && IsDuplicate(LastErrorMessage))
                result = DBResult.DB_SUCCESS;
            return result;
        }

        public DBResult InsertReceiver(ReceiverRec rec)
        {
            return CallProcedure("InsertReceiver", false, ReceiverValues(rec));
        }

        public DBResult UpdateReceiver(ReceiverRec rec)
        {
            return CallProcedure("UpdateReceiver", false, ReceiverValues(rec));
        }

        private static object[] ReceiverValues(ReceiverRec rec)
        {
            // Fourteen values in the order of the procedures' parameters. InsertReceiver and
            // UpdateReceiver both use this order, so a change here affects both.
            return new object[] { rec.receiverRecID, rec.receiverName, rec.receiverLoc, rec.elevation, rec.latitude,
                rec.longitude, rec.timeZone, rec.DSNow, rec.intervalIndex, rec.HWRev, rec.FWRev, rec.BWRev,
                rec.receiverType, rec.settings };
        }

        public DBResult InsertChannel(ChannelRec rec)
        {
            // Eight values, passed by position as @p0 to @p7.
            return CallProcedure("InsertChannel", false, rec.receiverRecID, rec.channelIndex, rec.channelName,
                rec.channelType, rec.repeater, rec.rainCollectorType, rec.rainCollectorInc, rec.settings);
        }

        #region Selected columns

        /// <summary>
        /// Reads the selected columns of each group from the settings; a group never saved gets
        /// its default columns. The arrays are never null.
        /// </summary>
        public void GetSelectedColumns(ref string[] iss, ref string[] tempHum, ref string[] wind, ref string[] rain,
            ref string[] leafSoil, ref string[] inside, ref string[] diag, ref string[] raw,
            ref string showVolCounts, ref string showRawVol)
        {
            // Defaults are filled first, so any key that was never saved keeps its default group.
            GetDefaultColumns(ref iss, ref tempHum, ref wind, ref rain, ref leafSoil, ref inside, ref diag, ref raw,
                ref showVolCounts, ref showRawVol);
            AppConfig config = new AppConfig();
            ReadColumns(config, "ISSSelectedCols", ref iss);
            ReadColumns(config, "TempHumSelectedCols", ref tempHum);
            ReadColumns(config, "WindSelectedCols", ref wind);
            ReadColumns(config, "RainSelectedCols", ref rain);
            ReadColumns(config, "LeafSoilSelectedCols", ref leafSoil);
            ReadColumns(config, "InsideSelectedCols", ref inside);
            ReadColumns(config, "DiagnosticSelectedCols", ref diag);
            ReadColumns(config, "RawSelectedCols", ref raw);
            // The ?? keeps the default "0" when the setting is missing.
            showVolCounts = config.GetAppSetting("ShowVolCounts") ?? showVolCounts;
            showRawVol = config.GetAppSetting("ShowRawVol") ?? showRawVol;
        }

        private static void ReadColumns(AppConfig config, string key, ref string[] columns)
        {
            string value = config.GetAppSetting(key);
            // Only a missing setting keeps the default; a saved empty string splits to an empty
            // array, so that group shows no columns.
            if (value != null)
                columns = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void GetDefaultColumns(ref string[] iss, ref string[] tempHum, ref string[] wind, ref string[] rain,
            ref string[] leafSoil, ref string[] inside, ref string[] diag, ref string[] raw,
            ref string showVolCounts, ref string showRawVol)
        {
            iss = new string[] { "TempOut", "HiTempOut", "LowTempOut", "HumOut", "DewPoint", "WindSpeed", "HiWindSpeed",
                "DominantDir", "RainAmount", "HiRainRate", "UV", "SolarRad" };
            tempHum = new string[] { "TempOut", "HiTempOut", "LowTempOut", "HumOut", "DewPoint" };
            wind = new string[] { "WindSpeed", "HiWindSpeed", "DominantDir" };
            rain = new string[] { "RainAmount", "HiRainRate" };
            leafSoil = new string[] { "SoilMoist1", "SoilMoist2", "SoilMoist3", "SoilMoist4", "LeafWetness1", "LeafWetness2",
                "LeafSoilTemp1", "LeafSoilTemp2", "LeafSoilTemp3", "LeafSoilTemp4" };
            inside = new string[] { "TempIn", "HumIn", "Barometer" };
            diag = new string[] { "PacketsReceived", "ChannelBatteryVol" };
            raw = new string[] { "RawData1", "RawData2", "RawData3", "RawData4", "RawData5", "RawData6", "RawData7",
                "RawData8", "RawData9", "RawData10" };
            // ShowVolCounts and ShowRawVol treat only "1" as on; any other value counts as off.
            showVolCounts = "0";
            showRawVol = "0";
        }

        /// <summary>
        /// Reloads the selection that FormatSelectedColumns, ShowVolCounts and ShowRawVol use.
        /// </summary>
        public void LoadSelectedColumns()
        {
            // Fills the shared static fields. Call it again after the saved selection changes,
            // because the checks for first use look only at whether selISS is null.
            GetSelectedColumns(ref selISS, ref selTempHum, ref selWind, ref selRain, ref selLeafSoil, ref selInside,
                ref selDiag, ref selRaw, ref selShowVolCounts, ref selShowRawVol);
        }

        public bool ShowVolCounts()
        {
            if (selISS == null) LoadSelectedColumns();
            return selShowVolCounts == "1";
        }

        public bool ShowRawVol()
        {
            if (selISS == null) LoadSelectedColumns();
            return selShowRawVol == "1";
        }

        /// <summary>
        /// The select list of a table's selected columns for one channel, each named
        /// column_TXn with n the 1-based channel; "" when none is selected. Columns a channel type
        /// has no sensor for are left out; rain amounts and rates are converted to inches.
        /// </summary>
        public string FormatSelectedColumns(DBTable table, int channelIndex, AppGlobals.ChannelTypes type)
        {
            if (selISS == null) LoadSelectedColumns();
            string[] columns;
            switch (table)
            {
                case DBTable.TBL_ISSDATA: columns = selISS; break;
                case DBTable.TBL_TEMPHUMDATA: columns = selTempHum; break;
                case DBTable.TBL_WINDDATA: columns = selWind; break;
                case DBTable.TBL_RAINDATA: columns = selRain; break;
                case DBTable.TBL_LEAFSOILDATA: columns = selLeafSoil; break;
                case DBTable.TBL_INSIDEDATA: columns = selInside; break;
                case DBTable.TBL_DIAGNOSTICDATA: columns = selDiag; break;
                case DBTable.TBL_RAWDATA: columns = selRaw; break;
                // Any other table has no selectable columns.
                default: return string.Empty;
            }

            // The 1-based channel number in each alias lets the columns of several channels sit
            // side by side in one result.
            string suffix = "_TX" + (channelIndex + 1);
            string list = string.Empty;
            foreach (string column in columns)
            {
                // With the ISS table, channel index 0, type VP2ISS and the default ISS columns, UV
                // and SolarRad are dropped and RainAmount becomes TotalRainClicks *
                // RainCollectorInc AS RainAmount_TX1. In the diagnostic table, SuperCapVol and
                // SolarPanelVol appear only for a Vue ISS.
                if (table == DBTable.TBL_ISSDATA && type != AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS && VP2PlusOnlyCols.Contains(column))
                    continue;
                if (table == DBTable.TBL_DIAGNOSTICDATA && type != AppGlobals.ChannelTypes.CHTYPE_VUEISS && VueOnlyCols.Contains(column))
                    continue;
                string expression = column;
                if (column == "RainAmount")
                    expression = "TotalRainClicks * RainCollectorInc";
                else if (column == "HiRainRate")
                    expression = "HiRainRate * RainCollectorInc";
                if (list != string.Empty)
                    list += ", ";
                // Separators go only between entries, so the list has no trailing comma; it is ""
                // when every selected column was left out.
                list += expression + " AS " + column + suffix;
            }
            return list;
        }

        #endregion Selected columns
    }
}
