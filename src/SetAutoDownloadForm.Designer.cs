using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
	partial class SetAutoDownloadForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless the designer adds non-control components. Child
			// controls are disposed by base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetAutoDownloadForm));
            this.AutoDownloadCheckBox = new System.Windows.Forms.CheckBox();
            this.DownloadInterval = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Set = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.HelpBtn = new System.Windows.Forms.Button();
            this.RefreshCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // AutoDownloadCheckBox
            // 
            this.AutoDownloadCheckBox.AutoSize = true;
            this.AutoDownloadCheckBox.Location = new System.Drawing.Point(15, 21);
            this.AutoDownloadCheckBox.Name = "AutoDownloadCheckBox";
            this.AutoDownloadCheckBox.Size = new System.Drawing.Size(161, 17);
            this.AutoDownloadCheckBox.TabIndex = 0;
            this.AutoDownloadCheckBox.Text = "Turn on automatic download";
            this.AutoDownloadCheckBox.UseVisualStyleBackColor = true;
            this.AutoDownloadCheckBox.CheckedChanged += new System.EventHandler(this.AutoDownloadCheckBox_CheckedChanged);
            // 
            // DownloadInterval
            // 
            this.DownloadInterval.Location = new System.Drawing.Point(178, 72);
            this.DownloadInterval.Name = "DownloadInterval";
            this.DownloadInterval.Size = new System.Drawing.Size(84, 20);
            this.DownloadInterval.TabIndex = 1;
            this.DownloadInterval.Text = "Download Interval:";
            this.DownloadInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Download Interval (1-60 minutes):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(275, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 3;
            // 
            // Set
            // 
            this.Set.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Set.Location = new System.Drawing.Point(28, 110);
            this.Set.Name = "Set";
            this.Set.Size = new System.Drawing.Size(62, 23);
            this.Set.TabIndex = 4;
            this.Set.Text = "Set";
            this.Set.UseVisualStyleBackColor = true;
            this.Set.Click += new System.EventHandler(this.Set_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(105, 110);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(62, 23);
            this.Cancel.TabIndex = 5;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // HelpBtn
            // 
            this.HelpBtn.Location = new System.Drawing.Point(182, 110);
            this.HelpBtn.Margin = new System.Windows.Forms.Padding(2);
            this.HelpBtn.Name = "HelpBtn";
            this.HelpBtn.Size = new System.Drawing.Size(62, 23);
            this.HelpBtn.TabIndex = 6;
            this.HelpBtn.Text = "Help";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
            // 
            // RefreshCheckBox
            // 
            this.RefreshCheckBox.AutoSize = true;
            this.RefreshCheckBox.Location = new System.Drawing.Point(15, 44);
            this.RefreshCheckBox.Name = "RefreshCheckBox";
            this.RefreshCheckBox.Size = new System.Drawing.Size(249, 17);
            this.RefreshCheckBox.TabIndex = 7;
            this.RefreshCheckBox.Text = "Refresh data browser after automatic download";
            this.RefreshCheckBox.UseVisualStyleBackColor = true;
            // 
            // SetAutoDownloadForm
            // 
            this.AcceptButton = this.Set;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(274, 140);
            this.Controls.Add(this.RefreshCheckBox);
            this.Controls.Add(this.HelpBtn);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Set);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DownloadInterval);
            this.Controls.Add(this.AutoDownloadCheckBox);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetAutoDownloadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Automatic Download";
            this.Load += new System.EventHandler(this.SetAutoDownloadForm_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SetAutoDownload_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SetAutoDownload_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        private CheckBox AutoDownloadCheckBox;
        /// <summary>
        /// This is free text. Set_Click accepts only whole minutes from 1 to 60 and stores the text
        /// as typed.
        /// </summary>
        private TextBox DownloadInterval;
        private Label label1;
        private Label label2;
        private Button Set;
        private Button Cancel;
        private Button HelpBtn;
        private CheckBox RefreshCheckBox;
    }
}
