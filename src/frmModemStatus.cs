/*
 * Shows a live table of per-modem status and fax counts, read from an XML status file. On load,
 * the form restores its saved size and position from the registry, builds the grid's column
 * layout, loads the status data and binds its first table to the grid. A 2.5 second timer then
 * reloads and rebinds the data on each tick, and enables Clear Counts only while the fax service
 * is not running. Clear Counts zeroes the three counters for every port and saves the file.
 * Closing writes the window geometry back to the registry.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using Microsoft.Win32;
using GalraNo.Faxing.FaxInterface;


namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Shows the status and fax counts of each modem.
	/// </summary>
	public class frmModemStatus : System.Windows.Forms.Form
	{
        #region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DataGrid grdModems;
		private Timer timRefresh;
		private Button cmdClearCounts;
		private Button cmdClose;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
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
            this.components = new System.ComponentModel.Container();
            this.grdModems = new System.Windows.Forms.DataGrid();
            this.timRefresh = new System.Windows.Forms.Timer( this.components );
            this.cmdClearCounts = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)( this.grdModems )).BeginInit();
            this.SuspendLayout();
            // 
            // grdModems
            // 
            this.grdModems.AllowSorting = false;
            this.grdModems.AlternatingBackColor = System.Drawing.SystemColors.Window;
            this.grdModems.CaptionBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.grdModems.CaptionFont = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)( 0 )) );
            this.grdModems.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.grdModems.CaptionText = "Modem Status";
            this.grdModems.DataMember = "";
            this.grdModems.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdModems.ForeColor = System.Drawing.Color.Black;
            this.grdModems.GridLineColor = System.Drawing.Color.Black;
            this.grdModems.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this.grdModems.HeaderBackColor = System.Drawing.Color.Silver;
            this.grdModems.HeaderForeColor = System.Drawing.Color.Black;
            this.grdModems.LinkColor = System.Drawing.Color.Navy;
            this.grdModems.Location = new System.Drawing.Point( 0, 0 );
            this.grdModems.Name = "grdModems";
            this.grdModems.ParentRowsBackColor = System.Drawing.Color.White;
            this.grdModems.ParentRowsForeColor = System.Drawing.Color.Black;
            this.grdModems.ReadOnly = true;
            this.grdModems.RowHeadersVisible = false;
            this.grdModems.SelectionBackColor = System.Drawing.Color.Navy;
            this.grdModems.SelectionForeColor = System.Drawing.Color.White;
            this.grdModems.Size = new System.Drawing.Size( 450, 272 );
            this.grdModems.TabIndex = 3;
            // 
            // timRefresh
            // 
            this.timRefresh.Enabled = true;
            this.timRefresh.Interval = 2500;
            this.timRefresh.Tick += new System.EventHandler( this.timRefresh_Tick );
            // 
            // cmdClearCounts
            // 
            this.cmdClearCounts.Location = new System.Drawing.Point( 230, 282 );
            this.cmdClearCounts.Name = "cmdClearCounts";
            this.cmdClearCounts.Size = new System.Drawing.Size( 100, 24 );
            this.cmdClearCounts.TabIndex = 4;
            this.cmdClearCounts.Text = "C&lear Counts";
            this.cmdClearCounts.UseVisualStyleBackColor = true;
            this.cmdClearCounts.Click += new System.EventHandler( this.cmdClearCounts_Click );
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point( 340, 282 );
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size( 100, 24 );
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler( this.cmdClose_Click );
            // 
            // frmModemStatus
            // 
            this.AcceptButton = this.cmdClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 450, 316 );
            this.Controls.Add( this.cmdClose );
            this.Controls.Add( this.cmdClearCounts );
            this.Controls.Add( this.grdModems );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximumSize = new System.Drawing.Size( 700, 600 );
            this.MinimumSize = new System.Drawing.Size( 100, 100 );
            this.Name = "frmModemStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modems";
            this.TopMost = true;
            this.Load += new System.EventHandler( this.frmModemStatus_Load );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmModemStatus_FormClosing );
            this.Resize += new System.EventHandler( this.frmModemStatus_Resize );
            ((System.ComponentModel.ISupportInitialize)( this.grdModems )).EndInit();
            this.ResumeLayout( false );

		}
		#endregion
		#endregion Windows Form Designer generated code
		#region Private properties

		/// <summary>
		/// Set while frmModemStatus_Resize changes sizes. Setting this.Size raises Resize again,
		/// and this flag makes that nested call return without doing anything.
		/// </summary>
		private bool m_sizeChanging;

		#endregion

		#region Constructor

		public frmModemStatus()
		{
			InitializeComponent();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// The MappingName must equal the name of the bound DataTable, or the DataGrid ignores
		/// these column styles and shows its default columns.
		/// </summary>
		private void UpdateGrid()
		{
			// Set the columns.
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			tableStyle.MappingName = "ModemStatus";

			// PortNumber.
			DataGridTextBoxColumn textColumn = new DataGridTextBoxColumn();
			textColumn.HeaderText = "Port";
			textColumn.MappingName = "PortNumber";
			textColumn.Width = 50;

			textColumn.Alignment = HorizontalAlignment.Center;
			textColumn.ReadOnly= true;
			tableStyle.GridColumnStyles.Add(textColumn);

			// StatusDescription.
			textColumn = new DataGridTextBoxColumn();
			textColumn.HeaderText = "Status";
			textColumn.MappingName = "StatusDescription";
			textColumn.Width = 200;

			tableStyle.GridColumnStyles.Add(textColumn);

			// SentFaxCount
			textColumn = new DataGridTextBoxColumn();
			textColumn.HeaderText = "Sent";
			textColumn.MappingName = "SentFaxCount";
			textColumn.Width = 50;

			tableStyle.GridColumnStyles.Add(textColumn);
			textColumn = new DataGridTextBoxColumn();
			textColumn.HeaderText = "Failed";
			textColumn.MappingName = "FailedFaxCount";
			textColumn.Width = 50;

			tableStyle.GridColumnStyles.Add(textColumn);
			textColumn = new DataGridTextBoxColumn();
			textColumn.HeaderText = "Received";
			textColumn.MappingName = "ReceivedFaxCount";
			textColumn.Width = 50;

			tableStyle.GridColumnStyles.Add(textColumn);

			// Set the style.
			this.grdModems.TableStyles.Clear();
			this.grdModems.TableStyles.Add(tableStyle);
			
		}

		#endregion
		
		private void frmModemStatus_Load(object sender, EventArgs e)
		{
			LoadGUISettings();
			
			// Load the grid.
			UpdateGrid();

			// Load the data for the grid.
			ModemStatusDB.Filename = WorkingFolders.AppDataFolder + @"FaxDBS\ModemStatusDB.xml";
			// Filename is assigned just above, before this first LoadData; the timer's later
			// LoadData calls read the same file.
			ModemStatusDB.Instance.LoadData();
			this.grdModems.DataSource = ModemStatusDB.Instance.GetDataSet().Tables[0];

			// Force a repaint.
			this.grdModems.Refresh();

			// Set the Command button.
			SetCommandButtons();
		}

		private void timRefresh_Tick(object sender, System.EventArgs e)
		{
			// Reload our data.
			ModemStatusDB.Instance.LoadData();
			// The grid is rebound on every tick, so it always points at the table returned after
			// the latest load.
			this.grdModems.DataSource = ModemStatusDB.Instance.GetDataSet().Tables[0];
			this.grdModems.Refresh();

			// Set the Command button.
			SetCommandButtons();

		}

		/// <summary>
		/// The data is reloaded first, so the saved file keeps the latest contents with only the
		/// three counters zeroed. SetCommandButtons leaves this button enabled only while the
		/// service is not running.
		/// </summary>
		private void cmdClearCounts_Click(object sender, System.EventArgs e)
		{
			// Get the latest data from the file.
			ModemStatusDB.Instance.LoadData();

			// Get the rows.
			DataRow[] foundRows = ModemStatusDB.Instance.GetAllRows();
			ModemStatus modemStatus;
			foreach (DataRow row in foundRows)
			{
				// A row whose port has no matching status gives null here, and that row is
				// skipped.
				modemStatus = ModemStatusDB.Instance.GetModemStatus((int)row["PortNumber"]);
				
				if (modemStatus != null)
				{
					modemStatus.SentFaxCount = 0;
					modemStatus.FailedFaxCount = 0;
					modemStatus.ReceivedFaxCount = 0;

					ModemStatusDB.Instance.UpdateRow(modemStatus);
				}
			}

			// The file is saved once, after every row has been updated.
			ModemStatusDB.Instance.SaveData();

		}

		private void frmModemStatus_Resize(object sender, System.EventArgs e)
		{
			if (m_sizeChanging == false)
			{
				m_sizeChanging = true;
				Size windowSize;
				Point controlLocation;

				// Check the minimum size.
				if (this.Size.Height < 100) 
				{
					// A height below 100 is raised to 100. Because this.Size is set here, the
					// guard flag is needed.
					windowSize = this.Size;
					windowSize.Height = 100;

					this.Size = windowSize;
				}

				// Fix the grid size.
				windowSize = this.grdModems.Size;
				// The grid fills the window height minus 70, which leaves room for the buttons.
				// For example, a window 316 high gets a grid 246 high.
				windowSize.Height = this.Size.Height - 70;
				this.grdModems.Size = windowSize;

				// Fix the Clear Counts button.
				controlLocation = this.cmdClearCounts.Location;
				// The buttons sit 10 px below the grid, and Clear Counts is placed 220 px left of
				// the grid's right edge. With a grid 450 wide, Clear Counts lands at X 230 and
				// Close at 340, the same as the designer layout.
				controlLocation.Y = grdModems.Location.Y + grdModems.Size.Height + 10;
				controlLocation.X = grdModems.Width - 220;
				this.cmdClearCounts.Location = controlLocation;

				// Fix the Close button.
				controlLocation.X = controlLocation.X + 110;
				this.cmdClose.Location = controlLocation;
				
				m_sizeChanging = false;
			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// Close the window.
			Close();
		}

		private void frmModemStatus_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Save the GUI settings.
			SaveGUISettings();
		}

		private void SetCommandButtons()
		{
			// A new FaxSvcControl is created on each call, which happens at load and on every
			// timer tick.
			FaxSvcControl fsc = new FaxSvcControl();

			// Enable/Disable the buttons
			if (fsc.IsRunning == true) 
			{
				// Enabled is only written when the button's state actually has to change.
				if (this.cmdClearCounts.Enabled == true)
				{
					this.cmdClearCounts.Enabled = false;

				}
			}
			else
			{
				if (this.cmdClearCounts.Enabled == false) 
				{
					this.cmdClearCounts.Enabled = true;
				}
			}

		}

		private void LoadGUISettings()
		{
			RegistryKey regHKCU = Registry.CurrentUser;
			// CreateSubKey opens the key, or creates it if it does not exist. If a value is
			// missing, the default applies: 500 by 300 at (100, 100).
			RegistryKey regResources = regHKCU.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\ModemStatus");
			
			Size windowSize = new Size();
			windowSize.Height = (int)regResources.GetValue(this.Name + "_Height", 300);
			windowSize.Width = (int)regResources.GetValue(this.Name + "_Width", 500);
			this.Size = windowSize;

			Point windowLocation = new Point();
			windowLocation.X = (int)regResources.GetValue(this.Name + "_X", 100);
			windowLocation.Y = (int)regResources.GetValue(this.Name + "_Y", 100);
			this.Location = windowLocation;

			regResources.Close();
			regHKCU.Close();

		}

		private void SaveGUISettings()
		{
			RegistryKey regHKCU = Registry.CurrentUser;
			RegistryKey regResources = regHKCU.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\ModemStatus");

			// SaveGUISettings stores int values, and LoadGUISettings casts what it reads back to
			// int.
			regResources.SetValue(this.Name + "_Height", this.Size.Height);
			regResources.SetValue(this.Name + "_Width", this.Size.Width);
			regResources.SetValue(this.Name + "_X", this.Location.X);
			regResources.SetValue(this.Name + "_Y", this.Location.Y);
			regResources.Close();
			regHKCU.Close();

		}

	}
}
