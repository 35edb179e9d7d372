/*
 * Converts raw weather-station readings to display text in the units the user chose, and converts
 * typed text back to raw readings. It also holds the unit, date and time choices as shared static
 * state. The static constructor loads those choices from the app settings before any member is
 * first used, and WriteUnitsToConfigFile stores them under the same keys. Every formatter reads
 * the current unit fields on each call, so a change to them shows up on the next call. The
 * formatters turn sentinel values into dashStr, and the parsers turn any text containing "--" back
 * into those sentinels, so a dash survives a round trip.
 */
using System;
using System.Linq;
namespace TormeLio.Utilities{
    //
    // The wind station can return values in different units, Miles per hour or meters per second.
    // The barometric presure can be returned in hPa, mb, inches, millimeters
    //
    public static class Units {
        /// <summary>
        /// Placeholder for missing, unknown or out-of-range values. Each parser tests for "--",
        /// which this four-dash text contains, so a displayed placeholder parses back to the
        /// matching sentinel.
        /// </summary>
        public const string dashStr = "----";
        /// <summary>
        /// These seven fields are public and writable, so any caller may change them. The new value
        /// affects every later format and parse call and is stored only when WriteUnitsToConfigFile
        /// runs.
        /// </summary>
        public static Unit windSpeed;       // mph, kph, m/s, knots
        public static Unit temperature;     // Celsius, Fahrenheit
        public static Unit rain;            // inches, millimeters
        public static Unit barometer;       // inches, millimeters, mb, hPa
        public static Unit elevation;       // meters, feet
        public static DateFormat dateFormat;
        public static TimeFormat timeFormat;
        /// <summary>
        /// Runs once, before the first use of any Units member. Each setting falls back to its
        /// default only when GetAppSetting returns null. A stored value that is not an integer
        /// makes Convert.ToInt16 throw, and because this is a static constructor the exception
        /// surfaces as a TypeInitializationException on that first use.
        /// </summary>
        static Units() {
            AppConfig config = new AppConfig();
            string val = string.Empty;
            val = config.GetAppSetting("WindSpeedUnit");
            if(val == null) {
                windSpeed = Unit.mph;
            } else {
                // The enum cast does not check that the number is a defined Unit member. An
                // undefined value is kept and later falls into the default or else branches of the
                // formatters.
                windSpeed = (Unit)Convert.ToInt16(val);
            }
            val = config.GetAppSetting("TempUnit");
            if(val == null) {
                temperature = Unit.Fahrenheit;
            } else {
                temperature = (Unit)Convert.ToInt16(val);
            }
            val = config.GetAppSetting("RainUnit");
            if(val == null) {
                rain = Unit.inches;
            } else {
                rain = (Unit)Convert.ToInt16(val);
            }
            val = config.GetAppSetting("BarUnit");
            if(val == null) {
                barometer = Unit.inches;
            } else {
                barometer = (Unit)Convert.ToInt16(val);
            }
            val = config.GetAppSetting("ElevationUnit");
            if(val == null) {
                elevation = Unit.feet;
            } else {
                elevation = (Unit)Convert.ToInt16(val);
            }
            val = config.GetAppSetting("DateFormat");
            if(val == null) {
                dateFormat = DateFormat.MDY;
            } else {
                dateFormat = (DateFormat)Convert.ToInt16(val);
            }
            val = config.GetAppSetting("TimeFormat");
            if(val == null) {
                timeFormat = TimeFormat.MODE12;
            } else {
                timeFormat = (TimeFormat)Convert.ToInt16(val);
            }
        }
        /// <summary>
        /// Writes each choice as its integer enum value under the same keys the static constructor
        /// reads. For example, the current temperature member is stored as its number under
        /// "TempUnit", so the choice is restored on the next start.
        /// </summary>
        public static void WriteUnitsToConfigFile() {
            AppConfig config = new AppConfig();
            string val = string.Empty;
            val = ((int)windSpeed).ToString();
            config.UpdateAppSetting("WindSpeedUnit",val);
            val = ((int)temperature).ToString();
            config.UpdateAppSetting("TempUnit",val);
            val = ((int)rain).ToString();
            config.UpdateAppSetting("RainUnit",val);
            val = ((int)barometer).ToString();
            config.UpdateAppSetting("BarUnit",val);
            val = ((int)elevation).ToString();
            config.UpdateAppSetting("ElevationUnit",val);
            val = ((int)dateFormat).ToString();
            config.UpdateAppSetting("DateFormat",val);
            val = ((int)timeFormat).ToString();
            config.UpdateAppSetting("TimeFormat",val);
        }
        /// <summary>
        /// Any windSpeed value other than the four handled members, for example a temperature unit
        /// loaded from a bad setting, yields "?".
        /// </summary>
        public static string GetWindSpeedStr() {
            switch(windSpeed) {
                case Unit.mph:
                    return "mph";
                case Unit.mps:
                    return "m/s";
                case Unit.kph:
                    return "k/hr";
                case Unit.knots:
                    return "knots";
                default:
                    return "?";
            }
        }
        /// <summary>
        /// Only Celsius gives "°C". Every other value, including units that do not belong to
        /// temperature, falls through to "°F".
        /// </summary>
        public static string GetTempStr() {
            if(temperature == Unit.Celsius) {
                return "°C";
            }
            return "°F";
        }
        public static string GetHumStr() {
            return "%";
        }
        public static string GetElevationStr() {
            if(elevation == Unit.feet) {
                return "ft";
            }
            return "m";
        }
        /// <summary>
        /// Uses the same rain unit as GetRainStr. Anything other than inches is labelled as
        /// millimetres.
        /// </summary>
        public static string GetRainRateStr () {
            if(rain == Unit.inches) {
                return "in/hr";
            }
            return "mm/hr";
        }
        public static string GetRainStr () {
            if(rain == Unit.inches) {
                return "in";
            }
            return "mm";
        }
        /// <summary>
        /// Repeater codes 1 to 8 map to the letters A to H. Code 0 and every value outside 0 to 8
        /// give the dash placeholder.
        /// </summary>
        public static string GetRepeaterStr(int repeater) {
            switch(repeater) {
                case 0:
                    return dashStr;
                case 1:
                    return "A";
                case 2:
                    return "B";
                case 3:
                    return "C";
                case 4:
                    return "D";
                case 5:
                    return "E";
                case 6:
                    return "F";
                case 7:
                    return "G";
                case 8:
                    return "H";
            }
            return dashStr;
        }
        /// <summary>
        /// The size codes match GetRainCollectorIncStr and GetDefaultRainCollectorInc: 0 is the
        /// 0.01 in collector, 1 is 0.2 mm and 2 is 0.1 mm. The code 0xff and any other unknown code
        /// give dashes.
        /// </summary>
        public static string GetRainCollectorSizeStr(int rainSize) {
            if(rainSize == 0xff) {
                return dashStr;
            }
            // The decimal separator comes from the current culture, so code 1 reads "0,2 mm" under
            // a culture that uses a comma.
            string point = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            switch(rainSize) {
                case 0:
                    return "0" + point + "01 in";
                case 1:
                    return "0" + point + "2 mm";
                case 2:
                    return "0" + point + "1 mm";
            }
            return dashStr;
        }
        /// <summary>
        /// inc is always in inches. Codes 1 and 2 are shown in millimetres, so an inc of 0.2/25.4 ≈
        /// 0.00787 in with code 1 prints "0.20 mm".
        /// </summary>
        public static string GetRainCollectorIncStr(int rainSize, double inc) {
            if(rainSize == 0xff) {
                return dashStr;
            }
            switch(rainSize) {
                case 0:
                    return inc.ToString("F2")+ " in";
                case 1:
                case 2:
                    return InchesToMillimeters(inc).ToString("F2") + " mm";
            }
            return dashStr;
        }
        /// <summary>
        /// Anything other than the four barometer units yields "?".
        /// </summary>
        public static string GetBarStr() {
            if(barometer == Unit.inches) {
                return "in";
            }
            if(barometer == Unit.mm) {
                return "mm";
            }
            if(barometer == Unit.mb) {
                return "mb";
            }
            if(barometer == Unit.hPa) {
                return "hPa";
            }
            return "?";
        }
        public static string GetVoltageStr() {
            return "volts";
        }
        /// <summary>
        /// The pairs below are plain multiply or divide conversions, and each pair inverts the
        /// other. For example, 20 °C gives 68 °F, and 68 °F gives back 20 °C.
        /// </summary>
        public static double CelsiusToFahrenheit(double tempCelsius) {
            return (tempCelsius * 9 / 5) + 32;
        }
        public static double FahrenheitToCelsius(double tempFahrenheit) {
            return (tempFahrenheit - 32) * 5 / 9;
        }
        public static double MilesToKM(double miles) {
            return miles * 1.609;
        }
        public static double KMToMiles(double km) {
            return km / 1.609;
        }
        public static double InchesToMillimeters(double inches) {
            return inches * 25.4; 
        }
        public static double MillimetersToInches(double millimeters) {
            return millimeters / 25.4; 
        }
        public static double MetersToFeet(double meters) {
            return meters / .3048;
        }
        public static double FeetToMeters(double feet) {
            return feet * .3048;
        }
        /// <summary>
        /// 1 in ≈ 33.864 hPa, so 29.92 in gives about 1013.2 hPa. GetBarStr and the barometer
        /// parsers also use this factor for mb.
        /// </summary>
        public static double InchesToHPa(double inches) {
            return inches * 33.864;
        }
        public static double HPaToInches(double hPa) {
            return hPa / 33.864;
        }
        /// <summary>
        /// Uses 1 mph ≈ 0.447 m/s, so 10 m/s gives about 22.37 mph.
        /// </summary>
        public static double MpsToMph(double mps) {
            return mps / .447;
        }
        public static double MphToMps(double mph) {
            return mph * .447;
        }
        public static double MphToKnots(double mph) {
            return mph / 1.1508;
        }
        public static double KnotsToMph(double knots) {
            return knots * 1.1508;
        }
        /// <summary>
        /// The stored byte is degrees Fahrenheit plus offset, and 0xff is the placeholder. With
        /// offset 90, a byte of 150 is 60 °F, shown as "60", or as "15.6" when temperature is
        /// Celsius, since (60 − 32) × 5 / 9 ≈ 15.56. ParseAlarmTemp applies the reverse steps.
        /// </summary>
        public static string AlarmTempGetStr(byte temp, int offset) {
            if(temp == 0xff)
                return dashStr;
            if(temperature == Unit.Fahrenheit) {
                return (temp - offset).ToString();
            } else {
                return FahrenheitToCelsius(temp - offset).ToString("F1");
            }
        }

