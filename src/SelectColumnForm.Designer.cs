namespace TormeLio
{
    partial class SelectColumnForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectColumnForm));
            this.ISSGrpBox = new System.Windows.Forms.GroupBox();
            this.HiSolarRad = new System.Windows.Forms.CheckBox();
            this.SolarRad = new System.Windows.Forms.CheckBox();
            this.HiUV = new System.Windows.Forms.CheckBox();
            this.UV = new System.Windows.Forms.CheckBox();
            this.ET = new System.Windows.Forms.CheckBox();
            this.HiRainRate = new System.Windows.Forms.CheckBox();
            this.RainAmount = new System.Windows.Forms.CheckBox();
            this.THSWIndex = new System.Windows.Forms.CheckBox();
            this.HeatIndex = new System.Windows.Forms.CheckBox();
            this.HiWindDir = new System.Windows.Forms.CheckBox();
            this.DominantDir = new System.Windows.Forms.CheckBox();
            this.LowWindChill = new System.Windows.Forms.CheckBox();
            this.HiWindSpeed = new System.Windows.Forms.CheckBox();
            this.WindSpeed = new System.Windows.Forms.CheckBox();
            this.HumOut = new System.Windows.Forms.CheckBox();
            this.LowTempOut = new System.Windows.Forms.CheckBox();
            this.DewPoint = new System.Windows.Forms.CheckBox();
            this.HiTempOut = new System.Windows.Forms.CheckBox();
            this.TempOut = new System.Windows.Forms.CheckBox();
            this.LeafSoilGrpBox = new System.Windows.Forms.GroupBox();
            this.LeafSoilTemp4 = new System.Windows.Forms.CheckBox();
            this.LeafSoilTemp3 = new System.Windows.Forms.CheckBox();
            this.LeafSoilTemp2 = new System.Windows.Forms.CheckBox();
            this.LeafSoilTemp1 = new System.Windows.Forms.CheckBox();
            this.SoilMoist4 = new System.Windows.Forms.CheckBox();
            this.SoilMoist3 = new System.Windows.Forms.CheckBox();
            this.SoilMoist2 = new System.Windows.Forms.CheckBox();
            this.SoilMoist1 = new System.Windows.Forms.CheckBox();
            this.LeafWetness2 = new System.Windows.Forms.CheckBox();
            this.LeafWetness1 = new System.Windows.Forms.CheckBox();
            this.InsideGrpBox = new System.Windows.Forms.GroupBox();
            this.GlobalStatus = new System.Windows.Forms.CheckBox();
            this.ConsoleBatteryVol = new System.Windows.Forms.CheckBox();
            this.HeatIndexIn = new System.Windows.Forms.CheckBox();
            this.DewPointIn = new System.Windows.Forms.CheckBox();
            this.TempIn = new System.Windows.Forms.CheckBox();
            this.HumIn = new System.Windows.Forms.CheckBox();
            this.Barometer = new System.Windows.Forms.CheckBox();
            this.DiagGrpBox = new System.Windows.Forms.GroupBox();
            this.ShowRawVol = new System.Windows.Forms.CheckBox();
            this.TXStatus = new System.Windows.Forms.CheckBox();
            this.ShowVolCounts = new System.Windows.Forms.CheckBox();
            this.RadioResynchs = new System.Windows.Forms.CheckBox();
            this.RadioRSSI = new System.Windows.Forms.CheckBox();
            this.RadioAFC = new System.Windows.Forms.CheckBox();
            this.ReedOpen = new System.Windows.Forms.CheckBox();
            this.ChannelBatteryVol = new System.Windows.Forms.CheckBox();
            this.SolarPanelVol = new System.Windows.Forms.CheckBox();
            this.PacketsReceived = new System.Windows.Forms.CheckBox();
            this.SuperCapVol = new System.Windows.Forms.CheckBox();
            this.ReedClosed = new System.Windows.Forms.CheckBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.SelectAllBtn = new System.Windows.Forms.Button();
            this.ClearAllBtn = new System.Windows.Forms.Button();
            this.SetDefaultBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.RawGrpBox = new System.Windows.Forms.GroupBox();
            this.RawData8 = new System.Windows.Forms.CheckBox();
            this.RawData7 = new System.Windows.Forms.CheckBox();
            this.RawData5 = new System.Windows.Forms.CheckBox();
            this.RawData6 = new System.Windows.Forms.CheckBox();
            this.RawData9 = new System.Windows.Forms.CheckBox();
            this.RawData4 = new System.Windows.Forms.CheckBox();
            this.RawData3 = new System.Windows.Forms.CheckBox();
            this.RawData1 = new System.Windows.Forms.CheckBox();
            this.RawData2 = new System.Windows.Forms.CheckBox();
            this.RawData10 = new System.Windows.Forms.CheckBox();
            this.HelpBtn = new System.Windows.Forms.Button();
            this.ISSGrpBox.SuspendLayout();
            this.LeafSoilGrpBox.SuspendLayout();
            this.InsideGrpBox.SuspendLayout();
            this.DiagGrpBox.SuspendLayout();
            this.RawGrpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ISSGrpBox
            // 
            this.ISSGrpBox.Controls.Add(this.HiSolarRad);
            this.ISSGrpBox.Controls.Add(this.SolarRad);
            this.ISSGrpBox.Controls.Add(this.HiUV);
            this.ISSGrpBox.Controls.Add(this.UV);
            this.ISSGrpBox.Controls.Add(this.ET);
            this.ISSGrpBox.Controls.Add(this.HiRainRate);
            this.ISSGrpBox.Controls.Add(this.RainAmount);
            this.ISSGrpBox.Controls.Add(this.THSWIndex);
            this.ISSGrpBox.Controls.Add(this.HeatIndex);
            this.ISSGrpBox.Controls.Add(this.HiWindDir);
            this.ISSGrpBox.Controls.Add(this.DominantDir);
            this.ISSGrpBox.Controls.Add(this.LowWindChill);
            this.ISSGrpBox.Controls.Add(this.HiWindSpeed);
            this.ISSGrpBox.Controls.Add(this.WindSpeed);
            this.ISSGrpBox.Controls.Add(this.HumOut);
            this.ISSGrpBox.Controls.Add(this.LowTempOut);
            this.ISSGrpBox.Controls.Add(this.DewPoint);
            this.ISSGrpBox.Controls.Add(this.HiTempOut);
            this.ISSGrpBox.Controls.Add(this.TempOut);
            this.ISSGrpBox.Location = new System.Drawing.Point(15, 11);
            this.ISSGrpBox.Name = "ISSGrpBox";
            this.ISSGrpBox.Size = new System.Drawing.Size(416, 255);
            this.ISSGrpBox.TabIndex = 0;
            this.ISSGrpBox.TabStop = false;
            this.ISSGrpBox.Text = "ISS/TempHum/Wind/Rain Channels";
            // 
            // HiSolarRad
            // 
            this.HiSolarRad.AutoSize = true;
            this.HiSolarRad.Location = new System.Drawing.Point(225, 162);
            this.HiSolarRad.Name = "HiSolarRad";
            this.HiSolarRad.Size = new System.Drawing.Size(123, 17);
            this.HiSolarRad.TabIndex = 17;
            this.HiSolarRad.Text = "High Solar Radiation";
            this.HiSolarRad.UseVisualStyleBackColor = true;
            // 
            // SolarRad
            // 
            this.SolarRad.AutoSize = true;
            this.SolarRad.Location = new System.Drawing.Point(225, 139);
            this.SolarRad.Name = "SolarRad";
            this.SolarRad.Size = new System.Drawing.Size(98, 17);
            this.SolarRad.TabIndex = 16;
            this.SolarRad.Text = "Solar Radiation";
            this.SolarRad.UseVisualStyleBackColor = true;
            // 
            // HiUV
            // 
            this.HiUV.AutoSize = true;
            this.HiUV.Location = new System.Drawing.Point(225, 208);
            this.HiUV.Name = "HiUV";
            this.HiUV.Size = new System.Drawing.Size(66, 17);
            this.HiUV.TabIndex = 19;
            this.HiUV.Text = "High UV";
            this.HiUV.UseVisualStyleBackColor = true;
            // 
            // UV
            // 
            this.UV.AutoSize = true;
            this.UV.Location = new System.Drawing.Point(225, 185);
            this.UV.Name = "UV";
            this.UV.Size = new System.Drawing.Size(41, 17);
            this.UV.TabIndex = 18;
            this.UV.Text = "UV";
            this.UV.UseVisualStyleBackColor = true;
            // 
            // ET
            // 
            this.ET.AutoSize = true;
            this.ET.Location = new System.Drawing.Point(225, 116);
            this.ET.Name = "ET";
            this.ET.Size = new System.Drawing.Size(40, 17);
            this.ET.TabIndex = 15;
            this.ET.Text = "ET";
            this.ET.UseVisualStyleBackColor = true;
            // 
            // HiRainRate
            // 
            this.HiRainRate.AutoSize = true;
            this.HiRainRate.Location = new System.Drawing.Point(225, 93);
            this.HiRainRate.Name = "HiRainRate";
            this.HiRainRate.Size = new System.Drawing.Size(99, 17);
            this.HiRainRate.TabIndex = 14;
            this.HiRainRate.Text = "High Rain Rate";
            this.HiRainRate.UseVisualStyleBackColor = true;
            // 
            // RainAmount
            // 
            this.RainAmount.AutoSize = true;
            this.RainAmount.Location = new System.Drawing.Point(225, 70);
            this.RainAmount.Name = "RainAmount";
            this.RainAmount.Size = new System.Drawing.Size(114, 17);
            this.RainAmount.TabIndex = 13;
            this.RainAmount.Text = "Total Rain Amount";
            this.RainAmount.UseVisualStyleBackColor = true;
            // 
            // THSWIndex
            // 
            this.THSWIndex.AutoSize = true;
            this.THSWIndex.Location = new System.Drawing.Point(16, 162);
            this.THSWIndex.Name = "THSWIndex";
            this.THSWIndex.Size = new System.Drawing.Size(88, 17);
            this.THSWIndex.TabIndex = 6;
            this.THSWIndex.Text = "THSW Index";
            this.THSWIndex.UseVisualStyleBackColor = true;
            // 
            // HeatIndex
            // 
            this.HeatIndex.AutoSize = true;
            this.HeatIndex.Location = new System.Drawing.Point(16, 139);
            this.HeatIndex.Name = "HeatIndex";
            this.HeatIndex.Size = new System.Drawing.Size(78, 17);
            this.HeatIndex.TabIndex = 5;
            this.HeatIndex.Text = "Heat Index";
            this.HeatIndex.UseVisualStyleBackColor = true;
            // 
            // HiWindDir
            // 
            this.HiWindDir.AutoSize = true;
            this.HiWindDir.Location = new System.Drawing.Point(225, 24);
            this.HiWindDir.Name = "HiWindDir";
            this.HiWindDir.Size = new System.Drawing.Size(121, 17);
            this.HiWindDir.TabIndex = 11;
            this.HiWindDir.Text = "High Wind Direction";
            this.HiWindDir.UseVisualStyleBackColor = true;
            // 
            // DominantDir
            // 
            this.DominantDir.AutoSize = true;
            this.DominantDir.Location = new System.Drawing.Point(225, 47);
            this.DominantDir.Name = "DominantDir";
            this.DominantDir.Size = new System.Drawing.Size(144, 17);
            this.DominantDir.TabIndex = 12;
            this.DominantDir.Text = "Dominant Wind Direction";
            this.DominantDir.UseVisualStyleBackColor = true;
            // 
            // LowWindChill
            // 
            this.LowWindChill.AutoSize = true;
            this.LowWindChill.Location = new System.Drawing.Point(16, 231);
            this.LowWindChill.Name = "LowWindChill";
            this.LowWindChill.Size = new System.Drawing.Size(96, 17);
            this.LowWindChill.TabIndex = 9;
            this.LowWindChill.Text = "Low Wind Chill";
            this.LowWindChill.UseVisualStyleBackColor = true;
            // 
            // HiWindSpeed
            // 
            this.HiWindSpeed.AutoSize = true;
            this.HiWindSpeed.Location = new System.Drawing.Point(16, 208);
            this.HiWindSpeed.Name = "HiWindSpeed";
            this.HiWindSpeed.Size = new System.Drawing.Size(110, 17);
            this.HiWindSpeed.TabIndex = 8;
            this.HiWindSpeed.Text = "High Wind Speed";
            this.HiWindSpeed.UseVisualStyleBackColor = true;
            // 
            // WindSpeed
            // 
            this.WindSpeed.AutoSize = true;
            this.WindSpeed.Location = new System.Drawing.Point(16, 185);
            this.WindSpeed.Name = "WindSpeed";
            this.WindSpeed.Size = new System.Drawing.Size(85, 17);
            this.WindSpeed.TabIndex = 7;
            this.WindSpeed.Text = "Wind Speed";
            this.WindSpeed.UseVisualStyleBackColor = true;
            // 
            // HumOut
            // 
            this.HumOut.AutoSize = true;
            this.HumOut.Location = new System.Drawing.Point(16, 93);
            this.HumOut.Name = "HumOut";
            this.HumOut.Size = new System.Drawing.Size(105, 17);
            this.HumOut.TabIndex = 3;
            this.HumOut.Text = "Outside Humidity";
            this.HumOut.UseVisualStyleBackColor = true;
            // 
            // LowTempOut
            // 
            this.LowTempOut.AutoSize = true;
            this.LowTempOut.Location = new System.Drawing.Point(16, 70);
            this.LowTempOut.Name = "LowTempOut";
            this.LowTempOut.Size = new System.Drawing.Size(148, 17);
            this.LowTempOut.TabIndex = 2;
            this.LowTempOut.Text = "Low Outside Temperature";
            this.LowTempOut.UseVisualStyleBackColor = true;
            // 
            // DewPoint
            // 
            this.DewPoint.AutoSize = true;
            this.DewPoint.Location = new System.Drawing.Point(16, 116);
            this.DewPoint.Name = "DewPoint";
            this.DewPoint.Size = new System.Drawing.Size(75, 17);
            this.DewPoint.TabIndex = 4;
            this.DewPoint.Text = "Dew Point";
            this.DewPoint.UseVisualStyleBackColor = true;
            // 
            // HiTempOut
            // 
            this.HiTempOut.AutoSize = true;
            this.HiTempOut.Location = new System.Drawing.Point(16, 47);
            this.HiTempOut.Name = "HiTempOut";
            this.HiTempOut.Size = new System.Drawing.Size(150, 17);
            this.HiTempOut.TabIndex = 1;
            this.HiTempOut.Text = "High Outside Temperature";
            this.HiTempOut.UseVisualStyleBackColor = true;
            // 
            // TempOut
            // 
            this.TempOut.AutoSize = true;
            this.TempOut.Location = new System.Drawing.Point(16, 24);
            this.TempOut.Name = "TempOut";
            this.TempOut.Size = new System.Drawing.Size(125, 17);
            this.TempOut.TabIndex = 0;
            this.TempOut.Text = "Outside Temperature";
            this.TempOut.UseVisualStyleBackColor = true;
            // 
            // LeafSoilGrpBox
            // 
            this.LeafSoilGrpBox.Controls.Add(this.LeafSoilTemp4);
            this.LeafSoilGrpBox.Controls.Add(this.LeafSoilTemp3);
            this.LeafSoilGrpBox.Controls.Add(this.LeafSoilTemp2);
            this.LeafSoilGrpBox.Controls.Add(this.LeafSoilTemp1);
            this.LeafSoilGrpBox.Controls.Add(this.SoilMoist4);
            this.LeafSoilGrpBox.Controls.Add(this.SoilMoist3);
            this.LeafSoilGrpBox.Controls.Add(this.SoilMoist2);
            this.LeafSoilGrpBox.Controls.Add(this.SoilMoist1);
            this.LeafSoilGrpBox.Controls.Add(this.LeafWetness2);
            this.LeafSoilGrpBox.Controls.Add(this.LeafWetness1);
            this.LeafSoilGrpBox.Location = new System.Drawing.Point(15, 279);
            this.LeafSoilGrpBox.Name = "LeafSoilGrpBox";
            this.LeafSoilGrpBox.Size = new System.Drawing.Size(416, 110);
            this.LeafSoilGrpBox.TabIndex = 1;
            this.LeafSoilGrpBox.TabStop = false;
            this.LeafSoilGrpBox.Text = "Leaf/Soil Channel";
            // 
            // LeafSoilTemp4
            // 
            this.LeafSoilTemp4.AutoSize = true;
            this.LeafSoilTemp4.Location = new System.Drawing.Point(134, 87);
            this.LeafSoilTemp4.Name = "LeafSoilTemp4";
            this.LeafSoilTemp4.Size = new System.Drawing.Size(141, 17);
            this.LeafSoilTemp4.TabIndex = 7;
            this.LeafSoilTemp4.Text = "Leaf/Soil Temperature 4";
            this.LeafSoilTemp4.UseVisualStyleBackColor = true;
            // 
            // LeafSoilTemp3
            // 
            this.LeafSoilTemp3.AutoSize = true;
            this.LeafSoilTemp3.Location = new System.Drawing.Point(134, 66);
            this.LeafSoilTemp3.Name = "LeafSoilTemp3";
            this.LeafSoilTemp3.Size = new System.Drawing.Size(141, 17);
            this.LeafSoilTemp3.TabIndex = 6;
            this.LeafSoilTemp3.Text = "Leaf/Soil Temperature 3";
            this.LeafSoilTemp3.UseVisualStyleBackColor = true;
            // 
            // LeafSoilTemp2
            // 
            this.LeafSoilTemp2.AutoSize = true;
            this.LeafSoilTemp2.Location = new System.Drawing.Point(134, 45);
            this.LeafSoilTemp2.Name = "LeafSoilTemp2";
            this.LeafSoilTemp2.Size = new System.Drawing.Size(141, 17);
            this.LeafSoilTemp2.TabIndex = 5;
            this.LeafSoilTemp2.Text = "Leaf/Soil Temperature 2";
            this.LeafSoilTemp2.UseVisualStyleBackColor = true;
            // 
            // LeafSoilTemp1
            // 
            this.LeafSoilTemp1.AutoSize = true;
            this.LeafSoilTemp1.Location = new System.Drawing.Point(134, 24);
            this.LeafSoilTemp1.Name = "LeafSoilTemp1";
            this.LeafSoilTemp1.Size = new System.Drawing.Size(141, 17);
            this.LeafSoilTemp1.TabIndex = 4;
            this.LeafSoilTemp1.Text = "Leaf/Soil Temperature 1";
            this.LeafSoilTemp1.UseVisualStyleBackColor = true;
            // 
            // SoilMoist4
            // 
            this.SoilMoist4.AutoSize = true;
            this.SoilMoist4.Location = new System.Drawing.Point(18, 87);
            this.SoilMoist4.Name = "SoilMoist4";
            this.SoilMoist4.Size = new System.Drawing.Size(95, 17);
            this.SoilMoist4.TabIndex = 3;
            this.SoilMoist4.Text = "Soil Moisture 4";
            this.SoilMoist4.UseVisualStyleBackColor = true;
            // 
            // SoilMoist3
            // 
            this.SoilMoist3.AutoSize = true;
            this.SoilMoist3.Location = new System.Drawing.Point(18, 66);
            this.SoilMoist3.Name = "SoilMoist3";
            this.SoilMoist3.Size = new System.Drawing.Size(95, 17);
            this.SoilMoist3.TabIndex = 2;
            this.SoilMoist3.Text = "Soil Moisture 3";
            this.SoilMoist3.UseVisualStyleBackColor = true;
            // 
            // SoilMoist2
            // 
            this.SoilMoist2.AutoSize = true;
            this.SoilMoist2.Location = new System.Drawing.Point(18, 45);
            this.SoilMoist2.Name = "SoilMoist2";
            this.SoilMoist2.Size = new System.Drawing.Size(95, 17);
            this.SoilMoist2.TabIndex = 1;
            this.SoilMoist2.Text = "Soil Moisture 2";
            this.SoilMoist2.UseVisualStyleBackColor = true;
            // 
            // SoilMoist1
            // 
            this.SoilMoist1.AutoSize = true;
            this.SoilMoist1.Location = new System.Drawing.Point(18, 24);
            this.SoilMoist1.Name = "SoilMoist1";
            this.SoilMoist1.Size = new System.Drawing.Size(95, 17);
            this.SoilMoist1.TabIndex = 0;
            this.SoilMoist1.Text = "Soil Moisture 1";
            this.SoilMoist1.UseVisualStyleBackColor = true;
            // 
            // LeafWetness2
            // 
            this.LeafWetness2.AutoSize = true;
            this.LeafWetness2.Location = new System.Drawing.Point(303, 45);
            this.LeafWetness2.Name = "LeafWetness2";
            this.LeafWetness2.Size = new System.Drawing.Size(101, 17);
            this.LeafWetness2.TabIndex = 9;
            this.LeafWetness2.Text = "Leaf Wetness 2";
            this.LeafWetness2.UseVisualStyleBackColor = true;
            // 
            // LeafWetness1
            // 
            this.LeafWetness1.AutoSize = true;
            this.LeafWetness1.Location = new System.Drawing.Point(303, 24);
            this.LeafWetness1.Name = "LeafWetness1";
            this.LeafWetness1.Size = new System.Drawing.Size(101, 17);
            this.LeafWetness1.TabIndex = 8;
            this.LeafWetness1.Text = "Leaf Wetness 1";
            this.LeafWetness1.UseVisualStyleBackColor = true;
            // 
            // InsideGrpBox
            // 
            this.InsideGrpBox.Controls.Add(this.GlobalStatus);
            this.InsideGrpBox.Controls.Add(this.ConsoleBatteryVol);
            this.InsideGrpBox.Controls.Add(this.HeatIndexIn);
            this.InsideGrpBox.Controls.Add(this.DewPointIn);
            this.InsideGrpBox.Controls.Add(this.TempIn);
            this.InsideGrpBox.Controls.Add(this.HumIn);
            this.InsideGrpBox.Controls.Add(this.Barometer);
            this.InsideGrpBox.Location = new System.Drawing.Point(453, 12);
            this.InsideGrpBox.Name = "InsideGrpBox";
            this.InsideGrpBox.Size = new System.Drawing.Size(421, 87);
            this.InsideGrpBox.TabIndex = 2;
            this.InsideGrpBox.TabStop = false;
            this.InsideGrpBox.Text = "Receiver (Inside) Data";
            // 
            // GlobalStatus
            // 
            this.GlobalStatus.AutoSize = true;
            this.GlobalStatus.Location = new System.Drawing.Point(274, 47);
            this.GlobalStatus.Name = "GlobalStatus";
            this.GlobalStatus.Size = new System.Drawing.Size(89, 17);
            this.GlobalStatus.TabIndex = 6;
            this.GlobalStatus.Text = "Global Status";
            this.GlobalStatus.UseVisualStyleBackColor = true;
            // 
            // ConsoleBatteryVol
            // 
            this.ConsoleBatteryVol.AutoSize = true;
            this.ConsoleBatteryVol.Location = new System.Drawing.Point(274, 26);
            this.ConsoleBatteryVol.Name = "ConsoleBatteryVol";
            this.ConsoleBatteryVol.Size = new System.Drawing.Size(144, 17);
            this.ConsoleBatteryVol.TabIndex = 5;
            this.ConsoleBatteryVol.Text = "Receiver Battery Voltage";
            this.ConsoleBatteryVol.UseVisualStyleBackColor = true;
            // 
            // HeatIndexIn
            // 
            this.HeatIndexIn.AutoSize = true;
            this.HeatIndexIn.Location = new System.Drawing.Point(154, 26);
            this.HeatIndexIn.Name = "HeatIndexIn";
            this.HeatIndexIn.Size = new System.Drawing.Size(109, 17);
            this.HeatIndexIn.TabIndex = 3;
            this.HeatIndexIn.Text = "Inside Heat Index";
            this.HeatIndexIn.UseVisualStyleBackColor = true;
            // 
            // DewPointIn
            // 
            this.DewPointIn.AutoSize = true;
            this.DewPointIn.Location = new System.Drawing.Point(16, 66);
            this.DewPointIn.Name = "DewPointIn";
            this.DewPointIn.Size = new System.Drawing.Size(106, 17);
            this.DewPointIn.TabIndex = 2;
            this.DewPointIn.Text = "Inside Dew Point";
            this.DewPointIn.UseVisualStyleBackColor = true;
            // 
            // TempIn
            // 
            this.TempIn.AutoSize = true;
            this.TempIn.Location = new System.Drawing.Point(16, 23);
            this.TempIn.Name = "TempIn";
            this.TempIn.Size = new System.Drawing.Size(117, 17);
            this.TempIn.TabIndex = 0;
            this.TempIn.Text = "Inside Temperature";
            this.TempIn.UseVisualStyleBackColor = true;
            // 
            // HumIn
            // 
            this.HumIn.AutoSize = true;
            this.HumIn.Location = new System.Drawing.Point(16, 44);
            this.HumIn.Name = "HumIn";
            this.HumIn.Size = new System.Drawing.Size(97, 17);
            this.HumIn.TabIndex = 1;
            this.HumIn.Text = "Inside Humidity";
            this.HumIn.UseVisualStyleBackColor = true;
            // 
            // Barometer
            // 
            this.Barometer.AutoSize = true;
            this.Barometer.Location = new System.Drawing.Point(154, 47);
            this.Barometer.Name = "Barometer";
            this.Barometer.Size = new System.Drawing.Size(74, 17);
            this.Barometer.TabIndex = 4;
            this.Barometer.Text = "Barometer";
            this.Barometer.UseVisualStyleBackColor = true;
            // 
            // DiagGrpBox
            // 
            this.DiagGrpBox.Controls.Add(this.ShowRawVol);
            this.DiagGrpBox.Controls.Add(this.TXStatus);
            this.DiagGrpBox.Controls.Add(this.ShowVolCounts);
            this.DiagGrpBox.Controls.Add(this.RadioResynchs);
            this.DiagGrpBox.Controls.Add(this.RadioRSSI);
            this.DiagGrpBox.Controls.Add(this.RadioAFC);
            this.DiagGrpBox.Controls.Add(this.ReedOpen);
            this.DiagGrpBox.Controls.Add(this.ChannelBatteryVol);
            this.DiagGrpBox.Controls.Add(this.SolarPanelVol);
            this.DiagGrpBox.Controls.Add(this.PacketsReceived);
            this.DiagGrpBox.Controls.Add(this.SuperCapVol);
            this.DiagGrpBox.Controls.Add(this.ReedClosed);
            this.DiagGrpBox.Location = new System.Drawing.Point(453, 232);
            this.DiagGrpBox.Name = "DiagGrpBox";
            this.DiagGrpBox.Size = new System.Drawing.Size(421, 156);
            this.DiagGrpBox.TabIndex = 4;
            this.DiagGrpBox.TabStop = false;
            this.DiagGrpBox.Text = "Diagnostic Data";
            // 
            // ShowRawVol
            // 
            this.ShowRawVol.AutoSize = true;
            this.ShowRawVol.BackColor = System.Drawing.SystemColors.Control;
            this.ShowRawVol.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ShowRawVol.Location = new System.Drawing.Point(180, 127);
            this.ShowRawVol.Name = "ShowRawVol";
            this.ShowRawVol.Size = new System.Drawing.Size(185, 17);
            this.ShowRawVol.TabIndex = 11;
            this.ShowRawVol.Text = "Show Voltage for Raw Data fields";
            this.ShowRawVol.UseVisualStyleBackColor = false;
            // 
            // TXStatus
            // 
            this.TXStatus.AutoSize = true;
            this.TXStatus.Location = new System.Drawing.Point(180, 88);
            this.TXStatus.Name = "TXStatus";
            this.TXStatus.Size = new System.Drawing.Size(111, 17);
            this.TXStatus.TabIndex = 7;
            this.TXStatus.Text = "Transmitter Status";
            this.TXStatus.UseVisualStyleBackColor = true;
            // 
            // ShowVolCounts
            // 
            this.ShowVolCounts.AutoSize = true;
            this.ShowVolCounts.BackColor = System.Drawing.SystemColors.Control;
            this.ShowVolCounts.Location = new System.Drawing.Point(16, 127);
            this.ShowVolCounts.Name = "ShowVolCounts";
            this.ShowVolCounts.Size = new System.Drawing.Size(151, 17);
            this.ShowVolCounts.TabIndex = 10;
            this.ShowVolCounts.Text = "Show A/D Voltage Counts";
            this.ShowVolCounts.UseVisualStyleBackColor = false;
            // 
            // RadioResynchs
            // 
            this.RadioResynchs.AutoSize = true;
            this.RadioResynchs.Location = new System.Drawing.Point(180, 67);
            this.RadioResynchs.Name = "RadioResynchs";
            this.RadioResynchs.Size = new System.Drawing.Size(104, 17);
            this.RadioResynchs.TabIndex = 6;
            this.RadioResynchs.Text = "Radio Resynchs";
            this.RadioResynchs.UseVisualStyleBackColor = true;
            // 
            // RadioRSSI
            // 
            this.RadioRSSI.AutoSize = true;
            this.RadioRSSI.Location = new System.Drawing.Point(180, 23);
            this.RadioRSSI.Name = "RadioRSSI";
            this.RadioRSSI.Size = new System.Drawing.Size(82, 17);
            this.RadioRSSI.TabIndex = 4;
            this.RadioRSSI.Text = "Radio RSSI";
            this.RadioRSSI.UseVisualStyleBackColor = true;
            // 
            // RadioAFC
            // 
            this.RadioAFC.AutoSize = true;
            this.RadioAFC.Location = new System.Drawing.Point(180, 44);
            this.RadioAFC.Name = "RadioAFC";
            this.RadioAFC.Size = new System.Drawing.Size(77, 17);
            this.RadioAFC.TabIndex = 5;
            this.RadioAFC.Text = "Radio AFC";
            this.RadioAFC.UseVisualStyleBackColor = true;
            // 
            // ReedOpen
            // 
            this.ReedOpen.AutoSize = true;
            this.ReedOpen.Location = new System.Drawing.Point(308, 23);
            this.ReedOpen.Name = "ReedOpen";
            this.ReedOpen.Size = new System.Drawing.Size(81, 17);
            this.ReedOpen.TabIndex = 8;
            this.ReedOpen.Text = "Reed Open";
            this.ReedOpen.UseVisualStyleBackColor = true;
            // 
            // ChannelBatteryVol
            // 
            this.ChannelBatteryVol.AutoSize = true;
            this.ChannelBatteryVol.Location = new System.Drawing.Point(16, 88);
            this.ChannelBatteryVol.Name = "ChannelBatteryVol";
            this.ChannelBatteryVol.Size = new System.Drawing.Size(153, 17);
            this.ChannelBatteryVol.TabIndex = 3;
            this.ChannelBatteryVol.Text = "Transmitter Battery Voltage";
            this.ChannelBatteryVol.UseVisualStyleBackColor = true;
            // 
            // SolarPanelVol
            // 
            this.SolarPanelVol.AutoSize = true;
            this.SolarPanelVol.Location = new System.Drawing.Point(16, 67);
            this.SolarPanelVol.Name = "SolarPanelVol";
            this.SolarPanelVol.Size = new System.Drawing.Size(119, 17);
            this.SolarPanelVol.TabIndex = 2;
            this.SolarPanelVol.Text = "Solar Panel Voltage";
            this.SolarPanelVol.UseVisualStyleBackColor = true;
            // 
            // PacketsReceived
            // 
            this.PacketsReceived.AutoSize = true;
            this.PacketsReceived.Location = new System.Drawing.Point(16, 23);
            this.PacketsReceived.Name = "PacketsReceived";
            this.PacketsReceived.Size = new System.Drawing.Size(114, 17);
            this.PacketsReceived.TabIndex = 0;
            this.PacketsReceived.Text = "Packets Received";
            this.PacketsReceived.UseVisualStyleBackColor = true;
            // 
            // SuperCapVol
            // 
            this.SuperCapVol.AutoSize = true;
            this.SuperCapVol.Location = new System.Drawing.Point(16, 44);
            this.SuperCapVol.Name = "SuperCapVol";
            this.SuperCapVol.Size = new System.Drawing.Size(115, 17);
            this.SuperCapVol.TabIndex = 1;
            this.SuperCapVol.Text = "Super Cap Voltage";
            this.SuperCapVol.UseVisualStyleBackColor = true;
            // 
            // ReedClosed
            // 
            this.ReedClosed.AutoSize = true;
            this.ReedClosed.Location = new System.Drawing.Point(308, 44);
            this.ReedClosed.Name = "ReedClosed";
            this.ReedClosed.Size = new System.Drawing.Size(87, 17);
            this.ReedClosed.TabIndex = 9;
            this.ReedClosed.Text = "Reed Closed";
            this.ReedClosed.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(523, 411);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(90, 26);
            this.OKBtn.TabIndex = 63;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // SelectAllBtn
            // 
            this.SelectAllBtn.Location = new System.Drawing.Point(68, 411);
            this.SelectAllBtn.Name = "SelectAllBtn";
            this.SelectAllBtn.Size = new System.Drawing.Size(90, 26);
            this.SelectAllBtn.TabIndex = 60;
            this.SelectAllBtn.Text = "Select All";
            this.SelectAllBtn.UseVisualStyleBackColor = true;
            this.SelectAllBtn.Click += new System.EventHandler(this.SelectAllBtn_Click);
            // 
            // ClearAllBtn
            // 
            this.ClearAllBtn.Location = new System.Drawing.Point(180, 411);
            this.ClearAllBtn.Name = "ClearAllBtn";
            this.ClearAllBtn.Size = new System.Drawing.Size(90, 26);
            this.ClearAllBtn.TabIndex = 61;
            this.ClearAllBtn.Text = "Clear All";
            this.ClearAllBtn.UseVisualStyleBackColor = true;
            this.ClearAllBtn.Click += new System.EventHandler(this.ClearAllBtn_Click);
            // 
            // SetDefaultBtn
            // 
            this.SetDefaultBtn.Location = new System.Drawing.Point(292, 411);
            this.SetDefaultBtn.Name = "SetDefaultBtn";
            this.SetDefaultBtn.Size = new System.Drawing.Size(90, 26);
            this.SetDefaultBtn.TabIndex = 62;
            this.SetDefaultBtn.Text = "Default";
            this.SetDefaultBtn.UseVisualStyleBackColor = true;
            this.SetDefaultBtn.Click += new System.EventHandler(this.SetDefaultBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(631, 411);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(90, 26);
            this.CancelBtn.TabIndex = 64;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // RawGrpBox
            // 
            this.RawGrpBox.Controls.Add(this.RawData8);
            this.RawGrpBox.Controls.Add(this.RawData7);
            this.RawGrpBox.Controls.Add(this.RawData5);
            this.RawGrpBox.Controls.Add(this.RawData6);
            this.RawGrpBox.Controls.Add(this.RawData9);
            this.RawGrpBox.Controls.Add(this.RawData4);
            this.RawGrpBox.Controls.Add(this.RawData3);
            this.RawGrpBox.Controls.Add(this.RawData1);
            this.RawGrpBox.Controls.Add(this.RawData2);
            this.RawGrpBox.Controls.Add(this.RawData10);
            this.RawGrpBox.Location = new System.Drawing.Point(453, 109);
            this.RawGrpBox.Name = "RawGrpBox";
            this.RawGrpBox.Size = new System.Drawing.Size(421, 110);
            this.RawGrpBox.TabIndex = 3;
            this.RawGrpBox.TabStop = false;
            this.RawGrpBox.Text = "Raw Data";
            // 
            // RawData8
            // 
            this.RawData8.AutoSize = true;
            this.RawData8.Location = new System.Drawing.Point(180, 88);
            this.RawData8.Name = "RawData8";
            this.RawData8.Size = new System.Drawing.Size(83, 17);
            this.RawData8.TabIndex = 7;
            this.RawData8.Text = "Raw Data 8";
            this.RawData8.UseVisualStyleBackColor = true;
            // 
            // RawData7
            // 
            this.RawData7.AutoSize = true;
            this.RawData7.Location = new System.Drawing.Point(180, 67);
            this.RawData7.Name = "RawData7";
            this.RawData7.Size = new System.Drawing.Size(83, 17);
            this.RawData7.TabIndex = 6;
            this.RawData7.Text = "Raw Data 7";
            this.RawData7.UseVisualStyleBackColor = true;
            // 
            // RawData5
            // 
            this.RawData5.AutoSize = true;
            this.RawData5.Location = new System.Drawing.Point(180, 23);
            this.RawData5.Name = "RawData5";
            this.RawData5.Size = new System.Drawing.Size(83, 17);
            this.RawData5.TabIndex = 4;
            this.RawData5.Text = "Raw Data 5";
            this.RawData5.UseVisualStyleBackColor = true;
            // 
            // RawData6
            // 
            this.RawData6.AutoSize = true;
            this.RawData6.Location = new System.Drawing.Point(180, 44);
            this.RawData6.Name = "RawData6";
            this.RawData6.Size = new System.Drawing.Size(83, 17);
            this.RawData6.TabIndex = 5;
            this.RawData6.Text = "Raw Data 6";
            this.RawData6.UseVisualStyleBackColor = true;
            // 
            // RawData9
            // 
            this.RawData9.AutoSize = true;
            this.RawData9.Location = new System.Drawing.Point(308, 23);
            this.RawData9.Name = "RawData9";
            this.RawData9.Size = new System.Drawing.Size(83, 17);
            this.RawData9.TabIndex = 8;
            this.RawData9.Text = "Raw Data 9";
            this.RawData9.UseVisualStyleBackColor = true;
            // 
            // RawData4
            // 
            this.RawData4.AutoSize = true;
            this.RawData4.Location = new System.Drawing.Point(16, 88);
            this.RawData4.Name = "RawData4";
            this.RawData4.Size = new System.Drawing.Size(83, 17);
            this.RawData4.TabIndex = 3;
            this.RawData4.Text = "Raw Data 4";
            this.RawData4.UseVisualStyleBackColor = true;
            // 
            // RawData3
            // 
            this.RawData3.AutoSize = true;
            this.RawData3.Location = new System.Drawing.Point(16, 67);
            this.RawData3.Name = "RawData3";
            this.RawData3.Size = new System.Drawing.Size(83, 17);
            this.RawData3.TabIndex = 2;
            this.RawData3.Text = "Raw Data 3";
            this.RawData3.UseVisualStyleBackColor = true;
            // 
            // RawData1
            // 
            this.RawData1.AutoSize = true;
            this.RawData1.Location = new System.Drawing.Point(16, 23);
            this.RawData1.Name = "RawData1";
            this.RawData1.Size = new System.Drawing.Size(83, 17);
            this.RawData1.TabIndex = 0;
            this.RawData1.Text = "Raw Data 1";
            this.RawData1.UseVisualStyleBackColor = true;
            // 
            // RawData2
            // 
            this.RawData2.AutoSize = true;
            this.RawData2.Location = new System.Drawing.Point(16, 44);
            this.RawData2.Name = "RawData2";
            this.RawData2.Size = new System.Drawing.Size(83, 17);
            this.RawData2.TabIndex = 1;
            this.RawData2.Text = "Raw Data 2";
            this.RawData2.UseVisualStyleBackColor = true;
            // 
            // RawData10
            // 
            this.RawData10.AutoSize = true;
            this.RawData10.Location = new System.Drawing.Point(308, 44);
            this.RawData10.Name = "RawData10";
            this.RawData10.Size = new System.Drawing.Size(89, 17);
            this.RawData10.TabIndex = 9;
            this.RawData10.Text = "Raw Data 10";
            this.RawData10.UseVisualStyleBackColor = true;
            // 
            // HelpBtn
            // 
            this.HelpBtn.Location = new System.Drawing.Point(739, 410);
            this.HelpBtn.Name = "HelpBtn";
            this.HelpBtn.Size = new System.Drawing.Size(90, 26);
            this.HelpBtn.TabIndex = 65;
            this.HelpBtn.Text = "Help";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
            // 
            // SelectColumnForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 448);
            this.Controls.Add(this.HelpBtn);
            this.Controls.Add(this.RawGrpBox);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.SetDefaultBtn);
            this.Controls.Add(this.ClearAllBtn);
            this.Controls.Add(this.SelectAllBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.DiagGrpBox);
            this.Controls.Add(this.InsideGrpBox);
            this.Controls.Add(this.LeafSoilGrpBox);
            this.Controls.Add(this.ISSGrpBox);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectColumnForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Browser Data Fields";
            this.Load += new System.EventHandler(this.SelectColumnForm_Load);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SelectColumnForm_MouseDoubleClick);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SelectColumnForm_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SelectColumnForm_HelpRequested);
            this.ISSGrpBox.ResumeLayout(false);
            this.ISSGrpBox.PerformLayout();
            this.LeafSoilGrpBox.ResumeLayout(false);
            this.LeafSoilGrpBox.PerformLayout();
            this.InsideGrpBox.ResumeLayout(false);
            this.InsideGrpBox.PerformLayout();
            this.DiagGrpBox.ResumeLayout(false);
            this.DiagGrpBox.PerformLayout();
            this.RawGrpBox.ResumeLayout(false);
            this.RawGrpBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox ISSGrpBox;
        private System.Windows.Forms.CheckBox HumOut;
        private System.Windows.Forms.CheckBox LowTempOut;
        private System.Windows.Forms.CheckBox HiTempOut;
        private System.Windows.Forms.CheckBox TempOut;
        private System.Windows.Forms.CheckBox LowWindChill;
        private System.Windows.Forms.CheckBox DewPoint;
        private System.Windows.Forms.CheckBox DominantDir;
        private System.Windows.Forms.CheckBox HiWindDir;
        private System.Windows.Forms.CheckBox HiWindSpeed;
        private System.Windows.Forms.CheckBox WindSpeed;
        private System.Windows.Forms.CheckBox HiUV;
        private System.Windows.Forms.CheckBox UV;
        private System.Windows.Forms.CheckBox ET;
        private System.Windows.Forms.CheckBox HiRainRate;
        private System.Windows.Forms.CheckBox RainAmount;
        private System.Windows.Forms.CheckBox THSWIndex;
        private System.Windows.Forms.CheckBox HeatIndex;
        private System.Windows.Forms.CheckBox HiSolarRad;
        private System.Windows.Forms.CheckBox SolarRad;
        private System.Windows.Forms.GroupBox LeafSoilGrpBox;
        private System.Windows.Forms.CheckBox SoilMoist4;
        private System.Windows.Forms.CheckBox SoilMoist3;
        private System.Windows.Forms.CheckBox SoilMoist2;
        private System.Windows.Forms.CheckBox SoilMoist1;
        private System.Windows.Forms.CheckBox LeafWetness2;
        private System.Windows.Forms.CheckBox LeafWetness1;
        private System.Windows.Forms.CheckBox LeafSoilTemp4;
        private System.Windows.Forms.CheckBox LeafSoilTemp3;
        private System.Windows.Forms.CheckBox LeafSoilTemp2;
        private System.Windows.Forms.CheckBox LeafSoilTemp1;
        private System.Windows.Forms.GroupBox InsideGrpBox;
        private System.Windows.Forms.CheckBox ConsoleBatteryVol;
        private System.Windows.Forms.CheckBox HeatIndexIn;
        private System.Windows.Forms.CheckBox DewPointIn;
        private System.Windows.Forms.CheckBox TempIn;
        private System.Windows.Forms.CheckBox HumIn;
        private System.Windows.Forms.CheckBox Barometer;
        private System.Windows.Forms.GroupBox DiagGrpBox;
        private System.Windows.Forms.CheckBox ReedOpen;
        private System.Windows.Forms.CheckBox ChannelBatteryVol;
        private System.Windows.Forms.CheckBox SolarPanelVol;
        private System.Windows.Forms.CheckBox PacketsReceived;
        private System.Windows.Forms.CheckBox SuperCapVol;
        private System.Windows.Forms.CheckBox ReedClosed;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button SelectAllBtn;
        private System.Windows.Forms.Button ClearAllBtn;
        private System.Windows.Forms.Button SetDefaultBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.CheckBox GlobalStatus;
        private System.Windows.Forms.CheckBox TXStatus;
        private System.Windows.Forms.CheckBox RadioResynchs;
        private System.Windows.Forms.CheckBox RadioRSSI;
        private System.Windows.Forms.CheckBox RadioAFC;
        private System.Windows.Forms.GroupBox RawGrpBox;
        private System.Windows.Forms.CheckBox RawData8;
        private System.Windows.Forms.CheckBox RawData7;
        private System.Windows.Forms.CheckBox RawData5;
        private System.Windows.Forms.CheckBox RawData6;
        private System.Windows.Forms.CheckBox RawData9;
        private System.Windows.Forms.CheckBox RawData4;
        private System.Windows.Forms.CheckBox RawData3;
        private System.Windows.Forms.CheckBox RawData1;
        private System.Windows.Forms.CheckBox RawData2;
        private System.Windows.Forms.CheckBox RawData10;
        private System.Windows.Forms.CheckBox ShowVolCounts;
        private System.Windows.Forms.CheckBox ShowRawVol;
        private System.Windows.Forms.Button HelpBtn;
    }
}
