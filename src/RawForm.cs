/*
 * Lets the user edit a grid of raw data mappings for one channel of one receiver. Each row holds a
 * label, a unit, a data range and a voltage range, and the rows are kept in a DataTable that the
 * caller passes in. The constructor picks the row count and row header text from the channel type.
 * Load sizes the grid and form to that count, adds the table's columns if it has none, and copies
 * each table row into the grid row named by its 1-based RawDataIndex. OK validates every row, then
 * clears the same table object and refills it from the non-empty grid rows, so the caller sees the
 * edits directly or through GetRawInputs.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TormeLio
{
	/// <summary>
	/// Summary description for RawForm.
	/// </summary>
	public class RawForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.DataGridView rawDataMappingGrid;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.DataGridViewTextBoxColumn RawDataLabel;
		private System.Windows.Forms.DataGridViewTextBoxColumn RawDataUnit;
		private System.Windows.Forms.DataGridViewTextBoxColumn RangeMin;
		private System.Windows.Forms.DataGridViewTextBoxColumn RangeMax;
		private System.Windows.Forms.DataGridViewTextBoxColumn VolRangeMin;
		private System.Windows.Forms.DataGridViewTextBoxColumn VolRangeMax;
		private System.Windows.Forms.Button ClearAllBtn;
		private System.Windows.Forms.Button HelpBtn;
		private System.Data.DataTable rawInputs = new DataTable();
		/// <summary>
		/// Load sets this to the same table object as rawInputs, and Cancel assigns it back.
		/// </summary>
		private System.Data.DataTable oriRawInputs = new DataTable();
		/// <summary>
		/// Number of grid rows: the constructor sets 2 for the VP2 ISS raw type and 10 for the
		/// leaf/soil raw type, and Load reads one header suffix per row from rowHeaders.
		/// </summary>
		private int			MAXROW			= 10;
		private System.Collections.ArrayList rowHeaders = new System.Collections.ArrayList();
		private int			envoyID;
		private int			chnIndex;
		private	AppGlobals.ChannelTypes chnType;		
		private	DBComms	dbComms	= new DBComms();
		
		/// <summary>
		/// Keeps the caller's table by reference rather than copying it, so rows written by OK are
		/// visible to the caller. The receiver and channel given here are stamped on every row OK
		/// writes. MAXROW and rowHeaders must be set here, before Load reads them.
		/// </summary>
		public RawForm(int receiverRecID, int channelIndex, AppGlobals.ChannelTypes channelType, System.Data.DataTable rawMappingInMemory )
		{
			envoyID = receiverRecID;
			chnIndex = channelIndex;
			chnType = channelType;
			rawInputs = rawMappingInMemory;

			// Only two grid rows for this type; on OK the second row's values also fill
			// RawDataIndex 3.
			if ( channelType == AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW )
			{
				MAXROW = 2;
				rowHeaders.Add( " (UV):" );
				rowHeaders.Add( " (Solar Rad):" );
			}

			if ( channelType == AppGlobals.ChannelTypes.CHTYPE_LEAFSOILRAW )
			{
				MAXROW = 10;
				rowHeaders.Add( " (Leaf/Soil Temp 1):" );
				rowHeaders.Add( " (Leaf/Soil Temp 2):" );
				rowHeaders.Add( " (Leaf/Soil Temp 3):" );
				rowHeaders.Add( " (Leaf/Soil Temp 4):" );
				rowHeaders.Add( " (Leaf Wetness 1):" );
				rowHeaders.Add( " (Leaf Wetness 2):" );
				rowHeaders.Add( " (Soil Moisture 1):" );
				rowHeaders.Add( " (Soil Moisture 2):" );
				rowHeaders.Add( " (Soil Moisture 3):" );
				rowHeaders.Add( " (Soil Moisture 4):" );
			}

			InitializeComponent();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RawForm));
			this.rawDataMappingGrid = new System.Windows.Forms.DataGridView();
			this.RawDataLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RawDataUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RangeMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RangeMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.VolRangeMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.VolRangeMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.ClearAllBtn = new System.Windows.Forms.Button();
			this.HelpBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.rawDataMappingGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// rawDataMappingGrid
			// 
			this.rawDataMappingGrid.AllowUserToAddRows = false;
			this.rawDataMappingGrid.AllowUserToDeleteRows = false;
			this.rawDataMappingGrid.AllowUserToResizeColumns = false;
			this.rawDataMappingGrid.AllowUserToResizeRows = false;
			this.rawDataMappingGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
			this.rawDataMappingGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllHeaders;
			this.rawDataMappingGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.rawDataMappingGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.rawDataMappingGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.rawDataMappingGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RawDataLabel,
            this.RawDataUnit,
            this.RangeMin,
            this.RangeMax,
            this.VolRangeMin,
            this.VolRangeMax});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.rawDataMappingGrid.DefaultCellStyle = dataGridViewCellStyle2;
			this.rawDataMappingGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.rawDataMappingGrid.Location = new System.Drawing.Point(12, 12);
			this.rawDataMappingGrid.Name = "rawDataMappingGrid";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.rawDataMappingGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.rawDataMappingGrid.RowHeadersWidth = 210;
			this.rawDataMappingGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.rawDataMappingGrid.RowsDefaultCellStyle = dataGridViewCellStyle5;
			this.rawDataMappingGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.rawDataMappingGrid.Size = new System.Drawing.Size(805, 233);
			this.rawDataMappingGrid.TabIndex = 0;
			// 
			// RawDataLabel
			// 
			this.RawDataLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.RawDataLabel.DefaultCellStyle = dataGridViewCellStyle6;
			this.RawDataLabel.HeaderText = "Raw Data Label";
			this.RawDataLabel.Name = "RawDataLabel";
			this.RawDataLabel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.RawDataLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// RawDataUnit
			// 
			this.RawDataUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.RawDataUnit.DefaultCellStyle = dataGridViewCellStyle7;
			this.RawDataUnit.HeaderText = "Raw Data Unit";
			this.RawDataUnit.Name = "RawDataUnit";
			this.RawDataUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// RangeMin
			// 
			this.RangeMin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.RangeMin.DefaultCellStyle = dataGridViewCellStyle8;
			this.RangeMin.HeaderText = "Data Range Min";
			this.RangeMin.Name = "RangeMin";
			this.RangeMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// RangeMax
			// 
			this.RangeMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.RangeMax.DefaultCellStyle = dataGridViewCellStyle9;
			this.RangeMax.HeaderText = "Data Range Max";
			this.RangeMax.Name = "RangeMax";
			this.RangeMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// VolRangeMin
			// 
			this.VolRangeMin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.VolRangeMin.DefaultCellStyle = dataGridViewCellStyle10;
			this.VolRangeMin.HeaderText = "Voltage Range Min";
			this.VolRangeMin.Name = "VolRangeMin";
			this.VolRangeMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// VolRangeMax
			// 
			this.VolRangeMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.VolRangeMax.DefaultCellStyle = dataGridViewCellStyle11;
			this.VolRangeMax.HeaderText = "Voltage Range Max";
			this.VolRangeMax.Name = "VolRangeMax";
			this.VolRangeMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// OKBtn
			// 
			this.OKBtn.Location = new System.Drawing.Point(553, 280);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(80, 28);
			this.OKBtn.TabIndex = 1;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Location = new System.Drawing.Point(645, 280);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(80, 28);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// ClearAllBtn
			// 
			this.ClearAllBtn.Location = new System.Drawing.Point(125, 280);
			this.ClearAllBtn.Name = "ClearAllBtn";
			this.ClearAllBtn.Size = new System.Drawing.Size(80, 28);
			this.ClearAllBtn.TabIndex = 3;
			this.ClearAllBtn.Text = "Clear All";
			this.ClearAllBtn.UseVisualStyleBackColor = true;
			this.ClearAllBtn.Click += new System.EventHandler(this.ClearAllBtn_Click);
			// 
			// HelpBtn
			// 
			this.HelpBtn.Location = new System.Drawing.Point(737, 280);
			this.HelpBtn.Name = "HelpBtn";
			this.HelpBtn.Size = new System.Drawing.Size(80, 28);
			this.HelpBtn.TabIndex = 4;
			this.HelpBtn.Text = "Help";
			this.HelpBtn.UseVisualStyleBackColor = true;
			this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
			// 
			// RawForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(890, 399);
			this.Controls.Add(this.HelpBtn);
			this.Controls.Add(this.ClearAllBtn);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.rawDataMappingGrid);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RawForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Raw Data Inputs";
			this.Load += new System.EventHandler(this.RawForm_Load);
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RawForm_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RawForm_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.rawDataMappingGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns the table that OK rewrote, which is the same object that was passed to the
		/// constructor.
		/// </summary>
		public DataTable GetRawInputs()
		{
			return rawInputs;
		}

		#region Control events
		private void RawForm_Load(object sender, System.EventArgs e)
		{
			// set dimensions for grid and the rest
			int	gridColWidth	= 110;
			int spacer			= 30;

			// add rows to grid then add row headers
			rawDataMappingGrid.Rows.Add( MAXROW );
			rawDataMappingGrid.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			int	i = 0;
			for ( ; i < MAXROW; i++) 
			{	
				// The header joins a 1-based number with the type's suffix, so row 0 of the VP2
				// type reads "Raw Data 1 (UV):".
				rawDataMappingGrid.Rows[i].HeaderCell.Value = "Raw Data " + (i + 1).ToString() + rowHeaders[i];
			}

			// set cell width
			foreach ( DataGridViewColumn col in rawDataMappingGrid.Columns )
			{
				col.Width = gridColWidth; 
			}

			// calc dimensions
			int gridHeight	= rawDataMappingGrid.ColumnHeadersHeight + rawDataMappingGrid.Rows[0].Height * MAXROW;
			// Six columns of 110 plus the 210-wide header column give 210 + 660 = 870, so the grid
			// becomes 872 wide and the form 902.
			int gridWidth	= rawDataMappingGrid.RowHeadersWidth + gridColWidth * rawDataMappingGrid.Columns.Count;
				
			// set dimensions
			rawDataMappingGrid.Height	= gridHeight + 2;
			rawDataMappingGrid.Width	= gridWidth + 2;

			// get buttons positions
			int buttonsY			= gridHeight + spacer;
			// Buttons keep their designer X positions and move to spacer (30) pixels below the
			// grid content.
			ClearAllBtn.Location	= new System.Drawing.Point( ClearAllBtn.Location.X, buttonsY );
			OKBtn.Location			= new System.Drawing.Point( OKBtn.Location.X, buttonsY );
			CancelBtn.Location		= new System.Drawing.Point( CancelBtn.Location.X, buttonsY );
			HelpBtn.Location		= new System.Drawing.Point( HelpBtn.Location.X, buttonsY );
				
			this.Width	= rawDataMappingGrid.Width + spacer;
			this.Height	= rawDataMappingGrid.Height + OKBtn.Height + spacer * 2 + 10;

			#region retrieve mapping from database for current receiver and channel
			// create columns for raw data table
			if ( rawInputs.Columns.Count == 0 )
			{
				// The schema is only created when the caller's table has no columns; Load's reads
				// and OK's writes use these same column names.
				rawInputs.Columns.Add( "ReceiverRecID", typeof(int) );
				rawInputs.Columns.Add( "ChannelIndex", typeof(byte) );
				rawInputs.Columns.Add( "RawDataIndex", typeof(byte) );
				rawInputs.Columns.Add( "RawDataLabel", typeof(string) );
				rawInputs.Columns.Add( "RawDataUnit", typeof(string) );
				rawInputs.Columns.Add( "RangeMin", typeof(double) );
				rawInputs.Columns.Add( "RangeMax", typeof(double) );
				rawInputs.Columns.Add( "VolRangeMin", typeof(double) );
				rawInputs.Columns.Add( "VolRangeMax", typeof(double) );
			}
				
			// keep reference to database data table
			oriRawInputs = rawInputs;

			// populate grid with mapping
			for ( i = 0 ; i < rawInputs.Rows.Count ; i++ )
			{
				// RawDataIndex is 1-based, so index 1 fills grid row 0; it must lie in 1..MAXROW
				// for the grid lookup to succeed.
				int rowIndex = Convert.ToInt32( rawInputs.Rows[i]["RawDataIndex"] );

				// if VP2 ISS monitor, skip row 3 because all values
				// are already filled in row 2
				if ( rowIndex != 3 || chnType != AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW )
				{
					// add data to grid
					rawDataMappingGrid.Rows[rowIndex - 1].Cells["RawDataLabel"].Value = rawInputs.Rows[i]["RawDataLabel"].ToString();
					// Values are stored as strings, so a DBNull field shows as an empty string
					// rather than null, and the row checks then count that cell as filled.
					rawDataMappingGrid.Rows[rowIndex - 1].Cells["RawDataUnit"].Value = rawInputs.Rows[i]["RawDataUnit"].ToString();
					rawDataMappingGrid.Rows[rowIndex - 1].Cells["RangeMin"].Value = rawInputs.Rows[i]["RangeMin"].ToString();
					rawDataMappingGrid.Rows[rowIndex - 1].Cells["RangeMax"].Value = rawInputs.Rows[i]["RangeMax"].ToString();
					rawDataMappingGrid.Rows[rowIndex - 1].Cells["VolRangeMin"].Value = rawInputs.Rows[i]["VolRangeMin"].ToString();
					rawDataMappingGrid.Rows[rowIndex - 1].Cells["VolRangeMax"].Value = rawInputs.Rows[i]["VolRangeMax"].ToString();
				}
			}
			#endregion
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			#region validate user inputs
			// Each row must be either all empty, in which case it is skipped, or all filled and
			// valid; the first failing row ends the handler with a message and leaves the form
			// open.
			foreach ( DataGridViewRow row in rawDataMappingGrid.Rows )
			{
				if ( !AllCellsEmpty( row.Index ) )
				{
					// user entered something in one cell but didn't finish entering all
					// inputs for the row
					if ( RowContainsEmptyCell( row.Index ) && RowContainsFilledCell( row.Index ) )
					{
						// The row number in the message is 1-based, matching the row header text.
						MessageBox.Show( string.Format( "Please enter all fields for Raw Data {0}.", (row.Index + 1) ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand );
						this.rawDataMappingGrid.CurrentCell = row.Cells[0];

						return;
					}
			
					// check if ranges are valid
					if ( !ValidateMinMax( row.Cells["RangeMin"], row.Cells["RangeMax"] ) || !ValidateMinMax( row.Cells["VolRangeMin"], row.Cells["VolRangeMax"] ) )
					{
						// ValidateMinMax has already shown its message and moved the current cell;
						// because of ||, the voltage pair is checked only when the data range pair
						// passes.
						return;
					}
				}
			}
			#endregion

			// passed validation
			#region add cell values to table
			// clear data table
			rawInputs.Clear();

			// add row by row
			int index;
			// The table is emptied first, so afterwards it holds only grid rows that have a label;
			// validation guarantees that such a row has every cell filled.
			foreach ( DataGridViewRow row in rawDataMappingGrid.Rows )
			{
				if (row.Cells["RawDataLabel"].Value != null) 
				{
					// get the new row index
					rawInputs.Rows.Add();
					// Rows.Add() with no arguments appends an empty row, so the new row is the
					// last one.
					index = rawInputs.Rows.Count - 1;

					rawInputs.Rows[index]["ReceiverRecID"]	= envoyID;
					rawInputs.Rows[index]["ChannelIndex"]	= chnIndex;
					// Converts back to 1-based, the inverse of Load's rowIndex - 1.
					rawInputs.Rows[index]["RawDataIndex"]	= row.Index + 1;
					rawInputs.Rows[index]["RawDataLabel"]	= row.Cells["RawDataLabel"].Value;
					rawInputs.Rows[index]["RawDataUnit"]	= row.Cells["RawDataUnit"].Value;
					rawInputs.Rows[index]["RangeMin"]		= row.Cells["RangeMin"].Value;
					rawInputs.Rows[index]["RangeMax"]		= row.Cells["RangeMax"].Value;
					rawInputs.Rows[index]["VolRangeMin"]	= row.Cells["VolRangeMin"].Value;
					rawInputs.Rows[index]["VolRangeMax"]	= row.Cells["VolRangeMax"].Value;

					// one mapping allows for 2 rows: one for low and one for high
					// make it so for VP2 ISS raw monitor
					if ( row.Index == 1 && chnType == AppGlobals.ChannelTypes.CHTYPE_VP2ISSRAW )
					{
						// The second grid row (index 1) of the VP2 ISS raw type also becomes
						// RawDataIndex 3, with the same ranges and a prefixed label. For example,
						// the label "Solar" gives row 2 "Solar" and row 3 "High Solar". Load skips
						// index 3, so this copy is not shown twice in the grid.
						rawInputs.Rows.Add();
						index = rawInputs.Rows.Count - 1;

						rawInputs.Rows[index]["ReceiverRecID"]	= envoyID;
						rawInputs.Rows[index]["ChannelIndex"]	= chnIndex;
						rawInputs.Rows[index]["RawDataIndex"]	= row.Index + 2;
						rawInputs.Rows[index]["RawDataLabel"]	= "High " + row.Cells["RawDataLabel"].Value;
						rawInputs.Rows[index]["RawDataUnit"]	= row.Cells["RawDataUnit"].Value;
						rawInputs.Rows[index]["RangeMin"]		= row.Cells["RangeMin"].Value;
						rawInputs.Rows[index]["RangeMax"]		= row.Cells["RangeMax"].Value;
						rawInputs.Rows[index]["VolRangeMin"]	= row.Cells["VolRangeMin"].Value;
						rawInputs.Rows[index]["VolRangeMax"]	= row.Cells["VolRangeMax"].Value;
					}
				}
			}
			#endregion

			// ok to close form
			this.DialogResult = DialogResult.OK;
			// DialogResult is set before closing so that a ShowDialog caller can tell OK from
			// Cancel.
			this.Close();
		}

		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			// restore original data table if user decides to
			// cancel this form
			rawInputs = oriRawInputs;
			// Only OK writes the table contents, so closing here discards the grid edits; with no
			// DialogResult set, a modal Close reports Cancel.
			this.Close();
		}

		/// <summary>
		/// Checks one min/max cell pair. On the first problem it shows a message, moves the current
		/// cell to the offending cell where one is known, and returns false. Both cells must be
		/// non-null and must parse as double in the current culture. Voltage values must lie within
		/// 0.0 to 3.0 inclusive, and min may equal max but not exceed it. For example, VolRangeMin
		/// 0.5 with VolRangeMax 3.2 fails on max, and focus goes to the max cell.
		/// </summary>
		private bool ValidateMinMax( DataGridViewCell cellMin, DataGridViewCell cellMax )
		{
			string minVal = string.Empty;
			string maxVal = string.Empty;
			string errMsg = string.Empty;

			// get values entered in cells
			if ( cellMin.Value != null && cellMax.Value != null )
			{
				minVal = cellMin.Value.ToString();
				maxVal = cellMax.Value.ToString();
			}
			else
			{
				errMsg = "Error occured when validate user's inputs.";
				MessageBox.Show( errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand );
						
				return false;
			}
					
			// ensure the min & max vals are doubles
			errMsg = "Please enter a number value for this field."; 
			double min;
			double max;
			if ( !double.TryParse( minVal, out min ) )
			{
				MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				rawDataMappingGrid.CurrentCell = cellMin;
						
				return false;
			}
								
			if ( !double.TryParse( maxVal, out max ) )
			{
				MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				rawDataMappingGrid.CurrentCell = cellMax;
						
				return false;
			}				
					
			#region check voltage ranges
			// the voltage range and min raw data must be between 0.0 and 3.0
			errMsg = "The Voltage Range is (0.0, 3.0).";
			// The range check runs if either column is a voltage column; OK always passes two data
			// columns or two voltage columns.
			if ( rawDataMappingGrid.Columns[cellMin.ColumnIndex].Name == "VolRangeMin" || 
				 rawDataMappingGrid.Columns[cellMax.ColumnIndex].Name == "VolRangeMax" )
			{
				if ( min < 0.0 || min > 3.0 )
				{
					MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					rawDataMappingGrid.CurrentCell = cellMin;
							
					return false;
				}
						
				if ( max < 0.0 || max > 3.0 )
				{
					MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					rawDataMappingGrid.CurrentCell = cellMax;
							
					return false;
				}
			}	
			#endregion
					
			// the max val can't be smaller than min val
			if ( min > max )
			{
				// For example, 5 and 2 in the data pair give "The Data Range Min is greater than
				// Data Range Max."
				errMsg = string.Format( "The {0} is greater than {1}.", rawDataMappingGrid.Columns[cellMin.ColumnIndex].HeaderText, rawDataMappingGrid.Columns[cellMax.ColumnIndex].HeaderText  );
				MessageBox.Show(errMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				rawDataMappingGrid.CurrentCell = cellMin;
						
				return false;
			}	

			return true;
		}

		/// <summary>
		/// A cell counts as empty only when its Value is null; an empty string counts as filled.
		/// </summary>
		private	bool RowContainsEmptyCell( int rowIndex )
		{
			bool containsEmptyCell = false;
			foreach ( DataGridViewCell cell in this.rawDataMappingGrid.Rows[rowIndex].Cells )
			{
				if ( cell.Value == null )
				{
					containsEmptyCell = true;
						
					break;
				}
			}

			return containsEmptyCell;
		}

		private	bool RowContainsFilledCell( int rowIndex )
		{
			bool containsFilledCell = false;
			foreach ( DataGridViewCell cell in this.rawDataMappingGrid.Rows[rowIndex].Cells )
			{
				if ( cell.Value != null )
				{
					containsFilledCell = true;
						
					break;
				}
			}
				
			return containsFilledCell;
		}

		private	bool AllCellsEmpty( int rowIndex )
		{
			// A row is all empty exactly when none of its cells is non-null.
			if ( !RowContainsFilledCell( rowIndex ) )
			{
				return true;
			}
					
			return false;
		}

		/// <summary>
		/// Null values make every row count as all empty, so pressing OK after Clear All leaves the
		/// table with no rows.
		/// </summary>
		private void ClearAllBtn_Click(object sender, System.EventArgs e)
		{
			// go thru and clear all
			foreach ( DataGridViewRow row in this.rawDataMappingGrid.Rows )
			{
				foreach ( DataGridViewCell cell in row.Cells )
				{
					cell.Value = null;
				}
			}
		}

		/// <summary>
		/// This button, the title bar help button and F1 all open the same help topic.
		/// </summary>
		private void HelpBtn_Click(object sender, System.EventArgs e)
		{
			AppGlobals.ShowHelpTopic( this, "420" );
		}

		private void RawForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			AppGlobals.ShowHelpTopic( this, "420" );
		}

		private void RawForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppGlobals.ShowHelpTopic( this, "420" );
		}
		#endregion
	}
}
