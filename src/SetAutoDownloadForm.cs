/*
 * Loads the automatic-download settings from AppConfig into the dialog and saves them back when
 * Set is clicked. SetAutoDownloadForm_Load reads the stored values and fills the controls.
 * AutoDownloadCheckBox_CheckedChanged keeps the refresh box and interval field enabled only while
 * auto-download is on. Set_Click checks the interval, writes the settings as text values, and
 * closes with OK. A refused interval leaves the form open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TormeLio.Utilities;


namespace TormeLio
{
	public partial class SetAutoDownloadForm : Form
    {
        /// <summary>
        /// One AppConfig instance serves both the read in SetAutoDownloadForm_Load and the writes
        /// in Set_Click.
        /// </summary>
        AppConfig config = new AppConfig();

        public SetAutoDownloadForm()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
		}

        #region EVENT_HANDLERS

        private void SetAutoDownloadForm_Load(object sender, EventArgs e)
        {
            // These are passed by ref, so if GetAutoDownloadSettings leaves one unchanged, the
            // form shows auto-download off, refresh on and interval 0.
            bool autoDownload = false;
            bool refresh = true;
            int interval = 0;

            config.GetAutoDownloadSettings(ref autoDownload, ref refresh, ref interval);
            AutoDownloadCheckBox.Checked = autoDownload;
            RefreshCheckBox.Checked = refresh;
            DownloadInterval.Text = interval.ToString();

            // Setting Checked above raises CheckedChanged only when the value changes, so with
            // auto-download off the handler never runs and these lines set the starting state.
            RefreshCheckBox.Enabled = AutoDownloadCheckBox.Checked;
            DownloadInterval.Enabled = AutoDownloadCheckBox.Checked;
        }
        
        private void AutoDownloadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            RefreshCheckBox.Enabled = AutoDownloadCheckBox.Checked;
            DownloadInterval.Enabled = AutoDownloadCheckBox.Checked;
        }
        private void Set_Click(object sender, EventArgs e)
        {
            if (AutoDownloadCheckBox.Checked)
            {
                short interval;
                // Text that is empty, not a number, or outside 1-60, such as "0", "61", "abc" or
                // "99999" (too big for a short), shows the error and returns before anything is
                // saved.
                if (DownloadInterval.Text == string.Empty ||
                    !short.TryParse(DownloadInterval.Text, out interval) || interval <= 0 || interval > 60)
                {
                    MessageBox.Show("Please enter download interval (1-60 minutes).", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The interval is stored only while auto-download is on; with it off, whatever
                // interval was saved before stays in the config.
                config.UpdateAppSetting("AutoDownloadInterval",DownloadInterval.Text);
            }

            if (AutoDownloadCheckBox.Checked)
                config.UpdateAppSetting("AutoDownload", "1");
            else
                config.UpdateAppSetting("AutoDownload", "0");

            // The refresh flag is saved even when auto-download is off, so the disabled box's
            // state is kept.
            if (RefreshCheckBox.Checked)
                config.UpdateAppSetting("RefreshAfterAutoDownload", "1");
            else
                config.UpdateAppSetting("RefreshAfterAutoDownload", "0");

            // Convert.ToInt16 is reached only with auto-download on, so the text has already
            // passed the 1-60 check. For example, "2" with refresh on shows this warning, but the
            // settings stay saved and the form still closes.
            if (AutoDownloadCheckBox.Checked && RefreshCheckBox.Checked && Convert.ToInt16(DownloadInterval.Text) < 3)
            {
                MessageBox.Show("Data browser refresh may delay automatic download.", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The result is OK only here: a refused interval leaves the form open for a correction.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        
        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The Help button, the title-bar help button and F1 (HelpRequested) all open help topic
        /// 450.
        /// </summary>
        private void HelpBtn_Click(object sender, EventArgs e)
        {
            AppGlobals.ShowHelpTopic(this, "450");
        }
        private void SetAutoDownload_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppGlobals.ShowHelpTopic(this, "450");
        }
        private void SetAutoDownload_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            AppGlobals.ShowHelpTopic(this, "450");
        }

        #endregion EVENT_HANDLERS
    }

}
