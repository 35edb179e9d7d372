/*
 * Holds shared constants, lookup tables and small helpers: report-interval labels with their
 * second counts, channel type codes, a registry check for Excel and a help-file launcher. The two
 * channel-type dictionaries start empty here. ExportProgressForm reads ChnTypesToDBTableDictionary
 * to decide which data tables a receiver's channels need, so a type missing from it exports no
 * data table.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;

using Microsoft.Win32;

namespace TormeLio
{
    // items in this class can be referenced in all namespaces

    public static class AppGlobals
    {
        public const TORMELIO_VERSION CURRENT_TORMELIO_VERSION = TORMELIO_VERSION.TORMELIO_VERSION_1_0;
        /// <summary>
        /// The TORMELIO_VERSION values 0 and 1 line up with the positions of "1.0" and "2.0" in
        /// this array.
        /// </summary>
        public static string[] TormeLioVersionStrings = new string[] { "1.0","2.0"};

        public const string CHM_HELP_FILE_NAME = "\\WDTU Help.chm";

        public const string CONFIG_KEY_DB_VERSION = "DB_VERSION";       
        public static bool DBSetupOK = true;        
        public static bool AutoDLInProgress = false;
        public static bool ManualDLInProgress = false;
        public static bool DBImportInProgress = false;
        public static bool DeleteReceiverInProgress = false;
        
        public const int MAX_CHANNELS = 8;

        public const string DEFAULT_INTERVAL_STR = "30 min";
        public const short DEFAULT_INTERVAL_SEC = 1800;
        /// <summary>
        /// Parallel to IntervalInSeconds: position i in both arrays names the same interval, so "30
        /// min" at position 10 pairs with "1800", matching DEFAULT_INTERVAL_STR and
        /// DEFAULT_INTERVAL_SEC.
        /// </summary>
        public static string[] IntervalStrings = 
            new string[] {"1 sec", "5 sec", "10 sec", "15 sec", "20 sec", 
				"30 sec", "1 min", "5 min", "10 min", "15 min", "30 min", 
				"1 hr", "2 hr"};
        public static string[] IntervalInSeconds = 
            new string[] {"1", "5", "10", "15", "20", 
				"30", "60", "300", "600", "900", "1800",
                "3600", "7200"};
        public static Dictionary<ChannelTypes, string> ChnTypesDictionary = new Dictionary<ChannelTypes, string>();
        public static Dictionary<ChannelTypes, DBTable> ChnTypesToDBTableDictionary = new Dictionary<ChannelTypes,DBTable>();
        /// <summary>
        /// These are numeric type codes, not a sequence; callers compare them with raw integers, as
        /// IsRainChannel does and as the export does after converting a ChannelType column.
        /// </summary>
        public enum ChannelTypes
        {
            // hardware off is type 10
            CHTYPE_OFF = 10,
            // Pro2 external ISS is type 5
            CHTYPE_VP2ISS = 5,
            // Pro2 external ISS Plus is type 6
            CHTYPE_VP2ISSPLUS = 6,
            // wireless vue instrument is an external station 
            CHTYPE_VUEISS = 0,
            CHTYPE_LEAFSOIL = 8,
            CHTYPE_TEMPHUM = 3,
            CHTYPE_TEMP = 1,
            CHTYPE_WIND = 4,
            CHTYPE_RAIN = 9,
            CHTYPE_LEAFSOILRAW = 11,
            CHTYPE_VP2ISSRAW = 12,
            CHTYPE_INSIDE = 16
        };

        /// <summary>
        /// Returns the position of intervalText in IntervalStrings, so "5 min" gives 7. Unknown or
        /// null text falls back to 10, the position of the "30 min" default.
        /// </summary>
        public static byte GetIntervalIndex(string intervalText)
        {
            byte index = 10;

            for (int i = 0; i < AppGlobals.IntervalStrings.Length; i++)
                if (AppGlobals.IntervalStrings.GetValue(i).ToString() == intervalText)
                {
                    index = (byte)i;
                    break;
                }
            return index;
        }

        /// <summary>
        /// Clears p, then splits s into it. With a space separator, runs of spaces are skipped, so
        /// "a  b" gives a, b. With any other separator, empty fields are kept, so "a,,b" gives a,
        /// "", b. A trailing empty field is kept only for tab: "a\t" gives a and "", while "a,"
        /// gives only a.
        /// </summary>
        public static void GetTokens(StringCollection p, String s, char separator)
        {
            String word="";

            p.Clear();

            for(int j=0; j<s.Length;j++)
                if(s[j]==separator){
                    // emulate strtok -- ignore consecutive separators    
                    if(word.Length!=0 || separator != ' '){
                        p.Add(word);
                        word="";
                    }//if
                }
                else
                    word+= s[j];
                        
            if(word.Length>0 || separator=='\t'){
                p.Add(word);
            }
        }

        /// <summary>
        /// True for codes 9, 0, 5 and 6 (rain, Vue ISS, Pro2 ISS, Pro2 ISS Plus). The argument is a
        /// raw integer, so stored type values can be passed without casting.
        /// </summary>
        public static bool IsRainChannel(Int32 chnType)
        {
            bool result = false;

            if ((chnType == (Int32)ChannelTypes.CHTYPE_RAIN) || 
                (chnType == (Int32)ChannelTypes.CHTYPE_VUEISS) ||
                (chnType == (Int32)ChannelTypes.CHTYPE_VP2ISS) || 
                (chnType == (Int32)ChannelTypes.CHTYPE_VP2ISSPLUS))
                result = true;

            return result;
        }

        /// <summary>
        /// Treats Excel as installed when HKEY_CLASSES_ROOT has an Excel.Application subkey; the
        /// opened subkey is closed before returning.
        /// </summary>
        public static bool IsExcelInstalled()
        {            
            bool bResult;            
            RegistryKey hClass = Registry.ClassesRoot; 
            RegistryKey hKey = hClass.OpenSubKey( "Excel.Application" );

            if (hKey == null)
            {
                bResult = false;
            }
            else
            {
                hKey.Close();
                bResult = true;
            }

            hClass.Close();

            return bResult;
        }

        public static void ShowHelpTopic(Control control, string topicID)
        {
            // CHM_HELP_FILE_NAME starts with a backslash, so appending it to the startup folder
            // yields the full help file path.
            Help.ShowHelp(control, System.Windows.Forms.Application.StartupPath + CHM_HELP_FILE_NAME, HelpNavigator.TopicId, topicID);            
        }

        public enum TORMELIO_VERSION { TORMELIO_VERSION_1_0 = 0, TORMELIO_VERSION_2_0 };
    }
}
