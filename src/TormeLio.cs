/*
 * Prepares and starts the application: fills two lookup tables in AppGlobals, one from channel
 * type to display name and one from channel type to database table, then picks a database path
 * from the stored database type. If no type is stored, the user is offered express or custom
 * setup; otherwise the saved connection string is loaded and passed to DBConnForm. All of this
 * runs before the main browsing form starts, and every path, including a cancelled setup, ends by
 * running that form.
 */
using System;
using System.Windows.Forms;
using TormeLio.Utilities;
using System.IO;
using System.Data.Common;

namespace TormeLio
{
    static class TormeLio
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // WinForms requires both calls before any window is created, and
            // SetCompatibleTextRenderingDefault throws once one exists, so they must stay ahead of
            // the message boxes and forms below.
            Application.SetCompatibleTextRenderingDefault(false);

            // Handles the dictionaries used in TormeLio.AppGlobals
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_OFF, "Off");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_VP2ISS, "Vantage Pro2 ISS");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS, "Vantage Pro2 Plus ISS");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_VUEISS, "Vantage Vue ISS");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_LEAFSOIL, "Leaf/Soil Moisture");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_TEMPHUM, "Temperature/Humidity");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_TEMP, "Temperature");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_WIND, "Wind");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_RAIN, "Rain");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_LEAFSOILRAW, "Leaf/Soil Raw Signals");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW, "Vantage Pro2 ISS Raw Signals");
            AppGlobals.ChnTypesDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_INSIDE, "Inside (Receiver) Data");

            // Several channel types share one table: the three ISS kinds map to TBL_ISSDATA, Temp
            // and TempHum to TBL_TEMPHUMDATA, and both raw kinds to TBL_RAWDATA. CHTYPE_OFF has a
            // display name but no entry here, so a table lookup for it finds nothing.
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_VP2ISS, DBTable.TBL_ISSDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_VP2ISSPLUS, DBTable.TBL_ISSDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_VUEISS, DBTable.TBL_ISSDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_LEAFSOIL, DBTable.TBL_LEAFSOILDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_TEMPHUM, DBTable.TBL_TEMPHUMDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_TEMP, DBTable.TBL_TEMPHUMDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_WIND, DBTable.TBL_WINDDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_RAIN, DBTable.TBL_RAINDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_LEAFSOILRAW, DBTable.TBL_RAWDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW, DBTable.TBL_RAWDATA);
            AppGlobals.ChnTypesToDBTableDictionary.Add(AppGlobals.ChannelTypes.CHTYPE_INSIDE, DBTable.TBL_INSIDEDATA);

            // application settings
            AppConfig appConfig = new AppConfig();
            appConfig.ToggleConnStrProtection(true);

            // Both setup branches share this builder: express setup fills it key by key, while a
            // stored setup replaces its whole ConnectionString.
            DbConnectionStringBuilder connStrBuilder = new DbConnectionStringBuilder();
            // A missing or empty setting is taken as 0, which means DBTypes.NotSet and starts
            // first-time setup.
            DBTypes dbType = new DBComms().GetDatabaseType();

            // Set up database
            DBConnForm dbConnForm = new DBConnForm();
            if (dbType == DBTypes.NotSet)
            {
                MessageBox.Show("Welcome to " + AboutIEForm.AssemblyTitle + ". \n\nPlease set up the database.",
                    "Database Setup", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DBSetupForm dbSetupForm = new DBSetupForm();
                if (dbSetupForm.ShowDialog() == DialogResult.OK)
                {
                    if (dbSetupForm.IsExpressSetup())
                    {
                        // Express setup points at a Jet OLE DB (Access) file named WeatherDB.mdb
                        // in the executable's own folder.
                        connStrBuilder["Data Source"] = Path.GetDirectoryName(Application.ExecutablePath) + "\\WeatherDB.mdb";
                        connStrBuilder["User ID"] = "admin";
                        connStrBuilder["Password"] = "";
                        connStrBuilder["Provider"] = "Microsoft.Jet.OLEDB.4.0";

                        // The only difference from the stored-settings call below is the fourth
                        // argument, false here and true there.
                        dbConnForm.SetupDatabase(DBTypes.MSAccess, connStrBuilder, true, false);
                    }
                    else
                    {
                        // The dialog's result is not checked, so startup goes on to the main form
                        // whether or not this dialog sets up a database.
                        dbConnForm.ShowDialog();
                    }
                }
                else
                {
                    // Cancelling setup leaves the database type unset, so the next start begins
                    // first-time setup again.
                    MessageBox.Show("Database is not set up. You may set up database through Database menu later.",
                        "Set up Database", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // The saved connection string is looked up by the enum's integer value, for
                // example MSAccess's number rather than its name.
                connStrBuilder.ConnectionString = appConfig.GetUserConnStr((int)dbType);
                dbConnForm.SetupDatabase(dbType, connStrBuilder, true, true);
            }

            // Run blocks until the main form closes, which ends the process.
            Application.Run(new BrowseChannelDataForm());
        }
    }
}
