using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using TormeLio.Utilities;

namespace TormeLio
{
	partial class SetRainCal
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetRainCal));
            this.c8 = new System.Windows.Forms.Label();
            this.c7 = new System.Windows.Forms.Label();
            this.c6 = new System.Windows.Forms.Label();
            this.c5 = new System.Windows.Forms.Label();
            this.c4 = new System.Windows.Forms.Label();
            this.c3 = new System.Windows.Forms.Label();
            this.c2 = new System.Windows.Forms.Label();
            this.c1 = new System.Windows.Forms.Label();
            this.HelpBtn = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Set = new System.Windows.Forms.Button();
            this.Ch1 = new System.Windows.Forms.ComboBox();
            this.Ch2 = new System.Windows.Forms.ComboBox();
            this.Ch3 = new System.Windows.Forms.ComboBox();
            this.Ch4 = new System.Windows.Forms.ComboBox();
            this.Ch5 = new System.Windows.Forms.ComboBox();
            this.Ch6 = new System.Windows.Forms.ComboBox();
            this.Ch7 = new System.Windows.Forms.ComboBox();
            this.Ch8 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // c8
            // 
            this.c8.AutoSize = true;
            this.c8.Location = new System.Drawing.Point(46, 189);
            this.c8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c8.Name = "c8";
            this.c8.Size = new System.Drawing.Size(85, 13);
            this.c8.TabIndex = 107;
            this.c8.Text = "Transmitter ID 8:";
            // 
            // c7
            // 
            this.c7.AutoSize = true;
            this.c7.Location = new System.Drawing.Point(46, 165);
            this.c7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c7.Name = "c7";
            this.c7.Size = new System.Drawing.Size(85, 13);
            this.c7.TabIndex = 106;
            this.c7.Text = "Transmitter ID 7:";
            // 
            // c6
            // 
            this.c6.AutoSize = true;
            this.c6.Location = new System.Drawing.Point(46, 141);
            this.c6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c6.Name = "c6";
            this.c6.Size = new System.Drawing.Size(85, 13);
            this.c6.TabIndex = 105;
            this.c6.Text = "Transmitter ID 6:";
            // 
            // c5
            // 
            this.c5.AutoSize = true;
            this.c5.Location = new System.Drawing.Point(46, 117);
            this.c5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c5.Name = "c5";
            this.c5.Size = new System.Drawing.Size(85, 13);
            this.c5.TabIndex = 104;
            this.c5.Text = "Transmitter ID 5:";
            // 
            // c4
            // 
            this.c4.AutoSize = true;
            this.c4.Location = new System.Drawing.Point(46, 92);
            this.c4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c4.Name = "c4";
            this.c4.Size = new System.Drawing.Size(85, 13);
            this.c4.TabIndex = 103;
            this.c4.Text = "Transmitter ID 4:";
            // 
            // c3
            // 
            this.c3.AutoSize = true;
            this.c3.Location = new System.Drawing.Point(46, 69);
            this.c3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c3.Name = "c3";
            this.c3.Size = new System.Drawing.Size(85, 13);
            this.c3.TabIndex = 102;
            this.c3.Text = "Transmitter ID 3:";
            // 
            // c2
            // 
            this.c2.AutoSize = true;
            this.c2.Location = new System.Drawing.Point(46, 45);
            this.c2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c2.Name = "c2";
            this.c2.Size = new System.Drawing.Size(85, 13);
            this.c2.TabIndex = 101;
            this.c2.Text = "Transmitter ID 2:";
            // 
            // c1
            // 
            this.c1.AutoSize = true;
            this.c1.Location = new System.Drawing.Point(46, 21);
            this.c1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c1.Name = "c1";
            this.c1.Size = new System.Drawing.Size(85, 13);
            this.c1.TabIndex = 100;
            this.c1.Text = "Transmitter ID 1:";
            // 
            // HelpBtn
            // 
            this.HelpBtn.Location = new System.Drawing.Point(174, 227);
            this.HelpBtn.Margin = new System.Windows.Forms.Padding(2);
            this.HelpBtn.Name = "HelpBtn";
            this.HelpBtn.Size = new System.Drawing.Size(62, 23);
            this.HelpBtn.TabIndex = 10;
            this.HelpBtn.Text = "Help";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(103, 227);
            this.Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(62, 23);
            this.Cancel.TabIndex = 9;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Set
            // 
            this.Set.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Set.Location = new System.Drawing.Point(32, 227);
            this.Set.Margin = new System.Windows.Forms.Padding(2);
            this.Set.Name = "Set";
            this.Set.Size = new System.Drawing.Size(62, 23);
            this.Set.TabIndex = 8;
            this.Set.Text = "Set";
            this.Set.UseVisualStyleBackColor = true;
            this.Set.Click += new System.EventHandler(this.Set_Click);
            // 
            // Ch1
            // 
            this.Ch1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ch1.FormattingEnabled = true;
            this.Ch1.Location = new System.Drawing.Point(132, 17);
            this.Ch1.Margin = new System.Windows.Forms.Padding(2);
            this.Ch1.Name = "Ch1";
            this.Ch1.Size = new System.Drawing.Size(82, 21);
            this.Ch1.TabIndex = 0;
            // 
            // Ch2
            // 
            this.Ch2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ch2.FormattingEnabled = true;
            this.Ch2.Location = new System.Drawing.Point(132, 41);
            this.Ch2.Margin = new System.Windows.Forms.Padding(2);
            this.Ch2.Name = "Ch2";
            this.Ch2.Size = new System.Drawing.Size(82, 21);
            this.Ch2.TabIndex = 1;
            // 
            // Ch3
            // 
            this.Ch3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ch3.FormattingEnabled = true;
            this.Ch3.Location = new System.Drawing.Point(132, 65);
            this.Ch3.Margin = new System.Windows.Forms.Padding(2);
            this.Ch3.Name = "Ch3";
            this.Ch3.Size = new System.Drawing.Size(82, 21);
            this.Ch3.TabIndex = 2;
            // 
            // Ch4
            // 
            this.Ch4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ch4.FormattingEnabled = true;
            this.Ch4.Location = new System.Drawing.Point(132, 89);
            this.Ch4.Margin = new System.Windows.Forms.Padding(2);
            this.Ch4.Name = "Ch4";
            this.Ch4.Size = new System.Drawing.Size(82, 21);
            this.Ch4.TabIndex = 3;
            // 
            // Ch5
            // 
            this.Ch5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ch5.FormattingEnabled = true;
            this.Ch5.Location = new System.Drawing.Point(132, 113);
            this.Ch5.Margin = new System.Windows.Forms.Padding(2);
            this.Ch5.Name = "Ch5";
            this.Ch5.Size = new System.Drawing.Size(82, 21);
            this.Ch5.TabIndex = 4;
            // 
            // Ch6
            // 
            this.Ch6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ch6.FormattingEnabled = true;
            this.Ch6.Location = new System.Drawing.Point(132, 137);
            this.Ch6.Margin = new System.Windows.Forms.Padding(2);
            this.Ch6.Name = "Ch6";
            this.Ch6.Size = new System.Drawing.Size(82, 21);
            this.Ch6.TabIndex = 5;
            // 
            // Ch7
            // 
            this.Ch7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ch7.FormattingEnabled = true;
            this.Ch7.Location = new System.Drawing.Point(132, 161);
            this.Ch7.Margin = new System.Windows.Forms.Padding(2);
            this.Ch7.Name = "Ch7";
            this.Ch7.Size = new System.Drawing.Size(82, 21);
            this.Ch7.TabIndex = 6;
            // 
            // Ch8
            // 
            this.Ch8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ch8.FormattingEnabled = true;
            this.Ch8.Location = new System.Drawing.Point(132, 185);
            this.Ch8.Margin = new System.Windows.Forms.Padding(2);
            this.Ch8.Name = "Ch8";
            this.Ch8.Size = new System.Drawing.Size(82, 21);
            this.Ch8.TabIndex = 7;
            // 
            // SetRainCal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 265);
            this.Controls.Add(this.Ch8);
            this.Controls.Add(this.Ch7);
            this.Controls.Add(this.Ch6);
            this.Controls.Add(this.Ch5);
            this.Controls.Add(this.Ch4);
            this.Controls.Add(this.Ch3);
            this.Controls.Add(this.Ch2);
            this.Controls.Add(this.Ch1);
            this.Controls.Add(this.c8);
            this.Controls.Add(this.c7);
            this.Controls.Add(this.c6);
            this.Controls.Add(this.c5);
            this.Controls.Add(this.c4);
            this.Controls.Add(this.c3);
            this.Controls.Add(this.c2);
            this.Controls.Add(this.c1);
            this.Controls.Add(this.HelpBtn);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Set);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetRainCal";
            this.Text = "Set Rain Collector Increment";
            this.Load += new System.EventHandler(this.SetRainCal_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SetRainCal_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SetRainCal_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private Label c8;
        private Label c7;
        private Label c6;
        private Label c5;
        private Label c4;
        private Label c3;
        private Label c2;
        private Label c1;
        private Button HelpBtn;
        private Button Cancel;
        private Button Set;
        private ComboBox Ch1;
        private ComboBox Ch2;
        private ComboBox Ch3;
        private ComboBox Ch4;
        private ComboBox Ch5;
        private ComboBox Ch6;
        private ComboBox Ch7;
        private ComboBox Ch8;
	}
}
