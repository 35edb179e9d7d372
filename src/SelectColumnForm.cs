/*
 * Lets the user pick which data fields to show, using one checkbox per field arranged in five
 * group boxes. On load, `DBComms` fills per-category arrays of field names. `SetColumns` then
 * ticks each checkbox whose `Name` matches a name in those arrays. On OK, each group is walked in
 * tab order to build comma-separated name lists, which are written, with two "1"/"0" flags, to
 * application settings through `AppConfig`. Select All, Clear All, Default and double-clicking a
 * group only change the checkboxes on screen; nothing is saved until OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TormeLio.Utilities;

namespace TormeLio
{
    public partial class SelectColumnForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of both the saved and the default field selections; the same instance fills the
        /// arrays below by ref.
        /// </summary>
        private DBComms dbComm = new DBComms();
        /// <summary>
        /// Field-name arrays, one per category, each holding checkbox names; `SetColumns` reads
        /// `ISS`, `leafSoil`, `inside`, `diagnostic` and `raw` to decide which boxes to tick.
        /// </summary>
        private System.String[] ISS;
        private System.String[] tempHum;
        private System.String[] wind;
        private System.String[] rain;
        private System.String[] leafSoil;
        private System.String[] inside;
        private System.String[] diagnostic;
        private System.String[] raw;
         /// <summary>
         /// Stored as the strings "1" or "0" rather than bools, matching the values written to and
         /// read from settings.
         /// </summary>
         private System.String showVolCounts;
        private System.String showRawVol;
                          
        public SelectColumnForm()
        {
            InitializeComponent();
        }

        private void SelectColumnForm_Load(object sender, EventArgs e)
        {
            // The ref arguments are overwritten with the saved selection, so `SetColumns` must run
            // after this call, not before.
            dbComm.GetSelectedColumns(ref ISS, ref tempHum, ref wind,
                ref rain, ref leafSoil, ref inside,
                ref diagnostic, ref raw,
                ref showVolCounts, ref showRawVol);
            SetColumns();
        }

        private void SelectAllBtn_Click(object sender, EventArgs e)
        {
            DialogResult d;

            // Asks for confirmation first; answering No leaves every checkbox unchanged.
            d = MessageBox.Show("Selecting all data fields may slow down data browsing speed.\n" +
                "Do you want to continue?",
                this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (d == DialogResult.No)
                return;
            SetAllColumns(true);
        }

        private void ClearAllBtn_Click(object sender, EventArgs e)
        {
            SetAllColumns(false);
        }

        private void SetDefaultBtn_Click(object sender, EventArgs e)
        {
             // Only replaces the on-screen ticks; the defaults are persisted only if the user then
             // presses OK.
             LoadDefaults();
         }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            System.String selISS = "";
            System.String selTempHum = "";
            System.String selWind = "";
            System.String selRain = "";
            System.String selLeafSoil = "";
            System.String selRaw = "";
            System.String selDiag = "";
            System.String selInside = "";

            System.String temp;

            CheckBox c;
            // Each group is scanned the same way: start at its TabIndex 0 checkbox, then step
            // `Controls.Count - 1` times with `GetNextControl`. This relies on each group's
            // checkboxes having consecutive tab positions, with no other control between them.
            // Reordering TabIndex values changes which boxes are collected, and a non-CheckBox
            // reached by a step makes the cast throw.
            c = TempOut;
            if (c.Checked)
            {
                // `TempOut` counts as both an ISS column and a temp/humidity column.
                selISS = c.Name + ",";
                selTempHum = c.Name + ",";
            }

            // The ISS group has 19 checkboxes, so this loop steps 18 times after `TempOut`,
            // covering tab positions 1 through 19.
            for (int i = 0; i < ISSGrpBox.Controls.Count - 1; i++)
            {
                c = (CheckBox)this.GetNextControl(c, true);

                if (c.Checked)
                {
                    temp = c.Name;
                    selISS = selISS + c.Name + ",";
                    // Every checked ISS name goes into `selISS`; only the names listed here are
                    // also copied into the temp/humidity, wind or rain lists. `THSWIndex`,
                    // `LowWindChill`, `ET`, `SolarRad`, `HiSolarRad`, `UV` and `HiUV` appear only
                    // in `selISS`.
                    if (temp == "HiTempOut" ||
                        temp == "LowTempOut" ||
                        temp == "HumOut" ||
                        temp == "DewPoint" ||
                        temp == "HeatIndex")
                        selTempHum = selTempHum + c.Name + ",";
                    else if (temp == "WindSpeed" ||
                        temp == "ScalerAvgWindDir" ||
                        temp == "HiWindSpeed" ||
                        temp == "HiWindDir" ||
                        temp == "DominantDir")
                        selWind = selWind + c.Name + ",";
                    else if (temp == "RainAmount" ||
                        temp == "HiRainRate")
                        selRain = selRain + c.Name + ",";
                }
            }

            c = TempIn;
            if (c.Checked)
                selInside = c.Name + ",";
            for (int i = 0; i < InsideGrpBox.Controls.Count - 1; i++)
            {
                c = (CheckBox)this.GetNextControl(c, true);

                if (c.Checked)
                    selInside = selInside + c.Name + ",";
            }

            c = SoilMoist1;
            if (c.Checked)
                selLeafSoil = c.Name + ",";
            for (int i = 0; i < LeafSoilGrpBox.Controls.Count - 1; i++)
            {
                c = (CheckBox)this.GetNextControl(c, true);

                if (c.Checked)
                    selLeafSoil = selLeafSoil + c.Name + ",";
            }

            c = PacketsReceived;
            if (c.Checked)
                selDiag = c.Name + ",";
            // Uses `Count - 3`: 12 controls give 9 steps from `PacketsReceived` (tab 0) to
            // `ReedClosed` (tab 9). This keeps the two display-option boxes at tabs 10 and 11 out
            // of the diagnostic list; they are saved separately below.
            for (int i = 0; i < DiagGrpBox.Controls.Count-3 ; i++)
            {
                c = (CheckBox)this.GetNextControl(c, true);

                if (c.Checked)
                    selDiag = selDiag + c.Name + ",";
            }

            c = RawData1;
            if (c.Checked)
                selRaw = c.Name + ",";
            for (int i = 0; i < RawGrpBox.Controls.Count - 1; i++)
            {
                c = (CheckBox)this.GetNextControl(c, true);

                if (c.Checked)
                    selRaw = selRaw + c.Name + ",";
            }

            // Removes the trailing separator, e.g. "TempOut,HiTempOut," becomes
            // "TempOut,HiTempOut"; with nothing checked the value stays "".
            char[] charsToTrim = { ',' };
            selISS = selISS.TrimEnd(charsToTrim);
            selTempHum = selTempHum.TrimEnd(charsToTrim);
            selWind = selWind.TrimEnd(charsToTrim);
            selRain = selRain.TrimEnd(charsToTrim);
            selInside = selInside.TrimEnd(charsToTrim);
            selLeafSoil = selLeafSoil.TrimEnd(charsToTrim);
            selRaw = selRaw.TrimEnd(charsToTrim);
            selDiag = selDiag.TrimEnd(charsToTrim);

            if (ShowVolCounts.Checked)
                showVolCounts = "1";
            else
                showVolCounts = "0";

            if (ShowRawVol.Checked)
                showRawVol = "1";
            else
                showRawVol = "0";

            // Ten settings are written, one per category list plus the two flags; the keys must
            // match what `DBComms` reads back on the next load.
            AppConfig config = new AppConfig();

            config.UpdateAppSetting("ISSSelectedCols", selISS);
            config.UpdateAppSetting("TempHumSelectedCols", selTempHum);
            config.UpdateAppSetting("WindSelectedCols", selWind);
            config.UpdateAppSetting("RainSelectedCols", selRain);
            config.UpdateAppSetting("LeafSoilSelectedCols", selLeafSoil);
            config.UpdateAppSetting("RawSelectedCols", selRaw);
            config.UpdateAppSetting("DiagnosticSelectedCols", selDiag);
            config.UpdateAppSetting("InsideSelectedCols", selInside);
            config.UpdateAppSetting("ShowVolCounts", showVolCounts);
            config.UpdateAppSetting("ShowRawVol", showRawVol);

            Close();
         }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SetAllColumns(bool select)
        {
            // Uses `as` and then dereferences, so every child of these five group boxes must be a
            // CheckBox. This includes `ShowVolCounts` and `ShowRawVol`, which therefore also
            // follow Select All and Clear All.
            foreach (Control c in ISSGrpBox.Controls)
            {
                CheckBox chk = c as CheckBox;
                chk.Checked = select;
            }

            foreach (Control c in LeafSoilGrpBox.Controls)
            {
                CheckBox chk = c as CheckBox;
                chk.Checked = select;
            }

            foreach (Control c in InsideGrpBox.Controls)
            {
                CheckBox chk = c as CheckBox;
                chk.Checked = select;
            }

            foreach (Control c in DiagGrpBox.Controls)
            {
                CheckBox chk = c as CheckBox;
                chk.Checked = select;
            }

            foreach (Control c in RawGrpBox.Controls)
            {
                CheckBox chk = c as CheckBox;
                chk.Checked = select;
            }
        }

        private void SetColumns()
        {
            Control[] ctl;
           // Clears everything first, so only names present in the arrays end up ticked.
           SetAllColumns(false);

            foreach (System.String str in ISS)
            {
                // Searches child controls recursively by `Name` and takes the first match; each
                // stored string must equal an existing checkbox name, or indexing `ctl[0]` fails.
                ctl = this.Controls.Find(str, true);
                ((CheckBox)ctl[0]).Checked = true;
            }
            foreach (System.String str in leafSoil)
            {
                ctl = this.Controls.Find(str, true);
                ((CheckBox)ctl[0]).Checked = true;
            }

            foreach (System.String str in diagnostic)
            {
                ctl = this.Controls.Find(str, true);
                ((CheckBox)ctl[0]).Checked = true;
            }

            foreach (System.String str in inside)
            {
                ctl = this.Controls.Find(str, true);
                ((CheckBox)ctl[0]).Checked = true;
            }

            foreach (System.String str in raw)
            {
                ctl = this.Controls.Find(str, true);
                ((CheckBox)ctl[0]).Checked = true;
            }

            // Any value other than exactly "1" leaves the box unticked.
            if (showVolCounts == "1")
                ShowVolCounts.Checked = true;
            else
                ShowVolCounts.Checked = false;
            if (showRawVol == "1")
                ShowRawVol.Checked = true;
            else
                ShowRawVol.Checked = false;
         }
        
        private void LoadDefaults()
        {
            // The clear here is repeated inside `SetColumns`; the default arrays replace the
            // loaded ones in the same fields.
            SetAllColumns(false);
            dbComm.GetDefaultColumns(ref ISS, ref tempHum, ref wind,
                ref rain, ref leafSoil, ref inside,
                ref diagnostic, ref raw,
                ref showVolCounts, ref showRawVol);
            SetColumns();
        }

        private void HelpBtn_Click(object sender, EventArgs e)
        {
            // The button, the title-bar help button and F1 (`HelpRequested`) all open the same
            // topic.
            AppGlobals.ShowHelpTopic(this,"290");
        }

        private void SelectColumnForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            AppGlobals.ShowHelpTopic(this,"290");
        }

        private void SelectColumnForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppGlobals.ShowHelpTopic(this,"290");
        }

        private void ISSGrpBox_Enter(object sender, EventArgs e)
        {

        }

        private void SelectColumnForm_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Double-clicking the form near a group inverts every checkbox in that group. The click
        /// point is in form client coordinates, as are the group locations, since the groups are
        /// direct children of the form. Only the first rectangle that contains the point is acted
        /// on.
        /// </summary>
        private void SelectColumnForm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // check if mouse click is within first group box+/-5
            Rectangle g = new Rectangle(ISSGrpBox.Location, new Size(ISSGrpBox.Width, ISSGrpBox.Height));
            // Grows the ISS rectangle only vertically, 5 pixels above and below; the horizontal
            // bounds stay exact.
            g.Inflate(0, 5);
            if (g.Contains(e.X, e.Y))
            {
                CheckBox c;
                c = TempOut;
                if (TempOut.Checked)
                    TempOut.Checked = false;
                else
                    TempOut.Checked = true;
                for (int i = 0; i < ISSGrpBox.Controls.Count - 1; i++)
                {
                    c = (CheckBox)this.GetNextControl(c, true);
                    if (c.Checked)
                        c.Checked = false;
                    else
                        c.Checked = true;
                }
                return;
            }
            // check if mouse click is within Leaf/Soil group box, increase size by 5
            g = new Rectangle(LeafSoilGrpBox.Location, new Size(LeafSoilGrpBox.Width, LeafSoilGrpBox.Height));
            // Inflate(5, 5) grows each side by 5. The Leaf/Soil box at (15, 279) with size 416×110
            // becomes (10, 274) with size 426×120, so clicks with x from 10 to 435 and y from 274
            // to 393 count.
            g.Inflate(5, 5);
            if (g.Contains(e.X, e.Y))
            {
                CheckBox c;
                // Same tab-order walk as in `OKBtn_Click`: flip the first box, then flip
                // `Controls.Count - 1` successors.
                c = SoilMoist1;
                 if (SoilMoist1.Checked)
                    SoilMoist1.Checked = false;
                else
                    SoilMoist1.Checked = true;
                for (int i = 0; i < LeafSoilGrpBox.Controls.Count - 1; i++)
                {
                    c = (CheckBox)this.GetNextControl(c, true);
                    if (c.Checked)
                        c.Checked = false;
                    else
                        c.Checked = true;
                }
                return;
            }
            // check if mouse click is within Diagnostic group box, increase size by 5
            g = new Rectangle(DiagGrpBox.Location, new Size(DiagGrpBox.Width, DiagGrpBox.Height));
            g.Inflate(5, 5);
            if (g.Contains(e.X, e.Y))
            {
                CheckBox c;
                c = PacketsReceived;
                if (PacketsReceived.Checked)
                    PacketsReceived.Checked = false;
                else
                    PacketsReceived.Checked = true;
                // Unlike the OK handler, this steps `Count - 1` = 11 times, so `ShowVolCounts` and
                // `ShowRawVol` are inverted too.
                for (int i = 0; i < DiagGrpBox.Controls.Count - 1; i++)
                {
                    c = (CheckBox)this.GetNextControl(c, true);
                    if (c.Checked)
                        c.Checked = false;
                    else
                        c.Checked = true;
                }
                return;
            }
            // check if mouse click is within Inside group box, increase size by 5
            g = new Rectangle(InsideGrpBox.Location, new Size(InsideGrpBox.Width, InsideGrpBox.Height));
            g.Inflate(5, 5);
            if (g.Contains(e.X, e.Y))
            {
                CheckBox c;
                c = TempIn;
                if (TempIn.Checked)
                    TempIn.Checked = false;
                else
                    TempIn.Checked = true;
                for (int i = 0; i < InsideGrpBox.Controls.Count - 1; i++)
                {
                    c = (CheckBox)this.GetNextControl(c, true);
                    if (c.Checked)
                        c.Checked = false;
                    else
                        c.Checked = true;
                }
                return;
            }
            // check if mouse click is within Raw group box, increase size by 5
            g = new Rectangle(RawGrpBox.Location, new Size(RawGrpBox.Width, RawGrpBox.Height));
            g.Inflate(5, 5);
            if (g.Contains(e.X, e.Y))
            {
                CheckBox c;
                // Last group checked; with no match the double-click does nothing.
                c = RawData1;
                if (RawData1.Checked)
                    RawData1.Checked = false;
                else
                    RawData1.Checked = true;
                for (int i = 0; i < RawGrpBox.Controls.Count - 1; i++)
                {
                    c = (CheckBox)this.GetNextControl(c, true);
                    if (c.Checked)
                        c.Checked = false;
                    else
                        c.Checked = true;
                }
            }
        }

 }
}
