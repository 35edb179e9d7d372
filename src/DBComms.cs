/*
 * Builds and checks SQL text for three database back ends, chosen by the dbType field: MS Access
 * through OleDb, SQL Server through SqlClient and MySQL through MySqlClient. CheckName and
 * CreateAccessTables each open the shared connection, run commands on it and close it again before
 * returning. Both report the outcome as a DBResult and write exceptions to eventLogger. The string
 * helpers only rewrite text: one rebuilds a comma-separated row as a VALUES tuple, one doubles
 * single quotes, one looks for the word duplicate in an error message, and one turns a CALL
 * statement into EXEC form. CreateAccessDBObjects runs table creation, procedure creation and a
 * version update in sequence and stops at the first failure.
 */
using System;
// Database related
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
// DTU Specific
using TormeLio.Utilities;

namespace TormeLio
{
    partial class DBComms
    {
        #region Public Methods

        /// <summary>
        /// Turns one comma-separated row into a parenthesised VALUES tuple for tableName, replacing
        /// the first field with newReceiverID and, for most tables, wrapping the third field as a
        /// literal. Example for MSAccess with tableName ISSData: line "7,0,T,12" and newReceiverID
        /// 3 become "(3,0,#T#,12)"; with tableName Receivers the result is "(3,0,T,12)". When
        /// dbType matches none of the three branches, the result is an empty string.
        /// </summary>
        public string GetFormattedValueStmt(string line, string tableName, int newReceiverID)
        {
            string formattedValueStmt = string.Empty;
            string tmpLine = line;
            string[] vals;

            // Split does not honour quoting, so a value that contains a comma becomes two fields
            // and shifts every later index. Input with no comma still yields one element, so
            // vals[0] always exists; wrapping vals[2] needs at least three fields, or it throws
            // IndexOutOfRangeException.
            vals = tmpLine.Split(',');
            vals[0] = newReceiverID.ToString();

            if (this.dbType == DBTypes.MSAccess)
            {
                // In the data tables built by CreateAccessTables, the third column is RecDateTime,
                // and Access SQL delimits date literals with #. Receivers, Channels and
                // RawDataMapping keep their third field exactly as given.
                if (tableName != "Receivers" && tableName != "Channels" && tableName != "RawDataMapping")
                {
                    vals[2] = "#" + vals[2] + "#";
                }
                // string.Join puts back the same comma separators, so only fields 0 and 2 can
                // differ from the input row.
                formattedValueStmt += "(" + string.Join(",", vals) + ")";
            }
            else if (this.dbType == DBTypes.MSSQLSERVER)
            {
                // The SQL Server and MySQL branches wrap the third field in single quotes instead,
                // and they exempt only Receivers and Channels. A RawDataMapping row therefore gets
                // its third field quoted here, unlike in the MSAccess branch.
                if (tableName != "Receivers" && tableName != "Channels")
                {
                    vals[2] = "'" + vals[2] + "'";
                }
                formattedValueStmt += "(" + string.Join(",", vals) + ")";
            }
            else if (this.dbType == DBTypes.MySQL)
            {
                if (tableName != "Receivers" && tableName != "Channels")
                {
                    vals[2] = "'" + vals[2] + "'";
                }
                formattedValueStmt += "(" + string.Join(",", vals) + ")";
            }

            return formattedValueStmt;
        }

