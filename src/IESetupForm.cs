/*
 * Reads the receiver's setup block and model over the serial link, fills the form from it and from
 * any stored database rows, and on OK writes the edited block back to the receiver before saving
 * the Receivers, Channels and RawDataMapping rows. Load decides whether the receiver is new, which
 * later picks insert or update and which old names and rows are compared against. Each slot's
 * type, name and repeater live in parallel control arrays indexed by slot, and the types list maps
 * a type combo index back to a channel type. RawForm edits are held in memory until OK, and the
 * caller reads the ID and the two flags after the dialog closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Receiver configuration: the receiver's name and location and, for each transmitter slot,
    /// its type, name and repeater (and the mapping of a raw slot's inputs). OK writes the
    /// receiver's setup block, with its ReceiverRecID as its ID, and the Receivers, Channels and
    /// RawDataMapping rows. Cancel means the user quit.
    /// </summary>
    public partial class IESetupForm : Form
    {
        /// <summary>
        /// Created in the constructor around the given port; every receiver read and write in this
        /// form goes through it.
        /// </summary>
        public StationComms sC;
        /// <summary>Set when opened from the Setup menu rather than the new-receiver walkthrough.</summary>
        public bool justConfig;

        /// <summary>
        /// Raw setup block as read from the receiver. Byte i holds slot i's type in its low nibble,
        /// bytes 10, 11 and 12 the interval index, time zone and daylight saving, bytes 20–21 the
        /// elevation as an Int16, and byte 24 + i slot i's repeater.
        /// </summary>
        private byte[] setupBlock;
        /// <summary>
        /// ReceiverRecID of this receiver: the ID read from the block, or MAX(ReceiverRecID) + 1
        /// when the receiver is new.
        /// </summary>
        private int envoyID;
        /// <summary>
        /// True when the block held no usable ID or the database has no Receivers row for it;
        /// chooses insert over update and disables old-name comparisons.
        /// </summary>
        private bool newReceiver;
        /// <summary>
        /// Set on OK once the receiver row has been inserted or updated, whatever the channel saves
        /// return.
        /// </summary>
        private bool envoyChanged;
        /// <summary>
        /// Set on OK when any slot's type differs from the type the block held.
        /// </summary>
        private bool needClearArchive;
        private ReceiverRec receiver = new ReceiverRec();
        /// <summary>
        /// Stored Channels rows by channel index; empty for a new receiver, so every slot that is
        /// not off is inserted.
        /// </summary>
        private Dictionary<int, ChannelRec> channels = new Dictionary<int, ChannelRec>();
        /// <summary>
        /// Mappings returned by RawForm, by slot; only slots present here have their RawDataMapping
        /// rows rewritten.
        /// </summary>
        private Dictionary<int, DataTable> rawMappings = new Dictionary<int, DataTable>();
        /// <summary>
        /// Channel types in the order their names were added to every type combo, so a combo's
        /// SelectedIndex indexes this list; the inside type is left out because no transmitter slot
        /// may take it.
        /// </summary>
        private List<AppGlobals.ChannelTypes> types = new List<AppGlobals.ChannelTypes>();

        public IESetupForm(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        public int GetSetupEnvoyID()
        {
            return envoyID;
        }

        public bool IsEnvoyChanged()
        {
            return envoyChanged;
        }

        public bool NeedClearArchive()
        {
            return needClearArchive;
        }

        private void IESetupForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            if (!justConfig)
                OKBtn.Text = "Next >";
            for (int i = 0; i < 47; i++)
                TimeZoneCombo.Items.Add(Units.GetTimeZoneStr(i));
            for (int i = 0; i < 3; i++)
                DaylightSaving.Items.Add(Units.GetDaylightSavingStr(i));
            foreach (KeyValuePair<AppGlobals.ChannelTypes, string> type in AppGlobals.ChnTypesDictionary)
                if (type.Key != AppGlobals.ChannelTypes.CHTYPE_INSIDE)
                    types.Add(type.Key);
            for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
            {
                foreach (AppGlobals.ChannelTypes type in types)
                    channelType[i].Items.Add(AppGlobals.ChnTypesDictionary[type]);
                for (int r = 0; r <= 8; r++)
                    repeater[i].Items.Add(Units.GetRepeaterStr(r));
            }

            try
            {
                // Any failure from here on shows the error and closes the form with Cancel.
                receiver.receiverType = (byte)sC.GetModel();
                receiver.FWRev = sC.GetVersionNumberStr();
                setupBlock = sC.ReadSetup();
                envoyID = sC.ReadEnvoyID(setupBlock);

                DBComms dbComms = new DBComms();
                ReceiverRec stored = new ReceiverRec();
                // A non-positive ID or a failed lookup both count as new, so a receiver whose
                // stored row can't be read is given a fresh ID.
                newReceiver = envoyID <= 0 || dbComms.GetReceiver(envoyID, ref stored) != DBResult.DB_SUCCESS;
                if (newReceiver)
                {
                    DataSet ds = new DataSet();
                    dbComms.LoadTable(ds, "Receivers", "SELECT MAX(ReceiverRecID) FROM Receivers");
                    object max = ds.Tables["Receivers"].Rows.Count > 0 ? ds.Tables["Receivers"].Rows[0][0] : DBNull.Value;
                    // An empty Receivers table gives DBNull, so the first receiver gets 1; with a
                    // largest ID of 4 the new one is 5.
                    envoyID = (max == DBNull.Value ? 0 : Convert.ToInt32(max)) + 1;
                    receiver.timeZone = setupBlock[11];
                    receiver.DSNow = setupBlock[12];
                }
                else
                {
                    // The model and firmware just read from the receiver replace whatever the
                    // stored row held.
                    stored.receiverType = receiver.receiverType;
                    stored.FWRev = receiver.FWRev;
                    receiver = stored;
                    ArrayList list = new ArrayList();
                    dbComms.GetChannels(envoyID, ref list);
                    foreach (ChannelRec rec in list)
                        channels[rec.channelIndex] = rec;
                }
                // Interval and elevation always come from the block, for new and known receivers
                // alike.
                receiver.receiverRecID = envoyID;
                receiver.intervalIndex = setupBlock[10];
                receiver.elevation = BitConverter.ToInt16(setupBlock, 20);

                ReceiverID.Text = envoyID.ToString();
                Model.Text = receiver.receiverType.ToString();
                Firmware.Text = receiver.FWRev;
                ReceiverName.Text = receiver.receiverName;
                ReceiverLoc.Text = receiver.receiverLoc;
                Latitude.Text = receiver.latitude.ToString(CultureInfo.CurrentCulture);
                Longitude.Text = receiver.longitude.ToString(CultureInfo.CurrentCulture);
                // An out-of-range stored value falls back to the first entry rather than throwing.
                TimeZoneCombo.SelectedIndex = receiver.timeZone < TimeZoneCombo.Items.Count ? receiver.timeZone : 0;
                DaylightSaving.SelectedIndex = receiver.DSNow < DaylightSaving.Items.Count ? receiver.DSNow : 0;
                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                {
                    // A type nibble not in the list, such as the inside type, shows as off.
                    // Setting SelectedIndex raises SelectedIndexChanged, which sets the enabled
                    // state of the slot's other controls.
                    int index = types.IndexOf((AppGlobals.ChannelTypes)(setupBlock[i] & 0x0F));
                    channelType[i].SelectedIndex = index >= 0 ? index : types.IndexOf(AppGlobals.ChannelTypes.CHTYPE_OFF);
                    // Repeater values above 8 fall back to the first entry, since the combo holds
                    // entries 0 to 8.
                    repeater[i].SelectedIndex = setupBlock[24 + i] <= 8 ? setupBlock[24 + i] : 0;
                    channelName[i].Text = channels.ContainsKey(i) ? channels[i].channelName : string.Empty;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Precondition: the slot's combo has a selection, which Load sets for every slot.
        /// </summary>
        private AppGlobals.ChannelTypes SlotType(int slot)
        {
            return types[channelType[slot].SelectedIndex];
        }

        private static bool IsRaw(AppGlobals.ChannelTypes type)
        {
            return type == AppGlobals.ChannelTypes.CHTYPE_LEAFSOILRAW || type == AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW;
        }

        private void ChannelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Finds the slot by locating the sender in the control array, so one handler serves
            // all slots.
            int slot = Array.IndexOf(channelType, sender);
            bool off = SlotType(slot) == AppGlobals.ChannelTypes.CHTYPE_OFF;
            channelName[slot].Enabled = !off;
            repeater[slot].Enabled = !off;
            rawInputs[slot].Enabled = IsRaw(SlotType(slot));
        }

        /// <summary>Maps the raw inputs of a raw slot in RawForm.</summary>
        private void RawInputs_Click(object sender, EventArgs e)
        {
            // The first click loads the slot's stored rows, filtered by receiver ID and slot;
            // later clicks reopen the edited table kept from an OK in RawForm. A cancelled RawForm
            // leaves nothing stored.
            int slot = Array.IndexOf(rawInputs, sender);
            DataTable mapping;
            if (!rawMappings.TryGetValue(slot, out mapping))
            {
                DataSet ds = new DataSet();
                new DBComms().LoadTable(ds, "RawDataMapping", "SELECT * FROM RawDataMapping");
                DataView view = new DataView(ds.Tables["RawDataMapping"]);
                view.RowFilter = string.Format("ReceiverRecID = {0} AND ChannelIndex = {1}", envoyID, slot);
                mapping = view.ToTable();
            }
            RawForm form = new RawForm(envoyID, slot, SlotType(slot), mapping);
            if (form.ShowDialog() == DialogResult.OK)
                rawMappings[slot] = form.GetRawInputs();
        }

        /// <summary>A name is refused when another receiver or transmitter already has it.</summary>
        private bool IsNameTaken(DBComms dbComms, string name, string oldName, DBTable table)
        {
            bool duplicate = false;
            // An unchanged name is not checked, so a record never clashes with itself; a failed
            // CheckName call lets the name through. A null old name means every name is checked.
            if (name != oldName && dbComms.CheckName(name, table, ref duplicate) == DBResult.DB_SUCCESS && duplicate)
            {
                MessageBox.Show(string.Format("The name \"{0}\" is already used. Please enter another name.", name), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            DBComms dbComms = new DBComms();
            float latitude, longitude;
            if (ReceiverName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please enter the receiver's name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Parsing uses the current culture, the same one Load used to format the values.
            if (!float.TryParse(Latitude.Text, out latitude) || latitude < -90 || latitude > 90 ||
                !float.TryParse(Longitude.Text, out longitude) || longitude < -180 || longitude > 180)
            {
                MessageBox.Show("Please enter a latitude (-90 to 90) and a longitude (-180 to 180).", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (IsNameTaken(dbComms, ReceiverName.Text.Trim(), newReceiver ? null : receiver.receiverName, DBTable.TBL_RECEIVERS))
                return;
            for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
            {
                if (SlotType(i) == AppGlobals.ChannelTypes.CHTYPE_OFF)
                    continue;
                if (channelName[i].Text.Trim() == string.Empty)
                    channelName[i].Text = "TX " + (i + 1);
                if (IsNameTaken(dbComms, channelName[i].Text.Trim(), channels.ContainsKey(i) ? channels[i].channelName : null, DBTable.TBL_CHANNELS))
                    return;
            }

            try
            {
                // The receiver is written before the database; if the write throws, nothing is
                // saved and the form stays open.
                for (int i = 0; i < AppGlobals.MAX_CHANNELS; i++)
                {
                    byte type = (byte)SlotType(i);
                    if ((setupBlock[i] & 0x0F) != type)
                        needClearArchive = true;
                    // Only the low nibble is replaced; the high nibble of each byte keeps what the
                    // receiver sent.
                    setupBlock[i] = (byte)((setupBlock[i] & 0xF0) | type);
                    setupBlock[24 + i] = (byte)repeater[i].SelectedIndex;
                }
                setupBlock[11] = (byte)TimeZoneCombo.SelectedIndex;
                setupBlock[12] = (byte)DaylightSaving.SelectedIndex;
                // The ID goes into the block before the block is written, so the receiver carries
                // its ReceiverRecID from now on.
                sC.WriteEnvoyID(setupBlock, envoyID);
                sC.WriteSetup(setupBlock);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            receiver.receiverName = ReceiverName.Text.Trim();
            receiver.receiverLoc = ReceiverLoc.Text.Trim();
            receiver.latitude = latitude;
            receiver.longitude = longitude;
            receiver.timeZone = setupBlock[11];
            receiver.DSNow = setupBlock[12];
            DBResult result = newReceiver ? dbComms.InsertReceiver(receiver) : dbComms.UpdateReceiver(receiver);
            envoyChanged = true;
            // The loop runs one past the transmitter slots to cover the inside channel, and stops
            // at the first failed save.
            for (int i = 0; i <= AppGlobals.MAX_CHANNELS && result == DBResult.DB_SUCCESS; i++)
                result = SaveChannel(dbComms, i);
            if (result != DBResult.DB_SUCCESS)
            {
                MessageBox.Show("Save receiver configuration to database failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Writes the Channels row of a slot (index 8 is the inside channel, type 16) and the
        /// mapping of a raw slot; a row whose slot was turned off is deleted.
        /// </summary>
        private DBResult SaveChannel(DBComms dbComms, int slot)
        {
            ChannelRec rec = new ChannelRec();
            rec.receiverRecID = envoyID;
            rec.channelIndex = (byte)slot;
            // Index MAX_CHANNELS is the inside channel: it is inserted once and never rewritten
            // after it is stored.
            if (slot == AppGlobals.MAX_CHANNELS)
            {
                if (channels.ContainsKey(slot))
                    return DBResult.DB_SUCCESS;
                rec.channelName = "Inside";
                rec.channelType = (byte)AppGlobals.ChannelTypes.CHTYPE_INSIDE;
            }
            else
            {
                rec.channelType = (byte)SlotType(slot);
                rec.channelName = channelName[slot].Text.Trim();
                rec.repeater = (byte)repeater[slot].SelectedIndex;
                int code = sC.RainCollectorSize(slot, setupBlock);
                // A code of 0xFF is stored as collector type 0, and the increment is that type's
                // default.
                rec.rainCollectorType = (byte)(code == 0xFF ? 0 : code);
                rec.rainCollectorInc = (float)Units.GetDefaultRainCollectorInc(rec.rainCollectorType);
            }

            DBResult result = DBResult.DB_SUCCESS;
            ChannelRec old;
            if (channels.TryGetValue(slot, out old))
            {
                // An unchanged stored row with no new mapping needs no write.
                if (old.channelType == rec.channelType && old.channelName == rec.channelName && old.repeater == rec.repeater &&
                    !rawMappings.ContainsKey(slot))
                    return DBResult.DB_SUCCESS;
                // A rewritten row keeps the stored rain collector settings instead of the defaults
                // just computed.
                rec.rainCollectorType = old.rainCollectorType;
                rec.rainCollectorInc = old.rainCollectorInc;
                result = dbComms.ExecuteSQLStmt("DELETE FROM Channels WHERE ReceiverRecID = @id AND ChannelIndex = @index",
                    false, false, envoyID, slot);
            }
            // A slot switched off has its old row deleted and nothing inserted; an off slot with
            // no old row writes nothing.
            if (result == DBResult.DB_SUCCESS && rec.channelType != (byte)AppGlobals.ChannelTypes.CHTYPE_OFF)
                result = dbComms.InsertChannel(rec);

            DataTable mapping;
            // The TryGetValue test comes first: rawMappings never holds the inside index, for
            // which SlotType would have no combo. A mapping kept for a slot no longer raw is not
            // written.
            if (result == DBResult.DB_SUCCESS && rawMappings.TryGetValue(slot, out mapping) && IsRaw(SlotType(slot)))
            {
                result = dbComms.ExecuteSQLStmt("DELETE FROM RawDataMapping WHERE ReceiverRecID = @id AND ChannelIndex = @index",
                    false, false, envoyID, slot);
                // Each insert runs only while the previous statements succeeded; the first failure
                // ends the loop and is returned.
                foreach (DataRow row in mapping.Rows)
                {
                    if (result != DBResult.DB_SUCCESS)
                        break;
                    result = dbComms.ExecuteSQLStmt("INSERT INTO RawDataMapping (ReceiverRecID, ChannelIndex, RawDataIndex, RawDataLabel, " +
                        "RawDataUnit, RangeMin, RangeMax, VolRangeMin, VolRangeMax) VALUES (@id, @index, @raw, @label, @unit, @min, @max, @volMin, @volMax)",
                        false, false, envoyID, slot, Convert.ToInt32(row["RawDataIndex"]), row["RawDataLabel"].ToString(), row["RawDataUnit"].ToString(),
                        Convert.ToDouble(row["RangeMin"]), Convert.ToDouble(row["RangeMax"]), Convert.ToDouble(row["VolRangeMin"]), Convert.ToDouble(row["VolRangeMax"]));
                }
            }
            return result;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
