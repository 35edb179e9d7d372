namespace TormeLio
{
    partial class SetTempCal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button HelpBtn;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button Set;
        private System.Windows.Forms.Label ic;
        private System.Windows.Forms.Label c1;
        private System.Windows.Forms.Label c2;
        private System.Windows.Forms.Label c3;
        private System.Windows.Forms.Label c4;
        private System.Windows.Forms.Label c5;
        private System.Windows.Forms.Label c6;
        private System.Windows.Forms.Label c7;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox ia;
        private System.Windows.Forms.TextBox a1;
        private System.Windows.Forms.TextBox a2;
        private System.Windows.Forms.TextBox a3;
        private System.Windows.Forms.TextBox a4;
        private System.Windows.Forms.TextBox a5;
        private System.Windows.Forms.TextBox a6;
        private System.Windows.Forms.TextBox a7;
        private System.Windows.Forms.Label adjustedUnitLabel;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox a8;
        private System.Windows.Forms.Label c8;
        private System.Windows.Forms.TextBox r8;
        private System.Windows.Forms.TextBox r7;
        private System.Windows.Forms.TextBox r6;
        private System.Windows.Forms.TextBox r5;
        private System.Windows.Forms.TextBox r4;
        private System.Windows.Forms.TextBox r3;
        private System.Windows.Forms.TextBox r2;
        private System.Windows.Forms.TextBox r1;
        private System.Windows.Forms.TextBox ir;
        private System.Windows.Forms.Button Reset;
        private System.Windows.Forms.Label rawUnitLabel;
        private System.Windows.Forms.CheckBox AvgInside;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox Avg1;
        private System.Windows.Forms.CheckBox Avg2;
        private System.Windows.Forms.CheckBox Avg3;
        private System.Windows.Forms.CheckBox Avg4;
        private System.Windows.Forms.CheckBox Avg5;
        private System.Windows.Forms.CheckBox Avg6;
        private System.Windows.Forms.CheckBox Avg7;
        private System.Windows.Forms.CheckBox Avg8;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetTempCal));
            this.HelpBtn = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Set = new System.Windows.Forms.Button();
            this.ic = new System.Windows.Forms.Label();
            this.c1 = new System.Windows.Forms.Label();
            this.c2 = new System.Windows.Forms.Label();
            this.c3 = new System.Windows.Forms.Label();
            this.c4 = new System.Windows.Forms.Label();
            this.c5 = new System.Windows.Forms.Label();
            this.c6 = new System.Windows.Forms.Label();
            this.c7 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.ia = new System.Windows.Forms.TextBox();
            this.a1 = new System.Windows.Forms.TextBox();
            this.a2 = new System.Windows.Forms.TextBox();
            this.a3 = new System.Windows.Forms.TextBox();
            this.a4 = new System.Windows.Forms.TextBox();
            this.a5 = new System.Windows.Forms.TextBox();
            this.a6 = new System.Windows.Forms.TextBox();
            this.a7 = new System.Windows.Forms.TextBox();
            this.adjustedUnitLabel = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.a8 = new System.Windows.Forms.TextBox();
            this.c8 = new System.Windows.Forms.Label();
            this.r8 = new System.Windows.Forms.TextBox();
            this.r7 = new System.Windows.Forms.TextBox();
            this.r6 = new System.Windows.Forms.TextBox();
            this.r5 = new System.Windows.Forms.TextBox();
            this.r4 = new System.Windows.Forms.TextBox();
            this.r3 = new System.Windows.Forms.TextBox();
            this.r2 = new System.Windows.Forms.TextBox();
            this.r1 = new System.Windows.Forms.TextBox();
            this.ir = new System.Windows.Forms.TextBox();
            this.Reset = new System.Windows.Forms.Button();
            this.rawUnitLabel = new System.Windows.Forms.Label();
            this.AvgInside = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Avg1 = new System.Windows.Forms.CheckBox();
            this.Avg2 = new System.Windows.Forms.CheckBox();
            this.Avg3 = new System.Windows.Forms.CheckBox();
            this.Avg4 = new System.Windows.Forms.CheckBox();
            this.Avg5 = new System.Windows.Forms.CheckBox();
            this.Avg6 = new System.Windows.Forms.CheckBox();
            this.Avg7 = new System.Windows.Forms.CheckBox();
            this.Avg8 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // HelpBtn
            // 
            this.HelpBtn.Location = new System.Drawing.Point(293, 293);
            this.HelpBtn.Margin = new System.Windows.Forms.Padding(2);
            this.HelpBtn.Name = "HelpBtn";
            this.HelpBtn.Size = new System.Drawing.Size(62, 23);
            this.HelpBtn.TabIndex = 21;
            this.HelpBtn.Text = "Help";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(219, 293);
            this.Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(62, 23);
            this.Cancel.TabIndex = 20;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Set
            // 
            this.Set.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Set.Location = new System.Drawing.Point(71, 293);
            this.Set.Margin = new System.Windows.Forms.Padding(2);
            this.Set.Name = "Set";
            this.Set.Size = new System.Drawing.Size(62, 23);
            this.Set.TabIndex = 18;
            this.Set.Text = "Set";
            this.Set.UseVisualStyleBackColor = true;
            this.Set.Click += new System.EventHandler(this.Set_Click);
            // 
            // ic
            // 
            this.ic.AutoSize = true;
            this.ic.Location = new System.Drawing.Point(28, 59);
            this.ic.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ic.Name = "ic";
            this.ic.Size = new System.Drawing.Size(101, 13);
            this.ic.TabIndex = 18;
            this.ic.Text = "Inside Temperature:";
            // 
            // c1
            // 
            this.c1.AutoSize = true;
            this.c1.Location = new System.Drawing.Point(43, 84);
            this.c1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c1.Name = "c1";
            this.c1.Size = new System.Drawing.Size(85, 13);
            this.c1.TabIndex = 19;
            this.c1.Text = "Transmitter ID 1:";
            // 
            // c2
            // 
            this.c2.AutoSize = true;
            this.c2.Location = new System.Drawing.Point(43, 109);
            this.c2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c2.Name = "c2";
            this.c2.Size = new System.Drawing.Size(85, 13);
            this.c2.TabIndex = 20;
            this.c2.Text = "Transmitter ID 2:";
            // 
            // c3
            // 
            this.c3.AutoSize = true;
            this.c3.Location = new System.Drawing.Point(43, 134);
            this.c3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c3.Name = "c3";
            this.c3.Size = new System.Drawing.Size(85, 13);
            this.c3.TabIndex = 21;
            this.c3.Text = "Transmitter ID 3:";
            // 
            // c4
            // 
            this.c4.AutoSize = true;
            this.c4.Location = new System.Drawing.Point(43, 159);
            this.c4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c4.Name = "c4";
            this.c4.Size = new System.Drawing.Size(85, 13);
            this.c4.TabIndex = 22;
            this.c4.Text = "Transmitter ID 4:";
            // 
            // c5
            // 
            this.c5.AutoSize = true;
            this.c5.Location = new System.Drawing.Point(43, 184);
            this.c5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c5.Name = "c5";
            this.c5.Size = new System.Drawing.Size(85, 13);
            this.c5.TabIndex = 23;
            this.c5.Text = "Transmitter ID 5:";
            // 
            // c6
            // 
            this.c6.AutoSize = true;
            this.c6.Location = new System.Drawing.Point(43, 209);
            this.c6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c6.Name = "c6";
            this.c6.Size = new System.Drawing.Size(85, 13);
            this.c6.TabIndex = 24;
            this.c6.Text = "Transmitter ID 6:";
            // 
            // c7
            // 
            this.c7.AutoSize = true;
            this.c7.Location = new System.Drawing.Point(43, 234);
            this.c7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c7.Name = "c7";
            this.c7.Size = new System.Drawing.Size(85, 13);
            this.c7.TabIndex = 25;
            this.c7.Text = "Transmitter ID 7:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(231, 8);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(48, 26);
            this.label18.TabIndex = 35;
            this.label18.Text = "Adjusted\r\nReading";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ia
            // 
            this.ia.Location = new System.Drawing.Point(218, 55);
            this.ia.Margin = new System.Windows.Forms.Padding(2);
            this.ia.Name = "ia";
            this.ia.Size = new System.Drawing.Size(75, 20);
            this.ia.TabIndex = 1;
            this.ia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // a1
            // 
            this.a1.Location = new System.Drawing.Point(218, 80);
            this.a1.Margin = new System.Windows.Forms.Padding(2);
            this.a1.Name = "a1";
            this.a1.Size = new System.Drawing.Size(75, 20);
            this.a1.TabIndex = 3;
            this.a1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // a2
            // 
            this.a2.Location = new System.Drawing.Point(218, 105);
            this.a2.Margin = new System.Windows.Forms.Padding(2);
            this.a2.Name = "a2";
            this.a2.Size = new System.Drawing.Size(75, 20);
            this.a2.TabIndex = 5;
            this.a2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // a3
            // 
            this.a3.Location = new System.Drawing.Point(218, 130);
            this.a3.Margin = new System.Windows.Forms.Padding(2);
            this.a3.Name = "a3";
            this.a3.Size = new System.Drawing.Size(75, 20);
            this.a3.TabIndex = 7;
            this.a3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // a4
            // 
            this.a4.Location = new System.Drawing.Point(218, 155);
            this.a4.Margin = new System.Windows.Forms.Padding(2);
            this.a4.Name = "a4";
            this.a4.Size = new System.Drawing.Size(75, 20);
            this.a4.TabIndex = 9;
            this.a4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // a5
            // 
            this.a5.Location = new System.Drawing.Point(218, 180);
            this.a5.Margin = new System.Windows.Forms.Padding(2);
            this.a5.Name = "a5";
            this.a5.Size = new System.Drawing.Size(75, 20);
            this.a5.TabIndex = 11;
            this.a5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // a6
            // 
            this.a6.Location = new System.Drawing.Point(218, 205);
            this.a6.Margin = new System.Windows.Forms.Padding(2);
            this.a6.Name = "a6";
            this.a6.Size = new System.Drawing.Size(75, 20);
            this.a6.TabIndex = 13;
            this.a6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // a7
            // 
            this.a7.Location = new System.Drawing.Point(218, 230);
            this.a7.Margin = new System.Windows.Forms.Padding(2);
            this.a7.Name = "a7";
            this.a7.Size = new System.Drawing.Size(75, 20);
            this.a7.TabIndex = 15;
            this.a7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // adjustedUnitLabel
            // 
            this.adjustedUnitLabel.AutoSize = true;
            this.adjustedUnitLabel.Location = new System.Drawing.Point(246, 36);
            this.adjustedUnitLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.adjustedUnitLabel.Name = "adjustedUnitLabel";
            this.adjustedUnitLabel.Size = new System.Drawing.Size(17, 13);
            this.adjustedUnitLabel.TabIndex = 46;
            this.adjustedUnitLabel.Text = "°F";
            this.adjustedUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(144, 8);
            this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 26);
            this.label21.TabIndex = 47;
            this.label21.Text = "Raw\r\nReading";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // a8
            // 
            this.a8.Location = new System.Drawing.Point(218, 255);
            this.a8.Margin = new System.Windows.Forms.Padding(2);
            this.a8.Name = "a8";
            this.a8.Size = new System.Drawing.Size(75, 20);
            this.a8.TabIndex = 17;
            this.a8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // c8
            // 
            this.c8.AutoSize = true;
            this.c8.Location = new System.Drawing.Point(43, 259);
            this.c8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.c8.Name = "c8";
            this.c8.Size = new System.Drawing.Size(85, 13);
            this.c8.TabIndex = 48;
            this.c8.Text = "Transmitter ID 8:";
            // 
            // r8
            // 
            this.r8.Location = new System.Drawing.Point(130, 255);
            this.r8.Margin = new System.Windows.Forms.Padding(2);
            this.r8.Name = "r8";
            this.r8.ReadOnly = true;
            this.r8.Size = new System.Drawing.Size(75, 20);
            this.r8.TabIndex = 16;
            this.r8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // r7
            // 
            this.r7.Location = new System.Drawing.Point(130, 230);
            this.r7.Margin = new System.Windows.Forms.Padding(2);
            this.r7.Name = "r7";
            this.r7.ReadOnly = true;
            this.r7.Size = new System.Drawing.Size(75, 20);
            this.r7.TabIndex = 14;
            this.r7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // r6
            // 
            this.r6.Location = new System.Drawing.Point(130, 205);
            this.r6.Margin = new System.Windows.Forms.Padding(2);
            this.r6.Name = "r6";
            this.r6.ReadOnly = true;
            this.r6.Size = new System.Drawing.Size(75, 20);
            this.r6.TabIndex = 12;
            this.r6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // r5
            // 
            this.r5.Location = new System.Drawing.Point(130, 180);
            this.r5.Margin = new System.Windows.Forms.Padding(2);
            this.r5.Name = "r5";
            this.r5.ReadOnly = true;
            this.r5.Size = new System.Drawing.Size(75, 20);
            this.r5.TabIndex = 10;
            this.r5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // r4
            // 
            this.r4.Location = new System.Drawing.Point(130, 155);
            this.r4.Margin = new System.Windows.Forms.Padding(2);
            this.r4.Name = "r4";
            this.r4.ReadOnly = true;
            this.r4.Size = new System.Drawing.Size(75, 20);
            this.r4.TabIndex = 8;
            this.r4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // r3
            // 
            this.r3.Location = new System.Drawing.Point(130, 130);
            this.r3.Margin = new System.Windows.Forms.Padding(2);
            this.r3.Name = "r3";
            this.r3.ReadOnly = true;
            this.r3.Size = new System.Drawing.Size(75, 20);
            this.r3.TabIndex = 6;
            this.r3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // r2
            // 
            this.r2.Location = new System.Drawing.Point(130, 105);
            this.r2.Margin = new System.Windows.Forms.Padding(2);
            this.r2.Name = "r2";
            this.r2.ReadOnly = true;
            this.r2.Size = new System.Drawing.Size(75, 20);
            this.r2.TabIndex = 4;
            this.r2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // r1
            // 
            this.r1.Location = new System.Drawing.Point(130, 80);
            this.r1.Margin = new System.Windows.Forms.Padding(2);
            this.r1.Name = "r1";
            this.r1.ReadOnly = true;
            this.r1.Size = new System.Drawing.Size(75, 20);
            this.r1.TabIndex = 2;
            this.r1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ir
            // 
            this.ir.Location = new System.Drawing.Point(130, 55);
            this.ir.Margin = new System.Windows.Forms.Padding(2);
            this.ir.Name = "ir";
            this.ir.ReadOnly = true;
            this.ir.Size = new System.Drawing.Size(75, 20);
            this.ir.TabIndex = 0;
            this.ir.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Reset
            // 
            this.Reset.Location = new System.Drawing.Point(145, 293);
            this.Reset.Margin = new System.Windows.Forms.Padding(2);
            this.Reset.Name = "Reset";
            this.Reset.Size = new System.Drawing.Size(62, 23);
            this.Reset.TabIndex = 19;
            this.Reset.Text = "Reset";
            this.Reset.UseVisualStyleBackColor = true;
            this.Reset.Click += new System.EventHandler(this.Reset_Click);
            // 
            // rawUnitLabel
            // 
            this.rawUnitLabel.AutoSize = true;
            this.rawUnitLabel.Location = new System.Drawing.Point(158, 36);
            this.rawUnitLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rawUnitLabel.Name = "rawUnitLabel";
            this.rawUnitLabel.Size = new System.Drawing.Size(17, 13);
            this.rawUnitLabel.TabIndex = 61;
            this.rawUnitLabel.Text = "°F";
            this.rawUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AvgInside
            // 
            this.AvgInside.AutoSize = true;
            this.AvgInside.Location = new System.Drawing.Point(338, 58);
            this.AvgInside.Name = "AvgInside";
            this.AvgInside.Size = new System.Drawing.Size(15, 14);
            this.AvgInside.TabIndex = 62;
            this.AvgInside.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(296, 8);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 26);
            this.label2.TabIndex = 63;
            this.label2.Text = "Average Temp Over\r\nArchive Period";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Avg1
            // 
            this.Avg1.AutoSize = true;
            this.Avg1.Location = new System.Drawing.Point(338, 84);
            this.Avg1.Name = "Avg1";
            this.Avg1.Size = new System.Drawing.Size(15, 14);
            this.Avg1.TabIndex = 65;
            this.Avg1.UseVisualStyleBackColor = true;
            // 
            // Avg2
            // 
            this.Avg2.AutoSize = true;
            this.Avg2.Location = new System.Drawing.Point(338, 108);
            this.Avg2.Name = "Avg2";
            this.Avg2.Size = new System.Drawing.Size(15, 14);
            this.Avg2.TabIndex = 66;
            this.Avg2.UseVisualStyleBackColor = true;
            // 
            // Avg3
            // 
            this.Avg3.AutoSize = true;
            this.Avg3.Location = new System.Drawing.Point(338, 133);
            this.Avg3.Name = "Avg3";
            this.Avg3.Size = new System.Drawing.Size(15, 14);
            this.Avg3.TabIndex = 67;
            this.Avg3.UseVisualStyleBackColor = true;
            // 
            // Avg4
            // 
            this.Avg4.AutoSize = true;
            this.Avg4.Location = new System.Drawing.Point(338, 159);
            this.Avg4.Name = "Avg4";
            this.Avg4.Size = new System.Drawing.Size(15, 14);
            this.Avg4.TabIndex = 68;
            this.Avg4.UseVisualStyleBackColor = true;
            // 
            // Avg5
            // 
            this.Avg5.AutoSize = true;
            this.Avg5.Location = new System.Drawing.Point(338, 183);
            this.Avg5.Name = "Avg5";
            this.Avg5.Size = new System.Drawing.Size(15, 14);
            this.Avg5.TabIndex = 69;
            this.Avg5.UseVisualStyleBackColor = true;
            // 
            // Avg6
            // 
            this.Avg6.AutoSize = true;
            this.Avg6.Location = new System.Drawing.Point(338, 209);
            this.Avg6.Name = "Avg6";
            this.Avg6.Size = new System.Drawing.Size(15, 14);
            this.Avg6.TabIndex = 70;
            this.Avg6.UseVisualStyleBackColor = true;
            // 
            // Avg7
            // 
            this.Avg7.AutoSize = true;
            this.Avg7.Location = new System.Drawing.Point(338, 233);
            this.Avg7.Name = "Avg7";
            this.Avg7.Size = new System.Drawing.Size(15, 14);
            this.Avg7.TabIndex = 71;
            this.Avg7.UseVisualStyleBackColor = true;
            // 
            // Avg8
            // 
            this.Avg8.AutoSize = true;
            this.Avg8.Location = new System.Drawing.Point(338, 258);
            this.Avg8.Name = "Avg8";
            this.Avg8.Size = new System.Drawing.Size(15, 14);
            this.Avg8.TabIndex = 72;
            this.Avg8.UseVisualStyleBackColor = true;
            // 
            // SetTempCal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 324);
            this.Controls.Add(this.Avg8);
            this.Controls.Add(this.Avg7);
            this.Controls.Add(this.Avg6);
            this.Controls.Add(this.Avg5);
            this.Controls.Add(this.Avg4);
            this.Controls.Add(this.Avg3);
            this.Controls.Add(this.Avg2);
            this.Controls.Add(this.Avg1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.AvgInside);
            this.Controls.Add(this.rawUnitLabel);
            this.Controls.Add(this.Reset);
            this.Controls.Add(this.r8);
            this.Controls.Add(this.r7);
            this.Controls.Add(this.r6);
            this.Controls.Add(this.r5);
            this.Controls.Add(this.r4);
            this.Controls.Add(this.r3);
            this.Controls.Add(this.r2);
            this.Controls.Add(this.r1);
            this.Controls.Add(this.ir);
            this.Controls.Add(this.a8);
            this.Controls.Add(this.c8);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.adjustedUnitLabel);
            this.Controls.Add(this.a7);
            this.Controls.Add(this.a6);
            this.Controls.Add(this.a5);
            this.Controls.Add(this.a4);
            this.Controls.Add(this.a3);
            this.Controls.Add(this.a2);
            this.Controls.Add(this.a1);
            this.Controls.Add(this.ia);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.c7);
            this.Controls.Add(this.c6);
            this.Controls.Add(this.c5);
            this.Controls.Add(this.c4);
            this.Controls.Add(this.c3);
            this.Controls.Add(this.c2);
            this.Controls.Add(this.c1);
            this.Controls.Add(this.ic);
            this.Controls.Add(this.HelpBtn);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Set);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetTempCal";
            this.Text = "Temperature Calibration";
            this.Load += new System.EventHandler(this.SetTempCal_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SetTempCal_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SetTempCal_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
