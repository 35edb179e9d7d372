using System;
using System.Reflection;
using System.Windows.Forms;

namespace TormeLio
{
    /// <summary>
    /// The About box: the program's title and version from its assembly attributes, and the
    /// firmware version of the receiver ("" when no receiver answered).
    /// </summary>
    public partial class AboutIEForm : Form
    {
        public AboutIEForm(string fwVersion)
        {
            InitializeComponent();
            Text = "About " + AssemblyTitle;
            TitleLabel.Text = AssemblyTitle;
            VersionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            FirmwareLabel.Text = "Receiver firmware version: " + (fwVersion == string.Empty ? "----" : fwVersion);
        }

        public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0 && ((AssemblyTitleAttribute)attributes[0]).Title != string.Empty)
                    return ((AssemblyTitleAttribute)attributes[0]).Title;
                return Assembly.GetExecutingAssembly().GetName().Name;
            }
        }

        private void AboutIEForm_Load(object sender, EventArgs e)
        {
            CenterToScreen();
        }
    }
}
