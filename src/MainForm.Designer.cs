namespace NDDU
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.Timer timerLookup;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel pHeader;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.DataGridView dataGridView;
		private System.Windows.Forms.Panel pLogo;
		private System.Windows.Forms.PictureBox imgLogoWhite;
		private System.Windows.Forms.PictureBox imgLogoColor;
		private System.Windows.Forms.Label lbProductBig;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnMAC;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnType;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnDHCP;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnIP;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnMask;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnGateway;
		private System.Windows.Forms.DataGridViewTextBoxColumn Mode;
		private System.Windows.Forms.DataGridViewTextBoxColumn Port;
		private System.Windows.Forms.DataGridViewTextBoxColumn Uptime;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnInfo;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.pHeader = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.timerLookup = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pLogo = new System.Windows.Forms.Panel();
			this.imgLogoWhite = new System.Windows.Forms.PictureBox();
			this.imgLogoColor = new System.Windows.Forms.PictureBox();
			this.lbProductBig = new System.Windows.Forms.Label();
			this.columnMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnDHCP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnMask = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnGateway = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Mode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Port = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Uptime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pHeader.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.pLogo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgLogoWhite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgLogoColor)).BeginInit();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 551);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(801, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 4;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// pHeader
			// 
			this.pHeader.BackColor = System.Drawing.Color.Transparent;
			this.pHeader.Controls.Add(this.lbProductBig);
			this.pHeader.Controls.Add(this.pLogo);
			this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pHeader.Location = new System.Drawing.Point(0, 24);
			this.pHeader.Name = "pHeader";
			this.pHeader.Size = new System.Drawing.Size(801, 60);
			this.pHeader.TabIndex = 5;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.dataGridView);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 84);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(3);
			this.panel3.Size = new System.Drawing.Size(801, 467);
			this.panel3.TabIndex = 7;
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToResizeColumns = false;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.columnMAC,
									this.columnType,
									this.columnDHCP,
									this.columnIP,
									this.columnMask,
									this.columnGateway,
									this.Mode,
									this.Port,
									this.Uptime,
									this.columnInfo});
			this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dataGridView.Location = new System.Drawing.Point(3, 3);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.ReadOnly = true;
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.Size = new System.Drawing.Size(795, 461);
			this.dataGridView.TabIndex = 1;
			this.dataGridView.DoubleClick += new System.EventHandler(this.DataGridViewDoubleClick);
			this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewKeyDown);
			// 
			// timerLookup
			// 
			this.timerLookup.Interval = 500;
			this.timerLookup.Tick += new System.EventHandler(this.TimerLookupTick);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fileToolStripMenuItem,
									this.aboutToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(801, 24);
			this.menuStrip1.TabIndex = 8;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(93, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItemClick);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClick);
			// 
			// pLogo
			// 
			this.pLogo.Controls.Add(this.imgLogoWhite);
			this.pLogo.Controls.Add(this.imgLogoColor);
			this.pLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pLogo.Location = new System.Drawing.Point(620, 0);
			this.pLogo.Name = "pLogo";
			this.pLogo.Size = new System.Drawing.Size(181, 60);
			this.pLogo.TabIndex = 12;
			// 
			// imgLogoWhite
			// 
			this.imgLogoWhite.Image = ((System.Drawing.Image)(resources.GetObject("imgLogoWhite.Image")));
			this.imgLogoWhite.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.imgLogoWhite.Location = new System.Drawing.Point(11, 16);
			this.imgLogoWhite.Name = "imgLogoWhite";
			this.imgLogoWhite.Size = new System.Drawing.Size(160, 32);
			this.imgLogoWhite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgLogoWhite.TabIndex = 0;
			this.imgLogoWhite.TabStop = false;
			// 
			// imgLogoColor
			// 
			this.imgLogoColor.Image = ((System.Drawing.Image)(resources.GetObject("imgLogoColor.Image")));
			this.imgLogoColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.imgLogoColor.Location = new System.Drawing.Point(11, 16);
			this.imgLogoColor.Name = "imgLogoColor";
			this.imgLogoColor.Size = new System.Drawing.Size(160, 32);
			this.imgLogoColor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgLogoColor.TabIndex = 1;
			this.imgLogoColor.TabStop = false;
			// 
			// lbProductBig
			// 
			this.lbProductBig.AutoSize = true;
			this.lbProductBig.Font = new System.Drawing.Font("Calibri Light", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbProductBig.ForeColor = System.Drawing.Color.White;
			this.lbProductBig.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbProductBig.Location = new System.Drawing.Point(3, 7);
			this.lbProductBig.Name = "lbProductBig";
			this.lbProductBig.Size = new System.Drawing.Size(112, 45);
			this.lbProductBig.TabIndex = 13;
			this.lbProductBig.Text = "NDDU";
			// 
			// columnMAC
			// 
			this.columnMAC.HeaderText = "MAC address";
			this.columnMAC.Name = "columnMAC";
			this.columnMAC.ReadOnly = true;
			// 
			// columnType
			// 
			this.columnType.HeaderText = "Device Type";
			this.columnType.Name = "columnType";
			this.columnType.ReadOnly = true;
			this.columnType.Width = 140;
			// 
			// columnDHCP
			// 
			this.columnDHCP.HeaderText = "DHCP";
			this.columnDHCP.Name = "columnDHCP";
			this.columnDHCP.ReadOnly = true;
			this.columnDHCP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.columnDHCP.Width = 40;
			// 
			// columnIP
			// 
			this.columnIP.HeaderText = "IP address";
			this.columnIP.Name = "columnIP";
			this.columnIP.ReadOnly = true;
			// 
			// columnMask
			// 
			this.columnMask.HeaderText = "Mask";
			this.columnMask.Name = "columnMask";
			this.columnMask.ReadOnly = true;
			// 
			// columnGateway
			// 
			this.columnGateway.HeaderText = "Gateway";
			this.columnGateway.Name = "columnGateway";
			this.columnGateway.ReadOnly = true;
			// 
			// Mode
			// 
			this.Mode.HeaderText = "Mode";
			this.Mode.Name = "Mode";
			this.Mode.ReadOnly = true;
			this.Mode.Visible = false;
			this.Mode.Width = 80;
			// 
			// Port
			// 
			this.Port.HeaderText = "Port";
			this.Port.Name = "Port";
			this.Port.ReadOnly = true;
			this.Port.Visible = false;
			this.Port.Width = 80;
			// 
			// Uptime
			// 
			this.Uptime.HeaderText = "Uptime";
			this.Uptime.Name = "Uptime";
			this.Uptime.ReadOnly = true;
			this.Uptime.Visible = false;
			this.Uptime.Width = 80;
			// 
			// columnInfo
			// 
			this.columnInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.columnInfo.HeaderText = "Info / Location";
			this.columnInfo.MinimumWidth = 140;
			this.columnInfo.Name = "columnInfo";
			this.columnInfo.ReadOnly = true;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(801, 573);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.pHeader);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Northwind Network Devices Discovery Utility";
			this.Shown += new System.EventHandler(this.MainFormShown);
			this.pHeader.ResumeLayout(false);
			this.pHeader.PerformLayout();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.pLogo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgLogoWhite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgLogoColor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
