/*
 * Fills two text boxes at load, converted to the user's units: the barometer from the Int16 at
 * offset 7 of a LOOP2 buffer, and the elevation from the Int16 at offset 20 of the setup block.
 * Set parses both, sends them to the receiver through SetBarometer, then stores the elevation in
 * the receiver's database record, found by the ID in the setup block read at load.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    /// <summary>
    /// Sets the receiver's barometer to a reading entered in the user's units, at the station's
    /// elevation, which is also stored as the receiver's Elevation in the database.
    /// </summary>
    public partial class SetBar : Form
    {
        public StationComms sC;
        private byte[] setupBlock;

        public SetBar(SerialPort comPort)
        {
            sC = new StationComms(comPort);
            InitializeComponent();
        }

        private void SetBar_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            BarUnit.Text = Units.GetBarStr();
            ElevationUnit.Text = Units.GetElevationStr();
            try
            {
                setupBlock = sC.ReadSetup();
                // BitConverter reads the two bytes in the machine's byte order.
                Barometer.Text = Units.GetBarStr(BitConverter.ToInt16(sC.GetLoop2Buffer(0), 7));
                Elevation.Text = Units.GetElevationStr(BitConverter.ToInt16(setupBlock, 20));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void Set_Click(object sender, EventArgs e)
        {
            int bar;
            short elevation;
            try
            {
                // A parse error returns before anything is sent, leaving the dialog open for
                // correction.
                bar = Units.ParseBarometer(Barometer.Text);
                elevation = Units.ParseElevation(Elevation.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // The database is updated only after this returns; if it throws, the elevation is
                // not stored and the error is shown.
                sC.SetBarometer(bar, elevation);

                DBComms dbComms = new DBComms();
                ReceiverRec rec = new ReceiverRec();
                // Uses the block read at load, not a fresh one; a missing record is skipped
                // without a message.
                if (dbComms.GetReceiver(sC.ReadEnvoyID(setupBlock), ref rec) == DBResult.DB_SUCCESS)
                {
                    rec.elevation = elevation;
                    if (dbComms.UpdateReceiver(rec) != DBResult.DB_SUCCESS)
                        MessageBox.Show("Save elevation to database failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after either outcome of the send, so the dialog closes even when the
            // receiver rejected the values.
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
