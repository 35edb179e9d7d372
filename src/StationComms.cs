/*
 * Wraps a line-based request and reply protocol on a serial port in typed calls for the receiver's
 * model, firmware, setup block, live data, calibrations, alarms, clock and archive. Each call that
 * talks to the receiver goes through Transact, which writes one request and reads lines with
 * ReadLine until a reply names the same command. TransactBytes and TransactInt decode the reply's
 * hex or decimal data, while Hex and Join encode outgoing binary data. All calls share one comPort
 * and nothing here serialises them, so one caller at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace TormeLio
{
    /// <summary>
    /// Talks to the receiver over an open serial port. A request is one line "\nCMD [args]\n";
    /// the receiver answers one line "OK CMD [data]" or "ERR CMD message". Binary data travels as
    /// hex. The caller opens and closes the port.
    /// </summary>
    public class StationComms
    {
        /// <summary>
        /// Shared by every request; Transact changes its ReadTimeout for the length of one exchange
        /// and SetLinkSpeed changes its BaudRate.
        /// </summary>
        public SerialPort comPort;

        /// <summary>
        /// Fourteen digits from year to second, used with the invariant culture for the clock and
        /// for the archive's after argument.
        /// </summary>
        private const string TimeFormat = "yyyyMMddHHmmss";
        /// <summary>
        /// Bytes per archive record; ReadArchive cuts its reply into pieces of this size.
        /// </summary>
        public const int ArchiveRecordSize = 468;

        public StationComms(SerialPort comPort)
        {
            this.comPort = comPort;
        }

        /// <summary>
        /// Sends one request and returns the data of its reply. Lines that answer another command
        /// (stale or stray) are skipped. An ERR reply throws IOException; no reply throws
        /// TimeoutException.
        /// </summary>
        private string Transact(string command)
        {
            // The reply is matched on the command word alone: for "LIVE 3" the word is "LIVE".
            string word = command.Split(' ')[0];
            // Timeouts under a second are raised to 1000 ms for this exchange, and a negative
            // (infinite) timeout is kept; the finally block restores the caller's value even when
            // the exchange throws.
            int timeout = comPort.ReadTimeout;
            if (timeout >= 0 && timeout < 1000)
                comPort.ReadTimeout = 1000;
            try
            {
                // Drops bytes already received so that an earlier reply isn't read as this one's.
                comPort.DiscardInBuffer();
                comPort.Write("\n" + command + "\n");
                while (true)
                {
                    string line = ReadLine();
                    // At most three parts, so data containing spaces stays whole in parts[2]: "ERR
                    // SETUP bad length" gives "ERR", "SETUP", "bad length".
                    string[] parts = line.Split(new char[] { ' ' }, 3);
                    // Lines for another command or with no command word are skipped, as is a
                    // matching line whose status is neither OK nor ERR; the loop ends only on a
                    // reply or on the TimeoutException from ReadByte.
                    if (parts.Length < 2 || parts[1] != word)
                        continue;
                    if (parts[0] == "ERR")
                        throw new IOException("Receiver error: " + (parts.Length > 2 ? parts[2] : word));
                    // OK with no data, as in "OK SETUP", returns an empty string.
                    if (parts[0] == "OK")
                        return parts.Length > 2 ? parts[2] : string.Empty;
                }
            }
            finally
            {
                comPort.ReadTimeout = timeout;
            }
        }

        /// <summary>
        /// Reads one byte at a time up to a newline, turning each byte into the char with the same
        /// code. The newline is not kept, and a trailing carriage return is dropped so that CRLF
        /// and LF lines read alike.
        /// </summary>
        private string ReadLine()
        {
            StringBuilder line = new StringBuilder();
            while (true)
            {
                int b = comPort.ReadByte();
                if (b == '\n')
                    return line.ToString().TrimEnd('\r');
                line.Append((char)b);
            }
        }

        private byte[] TransactBytes(string command, int minLength)
        {
            // Needs an even number of hex digits and at least minLength bytes, and accepts longer
            // replies whole; for SETUP, minLength 32 needs 64 or more digits. A bad length and a
            // non-hex pair both throw InvalidDataException naming the command word.
            string hex = Transact(command).Trim();
            if (hex.Length % 2 != 0 || hex.Length / 2 < minLength)
                throw new InvalidDataException(string.Format("Receiver reply to {0} is malformed.", command.Split(' ')[0]));
            byte[] data = new byte[hex.Length / 2];
            try
            {
                // Digit pair i becomes byte i: "0AFF" gives 0x0A, 0xFF.
                for (int i = 0; i < data.Length; i++)
                    data[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
            }
            catch (FormatException)
            {
                throw new InvalidDataException(string.Format("Receiver reply to {0} is malformed.", command.Split(' ')[0]));
            }
            return data;
        }

        private static string Hex(byte[] data)
        {
            // BitConverter gives "0A-FF"; removing the dashes leaves uppercase "0AFF", the form
            // TransactBytes reads back.
            return BitConverter.ToString(data).Replace("-", "");
        }

        private static byte[] Join(short[] values, Array bytes)
        {
            // Puts the shorts first, two bytes each in the platform's byte order, then the bytes.
            // bytes.Length counts elements, so only arrays of one-byte elements (byte or sbyte)
            // are copied fully. For nine temperatures and nine offsets the result is 18 + 9 = 27
            // bytes.
            byte[] data = new byte[values.Length * 2 + bytes.Length];
            Buffer.BlockCopy(values, 0, data, 0, values.Length * 2);
            Buffer.BlockCopy(bytes, 0, data, values.Length * 2, bytes.Length);
            return data;
        }

        private int TransactInt(string command)
        {
            int value;
            // A reply that isn't a plain decimal integer after trimming throws
            // InvalidDataException.
            if (!int.TryParse(Transact(command).Trim(), out value))
                throw new InvalidDataException(string.Format("Receiver reply to {0} is malformed.", command));
            return value;
        }

        public int GetModel()
        {
            return TransactInt("MODEL");
        }

        public string GetVersionNumberStr()
        {
            return Transact("FWREV").Trim();
        }

        #region Setup block

        public byte[] ReadSetup()
        {
            // At least 32 bytes; ReadEnvoyID and RainCollectorSize read fixed offsets from it, and
            // a caller can edit it with WriteEnvoyID and send it back whole with WriteSetup.
            return TransactBytes("SETUP", 32);
        }

        public void WriteSetup(byte[] setupBlock)
        {
            Transact("SETUP " + Hex(setupBlock));
        }

        /// <summary>The receiver's ID (its ReceiverRecID) from bytes 8-9 of the setup block.</summary>
        public int ReadEnvoyID(byte[] setupBlock)
        {
            return BitConverter.ToInt16(setupBlock, 8);
        }

        public void WriteEnvoyID(byte[] setupBlock, int id)
        {
            // The cast to short keeps only the id's low 16 bits, stored in the platform's byte
            // order, which is the order ReadEnvoyID reads.
            Buffer.BlockCopy(BitConverter.GetBytes((short)id), 0, setupBlock, 8, 2);
        }

        /// <summary>
        /// The rain collector code of a slot (0 = 0.01 in, 1 = 0.2 mm, 2 = 0.1 mm), 0xff when not
        /// programmed. Two bits a slot in bytes 13 (slots 0-3) and 14 (slots 4-7).
        /// </summary>
        public int RainCollectorSize(int channel, byte[] setupBlock)
        {
            // For slot 5: byte 13 + 5 / 4 = 14, shift (5 % 4) * 2 = 2, so bits 2-3 are read; code
            // 3 is reported as 0xff.
            int code = (setupBlock[13 + channel / 4] >> ((channel % 4) * 2)) & 0x03;
            return code == 3 ? 0xff : code;
        }

        #endregion

        #region Live data

        public byte[] GetLoop2Buffer(byte channel)
        {
            // The channel goes as a decimal argument, as in "LIVE 3", and the reply needs at least
            // 60 bytes.
            return TransactBytes("LIVE " + channel, 60);
        }

        public byte[] GetLeafChannelData(byte channel)
        {
            return TransactBytes("LEAF " + channel, 18);
        }

        public void GetAlarmBits(ref AlarmBitStruct alarms)
        {
            // 44 bytes: AlarmBitStruct.Load reads type bytes from the start and nine 4-byte words
            // from offset 8, the last ending at byte 43.
            alarms.Load(TransactBytes("ALARMBITS", 44));
        }

        public byte[] GetChannelStatus(byte channel)
        {
            return TransactBytes("STATUS " + channel, 16);
        }

        #endregion

        #region Calibration and settings

        public sbyte[] ReadTempCal()
        {
            // Nine one-byte offsets reread as signed values, so 0xFF becomes -1.
            return ToSBytes(TransactBytes("TEMPCAL", 9), 9);
        }

        public short[] ReadTemps()
        {
            byte[] data = TransactBytes("TEMPS", 18);
            short[] temps = new short[9];
            // The 18 bytes become nine shorts in the platform's byte order.
            Buffer.BlockCopy(data, 0, temps, 0, 18);
            return temps;
        }

        /// <summary>Sends the raw temperatures (tenths °F) with their new offsets.</summary>
        public void CalTemps(short[] temps, sbyte[] tempCal)
        {
            // Sends nine two-byte temperatures, then nine one-byte offsets: 27 bytes, 54 hex
            // digits.
            Transact("TEMPCAL " + Hex(Join(temps, tempCal)));
        }

        public byte[] ReadHums()
        {
            return TransactBytes("HUMS", 9);
        }

        public sbyte[] ReadHumCal()
        {
            return ToSBytes(TransactBytes("HUMCAL", 9), 9);
        }

        public void CalHums(byte[] hums, sbyte[] humCal)
        {
            // Nine raw humidities, then nine offsets; both arrays need at least nine entries or
            // BlockCopy throws.
            byte[] data = new byte[18];
            Buffer.BlockCopy(hums, 0, data, 0, 9);
            Buffer.BlockCopy(humCal, 0, data, 9, 9);
            Transact("HUMCAL " + Hex(data));
        }

        public short[] ReadWindDirCal()
        {
            short[] cal = new short[AppGlobals.MAX_CHANNELS];
            // Copies the first 16 bytes of the reply into the shorts, starting at index 0.
            Buffer.BlockCopy(TransactBytes("DIRCAL", 16), 0, cal, 0, 16);
            return cal;
        }

        public void WriteWindDirCal(short[] cal)
        {
            // An empty byte array leaves only the shorts, two bytes each.
            Transact("DIRCAL " + Hex(Join(cal, new byte[0])));
        }

        /// <summary>Sets the barometer (thousandths inHg) at the elevation (feet).</summary>
        public void SetBarometer(int bar, short elevationFt)
        {
            // These values go as decimal text, not as hex.
            Transact(string.Format("BAROCAL {0} {1}", bar, elevationFt));
        }

        /// <summary>9 threshold entries of 32 bytes: inside, then slots 1-8.</summary>
        public byte[] ReadAlarms()
        {
            return TransactBytes("ALARMS", 288);
        }

        public void WriteAlarms(byte[] alarms)
        {
            Transact("ALARMS " + Hex(alarms));
        }

        private static sbyte[] ToSBytes(byte[] data, int count)
        {
            sbyte[] values = new sbyte[count];
            Buffer.BlockCopy(data, 0, values, 0, count);
            return values;
        }

        #endregion

        #region Clock and archive

        public DateTime GetTime()
        {
            // The reply must match the 14-digit format exactly; anything else throws
            // FormatException.
            return DateTime.ParseExact(Transact("CLOCK").Trim(), TimeFormat, CultureInfo.InvariantCulture);
        }

        public void SetTime(DateTime time)
        {
            Transact("CLOCK " + time.ToString(TimeFormat, CultureInfo.InvariantCulture));
        }

        public void ClearArchive()
        {
            Transact("ARCHCLEAR");
        }

        /// <summary>The number of archive records newer than after.</summary>
        public int GetArchiveCount(DateTime after)
        {
            return TransactInt("ARCHCOUNT " + after.ToString(TimeFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>Up to max (1-32) archive records newer than after, oldest first.</summary>
        public List<byte[]> ReadArchive(DateTime after, int max)
        {
            // A minLength of 0 lets an empty reply through, which gives an empty list. Two records
            // are 936 bytes, or 1872 hex digits, and any length that isn't a multiple of 468 bytes
            // throws.
            byte[] data = TransactBytes(string.Format("ARCH {0} {1}", max, after.ToString(TimeFormat, CultureInfo.InvariantCulture)), 0);
            if (data.Length % ArchiveRecordSize != 0)
                throw new InvalidDataException("Receiver reply to ARCH is malformed.");
            List<byte[]> records = new List<byte[]>();
            for (int i = 0; i < data.Length; i += ArchiveRecordSize)
            {
                // Each record gets its own array, so callers can keep and change records
                // independently.
                byte[] record = new byte[ArchiveRecordSize];
                Buffer.BlockCopy(data, i, record, 0, ArchiveRecordSize);
                records.Add(record);
            }
            return records;
        }

        /// <summary>
        /// Switches the receiver, then the port, to baud; a download switches back to 19200 when
        /// it ends.
        /// </summary>
        public void SetLinkSpeed(int baud)
        {
            // The receiver is told first, still at the old speed, and the port follows; if the
            // request throws, the port keeps its old rate.
            Transact("SPEED " + baud);
            comPort.BaudRate = baud;
        }

        #endregion
    }

    /// <summary>
    /// The alarm bits of the receiver: the slot types and one bit word for inside data and for
    /// each slot, a bit per threshold field in the order of the receiver's alarm entry.
    /// </summary>
    public class AlarmBitStruct
    {
        /// <summary>
        /// Names are listed by bit position: bit 0 of a word maps to the first name.
        /// </summary>
        private static readonly string[] InsideAlarms = { "High Inside Temperature", "Low Inside Temperature",
            "High Inside Humidity", "Low Inside Humidity", "Barometer Rising", "Barometer Falling" };
        /// <summary>
        /// The empty entry keeps the later bit positions aligned; AddAlarms skips it even when its
        /// bit is set.
        /// </summary>
        private static readonly string[] WeatherAlarms = { "High Temperature", "Low Temperature", "High Humidity",
            "Low Humidity", "High Dew Point", "Low Dew Point", "High Heat Index", "Low Wind Chill", "High THSW Index",
            "High Wind Speed", "High 10 Min Avg Wind Speed", "High UV Index", "High Daily ET", "",
            "High Rain Rate", "High 15 Min Rain", "High 24 Hr Rain", "High Solar Radiation" };
        private static readonly string[] LeafAlarms = { "High Leaf Wetness 1", "Low Leaf Wetness 1", "High Leaf Wetness 2",
            "Low Leaf Wetness 2", "High Soil Moisture 1", "Low Soil Moisture 1", "High Soil Moisture 2", "Low Soil Moisture 2",
            "High Soil Moisture 3", "Low Soil Moisture 3", "High Soil Moisture 4", "Low Soil Moisture 4",
            "High Leaf/Soil Temp 1", "Low Leaf/Soil Temp 1", "High Leaf/Soil Temp 2", "Low Leaf/Soil Temp 2",
            "High Leaf/Soil Temp 3", "Low Leaf/Soil Temp 3", "High Leaf/Soil Temp 4", "Low Leaf/Soil Temp 4" };

        /// <summary>
        /// Per slot, the type that GetAlarms uses to choose between the leaf/soil names and the
        /// weather names.
        /// </summary>
        private byte[] types = new byte[AppGlobals.MAX_CHANNELS];
        /// <summary>
        /// Word 0 is for inside data and word n + 1 for slot n.
        /// </summary>
        private uint[] words = new uint[9];

        internal void Load(byte[] data)
        {
            // Only the low four bits of each byte are kept: 0x23 gives type 3.
            for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                types[i] = (byte)(data[i] & 0x0F);
            for (int i = 0; i < 9; i++)
                words[i] = BitConverter.ToUInt32(data, 8 + i * 4);
        }

        public bool HaveInsideAlarm()
        {
            return words[0] != 0;
        }

        public bool HaveAlarm(int channel)
        {
            // channel is the zero-based slot, shifted past the inside word: channel 0 reads
            // words[1].
            return words[channel + 1] != 0;
        }

        public void GetInsideAlarms(StringCollection list)
        {
            AddAlarms(words[0], InsideAlarms, list);
        }

        public void GetAlarms(int channel, StringCollection list)
        {
            // Both leaf/soil types use the leaf names; every other type value, including unknown
            // ones, uses the weather names.
            bool leaf = types[channel] == (byte)AppGlobals.ChannelTypes.CHTYPE_LEAFSOIL ||
                types[channel] == (byte)AppGlobals.ChannelTypes.CHTYPE_LEAFSOILRAW;
            AddAlarms(words[channel + 1], leaf ? LeafAlarms : WeatherAlarms, list);
        }

        private static void AddAlarms(uint word, string[] names, StringCollection list)
        {
            // Bits past the end of names are ignored, so the weather names cover bits 0-17, the
            // leaf names bits 0-19 and the inside names bits 0-5.
            for (int bit = 0; bit < names.Length; bit++)
                if ((word & (1u << bit)) != 0 && names[bit] != string.Empty)
                    list.Add(names[bit]);
        }
    }
}
