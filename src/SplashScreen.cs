using System;
using System.Windows.Forms;

namespace TormeLio
{
    /// <summary>
    /// Shown while the main window loads; it closes itself after a few seconds.
    /// </summary>
    public partial class SplashScreen : Form
    {
        public SplashScreen()
        {
            InitializeComponent();
            TitleLabel.Text = AboutIEForm.AssemblyTitle;
        }

        private void SplashScreen_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            CloseTimer.Start();
        }

        private void CloseTimer_Tick(object sender, EventArgs e)
        {
            // Dispose rather than Close: a form disabled by an open dialog of the main window
            // ignores Close.
            CloseTimer.Stop();
            Dispose();
        }
    }
}
