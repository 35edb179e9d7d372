/*
 * Reads the receiver's setup and alarm block on load and builds one grid row for each threshold
 * the inside data and each configured transmitter can raise. Every row has a Field at the same
 * index in fields that records where its value sits in the block and how it is shown. Format turns
 * block bytes into display text, and Parse writes edited text back into the same bytes. Rain
 * thresholds also need each transmitter's collector size from the setup block. Nothing is sent to
 * the receiver until every row has parsed.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Shows and sets the receiver's alarm thresholds for the inside data and each configured
    /// transmitter, in the user's units; "--" leaves an alarm unset.
    /// </summary>
    public partial class Alarms : Form
    {
        /// <summary>
        /// Chooses which Units routine shows and parses a threshold; Rain and Solar values are 16
        /// bits wide, every other kind is a single byte.
        /// </summary>
        private enum Kind { Temp, Hum, BarTrend, Wind, UV, ET, Rain, Solar, Leaf, Soil }

        /// <summary>One threshold: its byte offset in the 288-byte alarm block and how it reads.</summary>
        private class Field
        {
            /// <summary>
            /// Position of the value in alarms; Rain and Solar values take this byte and the next.
            /// </summary>
            public int offset;
            public Kind kind;
            /// <summary>
            /// Transmitter index from 0, or -1 for the inside rows; only Rain fields read it, to
            /// look up the collector size.
            /// </summary>
            public int slot;
        }

        public StationComms sC;
        /// <summary>
        /// The first MAX_CHANNELS bytes hold each transmitter's type in their low four bits.
        /// </summary>
        private byte[] setupBlock;
        /// <summary>
        /// Parse edits this copy in place, and Set_Click sends the whole block back.
        /// </summary>
        private byte[] alarms;
        /// <summary>
        /// Kept in grid row order: Set_Click pairs row i with fields[i], so a row added any other
        /// way than through AddField would shift the pairing.
        /// </summary>
        private List<Field> fields = new List<Field>();

        public Alarms(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void Alarms_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            try
            {
                // Both reads must succeed before any row is added; any failure shows the message
                // and closes the dialog.
                setupBlock = sC.ReadSetup();
                alarms = sC.ReadAlarms();
                // The inside thresholds take the first six bytes of the block and belong to no
                // transmitter, hence slot -1.
                AddField("Inside", "High Inside Temperature", 0, Kind.Temp, -1);
                AddField("Inside", "Low Inside Temperature", 1, Kind.Temp, -1);
                AddField("Inside", "High Inside Humidity", 2, Kind.Hum, -1);
                AddField("Inside", "Low Inside Humidity", 3, Kind.Hum, -1);
                AddField("Inside", "Barometer Rising", 4, Kind.BarTrend, -1);
                AddField("Inside", "Barometer Falling", 5, Kind.BarTrend, -1);
                // The low nibble of each setup byte is the transmitter type that decides which
                // rows AddSlotFields adds.
                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                    AddSlotFields(i, setupBlock[i] & 0x0F);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void AddSlotFields(int slot, int type)
        {
            string tx = "TX " + (slot + 1);
            // Each transmitter owns 32 bytes after the first 32: slot 0 starts at 32, and slot 2
            // starts at 96 and is labelled TX 3.
            int entry = (slot + 1) * 32;
            // A leaf/soil station fills bytes 0-19 of its area: leaf wetness pairs at 0-3, soil
            // moisture pairs at 4-11 and temperature pairs at 12-19, so Low Soil Moisture 3 is at
            // entry + 5 + 4 = entry + 9. The early return keeps the checks below from adding
            // anything more.
            if (type == (int)AppGlobals.ChannelTypes.CHTYPE_LEAFSOIL || type == (int)AppGlobals.ChannelTypes.CHTYPE_LEAFSOILRAW)
            {
                for (int i = 0; i < 2; i++)
                {
                    AddField(tx, "High Leaf Wetness " + (i + 1), entry + i * 2, Kind.Leaf, slot);
                    AddField(tx, "Low Leaf Wetness " + (i + 1), entry + i * 2 + 1, Kind.Leaf, slot);
                }
                for (int i = 0; i < 4; i++)
                {
                    AddField(tx, "High Soil Moisture " + (i + 1), entry + 4 + i * 2, Kind.Soil, slot);
                    AddField(tx, "Low Soil Moisture " + (i + 1), entry + 5 + i * 2, Kind.Soil, slot);
                }
                for (int i = 0; i < 4; i++)
                {
                    AddField(tx, "High Leaf/Soil Temp " + (i + 1), entry + 12 + i * 2, Kind.Temp, slot);
                    AddField(tx, "Low Leaf/Soil Temp " + (i + 1), entry + 13 + i * 2, Kind.Temp, slot);
                }
                return;
            }
            if (type == (int)AppGlobals.ChannelTypes.CHTYPE_OFF)
                return;
            // The flags are independent, so one type can gain rows from several groups; Low Wind
            // Chill needs both the temperature and the wind flag.
            bool temp = type == (int)AppGlobals.ChannelTypes.CHTYPE_VUEISS || type == (int)AppGlobals.ChannelTypes.CHTYPE_TEMP
                || type == (int)AppGlobals.ChannelTypes.CHTYPE_TEMPHUM || type == (int)AppGlobals.ChannelTypes.CHTYPE_VP2ISS
                || type == (int)AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS || type == (int)AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW;
            bool hum = Array.IndexOf(SetHumCal.HumTypes, (AppGlobals.ChannelTypes)type) >= 0;
            bool wind = Array.IndexOf(SetCupSize.WindTypes, (AppGlobals.ChannelTypes)type) >= 0;
            bool plus = type == (int)AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS;
            if (temp)
            {
                AddField(tx, "High Temperature", entry, Kind.Temp, slot);
                AddField(tx, "Low Temperature", entry + 1, Kind.Temp, slot);
            }
            if (hum)
            {
                AddField(tx, "High Humidity", entry + 2, Kind.Hum, slot);
                AddField(tx, "Low Humidity", entry + 3, Kind.Hum, slot);
                AddField(tx, "High Dew Point", entry + 4, Kind.Temp, slot);
                AddField(tx, "Low Dew Point", entry + 5, Kind.Temp, slot);
                AddField(tx, "High Heat Index", entry + 6, Kind.Temp, slot);
            }
            if (wind)
            {
                if (temp)
                    AddField(tx, "Low Wind Chill", entry + 7, Kind.Temp, slot);
                AddField(tx, "High Wind Speed", entry + 9, Kind.Wind, slot);
                AddField(tx, "High 10 Min Avg Wind Speed", entry + 10, Kind.Wind, slot);
            }
            // Only the VP2 ISS Plus gets THSW, UV, ET and solar rows; solar at entry + 20 is a
            // 16-bit value.
            if (plus)
            {
                AddField(tx, "High THSW Index", entry + 8, Kind.Temp, slot);
                AddField(tx, "High UV Index", entry + 11, Kind.UV, slot);
                AddField(tx, "High Daily ET", entry + 12, Kind.ET, slot);
                AddField(tx, "High Solar Radiation", entry + 20, Kind.Solar, slot);
            }
            // Rain thresholds are 16-bit click counts at entry + 14, 16 and 18, shown in the
            // user's rain unit.
            if (AppGlobals.IsRainChannel(type))
            {
                AddField(tx, "High Rain Rate", entry + 14, Kind.Rain, slot);
                AddField(tx, "High 15 Min Rain", entry + 16, Kind.Rain, slot);
                AddField(tx, "High 24 Hr Rain", entry + 18, Kind.Rain, slot);
            }
        }

        private void AddField(string source, string name, int offset, Kind kind, int slot)
        {
            // The field and its row are appended together so their indexes stay equal.
            fields.Add(new Field { offset = offset, kind = kind, slot = slot });
            AlarmGrid.Rows.Add(source, name, Format(offset, kind, slot), Unit(kind));
        }

        private RainCollectorSize CollectorSize(int slot)
        {
            int code = sC.RainCollectorSize(slot, setupBlock);
            // A code of 0xFF is treated as INCHES_1_100.
            return code == 0xFF ? RainCollectorSize.INCHES_1_100 : (RainCollectorSize)code;
        }

        private string Format(int offset, Kind kind, int slot)
        {
            // Both the byte and the 16-bit value at offset are read first, and each kind uses only
            // the one it needs; the short is in BitConverter's machine byte order, the same order
            // PutShort writes.
            byte b = alarms[offset];
            short s = BitConverter.ToInt16(alarms, offset);
            switch (kind)
            {
                // Format and Parse pass the same 90 to the temperature routines, so a change to
                // one must be made in the other.
                case Kind.Temp: return Units.AlarmTempGetStr(b, 90);
                case Kind.BarTrend: return Units.GetBarTrendStr(b);
                case Kind.Wind: return Units.GetWindSpeedStr(b);
                case Kind.ET: return Units.GetEtAlarmStr(b);
                case Kind.Rain: return Units.GetRainStr(s, CollectorSize(slot));
                case Kind.Solar: return Units._32767isOut(s);
                // Hum, UV, Leaf and Soil all land here and show the single byte through _255isOut.
                default: return Units._255isOut(b);
            }
        }

        private static string Unit(Kind kind)
        {
            switch (kind)
            {
                case Kind.Temp: return Units.GetTempStr();
                case Kind.Hum: return Units.GetHumStr();
                case Kind.BarTrend: return Units.GetBarStr();
                case Kind.Wind: return Units.GetWindSpeedStr();
                case Kind.ET: case Kind.Rain: return Units.GetRainStr();
                case Kind.Solar: return "W/m²";
                // UV, Leaf and Soil values have no unit text; ET thresholds share the rain unit
                // above.
                default: return "";
            }
        }

        /// <summary>
        /// Each case writes straight into alarms. A routine that throws leaves this field
        /// unchanged, but fields earlier in the loop have already been written.
        /// </summary>
        private void Parse(Field field, string text)
        {
            switch (field.kind)
            {
                case Kind.Temp: alarms[field.offset] = Units.ParseAlarmTemp(text, 90); break;
                case Kind.Hum: alarms[field.offset] = Units.ParseHum(text); break;
                case Kind.BarTrend: alarms[field.offset] = Units.ParseBarometerTrend(text); break;
                case Kind.Wind: alarms[field.offset] = Units.ParseWindSpeed(text); break;
                case Kind.UV: alarms[field.offset] = Units.ParseUV(text); break;
                case Kind.ET: alarms[field.offset] = Units.ParseEt(text); break;
                case Kind.Leaf: alarms[field.offset] = Units.ParseLeaf(text); break;
                case Kind.Soil: alarms[field.offset] = Units.ParseSoilMoist(text); break;
                // Text becomes rain clicks using the same collector size that Format used to show
                // the value.
                case Kind.Rain: PutShort(field.offset, Units.GetRainClicks(text, CollectorSize(field.slot))); break;
                case Kind.Solar: PutShort(field.offset, Units.ParseSolarRad(text)); break;
            }
        }

        private void PutShort(int offset, short value)
        {
            // Writes both bytes in BitConverter's byte order, matching the ToInt16 read in Format.
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, alarms, offset, 2);
        }

        private void Set_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                // Column 2 is Threshold, the only editable column; a blank cell is turned into --
                // and leaves the alarm unset.
                string text = Convert.ToString(AlarmGrid.Rows[i].Cells[2].Value).Trim();
                try
                {
                    Parse(fields[i], text == string.Empty ? "--" : text);
                }
                catch (Exception ex)
                {
                    // Stops at the first value that fails, puts the cursor on its cell and returns
                    // without writing to the receiver; the dialog stays open for another try.
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    AlarmGrid.CurrentCell = AlarmGrid.Rows[i].Cells[2];
                    return;
                }
            }
            // A failed write is reported, and the dialog closes either way.
            try
            {
                sC.WriteAlarms(alarms);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // Closes without writing, so edits made by a Set that stopped on a bad value are
            // dropped with the form.
            Close();
        }
    }
}
