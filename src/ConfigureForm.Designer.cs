namespace NDDU
{
	partial class ConfigureForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.Label lbDevice;
		private System.Windows.Forms.CheckBox cbDhcp;
		private System.Windows.Forms.Label lbAddress;
		private System.Windows.Forms.TextBox tbAddress;
		private System.Windows.Forms.Label lbMask;
		private System.Windows.Forms.TextBox tbMask;
		private System.Windows.Forms.Label lbGateway;
		private System.Windows.Forms.TextBox tbGateway;
		private System.Windows.Forms.Label lbCurrentPassword;
		private System.Windows.Forms.TextBox tbCurrentPassword;
		private System.Windows.Forms.Label lbNewPassword;
		private System.Windows.Forms.TextBox tbNewPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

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
			this.lbDevice = new System.Windows.Forms.Label();
			this.cbDhcp = new System.Windows.Forms.CheckBox();
			this.lbAddress = new System.Windows.Forms.Label();
			this.tbAddress = new System.Windows.Forms.TextBox();
			this.lbMask = new System.Windows.Forms.Label();
			this.tbMask = new System.Windows.Forms.TextBox();
			this.lbGateway = new System.Windows.Forms.Label();
			this.tbGateway = new System.Windows.Forms.TextBox();
			this.lbCurrentPassword = new System.Windows.Forms.Label();
			this.tbCurrentPassword = new System.Windows.Forms.TextBox();
			this.lbNewPassword = new System.Windows.Forms.Label();
			this.tbNewPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbDevice
			// 
			this.lbDevice.Location = new System.Drawing.Point(12, 9);
			this.lbDevice.Name = "lbDevice";
			this.lbDevice.Size = new System.Drawing.Size(300, 23);
			this.lbDevice.TabIndex = 0;
			this.lbDevice.Text = "-";
			this.lbDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbDhcp
			// 
			this.cbDhcp.Location = new System.Drawing.Point(130, 38);
			this.cbDhcp.Name = "cbDhcp";
			this.cbDhcp.Size = new System.Drawing.Size(182, 24);
			this.cbDhcp.TabIndex = 1;
			this.cbDhcp.Text = "DHCP";
			this.cbDhcp.UseVisualStyleBackColor = true;
			this.cbDhcp.CheckedChanged += new System.EventHandler(this.CbDhcpCheckedChanged);
			// 
			// lbAddress
			// 
			this.lbAddress.Location = new System.Drawing.Point(12, 68);
			this.lbAddress.Name = "lbAddress";
			this.lbAddress.Size = new System.Drawing.Size(112, 20);
			this.lbAddress.TabIndex = 2;
			this.lbAddress.Text = "IP address:";
			// 
			// tbAddress
			// 
			this.tbAddress.Location = new System.Drawing.Point(130, 68);
			this.tbAddress.Name = "tbAddress";
			this.tbAddress.Size = new System.Drawing.Size(182, 20);
			this.tbAddress.TabIndex = 3;
			// 
			// lbMask
			// 
			this.lbMask.Location = new System.Drawing.Point(12, 94);
			this.lbMask.Name = "lbMask";
			this.lbMask.Size = new System.Drawing.Size(112, 20);
			this.lbMask.TabIndex = 4;
			this.lbMask.Text = "Mask:";
			// 
			// tbMask
			// 
			this.tbMask.Location = new System.Drawing.Point(130, 94);
			this.tbMask.Name = "tbMask";
			this.tbMask.Size = new System.Drawing.Size(182, 20);
			this.tbMask.TabIndex = 5;
			// 
			// lbGateway
			// 
			this.lbGateway.Location = new System.Drawing.Point(12, 120);
			this.lbGateway.Name = "lbGateway";
			this.lbGateway.Size = new System.Drawing.Size(112, 20);
			this.lbGateway.TabIndex = 6;
			this.lbGateway.Text = "Gateway:";
			// 
			// tbGateway
			// 
			this.tbGateway.Location = new System.Drawing.Point(130, 120);
			this.tbGateway.Name = "tbGateway";
			this.tbGateway.Size = new System.Drawing.Size(182, 20);
			this.tbGateway.TabIndex = 7;
			// 
			// lbCurrentPassword
			// 
			this.lbCurrentPassword.Location = new System.Drawing.Point(12, 156);
			this.lbCurrentPassword.Name = "lbCurrentPassword";
			this.lbCurrentPassword.Size = new System.Drawing.Size(112, 20);
			this.lbCurrentPassword.TabIndex = 8;
			this.lbCurrentPassword.Text = "Current password:";
			// 
			// tbCurrentPassword
			// 
			this.tbCurrentPassword.Location = new System.Drawing.Point(130, 156);
			this.tbCurrentPassword.Name = "tbCurrentPassword";
			this.tbCurrentPassword.Size = new System.Drawing.Size(182, 20);
			this.tbCurrentPassword.TabIndex = 9;
			this.tbCurrentPassword.UseSystemPasswordChar = true;
			// 
			// lbNewPassword
			// 
			this.lbNewPassword.Location = new System.Drawing.Point(12, 182);
			this.lbNewPassword.Name = "lbNewPassword";
			this.lbNewPassword.Size = new System.Drawing.Size(112, 20);
			this.lbNewPassword.TabIndex = 10;
			this.lbNewPassword.Text = "New password:";
			// 
			// tbNewPassword
			// 
			this.tbNewPassword.Location = new System.Drawing.Point(130, 182);
			this.tbNewPassword.Name = "tbNewPassword";
			this.tbNewPassword.Size = new System.Drawing.Size(182, 20);
			this.tbNewPassword.TabIndex = 11;
			this.tbNewPassword.UseSystemPasswordChar = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(156, 220);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 220);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ConfigureForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 255);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tbNewPassword);
			this.Controls.Add(this.lbNewPassword);
			this.Controls.Add(this.tbCurrentPassword);
			this.Controls.Add(this.lbCurrentPassword);
			this.Controls.Add(this.tbGateway);
			this.Controls.Add(this.lbGateway);
			this.Controls.Add(this.tbMask);
			this.Controls.Add(this.lbMask);
			this.Controls.Add(this.tbAddress);
			this.Controls.Add(this.lbAddress);
			this.Controls.Add(this.cbDhcp);
			this.Controls.Add(this.lbDevice);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigureForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure device";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}