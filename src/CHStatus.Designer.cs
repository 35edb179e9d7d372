namespace TormeLio
{
    partial class CHStatus
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.RichTextBox textBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CHStatus));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.textBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Font = new System.Drawing.Font("Courier New", 11.25F);
            this.textBox1.ReadOnly = true;
            this.ClientSize = new System.Drawing.Size(464, 505);
            this.Controls.Add(this.textBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CHStatus";
            this.Text = "Transmitter Status";
            this.Load += new System.EventHandler(this.CHStatus_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CHStatus_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
