/*
 * Lets the user pick, open and check the serial port of a receiver, then saves the port name in
 * the application settings. The Load handler lists the ports, opens one at 19200 baud 8N1 and
 * wraps it in a StationComms object that every later check reads through. Any handler that
 * replaces the port has to hand the new one to that object as well. Test and Auto Detect ask the
 * device for its model code, while Loopback writes a byte and expects it echoed back. The
 * notStartup flag keeps list selections made by code from reopening a port, and FormClosing closes
 * the port unless OK was pressed or a test passed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

namespace TormeLio
{
    /// <summary>
    /// Dialog for choosing and testing the serial port of the receiver.
    /// </summary>
    public class ComPortSetupForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Records the errors that AutoTest swallows, so a failed probe of one port is logged
        /// without stopping the scan.
        /// </summary>
        Utilities.EventLogger eventLogger = new Utilities.EventLogger();
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button HelpBtn;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.ComboBox ChoosePort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button AutoDetect;
        private System.Windows.Forms.Button LoopBack;
        private System.Windows.Forms.Button Test;
        private System.Windows.Forms.Button Ok;
        /// <summary>
        /// Talks to the receiver through its own comPort field; created in the Load handler, and
        /// that field is set again whenever this form opens a different port, since GetModel reads
        /// through it.
        /// </summary>
        public StationComms sC;
        /// <summary>
        /// Public, so a caller can hand in an already open port before the form loads; when it is
        /// left null, the Load handler opens the first listed port itself. Null whenever no port
        /// could be opened.
        /// </summary>
        public System.IO.Ports.SerialPort comPort;
        /// <summary>
        /// False during Load and while the detect scans set the list selection themselves;
        /// ChoosePort_SelectedIndexChanged reopens the port only when it is true.
        /// </summary>
        private bool notStartup;
        /// <summary>
        /// Set once Test or Auto Detect gets model code 18; the closing handler then keeps the port
        /// open even if the form is cancelled.
        /// </summary>
        public bool testWorked;
        /// <summary>
        /// Holds the ports in the order they were added to the list, so a list index is also an
        /// index into this array.
        /// </summary>
        private string[] portNames;
        /// <summary>
        /// Created in Load; Ok_Click, Test_Click and AutoDetect_Click write the port name to the
        /// ComPortSelected setting through it.
        /// </summary>
        private Utilities.AppConfig config;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComPortSetupForm));
            this.HelpBtn = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.ChoosePort = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.AutoDetect = new System.Windows.Forms.Button();
            this.LoopBack = new System.Windows.Forms.Button();
            this.Test = new System.Windows.Forms.Button();
            this.Ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // HelpBtn
            // 
            this.HelpBtn.Location = new System.Drawing.Point(187, 125);
            this.HelpBtn.Margin = new System.Windows.Forms.Padding(2);
            this.HelpBtn.Name = "HelpBtn";
            this.HelpBtn.Size = new System.Drawing.Size(75, 25);
            this.HelpBtn.TabIndex = 65;
            this.HelpBtn.Text = "Help";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(111, 125);
            this.Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.TabIndex = 64;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // ChoosePort
            // 
            this.ChoosePort.FormattingEnabled = true;
            this.ChoosePort.Location = new System.Drawing.Point(91, 27);
            this.ChoosePort.Margin = new System.Windows.Forms.Padding(2);
            this.ChoosePort.Name = "ChoosePort";
            this.ChoosePort.Size = new System.Drawing.Size(96, 21);
            this.ChoosePort.TabIndex = 68;
            this.ChoosePort.SelectedIndexChanged += new System.EventHandler(this.ChoosePort_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 69;
            this.label1.Text = "COM Port:";
            // 
            // AutoDetect
            // 
            this.AutoDetect.Location = new System.Drawing.Point(203, 52);
            this.AutoDetect.Margin = new System.Windows.Forms.Padding(2);
            this.AutoDetect.Name = "AutoDetect";
            this.AutoDetect.Size = new System.Drawing.Size(75, 23);
            this.AutoDetect.TabIndex = 70;
            this.AutoDetect.Text = "Auto Detect";
            this.AutoDetect.UseVisualStyleBackColor = true;
            this.AutoDetect.Click += new System.EventHandler(this.AutoDetect_Click);
            // 
            // LoopBack
            // 
            this.LoopBack.Location = new System.Drawing.Point(203, 79);
            this.LoopBack.Margin = new System.Windows.Forms.Padding(2);
            this.LoopBack.Name = "LoopBack";
            this.LoopBack.Size = new System.Drawing.Size(75, 23);
            this.LoopBack.TabIndex = 71;
            this.LoopBack.Text = "Loopback";
            this.LoopBack.UseVisualStyleBackColor = true;
            this.LoopBack.Click += new System.EventHandler(this.LoopBack_Click);
            // 
            // Test
            // 
            this.Test.Location = new System.Drawing.Point(204, 25);
            this.Test.Margin = new System.Windows.Forms.Padding(2);
            this.Test.Name = "Test";
            this.Test.Size = new System.Drawing.Size(75, 23);
            this.Test.TabIndex = 72;
            this.Test.Text = "Test";
            this.Test.UseVisualStyleBackColor = true;
            this.Test.Click += new System.EventHandler(this.Test_Click);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(35, 125);
            this.Ok.Margin = new System.Windows.Forms.Padding(2);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(75, 25);
            this.Ok.TabIndex = 73;
            this.Ok.Text = "OK";
            this.Ok.UseVisualStyleBackColor = true;
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // ComPortSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(301, 164);
            this.Controls.Add(this.Ok);
            this.Controls.Add(this.Test);
            this.Controls.Add(this.LoopBack);
            this.Controls.Add(this.AutoDetect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ChoosePort);
            this.Controls.Add(this.HelpBtn);
            this.Controls.Add(this.Cancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComPortSetupForm";
            this.Text = "Setup Communication Port";
            this.Load += new System.EventHandler(this.ComPort_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ComPortSetupForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ComPortSetup_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ComPortSetupForm_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public ComPortSetupForm()
        {
            InitializeComponent();
        }

        private void ComPort_Load(object sender, System.EventArgs e)
        {
            int i = 0;
            CenterToScreen();
            
            config = new Utilities.AppConfig();
            portNames = SerialPort.GetPortNames();
            foreach (string name in portNames)
                ChoosePort.Items.Add(name);

            if (comPort == null)
            {
                try 
                {
                    // With no serial ports, portNames[0] throws. The catch then leaves comPort
                    // null; another port can still be chosen in the list or found by Auto Detect.
                    comPort = new SerialPort( portNames[0], 19200, Parity.None, 8, StopBits.One);
                    comPort.Open();
                    comPort.DtrEnable = true;
                    comPort.ReadTimeout = 3000;
                    // notStartup is still false here, so this selection does not make the change
                    // handler open the same port a second time.
                    ChoosePort.SelectedIndex = 0;
                }
                catch(Exception ex) {
                    comPort = null;
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                    // The StationComms object is still created, holding null, so later handlers
                    // that set sC.comPort have an object to update.
                    sC = new StationComms(comPort);
                    notStartup = true;
                    return;
                }
            }
            else {
                // Set selected to matching name
                foreach (string name in ChoosePort.Items) {
                    if (comPort.PortName.Equals(name)) break;
                    i++;
                }
                // i ends equal to Items.Count when the port's name is not listed; for example,
                // items {COM1, COM2} and port COM5 give i = 2, and then no item is selected.
                if (i != ChoosePort.Items.Count) ChoosePort.SelectedIndex = i;
            }
            sC = new StationComms(comPort);
            notStartup = true;
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void Serial_CheckedChanged(object sender, System.EventArgs e)
        {
            // Turns the port controls back on after USB_CheckedChanged has turned them off.
            LoopBack.Enabled = true;
            AutoDetect.Enabled = true;
            ChoosePort.Enabled = true;
        }
        
        private void USB_CheckedChanged(object sender, System.EventArgs e)
        {
            LoopBack.Enabled = false;
            AutoDetect.Enabled = false;
            ChoosePort.Enabled = false;
        }

        private void ComPortSetup_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // If the com port wasn't ok, i.e this form was cancelled, then close port.
            if (comPort != null)
            {
                // A passed test keeps the port open even when the form is cancelled.
                if(this.DialogResult != DialogResult.OK && !testWorked)
                    comPort.Close(); 
            }
        }

        private void Ok_Click(object sender, System.EventArgs e)
        {
            // Save the chosen port in the settings
            if (comPort != null) config.UpdateAppSetting("ComPortSelected", comPort.PortName);
            // DialogResult is set before Close so the closing handler sees OK and leaves the port
            // open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ChoosePort_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (notStartup) {
                // The old port is released before another is opened, so the same port can be
                // chosen again without a busy error.
                if (comPort != null) comPort.Close();

                try {
                    // SelectedIndex indexes portNames directly, which holds because the list was
                    // filled from that array in the same order.
                    comPort = new SerialPort(portNames[ChoosePort.SelectedIndex], 19200, Parity.None, 8, StopBits.One);
                    comPort.Open();
                    comPort.DtrEnable = true;
                    comPort.ReadTimeout = 3000;
                    sC.comPort = comPort;
                }
                catch(Exception ex) {
                    comPort = null;
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void Test_Click(object sender, System.EventArgs e)
        {
            if (comPort == null)
            {
                MessageBox.Show("Sorry, you must first select a valid COM port.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                int mdl = sC.GetModel();
                // 18 is the only model code accepted; the port name is saved at once, without
                // waiting for OK.
                if (mdl == 18)
                {
                    config.UpdateAppSetting("ComPortSelected", comPort.PortName);
                    testWorked = true;
                    MessageBox.Show(
                        String.Format("Receiver device detected on {0}.", comPort.PortName),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                    MessageBox.Show(String.Format("Receiver type {0} not recognized.", mdl), "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception tom)
            {
                MessageBox.Show(tom.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoopBack_Click(object sender, System.EventArgs e)
        {
            int i = 0;
            string sPort;
            Cursor = Cursors.WaitCursor;
            
            // The current port's name is kept so the scan below skips it, since it has already
            // been tried here.
            sPort = comPort != null ? comPort.PortName : null;
            if (comPort != null) {
                try {
                    comPort.Write("U");
                    // With a 100 ms timeout, a port without a loopback fails fast; the timeout
                    // throws, is swallowed, and the scan below starts.
                    comPort.ReadTimeout = 100;
                    if (comPort.ReadByte() == 'U') {
                        MessageBox.Show("Loop back connector found on " + comPort.PortName, Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Cursor = Cursors.Arrow;
                        return;
                    }
                }
                catch (Exception) {
                }
            }
                
            foreach (string name in portNames) {              
                // i is advanced in both branches so it always equals the index of name in
                // portNames and in the list. For example, with ports {COM1, COM3, COM4} and COM3
                // current, COM1 is tried at i = 0, COM3 is skipped, and COM4 is found at i = 2.
                if (name.Equals(sPort)) i++;
                else {
                    // Closes whatever port the previous pass or the check above left open before
                    // the next one is opened.
                    if (comPort != null) comPort.Close();
                    try {
                        comPort = new SerialPort(name, 19200, Parity.None, 8, StopBits.One);                                              
                        comPort.Open();
                        comPort.DtrEnable = true; 
                        comPort.Write("U");
                        comPort.ReadTimeout = 100;
                        // A read timeout is swallowed here and leaves the port open; the next pass
                        // or the code after the loop closes it.
                        try { 
                            if (comPort.ReadByte() == 'U') {
                                MessageBox.Show("Loop back connector found on " + comPort.PortName, Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // notStartup is cleared around the selection so
                                // ChoosePort_SelectedIndexChanged does not close and reopen the
                                // port just found.
                                notStartup = false;
                                ChoosePort.SelectedIndex = i;
                                notStartup = true;
                                Cursor = Cursors.Arrow;
                                sC.comPort = comPort;
                                return;
                            }
                        }
                        catch (Exception) { 
                        }
                    }
                    catch(Exception ex) {
                        // If the port fails to open, comPort is null and the loop goes on. The
                        // null check before Close covers the next pass. A port that did open is
                        // closed first.
                        if (comPort != null) comPort.Close();
                        comPort = null;
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    i++;
                }
            }
            // When nothing is found, no port is chosen, so OK saves none.
            if (comPort != null && comPort.IsOpen) comPort.Close();
            comPort = null;
            MessageBox.Show("The Loopback connector was not found on any COM port. Check that serial connector is not loose.", "Auto Detect Failed", 
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Cursor = Cursors.Arrow;
        }

        private bool AutoTest()
        {
            try {
                // Reads the model through sC, so sC.comPort must already point at the port being
                // checked.
                int mdl = sC.GetModel();
                if (mdl == 18)
                    return true;
                else return false;
            }
            catch (Exception er) {
                eventLogger.LogEvent(er.Message);
                return false;
            }
        }

        private void AutoDetect_Click(object sender, System.EventArgs e)
        {
            int i = 0;
            string sPort;
            Cursor = Cursors.WaitCursor;
            
            sPort = comPort != null ? comPort.PortName : null;
            // The current port is tried first, and only when it is not null, so AutoTest never
            // runs against a missing port here.
            if (comPort != null && AutoTest())
            {
                config.UpdateAppSetting("ComPortSelected", comPort.PortName);
                testWorked = true;
                MessageBox.Show(
                    String.Format("Receiver device detected on {0}.", comPort.PortName),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Cursor = Cursors.Arrow;
                return;
            }
                
            foreach (string name in portNames)
            {              
                if (name.Equals(sPort)) i++;
                else
                {
                    if (comPort != null) comPort.Close();
                    try
                    {
                        comPort = new SerialPort(name, 19200, Parity.None, 8, StopBits.One);                                              
                        comPort.Open();
                        comPort.DtrEnable = true;
                        // sC is pointed at the new port before AutoTest, which reads through sC.
                        sC.comPort = comPort;
                        // Reads wait up to 3000 ms here instead of the loopback scan's 100 ms, so
                        // each port that does not answer slows this scan far more.
                        comPort.ReadTimeout = 3000;
                        // A port that answers with another model returns false without throwing
                        // and stays open until the next pass or the code after the loop closes it.
                        if (AutoTest())
                        {
                            config.UpdateAppSetting("ComPortSelected", comPort.PortName);
                            testWorked = true;
                            MessageBox.Show(
                                String.Format("Receiver device detected on {0}.", comPort.PortName),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // As in the loopback scan, the selection is made with notStartup false
                            // so the found port is not reopened.
                            notStartup = false;
                            ChoosePort.SelectedIndex = i;
                            notStartup = true;
                            Cursor = Cursors.Arrow;
                            return;
                        }
                    }
                    catch(Exception ex)
                    {
                        if (comPort != null) comPort.Close();
                        comPort = null;
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    i++;
                }
            }
            // When nothing is found, no port is chosen, so OK saves none.
            if (comPort != null && comPort.IsOpen) comPort.Close();
            comPort = null;
            MessageBox.Show("The Receiver device was not found on any COM port. Check connections and Envoy8X power.", "Auto Detect Failed", 
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Cursor = Cursors.Arrow;
        }

        private void HelpBtn_Click(object sender, System.EventArgs e)
        {
            // The Help button, the title-bar help button and the help request all open the same
            // help topic.
            AppGlobals.ShowHelpTopic(this, "120");
        }

        private void ComPortSetupForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            AppGlobals.ShowHelpTopic(this, "120");
        }

        private void ComPortSetupForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppGlobals.ShowHelpTopic(this, "120");
        }
    }
}
