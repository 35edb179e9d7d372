namespace TormeLio
{
    partial class IESetupForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label ReceiverID;
        private System.Windows.Forms.Label Model;
        private System.Windows.Forms.Label Firmware;
        private System.Windows.Forms.TextBox ReceiverName;
        private System.Windows.Forms.TextBox ReceiverLoc;
        private System.Windows.Forms.TextBox Latitude;
        private System.Windows.Forms.TextBox Longitude;
        private System.Windows.Forms.ComboBox TimeZoneCombo;
        private System.Windows.Forms.ComboBox DaylightSaving;
        private System.Windows.Forms.ComboBox[] channelType = new System.Windows.Forms.ComboBox[8];
        private System.Windows.Forms.TextBox[] channelName = new System.Windows.Forms.TextBox[8];
        private System.Windows.Forms.ComboBox[] repeater = new System.Windows.Forms.ComboBox[8];
        private System.Windows.Forms.Button[] rawInputs = new System.Windows.Forms.Button[8];
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label AddLabel(string text, int x, int y, int width)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Location = new System.Drawing.Point(x, y);
            label.Size = new System.Drawing.Size(width, 20);
            label.Text = text;
            this.Controls.Add(label);
            return label;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IESetupForm));
            this.ReceiverName = new System.Windows.Forms.TextBox();
            this.ReceiverLoc = new System.Windows.Forms.TextBox();
            this.Latitude = new System.Windows.Forms.TextBox();
            this.Longitude = new System.Windows.Forms.TextBox();
            this.TimeZoneCombo = new System.Windows.Forms.ComboBox();
            this.DaylightSaving = new System.Windows.Forms.ComboBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            AddLabel("Receiver ID:", 12, 12, 80);
            this.ReceiverID = AddLabel("", 95, 12, 60);
            AddLabel("Model:", 170, 12, 50);
            this.Model = AddLabel("", 222, 12, 40);
            AddLabel("Firmware:", 280, 12, 65);
            this.Firmware = AddLabel("", 348, 12, 80);
            AddLabel("Name:", 12, 42, 80);
            this.ReceiverName.Location = new System.Drawing.Point(95, 40);
            this.ReceiverName.Size = new System.Drawing.Size(200, 20);
            AddLabel("Location:", 310, 42, 60);
            this.ReceiverLoc.Location = new System.Drawing.Point(372, 40);
            this.ReceiverLoc.Size = new System.Drawing.Size(200, 20);
            AddLabel("Latitude:", 12, 72, 80);
            this.Latitude.Location = new System.Drawing.Point(95, 70);
            this.Latitude.Size = new System.Drawing.Size(80, 20);
            AddLabel("Longitude:", 190, 72, 65);
            this.Longitude.Location = new System.Drawing.Point(258, 70);
            this.Longitude.Size = new System.Drawing.Size(80, 20);
            AddLabel("Time zone:", 12, 102, 80);
            this.TimeZoneCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeZoneCombo.Location = new System.Drawing.Point(95, 100);
            this.TimeZoneCombo.Size = new System.Drawing.Size(243, 21);
            AddLabel("Daylight saving:", 350, 102, 100);
            this.DaylightSaving.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DaylightSaving.Location = new System.Drawing.Point(452, 100);
            this.DaylightSaving.Size = new System.Drawing.Size(120, 21);
            AddLabel("Transmitter", 12, 135, 80);
            AddLabel("Type", 95, 135, 100);
            AddLabel("Name", 300, 135, 100);
            AddLabel("Repeater", 460, 135, 60);
            for (int i = 0; i < 8; i++)
            {
                int y = 158 + i * 28;
                AddLabel("ID " + (i + 1) + ":", 12, y + 3, 80);
                this.channelType[i] = new System.Windows.Forms.ComboBox();
                this.channelType[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.channelType[i].Location = new System.Drawing.Point(95, y);
                this.channelType[i].Size = new System.Drawing.Size(200, 21);
                this.channelType[i].SelectedIndexChanged += new System.EventHandler(this.ChannelType_SelectedIndexChanged);
                this.channelName[i] = new System.Windows.Forms.TextBox();
                this.channelName[i].Location = new System.Drawing.Point(300, y);
                this.channelName[i].Size = new System.Drawing.Size(150, 20);
                this.repeater[i] = new System.Windows.Forms.ComboBox();
                this.repeater[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.repeater[i].Location = new System.Drawing.Point(460, y);
                this.repeater[i].Size = new System.Drawing.Size(55, 21);
                this.rawInputs[i] = new System.Windows.Forms.Button();
                this.rawInputs[i].Location = new System.Drawing.Point(522, y - 1);
                this.rawInputs[i].Size = new System.Drawing.Size(50, 23);
                this.rawInputs[i].Text = "Raw...";
                this.rawInputs[i].Enabled = false;
                this.rawInputs[i].Click += new System.EventHandler(this.RawInputs_Click);
                this.Controls.AddRange(new System.Windows.Forms.Control[] { this.channelType[i], this.channelName[i], this.repeater[i], this.rawInputs[i] });
            }
            this.OKBtn.Location = new System.Drawing.Point(416, 390);
            this.OKBtn.Size = new System.Drawing.Size(75, 25);
            this.OKBtn.Text = "OK";
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            this.CancelBtn.Location = new System.Drawing.Point(497, 390);
            this.CancelBtn.Size = new System.Drawing.Size(75, 25);
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(586, 428);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.ReceiverName, this.ReceiverLoc, this.Latitude,
                this.Longitude, this.TimeZoneCombo, this.DaylightSaving, this.OKBtn, this.CancelBtn });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IESetupForm";
            this.Text = "Receiver Configuration";
            this.Load += new System.EventHandler(this.IESetupForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
