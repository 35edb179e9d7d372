/*
 * A dialog lets the user choose MS Access, MS SQL Server or MySQL, enter connection details, test
 * them and save them to the app config. On load it reads the stored database type and fills the
 * fields from that type's stored connection string. Changing the type in the combo reloads the
 * fields from config. Connect checks the required fields, rebuilds the shared builder and passes
 * it to SetupDatabase. SetupDatabase test-opens the database, saves the type and connection
 * string, runs DBComms.ConfigureDB and sets AppGlobals.DBSetupOK. The form closes only when that
 * flag ends up true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ADOX;
using MySql.Data;
using MySql.Data.MySqlClient;

using TormeLio.Utilities;


namespace TormeLio
{
    public class DBConnForm : Form
    {
        /// <summary>
        /// Holds the type read at load, then is overwritten from the combo index each time Connect
        /// is pressed.
        /// </summary>
        DBTypes dbType;
        /// <summary>
        /// Captured in DBConnForm_Load together with oriDBName, after the fields are filled, so
        /// SetupDatabase can tell whether the saved settings differ from what the dialog opened
        /// with.
        /// </summary>
        DBTypes oriDBType;
        /// <summary>
        /// Shared by UpdateConnInfo and DBConnBtn_Click, which each clear it before refilling it.
        /// The SetupDatabase parameter of the same name hides this field inside that method.
        /// </summary>
        DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
        string oriDBName = string.Empty;

        /// <summary>
        /// Only ever set to true, in SetupDatabase, so once a changed type or name has been saved
        /// it stays true for this form instance.
        /// </summary>
        private bool dbChanged;
        private EventLogger eventLogger = new EventLogger();

        private IContainer components = null;
        private ComboBox DBTypeComboBox;
        private RadioButton WinAuthenRadioBtn;
        private RadioButton SQLAuthenRadioBtn;
        private TextBox ServerName;
        private TextBox DBName;
        private TextBox Password;
        private TextBox UserName;
        private TextBox Port;
        private Label label1;
        private Label ServerNameLabel;
        private Label DBNameLabel;
        private Label UserNameLabel;
        private Label PasswordLabel;
        private Label PortLabel;
        private Button DBConnBtn;
        private Button CancelBtn;
        private Button BrowseBtn;
        private Button HelpBtn;

        /// <summary>
        /// Lets the caller learn, after the dialog closes, whether a saved setup changed the
        /// database type or name from the values loaded at open.
        /// </summary>
        public bool IsDBChanged()
        {
            return dbChanged;
        }

        public DBConnForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ADOX Catalog.Create builds a new database file from the connection string's Data Source
        /// and Provider. Errors are shown and logged but not rethrown, so SetupDatabase goes on to
        /// its test open either way.
        /// </summary>
        public void CreateAccessDB(string connStr)
        {            
            // Create a new Catalog instance
            ADOX.Catalog catalog = new ADOX.Catalog();
            try
            {
                catalog.Create(connStr);

                eventLogger.LogEvent("New Access database created. " + connStr);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                eventLogger.LogEvent(ex.Message);
            }            
            // Releases the COM catalog on both the success and the handled-failure path; without
            // it, release waits for garbage collection.
            Marshal.FinalReleaseComObject(catalog);
        }

        /// <summary>
        /// express creates a missing Access file without asking. connDBAtStart hides the success
        /// message on the NOERROR path. Config is written only after the test open succeeds, so a
        /// failed connection leaves the stored settings untouched and DBSetupOK false.
        /// </summary>
        public void SetupDatabase(DBTypes dbType, DbConnectionStringBuilder builder, bool express, bool connDBAtStart)
        {           
            try
            {
                // Opening and closing at once only proves the connection string works; nothing is
                // kept open.
                if (dbType == DBTypes.MSSQLSERVER)
                {                  
                    SqlConnection conn = new SqlConnection(builder.ConnectionString);
                    conn.Open();
                    conn.Close();
                }
                else if (dbType == DBTypes.MySQL)
                {
                    // Establish MySql database connection using the new connection string
                    MySqlConnection conn = new MySqlConnection(builder.ConnectionString);
                    conn.Open();
                    conn.Close();
                }
                else if (dbType == DBTypes.MSAccess)
                {
                    // The path comes from the Data Source key that DBConnBtn_Click fills from
                    // DBName.
                    if (!File.Exists(builder["Data Source"].ToString()))
                  {                        
                      if (!express)
                      {
                          DialogResult result =
                              MessageBox.Show("Access database file doesn't exist. Do you want to create it?",
                              this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                          
                          // Declining returns before any config write, so nothing about this
                          // attempt is saved.
                          if (result == DialogResult.Yes)                                 
                              CreateAccessDB(builder.ConnectionString);                                                  
                          else                          
                          {
                              // Not set up: the form stays open for another try.
                              AppGlobals.DBSetupOK = false;
                              return;                          
                          }
                        }
                      else
                      {
                          CreateAccessDB(builder.ConnectionString);
                      }
                  }

                    OleDbConnection conn = new OleDbConnection(builder.ConnectionString);
                    conn.Open();
                    conn.Close();
                }

                AppConfig appConfig = new AppConfig();

                // Stored as the enum's integer, e.g. MySQL is saved as "3", matching the
                // combo-index-plus-one mapping.
                appConfig.UpdateAppSetting("DatabaseType", ((int)dbType).ToString());
                // An empty result is taken to mean no entry exists yet for this type, so the
                // setting is added rather than updated.
                if (appConfig.GetUserConnStr((int)dbType) == "")
                {
                    appConfig.AddUserConnStr((int)dbType, builder.ConnectionString);
                }
                else
                {
                    appConfig.UpdateUserConnStr((int)dbType, builder.ConnectionString);
                }           

                // Compared against the values captured at load. DBName.Text is read from the form,
                // so for Access this compares full file paths.
                if (dbType != oriDBType)
                    dbChanged = true;
                else if (DBName.Text != oriDBName)
                    dbChanged = true;

                DBResult dbResult = DBResult.DB_NULL;
                DBComms comms = new DBComms();
                dbResult = comms.ConfigureDB();

                // NOERROR and DB_SUCCESS both count as success; any other result sets DBSetupOK
                // false. Only the NOERROR success message depends on connDBAtStart.
                if (dbResult != DBResult.NOERROR)
                {
                    if (dbResult == DBResult.DB_SUCCESS)
                    {                        
                        AppGlobals.DBSetupOK = true;
                        MessageBox.Show("Database setup successfully.", this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        AppGlobals.DBSetupOK = false;
                        MessageBox.Show("Failed to setup database.", this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                       
                    }
                }
                else
                {
                    AppGlobals.DBSetupOK = true;
                    if (!connDBAtStart)
                        MessageBox.Show("Connected to database successfully.", this.Text,
                                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {                
                // Covers the test opens, the config writes and ConfigureDB alike. Any throw leaves
                // DBSetupOK false, so the form stays open.
                AppGlobals.DBSetupOK = false;
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }

        #region UI Event Handling
        private void DBConnBtn_Click(object sender, EventArgs e)
        {
            // Combo index plus one gives the DBTypes value: index 0 "MS Access" maps to 1, 1 "MS
            // SQL Server" to 2, 2 "MySQL" to 3. Reordering the combo items or the enum breaks this
            // mapping.
            dbType = (DBTypes)(DBTypeComboBox.SelectedIndex + 1);
         
            // Checks run in a fixed order and stop at the first missing field, focusing it so the
            // user can type straight away.
            if (dbType != DBTypes.MSAccess && ServerName.Text == "")
            {
                MessageBox.Show("Please enter Server Name.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ServerName.Select();
              
                return;
            }

            if (DBName.Text == "")
            {
                MessageBox.Show("Please enter Database Name.", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                DBName.Select();
                
                return;
            }

            // Credentials are checked only for MySQL, or for SQL Server when SQL authentication is
            // chosen. Windows authentication and Access need neither.
            if ((dbType == DBTypes.MySQL) ||
                (dbType == DBTypes.MSSQLSERVER && SQLAuthenRadioBtn.Checked))
            {
                if (UserName.Text == "")
                {
                    MessageBox.Show("Please enter User Name.", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    UserName.Select();
                  
                    return;
                }

                // Inside this block the type is MySQL or SQL-authenticated SQL Server. Only the
                // latter must have a password; MySQL accepts an empty one.
                if (dbType != DBTypes.MySQL)
                {
                    if (Password.Text == "")
                    {
                        MessageBox.Show("Please enter Password.", this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Password.Select();
                       
                        return;
                    }
                }
            }

            if ((dbType == DBTypes.MySQL) )
            {
                if (Port.Text == "")
                {
                    MessageBox.Show("Please enter port number.", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Port.Select();

                    return;
                }
            }

            // Clearing drops keys loaded earlier by UpdateConnInfo. For example, switching SQL
            // Server to Windows authentication does not carry over a stale User ID and Password.
            builder.Clear();
            if (dbType == DBTypes.MSSQLSERVER)
            {                
                builder["Server"] = ServerName.Text;
                builder["Database"] = DBName.Text;
                // UpdateConnInfo reads this back by lowercasing its text, so a stored "True"
                // restores Windows mode.
                builder["Integrated Security"] = WinAuthenRadioBtn.Checked;
                if (SQLAuthenRadioBtn.Checked)
                {
                    builder["User ID"] = UserName.Text;
                    builder["Password"] = Password.Text;
                }
                
            }
            else if (dbType == DBTypes.MySQL)
            {               
                builder["Server"] = ServerName.Text;
                builder["Database"] = DBName.Text;
                builder["Port"] = Port.Text;
                // Written as "User ID" but looked up as "User Id" in UpdateConnInfo.
                // DbConnectionStringBuilder keys ignore case, so both name the same entry.
                builder["User ID"] = UserName.Text;
                builder["Password"] = Password.Text;                                
            }
            else if (dbType == DBTypes.MSAccess)
            {                
                // For Access, the DBName box holds the full .mdb path. The user, empty password
                // and Jet provider are fixed values, not taken from the form.
                builder["Data Source"] = DBName.Text;
                builder["User ID"] = "admin";
                builder["Password"] = "";
                builder["Provider"] = "Microsoft.Jet.OLEDB.4.0";
            }

            // express is false, so a missing Access file prompts before creation. connDBAtStart is
            // false, so a plain successful connection shows its message.
            SetupDatabase(dbType, builder, false, false);
            
            // On failure the dialog stays open with the user's entries intact for another try.
            if (AppGlobals.DBSetupOK)
                this.Close();
            
        }

        private void DBConnForm_Load(object sender, EventArgs e)
        {
            // A stored value of 0, or none, falls back to MS Access. Any other value outside 1..3
            // would make the Items index below go out of range.
            dbType = new DBComms().GetDatabaseType();
            if (dbType == DBTypes.NotSet) dbType = DBTypes.MSAccess;

            // Selects the item at type minus one, e.g. MSSQLSERVER (2) shows "MS SQL Server" at
            // index 1.
            DBTypeComboBox.Text = DBTypeComboBox.Items[(int)dbType-1].ToString();
            UpdateConnInfo(dbType);

            // Taken after UpdateConnInfo has filled DBName, so oriDBName holds the stored name or
            // Access path, or the default path when none is stored.
            oriDBType = dbType;
            oriDBName = DBName.Text;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {            
            this.Close();
        }

        /// <summary>
        /// Raised only for user changes, not for the Text set in Load. It reloads the stored
        /// details for the newly chosen type and discards unsaved edits in the fields.
        /// </summary>
        private void DBTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DBTypes selection = (DBTypes)(DBTypeComboBox.SelectedIndex + 1);
            UpdateConnInfo(selection);         
        }

        /// <summary>
        /// The SQL radio has no handler of its own. Checking it unchecks this one, which runs this
        /// handler with Checked false and shows the credential fields.
        /// </summary>
        private void WinAuthenRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (WinAuthenRadioBtn.Checked)
            {
                UserName.Visible = false;
                Password.Visible = false;
                UserNameLabel.Visible = false;
                PasswordLabel.Visible = false;
                
            }
            else
            {
                UserName.Visible = true;
                Password.Visible = true;
                UserNameLabel.Visible = true;
                PasswordLabel.Visible = true;
                
            }
        }
        #endregion

        #region Utilities
        // Updates the UI with corresponding connection string value from the config file
        private void UpdateConnInfo(DBTypes dbType )
        {
            AppConfig appConfig = new AppConfig();
            // If no string is stored for the type, an empty builder results and every field below
            // falls back to its default.
            builder.Clear();
            
            builder.ConnectionString = appConfig.GetUserConnStr((int)dbType);
            
            if (dbType == DBTypes.MSSQLSERVER)
            {
                ServerName.Visible = true;
                DBName.Visible = true;             
                ServerNameLabel.Visible = true;
                DBNameLabel.Visible = true;

                // Restores the normal width, since the Access branch widens DBName to fit a file
                // path.
                DBName.Width = ServerName.Width;

                if (builder.ContainsKey("Server"))
                    ServerName.Text = builder["Server"].ToString();
                else
                    ServerName.Text = "";

                if (builder.ContainsKey("Database"))
                    DBName.Text = builder["Database"].ToString();
                else
                    DBName.Text = "";

                if (builder.ContainsKey("User Id"))
                    UserName.Text = builder["User Id"].ToString();
                else
                    UserName.Text = "";

                if (builder.ContainsKey("Password"))
                    Password.Text = builder["Password"].ToString();
                else
                    Password.Text = "";

                // Windows authentication is the default when no Integrated Security key is stored,
                // e.g. on first use of SQL Server.
                Boolean AuthenMode = true;
                if (builder.ContainsKey("Integrated Security"))
                {
                    if (builder["Integrated Security"].ToString().ToLower() == "true")
                        AuthenMode = true;
                    else
                        AuthenMode = false;
                }

                WinAuthenRadioBtn.Checked = AuthenMode;
                SQLAuthenRadioBtn.Checked = !AuthenMode;
                WinAuthenRadioBtn.Visible = true;
                SQLAuthenRadioBtn.Visible = true;

                // Visibility is set directly here because assigning Checked to its current value
                // does not raise CheckedChanged.
                UserName.Visible = !AuthenMode;
                Password.Visible = !AuthenMode;
                UserNameLabel.Visible = !AuthenMode;
                PasswordLabel.Visible = !AuthenMode;

                Port.Visible = false;
                PortLabel.Visible = false;

                BrowseBtn.Visible = false;

            }
            else if (dbType == DBTypes.MySQL)
            {   // MySQL
                WinAuthenRadioBtn.Visible = false;
                SQLAuthenRadioBtn.Visible = false;
                
                ServerName.Visible = true;
                DBName.Visible = true;
                UserName.Visible = true;
                Password.Visible = true;
                Port.Visible = true;

                ServerNameLabel.Visible = true;
                DBNameLabel.Visible = true;
                UserNameLabel.Visible = true;
                PasswordLabel.Visible = true;
                PortLabel.Visible = true;               

                DBName.Width = ServerName.Width;
                if (builder.ContainsKey("Server"))
                    ServerName.Text = builder["Server"].ToString();
                else
                    ServerName.Text = "";

                if (builder.ContainsKey("Database"))
                    DBName.Text = builder["Database"].ToString();
                else
                    DBName.Text = "";

                // Falls back to 3306 when the stored string has no Port key, matching the
                // designer's preset text.
                if (builder.ContainsKey("Port"))
                    Port.Text = builder["Port"].ToString();
                else
                    Port.Text = "3306";

                if (builder.ContainsKey("User Id"))
                    UserName.Text = builder["User Id"].ToString();
                else
                    UserName.Text = "";

                if (builder.ContainsKey("Password"))
                    Password.Text = builder["Password"].ToString();
                else
                    Password.Text = "";

                BrowseBtn.Visible = false;
            }
            else if (dbType == DBTypes.MSAccess)
            {   // Microsoft Access database
                WinAuthenRadioBtn.Visible = false;
                SQLAuthenRadioBtn.Visible = false;
                                        
                ServerName.Visible = false;
                UserName.Visible = false;
                Password.Visible = false;
                Port.Visible = false;

                ServerNameLabel.Visible = false;
                UserNameLabel.Visible = false;
                PasswordLabel.Visible = false;
                PortLabel.Visible = false;
                  
                DBName.Width = 248;

                // When nothing is stored, the default is a fixed file name in the current working
                // directory.
                if (builder.ContainsKey("Data Source"))
                    DBName.Text = builder["Data Source"].ToString();
                else
                    DBName.Text = Directory.GetCurrentDirectory() + "\\WeatherDB.mdb";
                
                // Browse is shown only for Access, where DBName is a file path rather than a
                // database name.
                BrowseBtn.Visible = true;
            }            
        }

        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            // Set dialog attributes
            fileDialog.Title = "Open Mricosoft Access File";
            // The dialog starts in the same working directory as the default path set in
            // UpdateConnInfo.
            fileDialog.InitialDirectory = Directory.GetCurrentDirectory();
            fileDialog.Filter = "Mricosoft Access Files (*.mdb)|*.mdb";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = false;

            // Display dialog and get user selection
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result replaces the path; cancelling leaves DBName unchanged.
                DBName.Text = fileDialog.FileName;
            }
        }
        #endregion

        /// <summary>
        /// The Help button, the title-bar help button and F1 (HelpRequested) all open the same help
        /// topic.
        /// </summary>
        private void HelpBtn_Click(object sender, EventArgs e)
        {
            AppGlobals.ShowHelpTopic(this, "330");
        }

        private void DBConnForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            AppGlobals.ShowHelpTopic(this, "330");
        }

        private void DBConnForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppGlobals.ShowHelpTopic(this, "330");
        }

        /// <summary>
        /// Disposes the designer's component container when called explicitly, then lets the base
        /// Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The order of the combo items defines the index-to-DBTypes mapping used by Load and
        /// Connect. AcceptButton makes Enter trigger Connect. Port's preset text is overwritten by
        /// UpdateConnInfo on load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DBConnForm));
            this.DBTypeComboBox = new ComboBox();
            this.label1 = new Label();
            this.WinAuthenRadioBtn = new RadioButton();
            this.SQLAuthenRadioBtn = new RadioButton();
            this.ServerName = new TextBox();
            this.DBName = new TextBox();
            this.Password = new TextBox();
            this.UserName = new TextBox();
            this.Port = new TextBox();
            this.ServerNameLabel = new Label();
            this.DBNameLabel = new Label();
            this.UserNameLabel = new Label();
            this.PasswordLabel = new Label();
            this.PortLabel = new Label();
            this.DBConnBtn = new Button();
            this.CancelBtn = new Button();
            this.BrowseBtn = new Button();
            this.HelpBtn = new Button();
            this.SuspendLayout();
            // 
            // DBTypeComboBox
            // 
            this.DBTypeComboBox.FormattingEnabled = true;
            this.DBTypeComboBox.Items.AddRange(new object[] {
                "MS Access",
                "MS SQL Server",
                "MySQL"});
            this.DBTypeComboBox.Location = new Point(98, 11);
            this.DBTypeComboBox.Name = "DBTypeComboBox";
            this.DBTypeComboBox.Size = new Size(162, 21);
            this.DBTypeComboBox.TabIndex = 1;
            this.DBTypeComboBox.SelectionChangeCommitted += new EventHandler(this.DBTypeComboBox_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(83, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Database Type:";
            // 
            // WinAuthenRadioBtn
            // 
            this.WinAuthenRadioBtn.AutoSize = true;
            this.WinAuthenRadioBtn.Location = new Point(34, 40);
            this.WinAuthenRadioBtn.Name = "WinAuthenRadioBtn";
            this.WinAuthenRadioBtn.Size = new Size(169, 17);
            this.WinAuthenRadioBtn.TabIndex = 2;
            this.WinAuthenRadioBtn.TabStop = true;
            this.WinAuthenRadioBtn.Text = "Windows Authentication mode";
            this.WinAuthenRadioBtn.UseVisualStyleBackColor = true;
            this.WinAuthenRadioBtn.CheckedChanged += new EventHandler(this.WinAuthenRadioBtn_CheckedChanged);
            // 
            // SQLAuthenRadioBtn
            // 
            this.SQLAuthenRadioBtn.AutoSize = true;
            this.SQLAuthenRadioBtn.Location = new Point(34, 63);
            this.SQLAuthenRadioBtn.Name = "SQLAuthenRadioBtn";
            this.SQLAuthenRadioBtn.Size = new Size(146, 17);
            this.SQLAuthenRadioBtn.TabIndex = 3;
            this.SQLAuthenRadioBtn.TabStop = true;
            this.SQLAuthenRadioBtn.Text = "SQL Authentication mode";
            this.SQLAuthenRadioBtn.UseVisualStyleBackColor = true;
            // 
            // ServerName
            // 
            this.ServerName.Location = new Point(103, 88);
            this.ServerName.Name = "ServerName";
            this.ServerName.Size = new Size(157, 20);
            this.ServerName.TabIndex = 4;
            // 
            // DBName
            // 
            this.DBName.Location = new Point(103, 114);
            this.DBName.Name = "DBName";
            this.DBName.Size = new Size(157, 20);
            this.DBName.TabIndex = 6;
            // 
            // Password
            // 
            this.Password.Location = new Point(103, 166);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            this.Password.Size = new Size(157, 20);
            this.Password.TabIndex = 9;
            // 
            // UserName
            // 
            this.UserName.Location = new Point(103, 140);
            this.UserName.Name = "UserName";
            this.UserName.Size = new Size(157, 20);
            this.UserName.TabIndex = 7;
            // 
            // Port
            // 
            this.Port.Location = new Point(304, 88);
            this.Port.Name = "Port";
            this.Port.Size = new Size(47, 20);
            this.Port.TabIndex = 5;
            this.Port.Text = "3306";
            // 
            // ServerNameLabel
            // 
            this.ServerNameLabel.AutoSize = true;
            this.ServerNameLabel.Location = new Point(12, 91);
            this.ServerNameLabel.Name = "ServerNameLabel";
            this.ServerNameLabel.Size = new Size(72, 13);
            this.ServerNameLabel.TabIndex = 9;
            this.ServerNameLabel.Text = "Server Name:";
            // 
            // DBNameLabel
            // 
            this.DBNameLabel.AutoSize = true;
            this.DBNameLabel.Location = new Point(12, 117);
            this.DBNameLabel.Name = "DBNameLabel";
            this.DBNameLabel.Size = new Size(87, 13);
            this.DBNameLabel.TabIndex = 10;
            this.DBNameLabel.Text = "Database Name:";
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.AutoSize = true;
            this.UserNameLabel.Location = new Point(12, 143);
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new Size(63, 13);
            this.UserNameLabel.TabIndex = 11;
            this.UserNameLabel.Text = "User Name:";
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new Point(12, 169);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new Size(56, 13);
            this.PasswordLabel.TabIndex = 12;
            this.PasswordLabel.Text = "Password:";
            // 
            // PortLabel
            // 
            this.PortLabel.AutoSize = true;
            this.PortLabel.Location = new Point(269, 91);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Size = new Size(29, 13);
            this.PortLabel.TabIndex = 13;
            this.PortLabel.Text = "Port:";
            // 
            // DBConnBtn
            // 
            this.DBConnBtn.Location = new Point(32, 199);
            this.DBConnBtn.Name = "DBConnBtn";
            this.DBConnBtn.Size = new Size(75, 25);
            this.DBConnBtn.TabIndex = 10;
            this.DBConnBtn.Text = "Connect";
            this.DBConnBtn.UseVisualStyleBackColor = true;
            this.DBConnBtn.Click += new EventHandler(this.DBConnBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new Point(147, 199);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(75, 25);
            this.CancelBtn.TabIndex = 11;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new EventHandler(this.CancelBtn_Click);
            // 
            // BrowseBtn
            // 
            this.BrowseBtn.Location = new Point(276, 141);
            this.BrowseBtn.Name = "BrowseBtn";
            this.BrowseBtn.Size = new Size(75, 23);
            this.BrowseBtn.TabIndex = 8;
            this.BrowseBtn.Text = "Browse...";
            this.BrowseBtn.UseVisualStyleBackColor = true;
            this.BrowseBtn.Click += new EventHandler(this.BrowseBtn_Click);
            // 
            // HelpBtn
            // 
            this.HelpBtn.Location = new Point(262, 199);
            this.HelpBtn.Name = "HelpBtn";
            this.HelpBtn.Size = new Size(75, 25);
            this.HelpBtn.TabIndex = 14;
            this.HelpBtn.Text = "Help";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Click += new EventHandler(this.HelpBtn_Click);
            // 
            // DBConnForm
            // 
            this.AcceptButton = this.DBConnBtn;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(362, 233);
            this.Controls.Add(this.HelpBtn);
            this.Controls.Add(this.BrowseBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.DBConnBtn);
            this.Controls.Add(this.PortLabel);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.UserNameLabel);
            this.Controls.Add(this.DBNameLabel);
            this.Controls.Add(this.ServerNameLabel);
            this.Controls.Add(this.Port);
            this.Controls.Add(this.Password);
            this.Controls.Add(this.UserName);
            this.Controls.Add(this.DBName);
            this.Controls.Add(this.ServerName);
            this.Controls.Add(this.SQLAuthenRadioBtn);
            this.Controls.Add(this.WinAuthenRadioBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DBTypeComboBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBConnForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Connect To Database";
            this.Load += new EventHandler(this.DBConnForm_Load);
            this.HelpButtonClicked += new CancelEventHandler(this.DBConnForm_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.DBConnForm_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
