// Stand-in for the weather-data receiver, a device these machines lack. It answers the project's
// receiver protocol (shared docs, receiver-protocol.md section 5) on one end of a socat
// pseudo-terminal pair; the program opens the other end, linked as /dev/ttyUSB9. It keeps its own
// state: the setup block, calibrations, alarm thresholds, a clock, live values that follow the
// clock, and an archive that grows one record per archive interval.
//
// Usage: mono receiver.exe <pty of the receiver side> [<program-side pty to hold open>]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

class Receiver
{
    const string TimeFormat = "yyyyMMddHHmmss";
    static readonly int[] IntervalSeconds = { 1, 5, 10, 15, 20, 30, 60, 300, 600, 900, 1800, 3600, 7200 };
    static readonly int[] Speeds = { 19200, 38400, 57600, 115200 };

    byte[] setup = new byte[32];
    sbyte[] tempCal = new sbyte[9];
    sbyte[] humCal = new sbyte[9];
    short[] dirCal = new short[8];
    byte[] alarms = new byte[288];
    int barOffset;
    TimeSpan clockOffset;
    DateTime archiveStart;
    DateTime logged;                    // the newest record logged; it stays when the clock is set back

    Receiver()
    {
        byte[] types = { 0x36, 0x03, 0x0C, 0x08, 0x0A, 0x0A, 0x0A, 0x0A };
        Array.Copy(types, setup, 8);
        setup[10] = 10;                 // archive interval 30 min
        setup[11] = 10;                 // time zone
        setup[13] = 0xFC;               // slot 0: 0.01 in; slots 1-3 not programmed
        setup[14] = 0xFF;
        setup[16] = 0xFF;
        setup[17] = 0x01;
        for (int i = 24; i < 32; i++) setup[i] = 0;
        for (int i = 0; i < alarms.Length; i++) alarms[i] = 0xFF;
        alarms[4] = alarms[5] = 0;      // barometer trend: 0 is unset
        for (int k = 1; k <= 8; k++) PutShort(alarms, k * 32 + 20, 0x7FFF);
        DateTime now = Now();
        logged = Floor(now);
        archiveStart = logged.AddSeconds(-48 * Interval());
    }

