/*
 * Loads receiver IDs and names into a DataSet and lists the names in row order. On Export, the
 * selected index is turned back into a ReceiverRecID by reading the same row. The date choice
 * becomes a SQL condition on RecDateTime, formatted for the database type. The full path, receiver
 * ID and condition are passed to ExportProgressForm, shown modally before this dialog closes. The
 * export folder is saved as ExportDir for the next run.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Database export: picks a receiver, a date range or all dates and the .zip file, then runs
    /// ExportProgressForm.
    /// </summary>
    public partial class ExportForm : Form
    {
        private DataSet ds = new DataSet();
        private AppConfig config = new AppConfig();

        public ExportForm()
        {
            InitializeComponent();
        }

        private void ExportForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            // The return stops the rest of Load from running once Close is called.
            if (new DBComms().LoadTable(ds, "Receivers", "SELECT ReceiverRecID, ReceiverName FROM Receivers ORDER BY ReceiverRecID") != DBResult.DB_SUCCESS)
            {
                MessageBox.Show("Connect to database failed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            foreach (DataRow row in ds.Tables["Receivers"].Rows)
                Receiver.Items.Add(row["ReceiverName"].ToString());
            if (Receiver.Items.Count > 0)
                Receiver.SelectedIndex = 0;
            FromDate.CustomFormat = Units.GetDateFormatStr(Units.dateFormat, false);
            ToDate.CustomFormat = FromDate.CustomFormat;
            FromDate.Value = DateTime.Today.AddMonths(-1);
            ToDate.Value = DateTime.Today;
            // Falls back to the executable's folder when no ExportDir has been saved.
            string exportDir = config.GetAppSetting("ExportDir") ?? Path.GetDirectoryName(Application.ExecutablePath);
            FileName.Text = Path.Combine(exportDir, "Export.zip");
        }

        private void AllDates_CheckedChanged(object sender, EventArgs e)
        {
            FromDate.Enabled = !AllDates.Checked;
            ToDate.Enabled = !AllDates.Checked;
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Export to File";
            dialog.Filter = "Zip Files (*.zip)|*.zip";
            dialog.DefaultExt = "zip";
            dialog.InitialDirectory = Path.GetDirectoryName(FileName.Text);
            dialog.FileName = Path.GetFileName(FileName.Text);
            if (dialog.ShowDialog() == DialogResult.OK)
                FileName.Text = dialog.FileName;
        }

        private void Export_Click(object sender, EventArgs e)
        {
            if (Receiver.SelectedIndex < 0)
            {
                MessageBox.Show("There is no receiver to export.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only the date parts are compared, so the same day in both pickers passes.
            if (!AllDates.Checked && ToDate.Value.Date < FromDate.Value.Date)
            {
                MessageBox.Show("From Date is greater than To Date.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(FileName.Text));
            if (!Directory.Exists(folder))
            {
                MessageBox.Show("The export folder doesn't exist.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            config.UpdateAppSetting("ExportDir", folder);

            DBTypes dbType = new DBComms().GetDatabaseType();
            // 1=1 keeps the condition a valid expression that matches every row when all dates are
            // wanted.
            string condition = "1=1";
            // The upper bound is the last second of the To day, so a To day of D gives D at
            // 23:59:59 and includes that whole day.
            if (!AllDates.Checked)
                condition = string.Format("RecDateTime >= {0} AND RecDateTime <= {1}",
                    Units.GetDBDateTimeStr(FromDate.Value.Date, dbType), Units.GetDBDateTimeStr(ToDate.Value.Date.AddDays(1).AddSeconds(-1), dbType));
            // SelectedIndex matches the row index because the combo was filled from the rows in
            // order.
            int receiverID = Convert.ToInt32(ds.Tables["Receivers"].Rows[Receiver.SelectedIndex]["ReceiverRecID"]);
            new ExportProgressForm(Path.GetFullPath(FileName.Text), receiverID, condition).ShowDialog();
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