        /// <summary>
        /// Reports through duplicate whether a row with exactly this name already exists in the
        /// receivers or channels table; the return value tells whether the connection and the query
        /// worked. If OpenConnection fails, the method returns at once and leaves duplicate holding
        /// whatever the caller passed in.
        /// </summary>
        public DBResult CheckName(string name, DBTable table, ref bool duplicate)
        {
            DBResult retVal = this.OpenConnection();

            if (retVal != DBResult.DB_SUCCESS)
            {
                return retVal;
            }

            duplicate = false;
            query = "";
            // OleDb binds parameters by position to ? markers, while SqlClient and MySqlClient
            // bind them by name. The SQL text therefore carries the marker that suits dbType, and
            // the matching AddWithValue call below must use the same form.
            string paramName = (this.dbType == DBTypes.MSAccess) ? "?" : "@name";
            OleDbCommand oleDbCommand;
            SqlCommand sqlCommand;
            MySqlCommand mysqlCommand;

            // Only TBL_RECEIVERS and TBL_CHANNELS get a query; for any other table, query stays
            // the empty string set above.
            switch (table)
            {
                case DBTable.TBL_RECEIVERS:
                    // The table name is formatted into the SQL text from GetTableName, while the
                    // name being checked travels separately as a parameter value.
                    query = string.Format("SELECT ReceiverName FROM {0} WHERE ReceiverName = {1}", GetTableName(DBTable.TBL_RECEIVERS), paramName);
                    break;
                case DBTable.TBL_CHANNELS:
                    query = string.Format("SELECT ChannelName from {0} WHERE ChannelName = {1}", GetTableName(DBTable.TBL_CHANNELS), paramName);
                    break;
            }

            try
            {
                if (this.dbType == DBTypes.MSAccess)
                {
                    oleDbCommand = new OleDbCommand(query, this.oleDbConn);
                    // A null name is sent as DBNull; in SQL a comparison with NULL matches no row,
                    // so duplicate then stays false.
                    oleDbCommand.Parameters.AddWithValue("?", (object)name ?? DBNull.Value);
                    this.oleDbDataReader = oleDbCommand.ExecuteReader();

                    // One successful Read is enough, because any returned row means the name is
                    // taken. The reader is stored in the shared oleDbDataReader field, and the
                    // other two branches likewise use their own reader fields.
                    if (this.oleDbDataReader.Read())
                    {
                        duplicate = true;
                    }
                }
                else if (this.dbType == DBTypes.MSSQLSERVER)
                {
                    sqlCommand = new SqlCommand(query, this.sqlConn);
                    sqlCommand.Parameters.AddWithValue("@name", (object)name ?? DBNull.Value);
                    this.sqlDataReader = sqlCommand.ExecuteReader();

                    if (this.sqlDataReader.Read())
                    {
                        duplicate = true;
                    }
                }
                else if (this.dbType == DBTypes.MySQL)
                {
                    mysqlCommand = new MySqlCommand(query, this.mysqlConn);
                    mysqlCommand.Parameters.AddWithValue("@name", (object)name ?? DBNull.Value);
                    this.mysqlDataReader = mysqlCommand.ExecuteReader();

                    if (this.mysqlDataReader.Read())
                    {
                        duplicate = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Both the driver message and the SQL text are logged, and the result becomes
                // SQLCOMMAND_FAILED. duplicate is still false at this point, because each branch
                // sets it true only as its last step.
                eventLogger.LogEvent(ex.Message);
                eventLogger.LogEvent(query);
                retVal = DBResult.SQLCOMMAND_FAILED;
            }

            // Runs on success and on failure alike, so the connection opened at the top is closed
            // before the method returns.
            this.CloseConnection();

            return retVal;
        }

        /// <summary>
        /// Doubles each single quote so the name can sit inside a single-quoted SQL literal; for
        /// example, it's becomes it''s. A null name throws NullReferenceException at Contains.
        /// </summary>
        public string ValidateName(string name)
        {
            string validatedString = name;

            if (validatedString.Contains("'"))
            {
                validatedString = validatedString.Replace("'", "''");
            }

            return validatedString;
        }

        /// <summary>
        /// Treats a message as a duplicate error when it contains duplicate or Duplicate. The match
        /// is case-sensitive, so a message with only DUPLICATE returns false, and a null message
        /// throws.
        /// </summary>
        public bool IsDuplicate(string message)
        {
            bool ret = false;

            if (message.Contains("duplicate") || message.Contains("Duplicate"))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Rewrites a MySQL-style procedure call into SQL Server form. Trace: CALL spX('a', 'b')
        /// first becomes EXEC spX('a', 'b'); the outer parentheses are then replaced by spaces,
        /// giving EXEC spX 'a', 'b' with one trailing space. CALL spX() ends as EXEC spX followed
        /// by two spaces. The prefix test is case-sensitive, so a lowercase call is not turned into
        /// EXEC.
        /// </summary>
        public string ConvertMySQLToMSStyle(string query)
        {
            string retVal = query;

            // For SQL Server, all stored procedures are prepended via EXEC
            if (retVal.StartsWith("CALL"))
                retVal = "EXEC" + retVal.Substring(4);

            // Go from MySQL style: spXXX('val1', 'val2') to MS style: spXXX 'val1', 'val2'. Only
            // the parentheses around the arguments go, so quoted values keep theirs.
            int open = retVal.IndexOf('('), close = retVal.LastIndexOf(')');
            // The first ( and the last ) bound the argument list, so parentheses inside quoted
            // values between them survive. Any text after the closing parenthesis is kept after a
            // space. If either parenthesis is missing, or ) comes before (, the query is returned
            // with only the CALL rewrite applied.
            if (open >= 0 && close > open)
                retVal = retVal.Substring(0, open) + " " + retVal.Substring(open + 1, close - open - 1) + " " + retVal.Substring(close + 1);

            return retVal;
        }

        /// <summary>
        /// Looks up the name by the enum's integer value, so the order of entries in Tables must
        /// match the numbering of DBTable. A value past the end of Tables throws.
        /// </summary>
        public string GetTableName(DBTable tableID)
        {
            return Tables[(int)tableID].ToString();
        }

        /// <summary>
        /// Runs the three setup steps in order, each only when the previous one returned
        /// DB_SUCCESS, and returns either the first failing result or DB_SUCCESS. A failure during
        /// table creation therefore skips both procedure creation and the version update.
        /// </summary>
        public DBResult CreateAccessDBObjects()
        {
            DBResult retResult = DBResult.DB_SUCCESS;

            retResult = this.CreateAccessTables();

            if (retResult == DBResult.DB_SUCCESS)
            {
                retResult = this.CreateAccessProcedures();
            }

            // Update the DBVersion in Config
            if (retResult == DBResult.DB_SUCCESS)
            {
                retResult = this.UpdateDBVersion(true);
            }

            return retResult;
        }

        /// <summary>
        /// Rebuilds the Access schema over the shared oleDbConn: it drops the tables listed in
        /// Tables, then creates each table and index in a fixed order. If OpenConnection fails, its
        /// result is returned before any command runs.
        /// </summary>
        public DBResult CreateAccessTables()
        {
            OleDbCommand oleDBCommand = new OleDbCommand();
            DBResult retResult = this.OpenConnection();

            if (retResult != DBResult.DB_SUCCESS)
            {
                return retResult;
            }

            // The command is bound to oleDbConn only after the connection has opened. It is then
            // reused for every DROP and CREATE below, with only CommandText changing.
            oleDBCommand.Connection = this.oleDbConn;

            // First, delete all existing tables
            for (int i = 1; i < Tables.Count; i++)
            {
                // The loop starts at 1, so entry 0 of Tables is never dropped. Each DROP has its
                // own try, so a table that does not exist yet only logs a message and the loop
                // moves on to the next.
                try
                {
                    oleDBCommand.CommandText = "DROP TABLE " + Tables[i].ToString();
                    oleDBCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    eventLogger.LogEvent(ex.Message);
                }
            }

            // Secondly create the new tables
            try
            {
                // From here on, one try covers every CREATE statement: the first one that throws
                // stops all the rest, and any tables and indexes already made stay in place. A
                // column default applies whenever an insert leaves that column out.
                oleDBCommand.CommandText = "CREATE TABLE Receivers( \n" +
                        "ReceiverRecID INT PRIMARY KEY, \n" +
                        "ReceiverName VARCHAR(80) NOT NULL DEFAULT '', \n" +
                        "ReceiverLoc VARCHAR(80) NOT NULL DEFAULT '', \n" +
                        "Elevation SMALLINT NOT NULL DEFAULT 0, \n" +
                        "Latitude REAL NOT NULL DEFAULT 0, \n" +
                        "Longitude REAL NOT NULL DEFAULT 0, \n" +
                        "TimeZone BYTE NOT NULL DEFAULT 0, \n" +
                        "DSNow BYTE NOT NULL DEFAULT 0, \n" +
                        "IntervalIndex BYTE NOT NULL DEFAULT 10, \n" +
                        "HWRev VARCHAR(10) NOT NULL DEFAULT '', \n" +
                        "FWRev VARCHAR(10) NOT NULL DEFAULT '', \n" +
                        "BWRev VARCHAR(10) NOT NULL DEFAULT '', \n" +
                        "ReceiverType BYTE NOT NULL DEFAULT 0, \n" +
                        "Settings BYTE NOT NULL DEFAULT 0); \n";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE Channels( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
                        "ChannelName VARCHAR(80) NOT NULL DEFAULT '', \n" +
                        "ChannelType BYTE NOT NULL DEFAULT 0, \n" +
                        "Repeater BYTE NOT NULL DEFAULT 0, \n" +
                        "RainCollectorType BYTE NOT NULL DEFAULT 0, \n" +
                        "RainCollectorInc REAL NOT NULL DEFAULT 0.01, \n" +
                        "Settings BYTE NOT NULL DEFAULT 0, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex)); \n";
                // The composite key lets one receiver have many channel rows but allows each
                // ChannelIndex only once per receiver.
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE ISSData( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
                        "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                        "TempOut SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "HiTempOut SMALLINT NOT NULL DEFAULT -32768, \n" +
                        "LowTempOut SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "HumOut BYTE NOT NULL DEFAULT 0, \n" +
                        "WindSpeed SMALLINT NOT NULL DEFAULT 0, \n" +
                        "ScalerAvgWindDir SMALLINT NOT NULL DEFAULT 0, \n" +
                        "HiWindSpeed SMALLINT NOT NULL DEFAULT 0, \n" +
                        "HiWindDir BYTE NOT NULL DEFAULT 255, \n" +
                        "DominantDir BYTE NOT NULL DEFAULT 255, \n" +
                        "DewPoint SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "LowWindChill SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "HeatIndex SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "THSWIndex SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "RainCollectorType BYTE NOT NULL DEFAULT 0, \n" +
                        "RainCollectorInc REAL NOT NULL DEFAULT 0.01, \n" +
                        "TotalRainClicks SMALLINT NOT NULL DEFAULT 0, \n" +
                        "HiRainRate SMALLINT NOT NULL DEFAULT 0, \n" +
                        "ET SMALLINT NOT NULL DEFAULT 0, \n" +
                        "UV BYTE NOT NULL DEFAULT 255, \n" +
                        "HiUV BYTE NOT NULL DEFAULT 255, \n" +
                        "SolarRad SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "HiSolarRad SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "IntervalIndex BYTE NOT NULL DEFAULT 10, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                oleDBCommand.ExecuteNonQuery();

                // Each reading table is keyed on ReceiverRecID, ChannelIndex and RecDateTime, so a
                // receiver channel stores one row per timestamp. This statement adds a unique
                // index over the same three columns that refuses nulls. Because it runs straight
                // after its table, a failure here also prevents every later table from being
                // created.
                oleDBCommand.CommandText = "CREATE UNIQUE INDEX ISSDataIndex ON ISSData(ReceiverRecID, ChannelIndex, RecDateTime) WITH DISALLOW NULL";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE TempHumData( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
                        "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                        "TempOut SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "HiTempOut SMALLINT NOT NULL DEFAULT -32768, \n" +
                        "LowTempOut SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "HumOut BYTE NOT NULL DEFAULT 0, \n" +
                        "DewPoint SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "HeatIndex SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "IntervalIndex BYTE NOT NULL DEFAULT 10, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE UNIQUE INDEX TempHumDataIndex ON TempHumData(ReceiverRecID, ChannelIndex, RecDateTime) WITH DISALLOW NULL";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE WindData( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
                        "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                        "WindSpeed SMALLINT NOT NULL DEFAULT 0, \n" +
                        "ScalerAvgWindDir SMALLINT NOT NULL DEFAULT 0, \n" +
                        "HiWindSpeed SMALLINT NOT NULL DEFAULT 0, \n" +
                        "HiWindDir BYTE NOT NULL DEFAULT 255, \n" +
                        "DominantDir BYTE NOT NULL DEFAULT 255, \n" +
                        "IntervalIndex BYTE NOT NULL DEFAULT 10, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE UNIQUE INDEX WindDataIndex ON WindData(ReceiverRecID, ChannelIndex, RecDateTime) WITH DISALLOW NULL";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE RainData( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
                        "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                        "RainCollectorType BYTE NOT NULL DEFAULT 0,  \n" +
                        "RainCollectorInc REAL NOT NULL DEFAULT 0.01, \n" +
                        "TotalRainClicks SMALLINT NOT NULL DEFAULT 0, \n" +
                        "HiRainRate SMALLINT NOT NULL DEFAULT 0, \n" +
                        "IntervalIndex BYTE NOT NULL DEFAULT 10, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                // Unlike the other reading tables, RainData is not followed by a CREATE UNIQUE
                // INDEX, so only its primary key constrains its rows.
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE LeafSoilData( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
                        "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                        "LeafWetness1 BYTE NOT NULL DEFAULT 255, \n" +
                        "LeafWetness2 BYTE NOT NULL DEFAULT 255, \n" +
                        "SoilMoist1 BYTE NOT NULL DEFAULT 255, \n" +
                        "SoilMoist2 BYTE NOT NULL DEFAULT 255, \n" +
                        "SoilMoist3 BYTE NOT NULL DEFAULT 255, \n" +
                        "SoilMoist4 BYTE NOT NULL DEFAULT 255, \n" +
                        "LeafSoilTemp1 SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "LeafSoilTemp2 SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "LeafSoilTemp3 SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "LeafSoilTemp4 SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "IntervalIndex BYTE NOT NULL DEFAULT 10, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE UNIQUE INDEX LeafSoilDataIndex ON LeafSoilData(ReceiverRecID, ChannelIndex, RecDateTime) WITH DISALLOW NULL";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE InsideData( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
                        "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                        "Barometer SMALLINT NOT NULL DEFAULT 0, \n" +
                        "TempIn SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "HumIn BYTE NOT NULL DEFAULT 0, \n" +
                        "DewPointIn SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "HeatIndexIn SMALLINT NOT NULL DEFAULT 32767, \n" +
                        "ConsoleBatteryVol SMALLINT NOT NULL DEFAULT -1, \n" +
                        "GlobalStatus BYTE NOT NULL DEFAULT 0, \n" +
                        "IntervalIndex BYTE NOT NULL DEFAULT 10, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE UNIQUE INDEX InsideDataIndex ON InsideData(ReceiverRecID, ChannelIndex, RecDateTime) WITH DISALLOW NULL";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE DiagnosticData( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
                        "RecDateTime DATETIME NOT NULL DEFAULT '1973/01/01 00:00:00', \n" +
                        "PacketsReceived SMALLINT NOT NULL DEFAULT 0, \n" +
                        "SuperCapVol SMALLINT NOT NULL DEFAULT -1, \n" +
                        "SolarPanelVol SMALLINT NOT NULL DEFAULT -1, \n" +
                        "ChannelBatteryVol SMALLINT NOT NULL DEFAULT -1, \n" +
                        "ReedClosed SMALLINT NOT NULL DEFAULT 0, \n" +
                        "ReedOpen SMALLINT NOT NULL DEFAULT 0, \n" +
                        "RadioRSSI BYTE NOT NULL DEFAULT 255, \n" +
                        "RadioAFC SMALLINT NOT NULL DEFAULT -128, \n" +
                        "RadioResynchs BYTE NOT NULL DEFAULT 0, \n" +
                        "TXStatus BYTE NOT NULL DEFAULT 0, \n" +
                        "IntervalIndex BYTE NOT NULL DEFAULT 10, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE UNIQUE INDEX DiagnosticDataIndex ON DiagnosticData(ReceiverRecID, ChannelIndex, RecDateTime) WITH DISALLOW NULL";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE RawData( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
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
                        "IntervalIndex BYTE NOT NULL DEFAULT 10, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex, RecDateTime)); \n";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE UNIQUE INDEX RawDataIndex ON RawData(ReceiverRecID, ChannelIndex, RecDateTime) WITH DISALLOW NULL";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE RawDataMapping( \n" +
                        "ReceiverRecID INT NOT NULL, \n" +
                        "ChannelIndex BYTE NOT NULL DEFAULT 0, \n" +
                        "RawDataIndex BYTE NOT NULL DEFAULT 255, \n" +
                        "RawDataLabel VARCHAR(32) NOT NULL DEFAULT '', \n" +
                        "RawDataUnit VARCHAR(8) NOT NULL DEFAULT '', \n" +
                        "RangeMin REAL NOT NULL, \n" +
                        "RangeMax REAL NOT NULL, \n" +
                        "VolRangeMin REAL NOT NULL DEFAULT 0.0, \n" +
                        "VolRangeMax REAL NOT NULL DEFAULT 3.0, \n" +
                        "PRIMARY KEY(ReceiverRecID, ChannelIndex, RawDataIndex)); \n";
                // RangeMin and RangeMax have no default, so every insert must supply them. The key
                // allows one mapping row per RawDataIndex of each receiver channel.
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE DataTransferLookup( \n" +
                        "ReceiverGlobalID VARCHAR(36) PRIMARY KEY, \n" +
                        "OriReceiverRecID INT NOT NULL, \n" +
                        "NewReceiverRecID INT NOT NULL); \n";
                oleDBCommand.ExecuteNonQuery();

                oleDBCommand.CommandText = "CREATE TABLE Config( \n" +
                        "ConfigKey VARCHAR(32) PRIMARY KEY, \n" +
                        "ConfigValue VARCHAR(32) NOT NULL);  \n";
                oleDBCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The failing SQL text is logged along with the message. The connection is closed
                // here because this path returns before the close at the end of the method.
                eventLogger.LogEvent(ex.Message);
                eventLogger.LogEvent("Command = " + oleDBCommand.CommandText);
                retResult = DBResult.CREATETABLE_FAILED;
                this.CloseConnection();
                return retResult;
            }

            // Reached only when every CREATE has succeeded. DROP failures never change retResult,
            // so the result here is the DB_SUCCESS returned by OpenConnection.
            this.CloseConnection();

            return retResult;
        }
        #endregion Public Methods
    }
}
