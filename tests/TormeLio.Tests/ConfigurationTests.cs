/*
 * Runs the receiver configuration dialog and the add-new-receiver walkthrough end to end.
 * Callbacks answer each message box and fill each nested dialog. The tests then compare what ended
 * up in the database tables, the app settings, the browser's receiver list and the low nibbles of
 * the receiver's setup bytes. Both paths can raise a ClearArchiveForm inside the same callback, so
 * the callbacks tell forms apart by type and record that the clearing dialog appeared. Each test
 * sets the receiver ID through Station before opening the browser, then checks the ID given to the
 * receiver.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using TormeLio.Utilities;
using Xunit;

namespace TormeLio.Tests
{
    public class ConfigurationTests
    {
        public ConfigurationTests()
        {
            Program.Start();
        }

        [Fact]
        public void ConfiguringAReceiverStoresItsRowsAndTheReceiversIDAndTypesAndClearsTheArchive()
        {
            Db.Fresh();
            // Receiver 4 already holds the name Other, so the first OK must be refused as a
            // duplicate. The new receiver's shown ID is expected to be 5.
            Db.Exec("INSERT INTO Receivers (ReceiverRecID, ReceiverName) VALUES (4, 'Other')");
            Station.SetReceiverID(0);
            BrowseChannelDataForm main = Ui.OpenBrowser();
            string shownID = null, shownType = null;
            List<string> refused = null;
            bool cleared = false;
            // Shared by both menu runs: it answers the clearing dialog with OK and records that it
            // was shown.
            Action<Form> clear = dialog =>
            {
                cleared = true;
                Ui.Click(dialog, "OK_Click");
            };
            Ui.Menu(main, "channelConfigurationToolStripMenuItem_Click", form =>
            {
                // The callback gets every form the menu raises. A ClearArchiveForm returns early,
                // and any other form is treated as the configuration dialog.
                if (form is ClearArchiveForm)
                {
                    clear(form);
                    return;
                }
                ComboBox[] types = Ui.Get<ComboBox[]>(form, "channelType");
                TextBox[] names = Ui.Get<TextBox[]>(form, "channelName");
                shownType = types[0].Text;
                shownID = Ui.Get<Label>(form, "ReceiverID").Text;
                Ui.Get<TextBox>(form, "ReceiverName").Text = "Other";
                Ui.Get<TextBox>(form, "Latitude").Text = "45.5";
                Ui.Get<TextBox>(form, "Longitude").Text = "-122.5";
                names[0].Text = "Roof ISS";
                // Channel 0 keeps its preselected type, channel 1 becomes temperature/humidity,
                // channel 2 is only renamed, and channel 3 is switched off.
                types[1].Text = "Temperature/Humidity";
                names[1].Text = "Barn";
                names[2].Text = "Raw One";
                types[3].Text = "Off";
                // Channel 2's raw-input button opens a mapping dialog. Grid row 0 gets a label, a
                // unit and four numbers, and is read back below as RawDataIndex 1, not 0.
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "RawInputs_Click", Ui.Get<Button[]>(form, "rawInputs")[2], EventArgs.Empty), dialog =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(dialog, "rawDataMappingGrid");
                    string[] values = { "UV sensor", "V", "0", "16", "0", "3" };
                    for (int c = 0; c < values.Length; c++)
                        grid.Rows[0].Cells[c].Value = values[c];
                    Ui.Click(dialog, "OKBtn_Click");
                });
                // With Other taken this OK is refused. Renaming to Farm lets the second OK
                // through.
                refused = Ui.Answering(DialogResult.OK, () => Ui.Click(form, "OKBtn_Click"));
                Ui.Get<TextBox>(form, "ReceiverName").Text = "Farm";
                Ui.Click(form, "OKBtn_Click");
            });
            Assert.Equal("Vantage Pro2 Plus ISS", shownType);
            Assert.Equal("5", shownID);
            Assert.Equal(new[] { "The name \"Other\" is already used. Please enter another name." }, refused);
            Assert.True(cleared);
            // Both receivers are listed, the older one first.
            Assert.Equal(new[] { "Other", "Farm" }, Ui.Get<ListBox>(main, "EnvoyListBox").Items.Cast<object>().Select(i => i.ToString()));

            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                byte[] setup = sC.ReadSetup();
                Assert.Equal(5, sC.ReadEnvoyID(setup));
                // The low nibble of each of the first four setup bytes is a channel's type. 6, 3
                // and 12 match the types stored for channels 0 to 2 below, and channel 3, switched
                // off, reads 10.
                Assert.Equal(new byte[] { 6, 3, 12, 10 }, new[] { (byte)(setup[0] & 0x0F), (byte)(setup[1] & 0x0F), (byte)(setup[2] & 0x0F), (byte)(setup[3] & 0x0F) });
            }
            Assert.Equal("Farm", Db.Scalar("SELECT ReceiverName FROM Receivers WHERE ReceiverRecID = 5"));
            Assert.Equal(45.5, Convert.ToDouble(Db.Scalar("SELECT Latitude FROM Receivers WHERE ReceiverRecID = 5")), 3);
            // Channel 3 is off, so it has no row. Inside channel 8 is stored with type 16 though
            // the dialog never set it.
            Assert.Equal("0:Roof ISS:6,1:Barn:3,2:Raw One:12,8:Inside:16", Db.Scalar("SELECT GROUP_CONCAT(ChannelIndex, ':', ChannelName, ':', ChannelType ORDER BY ChannelIndex) FROM Channels WHERE ReceiverRecID = 5"));
            Assert.Equal("UV sensor", Db.Scalar("SELECT RawDataLabel FROM RawDataMapping WHERE ReceiverRecID = 5 AND ChannelIndex = 2 AND RawDataIndex = 1"));

            string shownName = null;
            cleared = false;
            Ui.Menu(main, "channelConfigurationToolStripMenuItem_Click", form =>
            {
                if (form is ClearArchiveForm)
                {
                    clear(form);
                    return;
                }
                // The second run must show the stored name. It then refuses a channel name already
                // used by channel 0 (one message) before accepting a new one.
                shownName = Ui.Get<TextBox>(form, "ReceiverName").Text;
                Ui.Get<ComboBox[]>(form, "channelType")[3].Text = "Leaf/Soil Moisture";
                Ui.Get<TextBox[]>(form, "channelName")[3].Text = "Roof ISS";
                refused = Ui.Answering(DialogResult.OK, () => Ui.Click(form, "OKBtn_Click"));
                Ui.Get<TextBox[]>(form, "channelName")[3].Text = "Garden Soil";
                Ui.Click(form, "OKBtn_Click");
            });
            Assert.Equal("Farm", shownName);
            Assert.Single(refused);
            Assert.True(cleared);
            using (SerialPort port = Station.Open())
                Assert.Equal(8, new StationComms(port).ReadSetup()[3] & 0x0F);
        }

        /// <summary>
        /// quit: a transmitter is turned off, so the archive must be cleared, and the walkthrough
        /// is quit at its WeatherLink step.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AddNewReceiverWalksThroughThePortDialogAndTheConfigurationAndListsTheReceiver(bool quit)
        {
            Db.Fresh();
            Station.SetReceiverID(0);
            BrowseChannelDataForm main = Ui.OpenBrowser(null);
            List<string> texts = new List<string>();
            bool cleared = false;
            // One answer function for every message: in a quit run the setup question named in the
            // summary is cancelled, "Are you SURE" gets Yes, any other question gets No, and
            // notices get OK. Every text is recorded in the order shown.
            Func<string, DialogResult> answer = text =>
            {
                texts.Add(text);
                if (quit && text.StartsWith("Do you want to set up the WeatherLink"))
                    return DialogResult.Cancel;
                if (text.StartsWith("Are you SURE"))
                    return DialogResult.Yes;
                return text.StartsWith("Do you want") ? DialogResult.No : DialogResult.OK;
            };
            Ui.Answering(answer, () => Ui.Click(main, "addNewEnvoyToolStripMenuItem_Click"), dialog =>
            {
                // The walkthrough brings up the port dialog, the configuration dialog and the
                // clearing dialog; each is handled by its type.
                if (dialog is ComPortSetupForm)
                {
                    ComboBox ports = Ui.Get<ComboBox>(dialog, "ChoosePort");
                    // The port is picked by the name Station reports. Test must raise the
                    // detected-device notice before Ok is clicked.
                    ports.SelectedIndex = ports.Items.IndexOf(Station.PortName);
                    Ui.Answering(answer, () => Ui.Click(dialog, "Test_Click"));
                    Ui.Click(dialog, "Ok_Click");
                }
                else if (dialog is IESetupForm)
                {
                    // The quit run is expected to end with 4 channel rows for receiver 1 instead
                    // of 5.
                    if (quit)
                        Ui.Get<ComboBox[]>(dialog, "channelType")[3].Text = "Off";
                    Ui.Get<TextBox>(dialog, "ReceiverName").Text = "Meadow";
                    Ui.Click(dialog, "OKBtn_Click");
                }
                else if (dialog is ClearArchiveForm)
                {
                    cleared = true;
                    Ui.Click(dialog, "OK_Click");
                }
            });
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                byte[] setup = sC.ReadSetup();
                Assert.Equal(1, sC.ReadEnvoyID(setup));
                // Puts the low nibble of byte 3 to 8 while keeping its high nibble, then writes
                // the setup back.
                setup[3] = (byte)((setup[3] & 0xF0) | 8);
                sC.WriteSetup(setup);
            }
            // The first three texts come in a fixed order: port not set up, device detected, the
            // transmitter prompt. The last text shows whether the walkthrough finished.
            Assert.Equal("Receiver's communication port has not been set up. Please choose the COM port it's connected to.", texts[0]);
            Assert.Equal("Receiver device detected on /dev/ttyUSB9.", texts[1]);
            Assert.Equal("Please specify all the transmitters you want this receiver to listen to.", texts[2]);
            Assert.Equal(!quit, texts.Last().StartsWith("The new receiver has been set up."));
            Assert.Equal(quit, texts.Any(t => t.StartsWith("Because important setup information has changed")));
            Assert.True(cleared);
            Assert.Equal(Station.PortName, new AppConfig().GetAppSetting("ComPortSelected"));
            Assert.Equal("Meadow", Db.Scalar("SELECT ReceiverName FROM Receivers WHERE ReceiverRecID = 1"));
            Assert.Equal(quit ? 4L : 5L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Channels WHERE ReceiverRecID = 1")));
            // Only the finished walkthrough is checked in the receiver list.
            if (!quit)
                Assert.Equal(new[] { "Meadow" }, Ui.Get<ListBox>(main, "EnvoyListBox").Items.Cast<object>().Select(i => i.ToString()));
        }
    }
}
