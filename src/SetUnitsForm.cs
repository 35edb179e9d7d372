/*
 * Shows the current display units and date and time formats in drop-down lists and, on OK, stores
 * the chosen ones in Units and writes them to the config file. Each static array below lists its
 * values in the same order as the items its list gets on load. That lets a list's SelectedIndex
 * serve as an index into its array in both directions. Cancel leaves Units untouched.
 */
using System;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Chooses the units and the date and time formats the data is shown in; OK saves them.
    /// </summary>
    public partial class SetUnitsForm : Form
    {
        /// <summary>
        /// The order must match the item texts added in SetUnitsForm_Load: index 1 is "m/s" and
        /// Unit.mps, for example. Reordering one without the other saves the wrong unit.
        /// </summary>
        private static readonly Unit[] WindUnits = { Unit.mph, Unit.mps, Unit.kph, Unit.knots };
        private static readonly Unit[] TempUnits = { Unit.Fahrenheit, Unit.Celsius };
        private static readonly Unit[] RainUnits = { Unit.inches, Unit.mm };
        private static readonly Unit[] BarUnits = { Unit.inches, Unit.mm, Unit.mb, Unit.hPa };
        private static readonly Unit[] ElevationUnits = { Unit.feet, Unit.meters };
        private static readonly DateFormat[] DateFormats = { DateFormat.MDY, DateFormat.DMY, DateFormat.YMD };
        private static readonly TimeFormat[] TimeFormats = { TimeFormat.MODE12, TimeFormat.MODE24 };

        public SetUnitsForm()
        {
            InitializeComponent();
        }

        private void SetUnitsForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            WindSpeed.Items.AddRange(new object[] { "mph", "m/s", "km/h", "knots" });
            Temperature.Items.AddRange(new object[] { "°F", "°C" });
            Rain.Items.AddRange(new object[] { "in", "mm" });
            Barometer.Items.AddRange(new object[] { "in", "mm", "mb", "hPa" });
            Elevation.Items.AddRange(new object[] { "ft", "m" });
            foreach (DateFormat format in DateFormats)
                DateFormatCombo.Items.Add(Units.GetDateFormatStr(format, false));
            TimeFormatCombo.Items.AddRange(new object[] { "12 hour", "24 hour" });

            // Array.IndexOf returns -1 when the stored value isn't in the array; Math.Max turns
            // that into 0, so every list has a selection and OK_Click can index the arrays with
            // it.
            WindSpeed.SelectedIndex = Math.Max(0, Array.IndexOf(WindUnits, Units.windSpeed));
            Temperature.SelectedIndex = Math.Max(0, Array.IndexOf(TempUnits, Units.temperature));
            Rain.SelectedIndex = Math.Max(0, Array.IndexOf(RainUnits, Units.rain));
            Barometer.SelectedIndex = Math.Max(0, Array.IndexOf(BarUnits, Units.barometer));
            // Elevation picks item 0 for feet and item 1, meters, for any other stored value.
            Elevation.SelectedIndex = Units.elevation == Unit.feet ? 0 : 1;
            DateFormatCombo.SelectedIndex = Math.Max(0, Array.IndexOf(DateFormats, Units.dateFormat));
            TimeFormatCombo.SelectedIndex = Math.Max(0, Array.IndexOf(TimeFormats, Units.timeFormat));
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // Each list got a selection of 0 or more on load, so these lookups stay in range.
            Units.windSpeed = WindUnits[WindSpeed.SelectedIndex];
            Units.temperature = TempUnits[Temperature.SelectedIndex];
            Units.rain = RainUnits[Rain.SelectedIndex];
            Units.barometer = BarUnits[Barometer.SelectedIndex];
            Units.elevation = ElevationUnits[Elevation.SelectedIndex];
            Units.dateFormat = DateFormats[DateFormatCombo.SelectedIndex];
            Units.timeFormat = TimeFormats[TimeFormatCombo.SelectedIndex];
            // All seven values are assigned before the write, so the file receives the whole new
            // set at once.
            Units.WriteUnitsToConfigFile();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
