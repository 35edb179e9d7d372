using System;
using System.Windows.Forms;

namespace TormeLio
{
    /// <summary>
    /// First-time database setup: Express (an Access file beside the program, which Main
    /// creates) or Custom (the connection dialog).
    /// </summary>
    public partial class DBSetupForm : Form
    {
        public DBSetupForm()
        {
            InitializeComponent();
        }

        public bool IsExpressSetup()
        {
            return ExpressRadioBtn.Checked;
        }

        private void DBSetupForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
        }
    }
}