        /// <summary>
        /// The byte holds whole mph, and 0xff is the placeholder. For a byte of 10, the code prints
        /// "10" for mph, "4.5" for m/s (10 × 0.447), "16" for kph (16.09) and "9" for knots (8.69).
        /// The kph and knots results are rounded to whole numbers, while m/s keeps one decimal.
        /// </summary>
        public static string GetWindSpeedStr(byte speed) {
            if(speed == 0xff) {
                return dashStr;
            }
            if(windSpeed == Unit.mph) {
                return speed.ToString();
            } else if(windSpeed == Unit.mps) {
                double mps = MphToMps(speed);
                return mps.ToString("F1");
            } else if(windSpeed == Unit.kph) {
                double kph = MilesToKM(speed);
                return kph.ToString("F0");
            } else {  // knots
                double knots = MphToKnots(speed);
                return knots.ToString("F0");
            }
        }
        /// <summary>
        /// This overload takes sixteenths of a mph, and -1 is the placeholder. Each branch divides
        /// by 16 first, so 160 is 10.0 mph, and in m/s it prints "4.5". Every unit prints one
        /// decimal.
        /// </summary>
        public static string GetWindSpeedStr(short speed) {
            if(speed == -1) {
                return dashStr;
            }
            if(windSpeed == Unit.mph) {
                double mph16 = ((double)speed) / 16;
                return mph16.ToString("F1");
            } else if(windSpeed == Unit.mps) {
                double mps = MphToMps(((double)speed) / 16);
                return mps.ToString("F1");
            } else if(windSpeed == Unit.kph) {
                double kph = MilesToKM(((double)speed) / 16);
                return kph.ToString("F1");
            } else {  // knots
                double knots = MphToKnots(((double)speed) / 16);
                return knots.ToString("F1");
            }
        }
        /// <summary>
        /// This one takes tenths of a mph, and both -1 and 0x7fff are placeholders. A value of 123
        /// is 12.3 mph, or about 19.8 kph after MilesToKM.
        /// </summary>
        public static string GetWindSpeedIntStr(int speed) {
            if(speed == -1 || speed == 0x7fff) {
                return dashStr;
            }
            if(windSpeed == Unit.mph) {
                double mph10 = ((double)speed) / 10;
                return mph10.ToString("F1");
            } else if(windSpeed == Unit.mps) {
                double mps = MphToMps(((double)speed) / 10);
                return mps.ToString("F1");
            } else if(windSpeed == Unit.kph) {
                double kph = MilesToKM(((double)speed) / 10);
                return kph.ToString("F1");
            } else {  // knots
                double knots = MphToKnots(((double)speed) / 10);
                return knots.ToString("F1");
            }
        }
        /// <summary>
        /// Sixteen compass points, 22.5 degrees apart and clockwise from N. Index 0 is N, 4 is E
        /// and 8 is S. A byte is never negative, so only a value of 16 or more falls back to
        /// dashes.
        /// </summary>
        public static string GetWindDirStr(byte dir) {
            string[] dirStrings = {"N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW"};
            if(dir >= 0 && dir < dirStrings.Count())
                return dirStrings[dir];
            else
                return dashStr;
        }
        /// <summary>
        /// The trend is in thousandths of an inch, and 0 is treated as the placeholder, matching
        /// what ParseBarometerTrend returns for "--". A value of 60 prints "0.06" in inches, or
        /// about "2.0" in hPa (0.06 × 33.864 ≈ 2.03).
        /// </summary>
        public static string GetBarTrendStr(short bar) {
            if(bar == 0) {
                return dashStr;
            }
            if(barometer == Unit.inches) {
                double inches = ((double)bar) / 1000;
                return inches.ToString("F2");
            } else if(barometer == Unit.hPa) {
                double hPa = InchesToHPa(((double)bar) / 1000);
                return hPa.ToString("F1");
            } else if (barometer == Unit.mb) {
                // Millibars and hectopascals are the same unit, so this branch applies the hPa
                // factor.
                double mb = InchesToHPa(((double)bar) / 1000);
                return mb.ToString("F1");
            } else {  // millimeters
                double millimeters = InchesToMillimeters(((double)bar) / 1000);
                return millimeters.ToString("F1");
            }
        }
        /// <summary>
        /// The input is always in feet and is shown unchanged for feet. For metres, 1000 ft becomes
        /// "304.8". No value is turned into a placeholder here.
        /// </summary>
        public static string GetElevationStr(int feet) {
            if(elevation == Unit.feet) {
                return feet.ToString();
            } else {
                return FeetToMeters(feet).ToString("F1");
            }
        }
        /// <summary>
        /// The three helpers below print a raw number unchanged unless it equals their one
        /// sentinel: 255, 32767 or -1.
        /// </summary>
        public static string _255isOut(byte value) {
            if(value == 0xff) {
                return dashStr;
            }
            return value.ToString();
        }
        public static string _32767isOut(short value) {
            if(value == 0x7fff) {
                return dashStr;
            }
            return value.ToString();
        }
        public static string MinusOneIsOut(short value) {
            if(value == -1) {
                return dashStr;
            }
            return value.ToString();
        }
        /// <summary>
        /// bar is in thousandths of an inch, and 0x7fff is the placeholder that ParseBarometer
        /// returns for "--". A value of 29921 prints "29.92" in, "1013.2" hPa or mb (29.921 ×
        /// 33.864 ≈ 1013.24) and "760.0" mm (29.921 × 25.4 ≈ 759.99).
        /// </summary>
        public static string GetBarStr(int bar) {
            if(bar == 0x7fff) {
                return dashStr;
            }
            if(barometer == Unit.inches) {
                double inches = ((double)bar) / 1000;
                return inches.ToString("F2");
            } else if(barometer == Unit.hPa) {
                double hPa = InchesToHPa(((double)bar) / 1000);
                return hPa.ToString("F1");
            } else if (barometer == Unit.mb) {
                double mb = InchesToHPa(((double)bar) / 1000);
                return mb.ToString("F1");
            } else {  // millimeters
                double millimeters = InchesToMillimeters(((double)bar) / 1000);
                return millimeters.ToString("F1");
            }
        }
        /// <summary>
        /// temp is in tenths of a °F, and both the largest and the smallest short count as
        /// placeholders. A value of 725 prints "72.5", or "22.5" in Celsius.
        /// </summary>
        public static string GetTemperatureStr(short temp) {
            if(temp == 0x7fff || temp == -32768) {
                return dashStr;
            }
            if(temperature == Unit.Fahrenheit) {
                double tempFahrenheit = ((double)temp) / 10;
                return tempFahrenheit.ToString("F1");
            } else {
                return FahrenheitToCelsius(((double)temp) / 10).ToString("F1");
            }
        }
        /// <summary>
        /// The input is whole °F and is printed with one decimal, so 72 gives "72.0", or "22.2" in
        /// Celsius.
        /// </summary>
        public static string GetWholeTempStr(short temp) {
            if(temp == 0xff) {
                return dashStr;
            }
            if(temperature == Unit.Fahrenheit) {
                return temp.ToString("F1");
            } else {
                return FahrenheitToCelsius(temp).ToString("F1");
            }
        }
        /// <summary>
        /// The stored byte is tenths of an index point, so 65 prints "6.5", and 0xff is the
        /// placeholder.
        /// </summary>
        public static string GetUVIndexStr(byte UV) {
            if(UV == 0xff) {
                return dashStr;
            }
            return ((((double)UV)) / 10).ToString("F1");
        }
        /// <summary>
        /// rain is in hundredths of an inch, and -1 is the placeholder, matching ParseRain. A value
        /// of 100 prints "1.00" in, or "25.4" mm. The field is reached as Units.rain because the
        /// parameter has the same name.
        /// </summary>
        public static string GetRainStr(short rain) {
            if(rain == -1) {
                return dashStr;
            }
            if(Units.rain == Unit.inches) {
                double inches = ((double)rain) / 100;
                return inches.ToString("F2");
            } else {
                return InchesToMillimeters(((double)rain) / 100).ToString("F1");
            }
        }
        /// <summary>
        /// Each count is one tip of the collector, and its size depends on rS: 0.01 in, 0.2 mm or
        /// 0.1 mm. For example, 50 counts on the 0.2 mm collector is 10 mm, printed "10.0" in mm or
        /// "0.39" in inches. An rS outside these three cases gives dashes.
        /// </summary>
        public static string GetRainStr(short rainClicks, RainCollectorSize rS) {
            if(rainClicks == -1) {
                return dashStr;
            }
            if(rS == RainCollectorSize.INCHES_1_100) {
                if(Units.rain == Unit.inches) {
                    double inches = ((double)rainClicks) / 100;
                    return inches.ToString("F2");
                } else {
                    return InchesToMillimeters(((double)rainClicks) / 100).ToString("F1");
                }
            } else if(rS == RainCollectorSize.MM_2) {
                if(Units.rain == Unit.inches) {
                    double mm = rainClicks * 0.2;
                    return MillimetersToInches(mm).ToString("F2");
                } else {
                    double mm = rainClicks * 0.2;
                    return mm.ToString("F1");
                }
            } else if(rS == RainCollectorSize.MM_1) {
                if(Units.rain == Unit.inches) {
                    double mm = rainClicks * 0.1;
                    return MillimetersToInches(mm).ToString("F2");
                } else {
                    return (rainClicks * 0.1).ToString("F1");
                }
            }
            return dashStr;
        }
        /// <summary>
        /// rainAmount is already a decimal number of inches, with no scaling and no placeholder
        /// check, so 0.5 prints "0.50" or "12.7".
        /// </summary>
        public static string GetRainAmountStr(double rainAmount) {
            if(Units.rain == Unit.inches) {
                return rainAmount.ToString("F2");
            } else {
                return InchesToMillimeters(rainAmount).ToString("F1");
            }
        }
        /// <summary>
        /// ET is in thousandths of an inch, so 125 prints "0.125" in or "3.175" mm. Both units keep
        /// three decimals, and no value is treated as a placeholder.
        /// </summary>
        public static string GetETStr(short ET) {
            if(Units.rain == Unit.inches) {
                double inches = ((double)ET) / 1000;
                return inches.ToString("F3");
            } else {
                return InchesToMillimeters(((double)ET) / 1000).ToString("F3");
            }
        }
        /// <summary>
        /// Returns the depth of one collector tip in inches for the size codes used by
        /// GetRainCollectorSizeStr. Code 0 gives 0.01, code 1 gives 0.2 mm ≈ 0.00787 in, code 2
        /// gives 0.1 mm ≈ 0.00394 in, and any other code gives 0.
        /// </summary>
        public static double GetDefaultRainCollectorInc(int rainSize) {
            if(rainSize == 0)
                return 0.01f;
            if (rainSize ==1) {
                return MillimetersToInches(0.2);
            }
            if(rainSize == 2)
                return MillimetersToInches(0.1);
            return 0;
        }
        /// <summary>
        /// The ET alarm byte is in hundredths of an inch, unlike GetETStr, and 0xff is the
        /// placeholder. A value of 25 prints "0.25" in or "6.4" mm.
        /// </summary>
        public static string GetEtAlarmStr(byte et) {
            if(et == 0xff) {
                return dashStr;
            }
            if(rain == Unit.inches) {
                double inches = ((double)et) / 100;
                return inches.ToString("F2");
            }
            return InchesToMillimeters(((double)et) / 100).ToString("F1");
        }
        /// <summary>
        /// Scales a count linearly from 0 to 4095 onto 0 to 3.0, so 2048 prints "1.500".
        /// CalculateRaw uses the same scaling.
        /// </summary>
        public static string GetVoltageStr(short volCount) {
            if(volCount == 0x7fff || volCount == -1) {
                return dashStr;
            }
            return (((((double)volCount) / 4095)) * 3.0).ToString("F3");
        }
        /// <summary>
        /// Same as GetVoltageStr but with a divisor of 512, so 300 prints "1.758" (300 / 512 × 3).
        /// </summary>
        public static string GetConsoleBatteryVoltageStr(short volCount) {
            if(volCount == 0x7fff || volCount == -1) {
                return dashStr;
            }
            return (((((double)volCount) / 512)) * 3.0).ToString("F3");
        }
        /// <summary>
        /// CalculateRaw calls this only to detect the -1 and 0x7fff sentinels by comparing the
        /// result with dashStr.
        /// </summary>
        public static string GetVoltageCountsStr(short volCount) {
            if(volCount == 0x7fff || volCount == -1) {
                return dashStr;
            }
            return volCount.ToString();
        }
        /// <summary>
        /// Zero prints "OK" followed by the hex value. Otherwise bits 0, 1 and 7 add "R", "L" and
        /// "B". For example, 0x83 gives "R/L/B (0x83)" and 0x01 gives "R (0x01)". A status with
        /// none of those bits, such as 0x04, leaves only " (0x04)" with its leading space.
        /// </summary>
        public static string GetTXStatusStr(byte txStatus) {
            string status = string.Empty;
            string valueStr = string.Format(" (0x{0:X2})", txStatus);
            if(txStatus == 0) {
                status = "OK" + valueStr;
            } else {
                if((txStatus & 0x01) == 1) {
                    status += "R/";
                }
                if(((txStatus >> 1) & 0x01) == 1) {
                    status += "L/";
                }
                if(((txStatus >> 7) & 0x01) == 1) {
                    status += "B";
                }
                // The slash is added after R and L but not after B, so this trim removes the
                // trailing slash when B is not set.
                status = status.TrimEnd('/');
                status += valueStr;
            }
            return status;
        }

