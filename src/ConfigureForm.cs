using SpringCard.LibCs.Nddu;
using System;
using System.Windows.Forms;

namespace NDDU
{
	public partial class ConfigureForm : Form
	{
		NdduDevice device;

		public ConfigureForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		public void SetDevice(NdduDevice device)
		{
			this.device = device;
			lbDevice.Text = String.Format("{0} ({1})", device.MacAddress, device.Type);
			// DHCP can only be turned on where the device supports it.
			cbDhcp.Enabled = device.SupportsDhcp;
			cbDhcp.Checked = device.SupportsDhcp && device.DhcpEnable;
			tbAddress.Text = device.Ipv4Address;
			tbMask.Text = device.Ipv4Mask;
			tbGateway.Text = device.Ipv4Gateway;
			CbDhcpCheckedChanged(cbDhcp, EventArgs.Empty);
		}

		/// <summary>
		/// A new device that carries the entered settings. The device given to SetDevice stays as
		/// it is, so its grid row keeps what it last reported.
		/// </summary>
		public NdduDevice GetDevice()
		{
			NdduDevice result = new NdduDevice();
			result.MacAddress = device.MacAddress;
			result.DhcpEnable = cbDhcp.Checked;
			result.Ipv4Address = tbAddress.Text;
			result.Ipv4Mask = tbMask.Text;
			result.Ipv4Gateway = tbGateway.Text;
			return result;
		}

		public string GetCurrentPassword()
		{
			return tbCurrentPassword.Text;
		}

		/// <summary>
		/// Left empty, the current password stays.
		/// </summary>
		public string GetNewPassword()
		{
			return tbNewPassword.Text;
		}

		void CbDhcpCheckedChanged(object sender, EventArgs e)
		{
			// The addresses come from the DHCP server while DHCP is on.
			tbAddress.Enabled = !cbDhcp.Checked;
			tbMask.Enabled = !cbDhcp.Checked;
			tbGateway.Enabled = !cbDhcp.Checked;
		}
	}
}
