/*
 * Downloads a weather receiver's archive on a background thread while a timer on the UI thread
 * reports progress and, once the thread has ended, logs the outcome, shows it (unless an automatic
 * download is running) and closes the form. The worker reads the receiver's setup block,
 * identifies the receiver in the database, then pulls archive records in batches of 32 starting
 * after a timestamp. Each record is split by Decode into rows whose first element names a stored
 * procedure; Store calls that procedure and WeatherLinkProfile.Append writes the same rows to
 * per-transmitter text files. The worker and the timer share the volatile progress counters and
 * the cancel flag, and the worker leaves the outcome in resultMessage and loadDownloadedData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Downloads the receiver's archive on a worker thread: each record is decoded by the slot
    /// types of the receiver's setup into the Data.cs records and stored through the Insert*Rec
    /// procedures, and appended to the receiver's WeatherLink export files. A full WeatherLink
    /// export reads the whole archive into those files only. While an automatic download runs no
    /// message box is shown and the form closes by itself.
    /// </summary>
    public partial class DownloadForm : Form
    {
        /// <summary>
        /// When false, the download resumes after the receiver's most recent stored timestamp; when
        /// true, it starts from NeverFilled and so asks for every archived record.
        /// </summary>
        public bool fullDownload;
        /// <summary>
        /// When true, database storage is skipped, the profile's files are deleted first, and
        /// rowsStored stays 0, so loadDownloadedData ends false.
        /// </summary>
        public bool fullWeatherlinkExport;
        /// <summary>
        /// Written by the worker: true once at least one row was stored, including when the
        /// download later failed with an exception.
        /// </summary>
        public bool loadDownloadedData;

        public StationComms sC;
        private EventLogger eventLogger = new EventLogger();
        private Thread downloadThread;
        private int receiverID;
        /// <summary>
        /// Written by the UI thread (Cancel, closing) and read by the worker; the worker checks it
        /// only in the while condition, i.e. between batches of records.
        /// </summary>
        private volatile bool canceled;
        /// <summary>
        /// Written by the worker and polled by the timer each tick; 0 means the archive count is
        /// not known yet, which drives the "Reading receiver setup" text.
        /// </summary>
        private volatile int recordsTotal;
        private volatile int recordsRead;
        private int rowsStored;
        /// <summary>
        /// Filled in by the worker on each exit path and read by the timer only after the thread
        /// has ended.
        /// </summary>
        private string resultMessage = string.Empty;
        /// <summary>
        /// Start timestamp for a full download: GetArchiveCount and ReadArchive are asked for
        /// records after this early fixed date.
        /// </summary>
        private static readonly DateTime NeverFilled = new DateTime(1973, 1, 1);

        /// <summary>
        /// Header column names for each procedure's WeatherLink file, in the same order as the
        /// values Decode places from index 4 of a row; procedures not listed here (inside and
        /// diagnostic rows) are never written to the files.
        /// </summary>
        private static readonly Dictionary<string, string[]> Columns = new Dictionary<string, string[]>
        {
            { "InsertISSRec", new[] { "TempOut", "HiTempOut", "LowTempOut", "HumOut", "WindSpeed", "ScalerAvgWindDir", "HiWindSpeed",
                "HiWindDir", "DominantDir", "DewPoint", "LowWindChill", "HeatIndex", "THSWIndex", "RainCollectorType", "RainCollectorInc",
                "TotalRainClicks", "HiRainRate", "ET", "UV", "HiUV", "SolarRad", "HiSolarRad" } },
            { "InsertTempHumRec", new[] { "TempOut", "HiTempOut", "LowTempOut", "HumOut", "DewPoint", "HeatIndex" } },
            { "InsertWindRec", new[] { "WindSpeed", "ScalerAvgWindDir", "HiWindSpeed", "HiWindDir", "DominantDir" } },
            { "InsertRainRec", new[] { "RainCollectorType", "RainCollectorInc", "TotalRainClicks", "HiRainRate" } },
            { "InsertLeafSoilRec", new[] { "LeafWetness1", "LeafWetness2", "SoilMoist1", "SoilMoist2", "SoilMoist3", "SoilMoist4",
                "LeafSoilTemp1", "LeafSoilTemp2", "LeafSoilTemp3", "LeafSoilTemp4" } },
            { "InsertRawRec", new[] { "RawData1", "RawData2", "RawData3", "RawData4", "RawData5", "RawData6", "RawData7", "RawData8",
                "RawData9", "RawData10" } },
        };

        public DownloadForm(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        /// <summary>
        /// Set by the worker from the setup block, so it stays 0 until the download has read the
        /// receiver's setup.
        /// </summary>
        public int GetReceiverID()
        {
            return receiverID;
        }

        private void DownloadForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            // The worker is not started here but on the first tick, 250 ms later, so the form is
            // already on screen when the serial traffic begins.
            ProgressTimer.Start();
        }

        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            // First tick only: downloadThread is null until this point, and starting it here gives
            // exactly one worker per form.
            if (downloadThread == null)
            {
                Cursor = Cursors.WaitCursor;
                downloadThread = new Thread(Download);
                downloadThread.Start();
            }
            if (downloadThread.IsAlive)
            {
                // Maximum is kept at least 1 so an unknown count of 0 still gives a valid bar, and
                // Value is clamped because a Value above Maximum throws
                // ArgumentOutOfRangeException.
                ProgBar.Maximum = Math.Max(recordsTotal, 1);
                ProgBar.Value = Math.Min(recordsRead, ProgBar.Maximum);
                ProgressMsg.Text = recordsTotal == 0 ? "Reading receiver setup ..." :
                    string.Format("Downloading record {0} of {1} ...", recordsRead, recordsTotal);
                return;
            }
            // Reached only once the worker has ended, so resultMessage is complete; Close then
            // runs FormClosing, whose Join returns at once.
            ProgressTimer.Stop();
            Cursor = Cursors.Default;
            eventLogger.LogEvent("Download: " + resultMessage);
            if (!AppGlobals.AutoDLInProgress)
                MessageBox.Show(resultMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // The worker sees this before asking for the next batch, then still writes its
            // summary, prefixed with "Download canceled.", and the timer closes the form.
            canceled = true;
            CancelBtn.Enabled = false;
        }

        private void DownloadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The download ends at a record boundary before the form goes away.
            canceled = true;
            // Blocks the UI thread until the worker returns, so the serial port and database
            // connection are not left in use after the form is gone.
            if (downloadThread != null)
                downloadThread.Join();
        }

        /// <summary>Worker: reads the setup and the archive, then stores and exports each record.</summary>
        private void Download()
        {
            DBComms dbComms = new DBComms();
            int speed = 0;
            try
            {
                byte[] setupBlock = sC.ReadSetup();
                // The receiver ID is taken from the setup block; an ID of 0 or below, or one the
                // database does not know, ends the download before any archive is read.
                receiverID = sC.ReadEnvoyID(setupBlock);
                ReceiverRec receiver = new ReceiverRec();
                if (receiverID <= 0 || dbComms.GetReceiver(receiverID, ref receiver) != DBResult.DB_SUCCESS)
                {
                    resultMessage = "This receiver is not in the database. Please add it first with Setup > Add New Receiver.";
                    return;
                }
                WeatherLinkProfile profile = WeatherLinkProfile.Load(receiverID);
                if (fullWeatherlinkExport && profile == null)
                {
                    resultMessage = "No WeatherLink export profile is set for this receiver: nothing was exported. Please set one with Setup > WeatherLink Export Profile.";
                    return;
                }
                // A full export writes each profile file afresh.
                if (fullWeatherlinkExport)
                    foreach (int slot in profile.slots)
                        File.Delete(WeatherLinkProfile.FileName(profile.folder, receiver.receiverName, slot));

                DateTime after = NeverFilled;
                if (!fullDownload)
                    dbComms.GetMostRecentTimeStamp(receiverID, ref after);
                // Byte 18 of the setup block selects a link speed; an index outside
                // DownloadSpeed.Speeds falls back to 0, which leaves the link speed unchanged.
                speed = setupBlock[18] < DownloadSpeed.Speeds.Length ? setupBlock[18] : 0;
                if (speed != 0)
                    sC.SetLinkSpeed(DownloadSpeed.Speeds[speed]);
                // Only used for the progress display; the loop itself runs until ReadArchive
                // returns an empty batch.
                recordsTotal = sC.GetArchiveCount(after);

                DBResult result = DBResult.DB_SUCCESS;
                while (!canceled && result == DBResult.DB_SUCCESS)
                {
                    // After each batch, after holds the last record's time, so the next call
                    // continues from there; for example a first batch ending at 10:30 makes the
                    // second request start after 10:30.
                    List<byte[]> records = sC.ReadArchive(after, 32);
                    if (records.Count == 0)
                        break;
                    foreach (byte[] record in records)
                    {
                        after = RecordTime(record);
                        List<object[]> rows = Decode(record, setupBlock);
                        if (profile != null)
                            profile.Append(receiver.receiverName, after, rows);
                        if (!fullWeatherlinkExport)
                        {
                            foreach (object[] row in rows)
                            {
                                // The procedure name in row[0] is passed separately and Store
                                // builds the parameter list from the remaining elements.
                                result = Store(dbComms, (string)row[0], row);
                                if (result != DBResult.DB_SUCCESS)
                                    break;
                                rowsStored++;
                            }
                        }
                        // A record is counted as read even when one of its rows failed to store;
                        // the break below then leaves the batch, and the while condition ends the
                        // download.
                        recordsRead++;
                        if (result != DBResult.DB_SUCCESS)
                            break;
                    }
                }
                dbComms.CloseConnection();

                if (result != DBResult.DB_SUCCESS)
                    resultMessage = "Download failed due to database errors.";
                else if (fullWeatherlinkExport)
                    resultMessage = string.Format("{0} records exported to the WeatherLink files.", recordsRead);
                else
                    resultMessage = string.Format("{0} records downloaded, {1} rows stored.", recordsRead, rowsStored);
                if (canceled)
                    resultMessage = "Download canceled. " + resultMessage;
                // Tells the caller whether anything new reached the database, so it only reloads
                // data when rows were actually stored.
                loadDownloadedData = rowsStored > 0;
            }
            catch (Exception ex)
            {
                resultMessage = "Download failed: " + ex.Message;
                loadDownloadedData = rowsStored > 0;
            }
            finally
            {
                // Runs on every exit path, including the early returns: when the link speed was
                // raised it is set back to the first entry of Speeds, and a failure there is only
                // logged so it cannot replace resultMessage.
                try
                {
                    if (speed != 0)
                        sC.SetLinkSpeed(DownloadSpeed.Speeds[0]);
                }
                catch (Exception ex)
                {
                    eventLogger.LogEvent(ex.Message);
                }
            }
        }

        private static DateTime RecordTime(byte[] r)
        {
            // The year comes from the first two bytes in BitConverter's byte order, then month,
            // day, hour, minute and second one byte each; byte 7, read separately in Decode, is
            // the interval.
            return new DateTime(BitConverter.ToUInt16(r, 0), r[2], r[3], r[4], r[5], r[6]);
        }

        /// <summary>
        /// The rows of one archive record: inside data at channel index 8, then for each slot with
        /// a table its data row and its diagnostic row. Each row is the procedure name followed by
        /// the procedure's values.
        /// </summary>
        private List<object[]> Decode(byte[] r, byte[] setupBlock)
        {
            // Rows are built in a fixed order: the inside row first, then for each channel with a
            // known table type its data row followed by its diagnostic row; channels whose type
            // has no table add neither.
            List<object[]> rows = new List<object[]>();
            DateTime time = RecordTime(r);
            byte interval = r[7];

            InsideDataRec inside = new InsideDataRec();
            // Bytes 8 to 19 hold the inside readings, so the first channel block starts at byte
            // 20.
            inside.bar = BitConverter.ToInt16(r, 8);
            inside.tempIn = BitConverter.ToInt16(r, 10);
            inside.humIn = r[12];
            inside.dewPointIn = BitConverter.ToInt16(r, 13);
            inside.heatIndexIn = BitConverter.ToInt16(r, 15);
            inside.consoleBatteryVol = BitConverter.ToInt16(r, 17);
            inside.globalStatus = r[19];
            rows.Add(Row("InsertInsideRec", time, AppGlobals.MAX_CHANNELS, interval, inside.bar, inside.tempIn, inside.humIn,
                inside.dewPointIn, inside.heatIndexIn, inside.consoleBatteryVol, inside.globalStatus));

            for (int s = 0; s < AppGlobals.MAX_CHANNELS; s++)
            {
                // Only the low four bits of a channel's setup byte give its type.
                AppGlobals.ChannelTypes type = (AppGlobals.ChannelTypes)(setupBlock[s] & 0x0F);
                DBTable table;
                if (!AppGlobals.ChnTypesToDBTableDictionary.TryGetValue(type, out table))
                    continue;
                // Each channel has a 56-byte block: 40 bytes of sensor data, then 16 of
                // diagnostics; for channel 2, data starts at byte 132 and diagnostics at byte 172.
                int o = 20 + 56 * s;
                int code = sC.RainCollectorSize(s, setupBlock);
                // A collector code of 0xFF is stored as 0, and the default increment is looked up
                // for that collector value.
                byte collector = (byte)(code == 0xFF ? 0 : code);
                float increment = (float)Units.GetDefaultRainCollectorInc(collector);
                switch (table)
                {
                    case DBTable.TBL_ISSDATA:
                        ISSDataRec iss = new ISSDataRec();
                        iss.tempOut = BitConverter.ToInt16(r, o); iss.hiTempOut = BitConverter.ToInt16(r, o + 2);
                        iss.lowTempOut = BitConverter.ToInt16(r, o + 4); iss.humOut = r[o + 6];
                        iss.windSpeed = BitConverter.ToInt16(r, o + 7); iss.scalerAvgWindDir = BitConverter.ToInt16(r, o + 9);
                        iss.hiWindSpeed = BitConverter.ToInt16(r, o + 11); iss.hiWindDir = r[o + 13]; iss.dominantDir = r[o + 14];
                        iss.dewPoint = BitConverter.ToInt16(r, o + 15); iss.lowWindChill = BitConverter.ToInt16(r, o + 17);
                        iss.heatIndex = BitConverter.ToInt16(r, o + 19); iss.THSWIndex = BitConverter.ToInt16(r, o + 21);
                        iss.rainCollectorType = collector; iss.rainCollectorInc = increment;
                        iss.totalRainClicks = BitConverter.ToInt16(r, o + 23); iss.hiRainRate = BitConverter.ToInt16(r, o + 25);
                        iss.ET = BitConverter.ToInt16(r, o + 27); iss.UV = r[o + 29]; iss.hiUV = r[o + 30];
                        iss.solarRad = BitConverter.ToInt16(r, o + 31); iss.hiSolarRad = BitConverter.ToInt16(r, o + 33);
                        rows.Add(Row("InsertISSRec", time, (byte)s, interval, iss.tempOut, iss.hiTempOut, iss.lowTempOut, iss.humOut,
                            iss.windSpeed, iss.scalerAvgWindDir, iss.hiWindSpeed, iss.hiWindDir, iss.dominantDir, iss.dewPoint,
                            iss.lowWindChill, iss.heatIndex, iss.THSWIndex, iss.rainCollectorType, iss.rainCollectorInc,
                            iss.totalRainClicks, iss.hiRainRate, iss.ET, iss.UV, iss.hiUV, iss.solarRad, iss.hiSolarRad));
                        break;
                    case DBTable.TBL_TEMPHUMDATA:
                        TempHumDataRec th = new TempHumDataRec();
                        th.tempOut = BitConverter.ToInt16(r, o); th.hiTempOut = BitConverter.ToInt16(r, o + 2);
                        th.lowTempOut = BitConverter.ToInt16(r, o + 4); th.humOut = r[o + 6];
                        // Temp/hum sensors reuse the ISS layout, so dew point and heat index are
                        // read from the same offsets 15 and 19 as in the ISS case.
                        th.dewPoint = BitConverter.ToInt16(r, o + 15); th.heatIndex = BitConverter.ToInt16(r, o + 19);
                        rows.Add(Row("InsertTempHumRec", time, (byte)s, interval, th.tempOut, th.hiTempOut, th.lowTempOut, th.humOut,
                            th.dewPoint, th.heatIndex));
                        break;
                    case DBTable.TBL_WINDDATA:
                        WindDataRec wind = new WindDataRec();
                        wind.windSpeed = BitConverter.ToInt16(r, o + 7); wind.scalerAvgWindDir = BitConverter.ToInt16(r, o + 9);
                        wind.hiWindSpeed = BitConverter.ToInt16(r, o + 11); wind.hiWindDir = r[o + 13]; wind.dominantDir = r[o + 14];
                        rows.Add(Row("InsertWindRec", time, (byte)s, interval, wind.windSpeed, wind.scalerAvgWindDir, wind.hiWindSpeed,
                            wind.hiWindDir, wind.dominantDir));
                        break;
                    case DBTable.TBL_RAINDATA:
                        RainDataRec rain = new RainDataRec();
                        rain.rainCollectorType = collector; rain.rainCollectorInc = increment;
                        rain.totalRainClicks = BitConverter.ToInt16(r, o + 23); rain.hiRainRate = BitConverter.ToInt16(r, o + 25);
                        rows.Add(Row("InsertRainRec", time, (byte)s, interval, rain.rainCollectorType, rain.rainCollectorInc,
                            rain.totalRainClicks, rain.hiRainRate));
                        break;
                    case DBTable.TBL_LEAFSOILDATA:
                        LeafSoilDataRec leaf = new LeafSoilDataRec();
                        Buffer.BlockCopy(r, o, leaf.leafWetness, 0, 2);
                        Buffer.BlockCopy(r, o + 2, leaf.soilMoist, 0, 4);
                        Buffer.BlockCopy(r, o + 6, leaf.leafSoilTemp, 0, 8);
                        rows.Add(Row("InsertLeafSoilRec", time, (byte)s, interval, leaf.leafWetness[0], leaf.leafWetness[1],
                            leaf.soilMoist[0], leaf.soilMoist[1], leaf.soilMoist[2], leaf.soilMoist[3],
                            leaf.leafSoilTemp[0], leaf.leafSoilTemp[1], leaf.leafSoilTemp[2], leaf.leafSoilTemp[3]));
                        break;
                    case DBTable.TBL_RAWDATA:
                        RawDataRec raw = new RawDataRec();
                        Buffer.BlockCopy(r, o, raw.rawDataFields, 0, 20);
                        // Because values is already an object[], passing it to Row's params
                        // parameter uses it as the array itself, so the row gets ten separate
                        // values rather than one nested array.
                        object[] values = new object[10];
                        Array.Copy(raw.rawDataFields, values, 10);
                        rows.Add(Row("InsertRawRec", time, (byte)s, interval, values));
                        break;
                }

                // Every channel that has a table also gets a diagnostic row, whatever its data
                // table.
                DiagnosticDataRec diag = new DiagnosticDataRec();
                // Moves o past the 40 data bytes to the diagnostic part of the same channel block.
                o += 40;
                diag.packetsReceived = BitConverter.ToInt16(r, o); diag.superCapVol = BitConverter.ToInt16(r, o + 2);
                diag.solarPanelVol = BitConverter.ToInt16(r, o + 4); diag.channelBatteryVol = BitConverter.ToInt16(r, o + 6);
                diag.reedClosed = BitConverter.ToInt16(r, o + 8); diag.reedOpen = BitConverter.ToInt16(r, o + 10);
                diag.radioRSSI = r[o + 12]; diag.radioAFC = (sbyte)r[o + 13]; diag.radioResynchs = r[o + 14]; diag.TXStatus = r[o + 15];
                rows.Add(Row("InsertDiagnosticRec", time, (byte)s, interval, diag.packetsReceived, diag.superCapVol, diag.solarPanelVol,
                    diag.channelBatteryVol, diag.reedClosed, diag.reedOpen, diag.radioRSSI, diag.radioAFC, diag.radioResynchs, diag.TXStatus));
            }
            return rows;
        }

        /// <summary>procedure, channel index, time, interval index, then the values.</summary>
        private static object[] Row(string procedure, DateTime time, byte channel, byte interval, params object[] values)
        {
            // Layout: [0] procedure, [1] channel, [2] time, [3] interval, then the values; Store
            // and Append both depend on these positions.
            object[] row = new object[values.Length + 4];
            row[0] = procedure;
            row[1] = channel;
            row[2] = time;
            row[3] = interval;
            values.CopyTo(row, 4);
            return row;
        }

        /// <summary>Calls the row's Insert*Rec procedure, in its parameter order for the database type.</summary>
        private DBResult Store(DBComms dbComms, string procedure, object[] row)
        {
            // Parameter order is receiver ID, channel, time, the values, then the interval last;
            // for a rain row that is receiverID, channel, time, type, increment, clicks, high rain
            // rate, interval.
            List<object> values = new List<object> { receiverID, row[1], row[2] };
            for (int i = 4; i < row.Length; i++)
                values.Add(row[i]);
            // SQL Server and MySQL take a LowWindChill the wind table does not store.
            if (procedure == "InsertWindRec" && dbComms.GetDatabaseType() != DBTypes.MSAccess)
                values.Add((short)32767);
            values.Add(row[3]);
            return dbComms.CallProcedure(procedure, true, values.ToArray());
        }

        /// <summary>
        /// The WeatherLink export profile of a receiver, saved in the settings under
        /// "WeatherLinkProfile&lt;ID&gt;" as "slot,slot,...|folder": one text file a transmitter, a
        /// header line, then date, time and the record's values in the invariant culture.
        /// </summary>
        internal class WeatherLinkProfile
        {
            /// <summary>
            /// Zero-based channel indexes; a file is written only for rows whose channel is in this
            /// list.
            /// </summary>
            public List<int> slots = new List<int>();
            public string folder;
            // The time of each file's last record: a record is appended only after it.
            private Dictionary<string, DateTime> lastTimes = new Dictionary<string, DateTime>();

            public static string Key(int receiverID)
            {
                return "WeatherLinkProfile" + receiverID;
            }

            public static WeatherLinkProfile Load(int receiverID)
            {
                // For a setting "0,2|C:\Export", slots become [0, 2] and folder "C:\Export"; a
                // value without '|' or with no slots or an empty folder gives null.
                string value = new AppConfig().GetAppSetting(Key(receiverID));
                if (string.IsNullOrEmpty(value) || value.IndexOf('|') < 0)
                    return null;
                WeatherLinkProfile profile = new WeatherLinkProfile();
                // The split stops at the first '|', so the folder part may itself contain '|'; a
                // slot that is not an integer makes int.Parse throw, which the worker reports as a
                // failed download.
                string[] parts = value.Split(new char[] { '|' }, 2);
                foreach (string slot in parts[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    profile.slots.Add(int.Parse(slot));
                profile.folder = parts[1];
                return profile.slots.Count > 0 && profile.folder != string.Empty ? profile : null;
            }

            public void Save(int receiverID)
            {
                new AppConfig().UpdateAppSetting(Key(receiverID), string.Join(",", slots) + "|" + folder);
            }

            public static string FileName(string folder, string receiverName, int slot)
            {
                // Slot numbers are shown one-based, so slot 0 of receiver "Roof" writes to
                // "Roof_TX1.txt".
                return Path.Combine(folder, string.Format("{0}_TX{1}.txt", receiverName, slot + 1));
            }

            public void Append(string receiverName, DateTime time, List<object[]> rows)
            {
                foreach (object[] row in rows)
                {
                    string[] columns;
                    int slot = Convert.ToInt32(row[1]);
                    if (!slots.Contains(slot) || !Columns.TryGetValue((string)row[0], out columns))
                        continue;
                    string file = FileName(folder, receiverName, slot);
                    // A file that does not exist yet gets the header line before its first record.
                    bool header = !File.Exists(file);
                    DateTime last;
                    // The existing file is read at most once per profile object; its last line's
                    // first 16 characters ("yyyy-MM-dd", a tab, "HH:mm") give the last written
                    // time, and a file with only a header (one line) gives DateTime.MinValue.
                    if (!lastTimes.TryGetValue(file, out last))
                    {
                        string[] lines = header ? new string[0] : File.ReadAllLines(file);
                        lastTimes[file] = last = lines.Length > 1 ? DateTime.ParseExact(lines[lines.Length - 1].Substring(0, 16),
                            "yyyy-MM-dd\tHH:mm", CultureInfo.InvariantCulture) : DateTime.MinValue;
                    }
                    // Records at or before the file's last time are skipped, so an incremental
                    // download that overlaps earlier exports does not duplicate lines; times are
                    // compared in full, though the file keeps only minutes.
                    if (time <= last)
                        continue;
                    // The file is opened in append mode for each row and closed again at once.
                    using (StreamWriter writer = new StreamWriter(file, true))
                    {
                        if (header)
                            writer.WriteLine("Date\tTime\t" + string.Join("\t", columns));
                        string line = time.ToString("yyyy-MM-dd\tHH:mm", CultureInfo.InvariantCulture);
                        for (int i = 4; i < row.Length; i++)
                            line += "\t" + Convert.ToString(row[i], CultureInfo.InvariantCulture);
                        writer.WriteLine(line);
                    }
                }
            }
        }
    }
}