        /* returns a rounded value of tempCelsius to the nearest tenth of a degree */
        public static double RoundTemp(double x) {
            if (x < 0d)
                return x - 0.05;

            return x + 0.05;
        }
        /* returns a rounded value */
        public static int RoundDouble(double x) {
            // Rounds half away from zero by adding or subtracting 0.5 and letting the int cast
            // truncate toward zero. So 2.5 gives 3, 2.4 gives 2 and -2.5 gives -3. The parsers
            // below use this to turn converted values into whole raw counts.
            if (x < 0d)
                return (int)(x - 0.5);

            return (int)(x + 0.5);
        }
        /* returns a rounded value */
        public static int RoundDouble1Decimal(double x) {
            if (x < 0d)
                return (int)(x - 0.5);

            return (int)(x + 0.5);
        }

        public static byte ParseAlarmTemp(string valueStr, int offset) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0xff;
            }
            double temp;
            double tempLowF = 0 - offset;
            double tempHighF = 254 - offset;
            if(temperature == Unit.Fahrenheit) {
                temp = Convert.ToDouble(valueStr);
                if(temp < tempLowF || temp > tempHighF) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min: {1}°F Max: {2}°F", valueStr, tempLowF, tempHighF));
                }
            } else {
                // For Celsius input, the check is made after converting to °F, and the error
                // message converts both bounds back to °C.
                temp = Units.CelsiusToFahrenheit(Convert.ToDouble(valueStr));
                if(temp < tempLowF || temp > tempHighF) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min: {1:F1}°C Max: {2:F1}°C", valueStr, FahrenheitToCelsius(tempLowF), FahrenheitToCelsius(tempHighF)));
                }
            }
            return (byte)(RoundDouble(temp) + offset);
        }
        /// <summary>
        /// Every unit is converted to whole mph before it is checked against the byte limit of 254,
        /// since 255 is the sentinel. For example, "10" m/s gives 22.37 mph and is stored as 22,
        /// and "100" kph gives 62.15 mph and is stored as 62. Only the upper bound is tested here.
        /// </summary>
        public static byte ParseWindSpeed(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0xff;
            }
            double speed;
            int speedint;
            if(windSpeed == Unit.mph) {
                speed = Convert.ToDouble(valueStr);
                speedint = RoundDouble(speed);
                if(speedint > 254) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Max: 254 mph", valueStr));
                }
            } else if(windSpeed == Unit.mps) {
                speed = MpsToMph(Convert.ToDouble(valueStr));
                speedint = RoundDouble(speed);
                if(speedint > 254) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Max: {1:F1} m/s", valueStr, MphToMps(254)));
                }
            } else if(windSpeed == Unit.kph) {
                speed = KMToMiles(Convert.ToDouble(valueStr));
                speedint = RoundDouble(speed);
                if(speedint > 254) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Max: {1:F1} m/s", valueStr, MilesToKM(254)));
                }
            } else {
                speed = KnotsToMph(Convert.ToDouble(valueStr));
                speedint = RoundDouble(speed);
                if(speedint > 254) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Max: {1:F1} m/s", valueStr, MphToKnots(254)));
                }
            }
            return (byte)speedint;
        }
        /// <summary>
        /// Returns thousandths of an inch, accepted from 10000 to 32500, the same scale that
        /// GetBarStr reads. hPa and mb are converted with the same factor, so "1013.2" gives
        /// 29.9197 in and is stored as 29919, because the int cast truncates.
        /// </summary>
        public static int ParseBarometer(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0x7fff;
            }
            int bar;
            if(barometer == Unit.inches) {
                bar = (int)(Convert.ToDouble(valueStr) * 1000 + (0.5/1000));
                if(bar < 10000 || bar > 32500) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 10.00 in Max: 32.5 in", valueStr));
                }
            } else if(barometer == Unit.hPa) {
                bar = (int)(HPaToInches(Convert.ToDouble(valueStr)) * 1000 + (0.5/1000));
                if(bar < 10000 || bar > 32500) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min {1:F1} hPa Max: {2:F1} hPa", valueStr, InchesToHPa(10), InchesToHPa(32.5)));
                }
            } else if (barometer == Unit.mb) {
                bar = (int)(HPaToInches(Convert.ToDouble(valueStr)) * 1000 + (0.5/1000));
                if(bar < 10000 || bar > 32500) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min {1:F1} mb Max: {2:F1} mb", valueStr, InchesToHPa(10), InchesToHPa(32.5)));
                }
            } else {  // millimeters
                bar = (int)(MillimetersToInches(Convert.ToDouble(valueStr)) * 1000 + (0.5/1000));
                if(bar < 10000 || bar > 32500) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min {1:F1} mm Max: {2:F1} mm", valueStr, InchesToMillimeters(10), InchesToMillimeters(32.5)));
                }
            }
            return bar;
        }
        /// <summary>
        /// Returns the trend as a byte of thousandths of an inch from 0 to 255. "--" becomes 0,
        /// which GetBarTrendStr shows as dashes. For example, "2.0" hPa gives 0.0591 in and is
        /// stored as 59.
        /// </summary>
        public static byte ParseBarometerTrend(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0;
            }
            int bar;
            if(barometer == Unit.inches) {
                bar = (int)(Convert.ToDouble(valueStr) * 1000 + (0.5/1000));
                if(bar < 0 || bar > 255) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0 in Max: .255 in", valueStr));
                }
            } else if(barometer == Unit.hPa) {
                bar = (int)(HPaToInches(Convert.ToDouble(valueStr)) * 1000 + (0.5/1000));
                if(bar < 0 || bar > 255) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0 hPa Max: {1:F1} hPa", valueStr, InchesToHPa(.255)));
                }
            } else if (barometer == Unit.mb) {
                bar = (int)(HPaToInches(Convert.ToDouble(valueStr)) * 1000 + (0.5/1000));
                if(bar < 0 || bar > 255) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0 mb Max: {1:F1} mb", valueStr, InchesToHPa(.255)));
                }
            } else {  // millimeters
                bar = (int)(MillimetersToInches(Convert.ToDouble(valueStr)) * 1000 + (0.5/1000));
                if(bar < 0 || bar > 255) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0 mb Max: {1:F1} mm", valueStr, InchesToMillimeters(.255)));
                }
            }
            return (byte)bar;
        }
        /// <summary>
        /// Rounds to a whole percentage by adding 0.5 before truncating, so "45.5" gives 46. Only 0
        /// to 100 is accepted, and "--" gives 0xff.
        /// </summary>
        public static byte ParseHum(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0xff;
            }
            int hum = (int)(Convert.ToDouble(valueStr) + 0.5);
            if(hum < 0 || hum > 100) {
                throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0% Max: 100%", valueStr));
            }
            return (byte)hum;
        }
        /// <summary>
        /// The text must be a whole number that fits a short, or Convert.ToInt16 throws. The result
        /// is always in feet: "100" metres becomes 328.08 ft and is stored as 328. "--" gives 0.
        /// </summary>
        public static short ParseElevation(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0;
            }
            short elev = Convert.ToInt16(valueStr);
            if(elevation == Unit.feet) {
                return elev;
            } else {
                return (short)MetersToFeet(elev);
            }
        }
        /// <summary>
        /// Soil moisture is rounded to a whole number and limited to 0 to 254, with 255 kept for
        /// "--". Leaf wetness below is limited to 0 to 15, and UV to 0 to 16.
        /// </summary>
        public static byte ParseSoilMoist(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0xff;
            }
            int sm = (int)(Convert.ToDouble(valueStr) + 0.5);
            if(sm < 0 || sm > 254) {
                throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0  Max: 254", valueStr));
            }
            return (byte)sm;
        }
        public static byte ParseLeaf(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0xff;
            }
            int lw = (int)(Convert.ToDouble(valueStr) + 0.5);
            if(lw < 0 || lw > 15) {
                throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0  Max: 15", valueStr));
            }
            return (byte)lw;
        }
        public static byte ParseUV(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0xff;
            }
            int uv = (int)(Convert.ToDouble(valueStr) + 0.5);
            if(uv < 0 || uv > 16) {
                throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0 mb Max: 16", valueStr));
            }
            return (byte)uv;
        }
        /// <summary>
        /// Solar radiation is rounded to a whole number from 0 to 1800. "--" gives 0x7fff.
        /// </summary>
        public static short ParseSolarRad(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0x7fff;
            }
            // The range is checked before the cast to short, so a value beyond a short is refused.
            int sr = (int)(Convert.ToDouble(valueStr) + 0.5);
            if(sr < 0 || sr > 1800) {
                throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0 mb Max: 1800", valueStr));
            }
            return (short)sr;
        }
        /// <summary>
        /// Returns hundredths of an inch from 0 to 254, the same scale that GetEtAlarmStr reads. In
        /// inches, adding 0.005 before scaling and truncating rounds to the nearest hundredth, so
        /// "1.255" gives 126 and "1.254" gives 125.
        /// </summary>
        public static byte ParseEt(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return 0xff;
            }
            int et;
            if(rain == Unit.inches) {
                et = (int)((Convert.ToDouble(valueStr) + .005) * 100);
                if(et < 0 || et > 254) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0 in Max: 2.54 in", valueStr));
                }
            } else {
                // The reading is converted to inches before the rounding term is added.
                et = (int) ((MillimetersToInches(Convert.ToDouble(valueStr)) + .005) * 100);
                if(et < 0 || et > 254) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0 mb Max: {1:F1} mm", valueStr, InchesToMillimeters(2.54)));
                }
            }
            return (byte)et;
        }
        /// <summary>
        /// Converts an accumulation, in the current rain unit, into collector tips of size rS, the
        /// count that GetRainStr(short, RainCollectorSize) reads back. For example, 1.00 in on the
        /// 0.2 mm collector is 25.4 / 0.2 = 127 tips, and 10 mm on the 0.01 in collector is 39.37,
        /// which rounds to 39. An rS outside the three cases leaves 0.
        /// </summary>
        public static short GetRainClicks(string valueStr, RainCollectorSize rS) {
            if(valueStr.IndexOf("--") >= 0) {
                return -1;
            }
            double rain_accum = Convert.ToDouble(valueStr);
            int rainClicks = 0;
            if(rain == Unit.inches) {
                if(rS == RainCollectorSize.INCHES_1_100) {
                    rainClicks = (int)(rain_accum / .01 + 0.5);
                } else if(rS == RainCollectorSize.MM_2) {
                    rainClicks = (int)(rain_accum * 25.4 / .2 + 0.5);
                } else if(rS == RainCollectorSize.MM_1) {
                    rainClicks = (int)(rain_accum * 25.4 / .1 + 0.5);
                }
            } else {  // millimeters
                if(rS == RainCollectorSize.INCHES_1_100) {
                    rainClicks = (int)(rain_accum / 25.4 / .01 + 0.5);
                } else if(rS == RainCollectorSize.MM_2) {
                    rainClicks = (int)(rain_accum / .2 + 0.5);
                } else if(rS == RainCollectorSize.MM_1) {
                    rainClicks = (int)(rain_accum / .1 + 0.5);
                }
            }
            // The limits are tested only after the division, so a negative accumulation is caught
            // by its own test on rain_accum and not through the count. The upper limit keeps the
            // count within a short.
            if(rainClicks > 32767 || rain_accum < 0) {
                throw new System.IO.IOException(string.Format("Text input {0} out of range.", valueStr));
            }
            return (short)rainClicks;
        }
        /// <summary>
        /// Returns hundredths of an inch, from 0 to 32767 so that it fits a short. "--" gives -1,
        /// which GetRainStr(short) shows as dashes. In millimetres, "25.4" converts to 1.00 in and
        /// is stored as 100.
        /// </summary>
        public static short ParseRain(string valueStr) {
            if(valueStr.IndexOf("--") >= 0) {
                return -1;
            }
            int r;
            if(rain == Unit.inches) {
                r = (int)(Convert.ToDouble(valueStr) * 100 + (0.5/100));
                if(r > 32767 || r < 0) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0.00 in Max: 327.67 in", valueStr));
                }
            } else {
                r = (int)(MillimetersToInches(Convert.ToDouble(valueStr)) * 100 + (0.5/100));
                if(r > 32767 || r < 0) {
                    throw new System.IO.IOException(string.Format("Text input {0} out of range.  Min 0 mm Max: {1:F1} mm", valueStr, InchesToMillimeters(327.67)));
                }
            }
            return (short)r;
        }
        /// <summary>
        /// Maps the count to volts with the same 4095 and 3.0 scaling as GetVoltageStr, then
        /// applies the slope (rangeMax − rangeMin) / volRangeMax and adds rangeMin. For example,
        /// with a range of 0 to 100, volRangeMax 3.0 and 2048 counts, the result is 1.50037 × 33.33
        /// ≈ "50.012".
        /// </summary>
        public static string CalculateRaw(short volCount, double rangeMin, double rangeMax, double volRangeMin, double volRangeMax) {
            if(GetVoltageCountsStr(volCount) == dashStr) {
                return dashStr;
            }
            double volRange = rangeMax - rangeMin;
            double milliVoltsMax = volRangeMax;
            double volOffset = rangeMin;
            double volts = (((double)volCount) / 4095) * 3.0;
            double value = ((volRange / milliVoltsMax) * volts) + volOffset;
            return value.ToString("F3");
        }
        /// <summary>
        /// Looks up the zone label by its index in this table. A negative code or a code past the
        /// end gives dashes.
        /// </summary>
        public static string GetTimeZoneStr(int timeZoneCode) {
            string[] TIME_ZONE = {"(GMT-12.00) ENIWETOK", "(GMT-11.00) MIDWAY ISLAND", "(GMT-10.00) HAWAII",
                                  "(GMT-09.00) ALASKA", "(GMT-08.00) PACIFIC TIME", "(GMT-07.00) MOUNTAIN TIME",
                                  "(GMT-06.00) CENTRAL TIME", "(GMT-06.00) MEXICO CITY", "(GMT-06.00) CENTRAL AMERICA",
                                  "(GMT-05.00) BOGOTA, LIMA", "(GMT-05.00) EASTERN TIME", "(GMT-04.00) ATLANTIC TIME",
                                  "(GMT-04.00) CARACAS, LA PAZ", "(GMT-03.30) NEWFOUNDLAND", "(GMT-03.00) BRASILIA",
                                  "(GMT-03.00) BUENOS AIRES", "(GMT-02.00) MID-ATLANTIC", "(GMT-01.00) AZORES", 
                                  "(GMT) GREENWICH MEAN TIME", "(GMT) MONROVIA, CASABLANCA", "(GMT+01.00) BERLIN, ROME", 
                                  "(GMT+01.00) PARIS, MADRID", "(GMT+01.00) PRAGUE", "(GMT+02.00) ATHENS, HELSINKI",
                                  "(GMT+02.00) CAIRO", "(GMT+02.00) EASTERN EUROPE", "(GMT+02.00) HARARE, PRETORIA", 
                                  "(GMT+02.00) ISRAEL", "(GMT+03.00) BAGHDAD, KUWAIT", "(GMT+03.00) MOSCOW", 
                                  "(GMT+03.30) TEHRAN", "(GMT+04.00) ABU DHABI, MUSCAT", "(GMT+04.30) KABUL", 
                                  "(GMT+05.00) ISLAMABAD", "(GMT+05.30) BOMBAY, CALCUTTA", "(GMT+06.00) ALMATY, DHAKA", 
                                  "(GMT+07.00) BANGKOK, HANOI", "(GMT+08.00) BEIJING, URUMQI", "(GMT+08.00) HONG KONG, PERTH", 
                                  "(GMT+09.00) TOKYO, OSAKA", "(GMT+09.30) ADELAIDE", "(GMT+09.30) DARWIN", "(GMT+10.00) MELBOURNE, SYDNEY",
                                  "(GMT+10.00) HOBART", "(GMT+11.00) MAGADAN", "(GMT+12.00) FIJI, KAMCHATKA", "(GMT+12.00) WELLINGTON"
            };
            if(timeZoneCode >= 0 && timeZoneCode < TIME_ZONE.Length) {
                return TIME_ZONE[timeZoneCode];
            }
            return dashStr;
        }
        /// <summary>
        /// Code 0 is auto detect, 1 is on and 2 is off. Any other code gives dashes.
        /// </summary>
        public static string GetDaylightSavingStr(int dsNow) {
            string[] DAYLIGHT_SAVING_TIME = {"Auto Detect", "On", "Off"};
            if(dsNow >= 0 && dsNow < DAYLIGHT_SAVING_TIME.Length) {
                return DAYLIGHT_SAVING_TIME[dsNow];
            }
            return dashStr;
        }
        /// <summary>
        /// Builds a custom .NET date format pattern. A dateFormat outside the three handled members
        /// gives an empty pattern, or just "ddd, " when the day of the week is requested.
        /// </summary>
        public static string GetDateFormatStr(DateFormat dateFormat, bool dayOfWeek) {
            string format = string.Empty;
            string dayOfWeekStr = string.Empty;
            if(dayOfWeek) {
                dayOfWeekStr = "ddd, ";
            }
            if(dateFormat == DateFormat.YMD) {
                format = dayOfWeekStr + "yyyy-MM-dd";
            } else if(dateFormat == DateFormat.MDY) {
                format = dayOfWeekStr + "MM-dd-yyyy";
            } else if(dateFormat == DateFormat.DMY) {
                format = dayOfWeekStr + "dd-MM-yyyy";
            }
            return format;
        }
        /// <summary>
        /// The 12-hour patterns end with the AM/PM designator "tt", which ConvertStringToDateTime
        /// relies on. An unhandled timeFormat gives an empty pattern.
        /// </summary>
        public static string GetTimeFormatStr(TimeFormat timeFormat, bool withSec) {
            string format = string.Empty;
            if(timeFormat == TimeFormat.MODE24) {
                if(withSec) {
                    format = "HH:mm:ss";
                } else {
                    format = "HH:mm";
                }
            } else if(timeFormat == TimeFormat.MODE12) {
                if(withSec) {
                    format = "hh:mm:ss tt";
                } else {
                    format = "hh:mm tt";
                }

            }
            return format;
        }
        /// <summary>
        /// ConvertStringToDateTime can read back a string made with this pattern, using the current
        /// dateFormat and timeFormat fields and withSec set to true. It needs the seconds.
        /// </summary>
        public static string GetDateTimeFormatStr(DateFormat dateFormat, bool dayOfWeek, TimeFormat timeFormat, bool withSec) {
            return GetDateFormatStr(dateFormat, dayOfWeek) + " " + GetTimeFormatStr(timeFormat, withSec);
        }
        public static string GetDateStr(DateTime dt, DateFormat dateFormat, bool dayOfWeek) {
            return dt.ToString(GetDateFormatStr(dateFormat, dayOfWeek));
        }
        public static string GetTimeStr(DateTime dt, TimeFormat timeFormat, bool withSec) {
            return dt.ToString(GetTimeFormatStr(timeFormat, withSec));
        }
        /// <summary>
        /// The MSAccess case wraps the text in '#'. Every other database type gets single quotes.
        /// </summary>
        public static string GetDBDateTimeStr(DateTime dt, DBTypes dbType) {
            string dtStr = GetDBDateTimeStr(dt);
            if(dbType == DBTypes.MSAccess) {
                dtStr = "#" + dtStr + "#";
            } else {
                dtStr = "'" + dtStr + "'";
            }
            return dtStr;
        }
        /// <summary>
        /// Always gives year-month-day and 24-hour time padded to two digits, whatever the user
        /// chose. For example, 9:05:03 PM becomes "21:05:03" after the date.
        /// </summary>
        public static string GetDBDateTimeStr(DateTime dt) {
            string dateStr;
            string timeStr;
            dateStr = GetDateStr(dt, DateFormat.YMD, false);
            // The time is built from numbers, not from a format pattern, so the current culture's
            // time separator and AM/PM designators never change it.
            timeStr = string.Format("{0:00}:{1:00}:{2:00}", dt.Hour, dt.Minute, dt.Second);
            return dateStr + " " + timeStr;
        }
        /// <summary>
        /// Reverses GetDateTimeFormatStr, using the static dateFormat and timeFormat fields. The
        /// string must therefore use the current choices and must include seconds.
        /// </summary>
        public static DateTime ConvertStringToDateTime(string dtStr) {
            int YY = 0, MM = 0, DD = 0, hh = 0, mm = 0, ss = 0;
            string str = dtStr.Trim();
            // Removes an optional day-of-week prefix: everything up to the comma and the one space
            // after it, so "Wed, " is dropped.
            int pos = str.IndexOf(',');
            if(pos >= 0) {
                str = str.Remove(0, pos + 2);
            }
            pos = str.IndexOf(' ');
            string dateStr = str.Substring(0, pos);
            // The time is taken as exactly eight characters after the first space, in hh:mm:ss
            // form. If the text has no space, IndexOf returns -1 and Substring throws an
            // ArgumentOutOfRangeException.
            string timeStr = str.Substring(pos + 1, 8);
            string[] d = dateStr.Split('-');
            string[] t = timeStr.Split(':');
            // The order of the date parts follows the current dateFormat setting, not the text. So
            // a string written under another setting reads its fields in the wrong order, or fails
            // in the DateTime constructor.
            if(dateFormat == DateFormat.YMD) {
                YY = Convert.ToInt32(d[0]);
                MM = Convert.ToInt32(d[1]);
                DD = Convert.ToInt32(d[2]);
            } else if(dateFormat == DateFormat.MDY) {
                MM = Convert.ToInt32(d[0]);
                DD = Convert.ToInt32(d[1]);
                YY = Convert.ToInt32(d[2]);
            } else if(dateFormat == DateFormat.DMY) {
                DD = Convert.ToInt32(d[0]);
                MM = Convert.ToInt32(d[1]);
                YY = Convert.ToInt32(d[2]);
            }
            hh = Convert.ToInt32(t[0]);
            // Changes 12-hour time to 24-hour time. Both checks look for the literal text "PM" or
            // "AM", so 12 PM stays 12, 1 PM becomes 13 and 12 AM becomes 0. Designators written in
            // another language are not matched.
            if(timeFormat == TimeFormat.MODE12 && str.Contains("PM") && hh < 12) {
                hh += 12;
            } else if(timeFormat == TimeFormat.MODE12 && str.Contains("AM") && hh == 12) {
                hh = 0;
            }
            mm = Convert.ToInt32(t[1]);
            ss = Convert.ToInt32(t[2]);
            DateTime dateTime = new DateTime(YY, MM, DD, hh, mm, ss);
            return dateTime;
        }
    }
}
