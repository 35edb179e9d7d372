using System;
using System.IO.Ports;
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

        static IESetupForm Open(SerialPort port)
        {
            IESetupForm form = new IESetupForm(port) { justConfig = true };
            Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Call(form, "IESetupForm_Load", null, EventArgs.Empty)));
            return form;
        }

        [Fact]
        public void ConfiguringAReceiverStoresItsRowsAndTheReceiversIDAndTypes()
        {
            Db.Fresh();
            Db.Exec("INSERT INTO Receivers (ReceiverRecID, ReceiverName) VALUES (4, 'Other')");
            using (SerialPort port = Station.Open())
            {
                StationComms sC = new StationComms(port);
                byte[] setup = sC.ReadSetup();
                sC.WriteEnvoyID(setup, 0);
                sC.WriteSetup(setup);

                IESetupForm form = Open(port);
                ComboBox[] types = Ui.Get<ComboBox[]>(form, "channelType");
                TextBox[] names = Ui.Get<TextBox[]>(form, "channelName");
                Assert.Equal("Vantage Pro2 Plus ISS", types[0].Text);
                Assert.Equal("5", Ui.Get<Label>(form, "ReceiverID").Text);
                Ui.Get<TextBox>(form, "ReceiverName").Text = "Other";
                Ui.Get<TextBox>(form, "Latitude").Text = "45.5";
                Ui.Get<TextBox>(form, "Longitude").Text = "-122.5";
                names[0].Text = "Roof ISS";
                types[1].Text = "Temperature/Humidity";
                names[1].Text = "Barn";
                names[2].Text = "Raw One";
                types[3].Text = "Off";
                Ui.Answering(DialogResult.OK, () => Ui.Call(form, "RawInputs_Click", Ui.Get<Button[]>(form, "rawInputs")[2], EventArgs.Empty), dialog =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(dialog, "rawDataMappingGrid");
                    string[] values = { "UV sensor", "V", "0", "16", "0", "3" };
                    for (int c = 0; c < values.Length; c++)
                        grid.Rows[0].Cells[c].Value = values[c];
                    Ui.Click(dialog, "OKBtn_Click");
                });

                var refused = Ui.Answering(DialogResult.OK, () => Ui.Click(form, "OKBtn_Click"));
                Assert.Equal(new[] { "The name \"Other\" is already used. Please enter another name." }, refused);
                Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Receivers")));

                Ui.Get<TextBox>(form, "ReceiverName").Text = "Farm";
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "OKBtn_Click")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.True(form.IsEnvoyChanged());
                Assert.True(form.NeedClearArchive());
                Assert.Equal(5, form.GetSetupEnvoyID());

                setup = sC.ReadSetup();
                Assert.Equal(5, sC.ReadEnvoyID(setup));
                Assert.Equal(new byte[] { 6, 3, 12, 10 }, new[] { (byte)(setup[0] & 0x0F), (byte)(setup[1] & 0x0F), (byte)(setup[2] & 0x0F), (byte)(setup[3] & 0x0F) });
                Assert.Equal("Farm", Db.Scalar("SELECT ReceiverName FROM Receivers WHERE ReceiverRecID = 5"));
                Assert.Equal(45.5, Convert.ToDouble(Db.Scalar("SELECT Latitude FROM Receivers WHERE ReceiverRecID = 5")), 3);
                Assert.Equal("0:Roof ISS:6,1:Barn:3,2:Raw One:12,8:Inside:16", Db.Scalar("SELECT GROUP_CONCAT(ChannelIndex, ':', ChannelName, ':', ChannelType ORDER BY ChannelIndex) FROM Channels WHERE ReceiverRecID = 5"));
                Assert.Equal("UV sensor", Db.Scalar("SELECT RawDataLabel FROM RawDataMapping WHERE ReceiverRecID = 5 AND ChannelIndex = 2 AND RawDataIndex = 1"));

                form = Open(port);
                Assert.Equal("Farm", Ui.Get<TextBox>(form, "ReceiverName").Text);
                Ui.Get<ComboBox[]>(form, "channelType")[3].Text = "Leaf/Soil Moisture";
                Ui.Get<TextBox[]>(form, "channelName")[3].Text = "Roof ISS";
                Assert.Single(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "OKBtn_Click")));
                Ui.Get<TextBox[]>(form, "channelName")[3].Text = "Garden Soil";
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "OKBtn_Click")));
                Assert.Equal(8, sC.ReadSetup()[3] & 0x0F);
            }
        }

        [Fact]
        public void UnitsChosenAreSavedUnderTheKeysUnitsReads()
        {
            SetUnitsForm form = new SetUnitsForm();
            Ui.Call(form, "SetUnitsForm_Load", null, EventArgs.Empty);
            Ui.Get<ComboBox>(form, "Temperature").Text = "°C";
            Ui.Get<ComboBox>(form, "Barometer").Text = "hPa";
            Ui.Get<ComboBox>(form, "TimeFormatCombo").Text = "24 hour";
            Ui.Click(form, "OK_Click");
            try
            {
                AppConfig config = new AppConfig();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(((int)Unit.Celsius).ToString(), config.GetAppSetting("TempUnit"));
                Assert.Equal(((int)Unit.hPa).ToString(), config.GetAppSetting("BarUnit"));
                Assert.Equal(((int)TimeFormat.MODE24).ToString(), config.GetAppSetting("TimeFormat"));
                Assert.Equal(((int)Unit.mph).ToString(), config.GetAppSetting("WindSpeedUnit"));
                Assert.Equal("22.2", Units.GetTemperatureStr(720));
            }
            finally
            {
                Units.temperature = Unit.Fahrenheit;
                Units.barometer = Unit.inches;
                Units.timeFormat = TimeFormat.MODE12;
                Units.WriteUnitsToConfigFile();
            }
        }
    }
}