    static void Main(string[] args)
    {
        FileStream hold = args.Length > 1 ? new FileStream(args[1], FileMode.Open, FileAccess.ReadWrite) : null;
        // Separate streams for reading and writing, so a write never drops buffered input.
        using (FileStream port = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
        using (FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
        {
            Receiver receiver = new Receiver();
            StringBuilder line = new StringBuilder();
            byte[] one = new byte[1];
            while (port.Read(one, 0, 1) == 1)
            {
                if (one[0] != '\n' && one[0] != '\r')
                {
                    line.Append((char)one[0]);
                    continue;
                }
                string request = line.ToString().Trim();
                line.Clear();
                if (request.Length == 0)
                    continue;
                byte[] reply = Encoding.ASCII.GetBytes(receiver.Answer(request) + "\n");
                output.Write(reply, 0, reply.Length);
                output.Flush();
            }
        }
        GC.KeepAlive(hold);
    }

    string Answer(string request)
    {
        string[] args = request.Split(' ');
        string word = args[0];
        try
        {
            string data = Handle(word, args);
            return data == null ? "OK " + word : "OK " + word + " " + data;
        }
        catch (Exception ex)
        {
            return "ERR " + word + " " + (ex is KeyNotFoundException ? "unknown command" : ex.Message);
        }
    }

    string Handle(string word, string[] args)
    {
        switch (word)
        {
            // Fixed model and firmware answers; a real receiver reports its own.
            case "MODEL": return "18";
            case "FWREV": return "1.27";
            case "SETUP":
                if (args.Length == 1) return Hex(setup);
                byte[] block = Bytes(args[1], 32);
                for (int i = 0; i < 8; i++) block[i] = (byte)((setup[i] & 0xF0) | (block[i] & 0x0F));
                setup = block;
                return null;
            case "LIVE": return Hex(Live(Slot(args)));
            case "LEAF": return Hex(Leaf(Slot(args)));
            // Battery, signal and counter figures here are formulas of the clock and slot number
            // rather than measurements; a slot of type 10 gets fillers of -1, 0 and 255.
            case "STATUS": return Hex(Status(Slot(args), Now()));
            case "ALARMBITS": return Hex(AlarmBits());
            case "ALARMS":
                if (args.Length == 1) return Hex(alarms);
                alarms = Bytes(args[1], 288);
                return null;
            case "TEMPS": return Hex(Shorts(Temps(true)));
            case "TEMPCAL":
                if (args.Length == 1) return Hex((byte[])(Array)tempCal);
                Buffer.BlockCopy(Bytes(args[1], 27), 18, tempCal, 0, 9);
                return null;
            case "HUMS": return Hex(Hums(true));
            case "HUMCAL":
                if (args.Length == 1) return Hex((byte[])(Array)humCal);
                Buffer.BlockCopy(Bytes(args[1], 18), 9, humCal, 0, 9);
                return null;
            case "DIRCAL":
                if (args.Length == 1) return Hex(Shorts(dirCal));
                Buffer.BlockCopy(Bytes(args[1], 16), 0, dirCal, 0, 16);
                return null;
            case "BAROCAL":
                barOffset = int.Parse(args[1]) - RawBar(Now());
                PutShort(setup, 20, short.Parse(args[2]));
                return null;
            case "CLOCK":
                if (args.Length == 1) return Now().ToString(TimeFormat, CultureInfo.InvariantCulture);
                clockOffset = Time(args[1]) - DateTime.Now;
                return null;
            case "ARCHCLEAR":
                archiveStart = logged = Floor(Now());
                return null;
            case "ARCHCOUNT": return Records(Time(args[1]), int.MaxValue).Count.ToString();
            case "ARCH":
                int max = int.Parse(args[1]);
                if (max < 1 || max > 32) throw new ArgumentException("count out of range");
                StringBuilder hex = new StringBuilder();
                foreach (DateTime t in Records(Time(args[2]), max))
                    hex.Append(Hex(Record(t)));
                return hex.ToString();
            case "SPEED":
                if (Array.IndexOf(Speeds, int.Parse(args[1])) < 0) throw new ArgumentException("speed not supported");
                // Only the value is checked; the stub keeps the same streams and answers as
                // before, whatever speed was asked.
                return null;
        }
        throw new KeyNotFoundException();
    }

    DateTime Now() { return DateTime.Now + clockOffset; }
    int Interval() { return IntervalSeconds[Math.Min((int)setup[10], 12)]; }
    int Type(int slot) { return setup[slot] & 0x0F; }
    DateTime Floor(DateTime t) { return new DateTime(t.Ticks - t.Ticks % (Interval() * TimeSpan.TicksPerSecond)); }

    static int Slot(string[] args)
    {
        int slot = int.Parse(args[1]);
        if (slot < 0 || slot > 7) throw new ArgumentException("slot out of range");
        return slot;
    }

    /// <summary>
    /// The archive times after 'after', oldest first: one per interval from the clear to the
    /// newest record logged.
    /// </summary>
    List<DateTime> Records(DateTime after, int max)
    {
        List<DateTime> times = new List<DateTime>();
        // Nothing is stored: the times are worked out from archiveStart, logged and the current
        // interval, so changing the interval byte reshapes the whole archive. With a 30 min
        // interval, archiveStart 10:00 and logged 11:30, a request after 10:45 starts at
        // Floor(10:45) + 30 min = 11:00 and gives 11:00 and 11:30.
        if (Floor(Now()) > logged)
            logged = Floor(Now());
        DateTime last = logged;
        DateTime t = archiveStart.AddSeconds(Interval());
        if (after >= t)
            t = Floor(after).AddSeconds(Interval());
        for (; t <= last && times.Count < max; t = t.AddSeconds(Interval()))
            times.Add(t);
        return times;
    }

    // ---- values that follow the clock ----

    static long Sec(DateTime t) { return t.Ticks / TimeSpan.TicksPerSecond; }
    static bool HasTemp(int type) { return type == 0 || type == 1 || type == 3 || type == 5 || type == 6; }
    static bool HasHum(int type) { return type == 0 || type == 3 || type == 5 || type == 6; }
    static bool HasWind(int type) { return type == 0 || type == 4 || type == 5 || type == 6; }
    static bool HasRain(int type) { return type == 0 || type == 5 || type == 6 || type == 9; }

    static short RawTemp(int slot, DateTime t)
    {
        return (short)(600 + 10 * slot + (int)(80 * Math.Sin(Sec(t) * 2 * Math.PI / 86400)) + Sec(t) / 10 % 5);
    }
    static short RawInsideTemp(DateTime t) { return (short)(700 + Sec(t) / 10 % 7); }
    static byte RawHum(int slot, DateTime t) { return (byte)(55 + slot + Sec(t) / 10 % 5); }
    static byte RawInsideHum(DateTime t) { return (byte)(40 + Sec(t) / 10 % 3); }
    static int RawBar(DateTime t) { return 29900 + (int)(Sec(t) / 60 % 40); }
    static short RawDir(int slot, DateTime t) { return (short)((Sec(t) * 7 + slot * 45) % 360); }
    static short Wind16(DateTime t) { return (short)(16 * (4 + Sec(t) / 10 % 6)); }
    static short RawCount(int slot, int input, DateTime t) { return (short)(1000 + slot * 100 + input * 50 + Sec(t) / 10 % 10); }

    short[] Temps(bool calibrated)
    {
        DateTime t = Now();
        short[] temps = new short[9];
        temps[0] = (short)(RawInsideTemp(t) + (calibrated ? tempCal[0] : 0));
        for (int i = 0; i < 8; i++)
            temps[i + 1] = HasTemp(Type(i)) ? (short)(RawTemp(i, t) + (calibrated ? tempCal[i + 1] : 0)) : (short)32767;
        return temps;
    }

    byte[] Hums(bool calibrated)
    {
        DateTime t = Now();
        byte[] hums = new byte[9];
        hums[0] = (byte)(RawInsideHum(t) + (calibrated ? humCal[0] : 0));
        for (int i = 0; i < 8; i++)
            hums[i + 1] = HasHum(Type(i)) ? (byte)(RawHum(i, t) + (calibrated ? humCal[i + 1] : 0)) : (byte)0xFF;
        return hums;
    }

    byte[] Live(int slot)
    {
        DateTime t = Now();
        int type = Type(slot);
        short[] temps = Temps(true);
        byte[] hums = Hums(true);
        byte[] b = new byte[64];
        b[0] = (byte)slot;
        b[1] = (byte)type;
        PutShort(b, 7, (short)(RawBar(t) + barOffset));
        PutShort(b, 9, temps[0]);
        b[11] = hums[0];
        PutShort(b, 12, temps[slot + 1]);
        b[33] = hums[slot + 1];
        bool wind = HasWind(type) || type == 12;
        PutShort(b, 16, wind ? (short)((RawDir(slot, t) + dirCal[slot] + 360) % 360) : (short)32767);
        PutShort(b, 18, wind ? (short)(Wind16(t) * 10 / 16) : (short)0x7FFF);
        PutShort(b, 20, wind ? Wind16(t) : (short)-1);
        PutShort(b, 22, wind ? (short)(Wind16(t) + 32) : (short)-1);
        PutShort(b, 24, wind ? RawDir(slot, t) : (short)-1);
        bool th = HasTemp(type) && temps[slot + 1] != 32767;
        PutShort(b, 30, HasHum(type) ? (short)(temps[slot + 1] / 10 - 8) : (short)255);
        PutShort(b, 35, th ? (short)(temps[slot + 1] / 10 + 2) : (short)255);
        PutShort(b, 37, th ? (short)(temps[slot + 1] / 10 - 3) : (short)255);
        PutShort(b, 39, type == 6 ? (short)(temps[slot + 1] / 10 + 5) : (short)255);
        bool rain = HasRain(type) || type == 12;
        PutShort(b, 41, rain ? (short)(Sec(t) / 60 % 4) : (short)-1);
        b[43] = type == 6 ? (byte)35 : (byte)0xFF;
        PutShort(b, 44, type == 6 ? (short)(400 + Sec(t) / 10 % 50) : type == 12 ? RawCount(slot, 2, t) : (short)32767);
        PutShort(b, 46, type == 12 ? RawCount(slot, 1, t) : (short)32767);
        PutShort(b, 50, rain ? (short)(t.Hour * 2) : (short)-1);
        PutShort(b, 52, rain ? (short)(Sec(t) / 900 % 3) : (short)-1);
        PutShort(b, 56, type == 6 ? (short)(t.Hour * 5) : (short)0);
        PutShort(b, 58, rain ? (short)(t.Hour * 2 + 10) : (short)-1);
        return b;
    }

    byte[] Leaf(int slot)
    {
        DateTime t = Now();
        byte[] b = new byte[32];
        for (int i = 0; i < 6; i++) b[i] = 0xFF;
        for (int i = 0; i < 6; i++) PutShort(b, 6 + i * 2, 32767);
        if (Type(slot) == 8)
        {
            b[0] = (byte)(Sec(t) / 60 % 16); b[1] = 3;
            for (int i = 0; i < 4; i++) b[2 + i] = (byte)(20 + i * 10);
            for (int i = 0; i < 4; i++) PutShort(b, 6 + i * 2, (short)(RawTemp(slot, t) - 20 * i));
        }
        else if (Type(slot) == 11)
        {
            for (int i = 0; i < 4; i++) PutShort(b, 6 + i * 2, RawCount(slot, i + 1, t));
            PutShort(b, 14, RawCount(slot, 5, t));
            PutShort(b, 16, RawCount(slot, 6, t));
            for (int i = 0; i < 4; i++) PutShort(b, 18 + i * 2, RawCount(slot, 7 + i, t));
        }
        return b;
    }

    byte[] Status(int slot, DateTime t)
    {
        byte[] b = new byte[16];
        bool on = Type(slot) != 10;
        PutShort(b, 0, on ? (short)(Interval() / 3 - (int)(Sec(t) % 2)) : (short)-1);
        PutShort(b, 2, on && Type(slot) == 0 ? (short)(3000 + Sec(t) % 20) : (short)-1);
        PutShort(b, 4, on && Type(slot) == 0 ? (short)(2500 + Sec(t) % 30) : (short)-1);
        PutShort(b, 6, on ? (short)(3800 + slot) : (short)-1);
        PutShort(b, 8, on ? (short)(Sec(t) % 100) : (short)0);
        PutShort(b, 10, on ? (short)(Sec(t) % 90) : (short)0);
        b[12] = on ? (byte)(60 + slot) : (byte)255;
        b[13] = on ? (byte)(sbyte)(slot - 2) : unchecked((byte)(sbyte)-128);
        b[14] = (byte)(on ? slot % 2 : 0);
        b[15] = (byte)(on && slot == 3 ? 0x02 : 0);
        return b;
    }

    /// <summary>One archive record (468 bytes) for time t, by the current slot types.</summary>
    byte[] Record(DateTime t)
    {
        // Each old record is rebuilt on every request from today's calibrations, barometer offset
        // and interval byte, so changing any of them changes records already read, where a stored
        // archive would keep the values as logged.
        byte[] r = new byte[468];
        PutShort(r, 0, (short)t.Year);
        r[2] = (byte)t.Month; r[3] = (byte)t.Day; r[4] = (byte)t.Hour; r[5] = (byte)t.Minute; r[6] = (byte)t.Second;
        r[7] = setup[10];
        PutShort(r, 8, (short)(RawBar(t) + barOffset));
        PutShort(r, 10, (short)(RawInsideTemp(t) + tempCal[0]));
        r[12] = (byte)(RawInsideHum(t) + humCal[0]);
        PutShort(r, 13, (short)(RawInsideTemp(t) - 150));
        PutShort(r, 15, (short)(RawInsideTemp(t) + 10));
        PutShort(r, 17, 780);
        r[19] = 0;
        for (int s = 0; s < 8; s++)
        {
            int o = 20 + 56 * s, type = Type(s);
            if (type == 10) continue;
            if (type == 8)
            {
                r[o] = 5; r[o + 1] = 3;
                for (int i = 0; i < 4; i++) r[o + 2 + i] = (byte)(20 + i * 10);
                for (int i = 0; i < 4; i++) PutShort(r, o + 6 + i * 2, (short)(RawTemp(s, t) - 20 * i));
            }
            else if (type == 11 || type == 12)
            {
                for (int i = 0; i < 10; i++) PutShort(r, o + i * 2, RawCount(s, i + 1, t));
            }
            else
            {
                short temp = HasTemp(type) ? (short)(RawTemp(s, t) + tempCal[s + 1]) : (short)32767;
                PutShort(r, o, temp);
                PutShort(r, o + 2, HasTemp(type) ? (short)(temp + 12) : (short)-32768);
                PutShort(r, o + 4, HasTemp(type) ? (short)(temp - 12) : (short)32767);
                r[o + 6] = HasHum(type) ? (byte)(RawHum(s, t) + humCal[s + 1]) : (byte)0;
                PutShort(r, o + 7, HasWind(type) ? Wind16(t) : (short)0);
                PutShort(r, o + 9, HasWind(type) ? RawDir(s, t) : (short)0);
                PutShort(r, o + 11, HasWind(type) ? (short)(Wind16(t) + 32) : (short)0);
                r[o + 13] = HasWind(type) ? (byte)(RawDir(s, t) / 23) : (byte)255;
                r[o + 14] = HasWind(type) ? (byte)((RawDir(s, t) + 11) / 23 % 16) : (byte)255;
                PutShort(r, o + 15, HasHum(type) ? (short)(temp - 80) : (short)32767);
                PutShort(r, o + 17, HasWind(type) && HasTemp(type) ? (short)(temp - 30) : (short)32767);
                PutShort(r, o + 19, HasHum(type) ? (short)(temp + 20) : (short)32767);
                PutShort(r, o + 21, type == 6 ? (short)(temp + 50) : (short)32767);
                PutShort(r, o + 23, HasRain(type) ? (short)(t.Minute % 3) : (short)0);
                PutShort(r, o + 25, HasRain(type) ? (short)(t.Minute % 3 * 4) : (short)0);
                PutShort(r, o + 27, type == 6 ? (short)(t.Hour) : (short)0);
                r[o + 29] = type == 6 ? (byte)(t.Hour % 10 * 3) : (byte)255;
                r[o + 30] = type == 6 ? (byte)(t.Hour % 10 * 3 + 2) : (byte)255;
                PutShort(r, o + 31, type == 6 ? (short)(t.Hour * 40) : (short)32767);
                PutShort(r, o + 33, type == 6 ? (short)(t.Hour * 40 + 60) : (short)32767);
            }
            Buffer.BlockCopy(Status(s, t), 0, r, o + 40, 16);
        }
        return r;
    }

    /// <summary>The 8 slot types and 9 alarm words: bit n is set when field n of the entry is crossed.</summary>
    byte[] AlarmBits()
    {
        byte[] b = new byte[44];
        Array.Copy(setup, b, 8);
        short[] temps = Temps(true);
        byte[] hums = Hums(true);
        uint inside = 0;
        inside |= High(alarms, 0, temps[0] / 10 + 90, 0) | Low(alarms, 1, temps[0] / 10 + 90, 1);
        inside |= High(alarms, 2, hums[0], 2) | Low(alarms, 3, hums[0], 3);
        Buffer.BlockCopy(BitConverter.GetBytes(inside), 0, b, 8, 4);
        for (int s = 0; s < 8; s++)
        {
            int e = (s + 1) * 32, type = Type(s);
            uint word = 0;
            if (type == 8)
            {
                byte[] leaf = Leaf(s);
                for (int i = 0; i < 2; i++) word |= High(alarms, e + i * 2, leaf[i], i * 2) | Low(alarms, e + i * 2 + 1, leaf[i], i * 2 + 1);
                for (int i = 0; i < 4; i++) word |= High(alarms, e + 4 + i * 2, leaf[2 + i], 4 + i * 2) | Low(alarms, e + 5 + i * 2, leaf[2 + i], 5 + i * 2);
                for (int i = 0; i < 4; i++)
                {
                    int temp = BitConverter.ToInt16(leaf, 6 + i * 2) / 10 + 90;
                    word |= High(alarms, e + 12 + i * 2, temp, 12 + i * 2) | Low(alarms, e + 13 + i * 2, temp, 13 + i * 2);
                }
            }
            else if (type != 10 && type != 11)
            {
                byte[] live = Live(s);
                if (HasTemp(type))
                    word |= High(alarms, e, temps[s + 1] / 10 + 90, 0) | Low(alarms, e + 1, temps[s + 1] / 10 + 90, 1);
                if (HasHum(type))
                    word |= High(alarms, e + 2, hums[s + 1], 2) | Low(alarms, e + 3, hums[s + 1], 3);
                if (HasWind(type))
                    word |= High(alarms, e + 9, BitConverter.ToInt16(live, 20) / 16, 9);
                short rate = BitConverter.ToInt16(alarms, e + 14);
                if (HasRain(type) && rate != -1 && rate != 0x7FFF && BitConverter.ToInt16(live, 41) > rate)
                    word |= 1u << 14;
                short solar = BitConverter.ToInt16(alarms, e + 20);
                if (type == 6 && solar != -1 && solar != 0x7FFF && BitConverter.ToInt16(live, 44) > solar)
                    word |= 1u << 17;
            }
            Buffer.BlockCopy(BitConverter.GetBytes(word), 0, b, 8 + (s + 1) * 4, 4);
        }
        return b;
    }

    static uint High(byte[] a, int index, int value, int bit) { return a[index] != 0xFF && value > a[index] ? 1u << bit : 0; }
    static uint Low(byte[] a, int index, int value, int bit) { return a[index] != 0xFF && value < a[index] ? 1u << bit : 0; }

    // ---- encoding ----

    static void PutShort(byte[] b, int offset, short value) { Buffer.BlockCopy(BitConverter.GetBytes(value), 0, b, offset, 2); }

    static byte[] Shorts(short[] values)
    {
        byte[] b = new byte[values.Length * 2];
        Buffer.BlockCopy(values, 0, b, 0, b.Length);
        return b;
    }

    static string Hex(byte[] data) { return BitConverter.ToString(data).Replace("-", ""); }

    static byte[] Bytes(string hex, int length)
    {
        if (hex.Length != length * 2) throw new ArgumentException("data length must be " + length + " bytes");
        byte[] b = new byte[length];
        for (int i = 0; i < length; i++) b[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
        return b;
    }

    static DateTime Time(string text) { return DateTime.ParseExact(text, TimeFormat, CultureInfo.InvariantCulture); }
}
