namespace TormeLio
{
    partial class EnvoyBrowserForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle envoyHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle envoyRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle channelHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle channelRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnvoyBrowserForm));
            this.EnvoyGridView = new System.Windows.Forms.DataGridView();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.HelpBtn = new System.Windows.Forms.Button();
            this.DeleteBtn = new System.Windows.Forms.Button();
            this.ChannelLabel = new System.Windows.Forms.Label();
            this.ChannelGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.EnvoyGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // EnvoyGridView
            // 
            this.EnvoyGridView.AllowUserToAddRows = false;
            this.EnvoyGridView.AllowUserToDeleteRows = false;
            this.EnvoyGridView.AllowUserToResizeRows = false;
            envoyHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            envoyHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            envoyHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            envoyHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            envoyHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            envoyHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            envoyHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.EnvoyGridView.ColumnHeadersDefaultCellStyle = envoyHeaderStyle;
            this.EnvoyGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.EnvoyGridView.Location = new System.Drawing.Point(12, 12);
            this.EnvoyGridView.MultiSelect = false;
            this.EnvoyGridView.Name = "EnvoyGridView";
            this.EnvoyGridView.ReadOnly = true;
            envoyRowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            envoyRowsStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.EnvoyGridView.RowsDefaultCellStyle = envoyRowsStyle;
            this.EnvoyGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.EnvoyGridView.Size = new System.Drawing.Size(844, 143);
            this.EnvoyGridView.TabIndex = 0;
            this.EnvoyGridView.SelectionChanged += new System.EventHandler(this.EnvoyGridView_SelectionChanged);
            // 
            // CloseBtn
            // 
            this.CloseBtn.Location = new System.Drawing.Point(584, 473);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(105, 30);
            this.CloseBtn.TabIndex = 1;
            this.CloseBtn.Text = "Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // HelpBtn
            // 
            this.HelpBtn.Location = new System.Drawing.Point(721, 473);
            this.HelpBtn.Name = "HelpBtn";
            this.HelpBtn.Size = new System.Drawing.Size(105, 30);
            this.HelpBtn.TabIndex = 2;
            this.HelpBtn.Text = "Help";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
            // 
            // DeleteBtn
            // 
            this.DeleteBtn.Location = new System.Drawing.Point(447, 473);
            this.DeleteBtn.Name = "DeleteBtn";
            this.DeleteBtn.Size = new System.Drawing.Size(105, 30);
            this.DeleteBtn.TabIndex = 0;
            this.DeleteBtn.Text = "Delete Receiver";
            this.DeleteBtn.UseVisualStyleBackColor = true;
            this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
            // 
            // ChannelLabel
            // 
            this.ChannelLabel.AutoSize = true;
            this.ChannelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChannelLabel.Location = new System.Drawing.Point(12, 184);
            this.ChannelLabel.Name = "ChannelLabel";
            this.ChannelLabel.Size = new System.Drawing.Size(63, 13);
            this.ChannelLabel.TabIndex = 0;
            this.ChannelLabel.Text = "Channels:";
            // 
            // ChannelGridView
            // 
            this.ChannelGridView.AllowUserToAddRows = false;
            this.ChannelGridView.AllowUserToDeleteRows = false;
            this.ChannelGridView.AllowUserToResizeRows = false;
            channelHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            channelHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            channelHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            channelHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            channelHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            channelHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            channelHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ChannelGridView.ColumnHeadersDefaultCellStyle = channelHeaderStyle;
            this.ChannelGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ChannelGridView.Location = new System.Drawing.Point(12, 207);
            this.ChannelGridView.Name = "ChannelGridView";
            this.ChannelGridView.ReadOnly = true;
            channelRowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            channelRowsStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ChannelGridView.RowsDefaultCellStyle = channelRowsStyle;
            this.ChannelGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ChannelGridView.Size = new System.Drawing.Size(844, 248);
            this.ChannelGridView.TabIndex = 0;
            // 
            // EnvoyBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 509);
            this.Controls.Add(this.HelpBtn);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.ChannelLabel);
            this.Controls.Add(this.EnvoyGridView);
            this.Controls.Add(this.DeleteBtn);
            this.Controls.Add(this.ChannelGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnvoyBrowserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Receiver Devices";
            this.Load += new System.EventHandler(this.EnvoyBrowserForm_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.EnvoyBrowserForm_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EnvoyBrowserForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.EnvoyGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView EnvoyGridView;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Button HelpBtn;
        private System.Windows.Forms.Button DeleteBtn;
        private System.Windows.Forms.Label ChannelLabel;
        private System.Windows.Forms.DataGridView ChannelGridView;
    }
}
