/*
 * Shows NDDU devices found on the local network in a grid and lets the user reconfigure one of
 * them. After the form is shown, a manager object starts listening, and its callbacks, which may
 * arrive on another thread, are re-posted to the UI thread before they touch the grid. Each reply
 * adds or refreshes one row per MAC address, and a timer sends a new lookup every 3 seconds and
 * drops rows not refreshed for 7 seconds. A double-click or Enter on a row opens configuration,
 * and while a configuration is pending the timer doubles as its reply timeout.
 */
using SpringCard.LibCs;
using SpringCard.LibCs.Nddu;
using SpringCard.LibCs.Windows;
using SpringCard.LibCs.Windows.Forms;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace NDDU
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Device whose configuration was sent and whose reply is still awaited; null when nothing
		/// is pending. OnDeviceMessage and TimerLookupTick both clear it, so whichever runs first
		/// settles the outcome.
		/// </summary>
		NdduDevice pendingConfigDevice = null;

		NdduManager ndduManager = null;
		bool singleInstance;

		/// <summary>
		/// Grid column indexes; they must follow the order of the columns added in the designer.
		/// MAX_COLUMNS is the count (10) and sizes each new row array.
		/// </summary>
		public enum ColumnDef
		{
			MAC_ADDRESS = 0,
			DEVICE_TYPE,
			DHCP,
			IP,
			MASK,
			GATEWAY,
			MODE,
			PORT,
			UPTIME,
			INFO_LOCATION,
			MAX_COLUMNS
		};

		/// <summary>
		/// Stored in each row's Tag. Every other method casts Tag to this type, so every row added
		/// to the grid must carry one.
		/// </summary>
		public class RowData
		{
			public NdduDevice device;

			/// <summary>
			/// Time of the last reply from this device; WatchDevices compares it against a 7-second
			/// cutoff.
			/// </summary>
			public DateTime when;
		
		};

		public MainForm(bool singleInstance)
		{
			this.singleInstance = singleInstance;

			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			pHeader.BackColor = Forms.DarkClassicColor;
			dataGridView.Rows.Clear();
		}

		void MainFormShown(object sender, EventArgs e)
		{
			// The flag is false when another instance is already running, so this copy quits
			// before opening the network listener.
			if (!singleInstance)
			{
				MessageBox.Show("Another instance of this application (or another application within the NDDU family) has been found. Only once instance could be running at a time. This application will now terminate.", "NDDU is already running",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
				return;
			}
			
			SplashForm.DoShowDialog(this, FormStyle.Modern);

			try
			{
				ndduManager = new NdduManager(NdduProtocol.Version.V2);
				// The callbacks are set before Start so that no reply arriving right after start
				// is missed.
				ndduManager.OnLookup = OnLookup;
				ndduManager.OnDeviceData = OnDeviceData;
				ndduManager.OnDeviceMessage = OnDeviceMessage;
				ndduManager.Start();
			}
			catch
			{
				MessageBox.Show(
					String.Format("This application failed to open UDP port #{0}. Maybe there's another application already listening on this port, or your firewall prevents using this port. This application will now terminate.", NdduManager.Port),
					"Failed to create NDDU listener",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
				return;
			}

			// The first tick comes after the designer's 500 ms interval; TimerLookupTick then sets
			// 3000 ms for later ticks.
			timerLookup.Enabled = true;
		}
		
		void InsertDeviceRow(RowData row_data)
		{
			Console.WriteLine("Insert: " + row_data.device.MacAddress);

			// Unset slots stay null and show as empty cells, which is what pre-V2 devices get for
			// MODE, PORT and UPTIME.
			string[] new_row = new string[(int)ColumnDef.MAX_COLUMNS];
			new_row[(int)ColumnDef.MAC_ADDRESS] = row_data.device.MacAddress;
			new_row[(int)ColumnDef.DEVICE_TYPE] = row_data.device.Type;
			if (row_data.device.SupportsDhcp)
			{
				if (row_data.device.DhcpEnable)
				{
					new_row[(int)ColumnDef.DHCP] = "ON";
				}
				else
				{
					new_row[(int)ColumnDef.DHCP] = "off";
				}
			}
			else
			{
				new_row[(int)ColumnDef.DHCP] = "N/A";
			}
			new_row[(int)ColumnDef.IP] = row_data.device.Ipv4Address;
			new_row[(int)ColumnDef.MASK] = row_data.device.Ipv4Mask;
			new_row[(int)ColumnDef.GATEWAY] = row_data.device.Ipv4Gateway;

			new_row[(int)ColumnDef.INFO_LOCATION] = row_data.device.Info;

			// These columns start hidden and are shown once any V2 device is seen; nothing here
			// hides them again.
			if (row_data.device.ProtocolVersion >= NdduProtocol.Version.V2)
			{
				new_row[(int)ColumnDef.MODE] = row_data.device.Mode;
				this.dataGridView.Columns[(int)ColumnDef.MODE].Visible = true;

				new_row[(int)ColumnDef.PORT] = row_data.device.Port;
				this.dataGridView.Columns[(int)ColumnDef.PORT].Visible = true;

				TimeSpan ts = TimeSpan.FromSeconds(row_data.device.Uptime);
				// Hours are not wrapped at 24. For example, an uptime of 90061 seconds gives 025h
				// 01m 01s.
				new_row[(int)ColumnDef.UPTIME] = String.Format("{0:D3}h {1:D2}m {2:D2}s", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
				this.dataGridView.Columns[(int)ColumnDef.UPTIME].Visible = true;
			}

			int row_index = this.dataGridView.Rows.Add(new_row);
			// A device whose configuration is locked is drawn in gray, matching the refusal
			// message in ShowConfigForm.
			if (row_data.device.ConfigLocked)
			{
				DataGridViewCellStyle dark_style = new DataGridViewCellStyle();
				dark_style.ForeColor = Color.DarkGray;
				for (int j=0; j<this.dataGridView.Rows[row_index].Cells.Count; j++)
				{
					this.dataGridView.Rows[row_index].Cells[j].Style = dark_style;
				}
			}
			this.dataGridView.Rows[row_index].Tag = row_data;
		}

		/// <summary>
		/// Writes the fields into an existing row in place, so its position and selection are kept,
		/// and replaces the Tag so the row's timestamp is refreshed.
		/// </summary>
		void UpdateDeviceRow(int row_index, RowData row_data)
		{
			Console.WriteLine("Update: " + row_data.device.MacAddress);

			this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.MAC_ADDRESS].Value = row_data.device.MacAddress;
			this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.DEVICE_TYPE].Value = row_data.device.Type;
			if (row_data.device.SupportsDhcp)
			{
				if (row_data.device.DhcpEnable)
				{
					this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.DHCP].Value = "ON";
				}
				else
				{
					this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.DHCP].Value = "off";
				}
			}
			else
			{
				this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.DHCP].Value = "N/A";
			}
			this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.IP].Value = row_data.device.Ipv4Address;
			this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.MASK].Value = row_data.device.Ipv4Mask;
			this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.GATEWAY].Value = row_data.device.Ipv4Gateway;

			this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.INFO_LOCATION].Value = row_data.device.Info;

			if (row_data.device.ProtocolVersion >= NdduProtocol.Version.V2)
			{
				this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.MODE].Value = row_data.device.Mode;
				this.dataGridView.Columns[(int)ColumnDef.MODE].Visible = true;

				this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.PORT].Value = row_data.device.Port;
				this.dataGridView.Columns[(int)ColumnDef.PORT].Visible = true;

				TimeSpan ts = TimeSpan.FromSeconds(row_data.device.Uptime);
				this.dataGridView.Rows[row_index].Cells[(int)ColumnDef.UPTIME].Value = String.Format("{0:D3}h {1:D2}m {2:D2}s", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
				this.dataGridView.Columns[(int)ColumnDef.UPTIME].Visible = true;
			}

			this.dataGridView.Rows[row_index].Tag = row_data;
		}

		void RemoveDevice(string mac)
		{
			Console.WriteLine("Removing: " + mac);
			// Scans every row, so all rows with this MAC are removed. The post-decrement re-checks
			// index i after the rows below shift up.
			for (int i=0; i<this.dataGridView.Rows.Count; i++)
			{
				RowData row_data = (RowData)this.dataGridView.Rows[i].Tag;
				if (row_data.device.MacAddress == mac)
				{
					dataGridView.Rows.RemoveAt(i--);
				}				
			}
		}

		void WatchDevices()
		{
			// A row is stale when its device has not replied for more than 7 seconds, which is
			// roughly two missed 3-second lookups.
			DateTime min_when = DateTime.Now.Subtract(new TimeSpan(0, 0, 7));
			for (int i=0; i<this.dataGridView.Rows.Count; i++)
			{
				RowData row_data = (RowData)this.dataGridView.Rows[i].Tag;
				if (row_data.when < min_when)
				{
					RemoveDevice(row_data.device.MacAddress);
					// The next row has slid into index i.
					i--;
				}				
			}
		}
		
		/// <summary>
		/// Matches on MAC address, so each device keeps one row. A known device is updated, and a
		/// new one is appended at the end.
		/// </summary>
		void DevicePresent(NdduDevice device)
		{
			RowData row_data = new RowData();
			row_data.device = device;
			row_data.when = DateTime.Now;

			for (int i=0; i<this.dataGridView.Rows.Count; i++)
			{
				RowData former_row_data = (RowData)this.dataGridView.Rows[i].Tag;
				if (former_row_data.device.MacAddress == row_data.device.MacAddress)
				{
					UpdateDeviceRow(i, row_data);
					return;
				}				
			}
			
			InsertDeviceRow(row_data);
		}
		
		void OnLookup(string info)
		{
			// Only moves itself to the UI thread; it takes no further action on the lookup text.
			if (InvokeRequired)
			{
				BeginInvoke(new NdduManager.OnLookupCallback(OnLookup), new object[] { info });
				return;
			}
		}

		void OnDeviceData(NdduDevice device)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new NdduManager.OnDeviceDataCallback(OnDeviceData), new object[] { device });
				return;
			}
			
			// Replies without a MAC address are ignored because rows are keyed by it.
			if (device.MacAddress != null)
			{
				Console.WriteLine(device.MacAddress + " is present...");
				DevicePresent(device);
			}
		}
		
		void OnDeviceMessage(NdduDevice device, int code, string text)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new NdduManager.OnDeviceMessageCallback(OnDeviceMessage), new object[] { device, code, text });
				return;
			}

			// Messages are acted on only when they come from the device whose configuration is
			// awaited. Any other message is logged and dropped.
			if (pendingConfigDevice == null)
			{
				Console.WriteLine("No pending config");
				return;
			}
			
			if (device == null)
			{
				Console.WriteLine("Device is null");
				return;
			}

			if (pendingConfigDevice.MacAddress != device.MacAddress)
			{
				Console.WriteLine("Not the expected device");
				return;
			}

			// The timer stops while the message box is open, since a modal box still pumps
			// messages and a Tick could otherwise raise a second, timeout-based report.
			timerLookup.Enabled = false;
			pendingConfigDevice = null;
			
			if (code == 0)
			{
				MessageBox.Show(
					"The target device is now rebooting to take the new configuration.",
					"Configuration OK",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				// After a successful configuration the device reboots, so its row is dropped now
				// and returns with the new settings on a later lookup.
				RemoveDevice(device.MacAddress);
			} else if (code > 0)
			{
				String messageText = "The target device failed to execute our command.";
				if (text != null)
				{
					messageText += "\nMessage: '"+text+"' (code " + code + ")";
				} else
				{
					messageText += "\nError code: " + code;
				}
				MessageBox.Show(
					messageText,
					"Configuration error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			} else
			{
				MessageBox.Show(
					"The target device did not aknowledge our command.",
					"Invalid response from device",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
			timerLookup.Enabled = true;
		}

		void ShowConfigForm(NdduDevice device)
		{
			// Remove the device before sending to prevent a pending BeginInvoke to modify it
			timerLookup.Enabled = false;
			pendingConfigDevice = null;

			// The branches are checked in order. A web page takes priority, then the not-editable
			// case, then the locked case, and only a device that passes all three gets the
			// configuration dialog.
			if (device.ConfigGotoPage != null)
			{
				Uri pageUri = GetDevicePageUri(device);
				if (pageUri != null)
				{
					Process.Start(pageUri.AbsoluteUri);
				}
			} else if (!device.ConfigEditable)
			{
				MessageBox.Show(this, String.Format("Device {0} does not support receiving a configuration through NDDU.\nPlease use a suitable application, such as Northwind Companion or CoreConfig tool, to configure it directly.", device.MacAddress),
				                      "This device can't be configured through NDDU", MessageBoxButtons.OK, MessageBoxIcon.Information);
			} else if (device.ConfigLocked)
			{
				MessageBox.Show(this, String.Format("Remote configuration of device {0} through NDDU has been disabled in the device's configuration.\nPlease use another method to configure the device, or enabled configuration through NDDU again.", device.MacAddress),
				                      "This device can't be configured through NDDU", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else //modal
			{
				ConfigureForm form = new ConfigureForm();
				form.SetDevice(device);
				if (form.ShowDialog() == DialogResult.OK)
				{
					// The device returned by the dialog carries the edited settings, and its MAC
					// is what OnDeviceMessage and TimerLookupTick match against.
					pendingConfigDevice = form.GetDevice();
					string currentPassword = form.GetCurrentPassword();
					string newPassword = form.GetNewPassword();
					ndduManager.Send(pendingConfigDevice.NetworkConfigMessage(ndduManager.GetNextSequence(), currentPassword, newPassword));
				}
			}
			// Restarting the timer at 3000 ms gives the device about 3 seconds to answer before
			// TimerLookupTick reports no response.
			timerLookup.Interval = 3000;
			timerLookup.Enabled = true;
		}

		private static Uri GetDevicePageUri(NdduDevice device)
		{
			IPAddress address;
			if (!IPAddress.TryParse(device.Ipv4Address, out address) || address.AddressFamily != AddressFamily.InterNetwork)
				return null;
			Uri uri;
			if (!Uri.TryCreate(String.Format("http://{0}{1}", address, device.ConfigGotoPage), UriKind.Absolute, out uri))
				return null;
			// Checks the URI as parsed, not the string that was built, so the page text cannot
			// change the scheme, add user info or switch the host.
			if (uri.Scheme != Uri.UriSchemeHttp || uri.HostNameType != UriHostNameType.IPv4 || !String.IsNullOrEmpty(uri.UserInfo))
				return null;
			IPAddress host;
			if (!IPAddress.TryParse(uri.Host, out host) || !host.Equals(address))
				return null;
			return uri;
		}

		void SetDeviceConfiguration(RowData row_data)
		{
			ShowConfigForm(row_data.device);
		}

		void DataGridViewDoubleClick(object sender, EventArgs e)
		{
			if (this.dataGridView.SelectedRows.Count==1)
			{
				SetDeviceConfiguration((RowData)this.dataGridView.SelectedRows[0].Tag);
			}
		}
	
		void DataGridViewKeyDown(object sender, KeyEventArgs e)
		{
			// Marking the key handled keeps the grid's default Enter behaviour, moving to the next
			// row, from changing the selection first.
			if (e.KeyData == Keys.Return)
			{
				e.Handled = true;
				if (this.dataGridView.SelectedRows.Count==1)
				{
					SetDeviceConfiguration((RowData)this.dataGridView.SelectedRows[0].Tag);
				}
			}
		}
	
		void TimerLookupTick(object sender, EventArgs e)
		{
			// A configuration is still pending at this tick, so the device did not answer in time.
			// Its row is removed, and a later lookup brings it back if it is still present.
			if (pendingConfigDevice != null)
			{
				timerLookup.Enabled = false;
				RemoveDevice(pendingConfigDevice.MacAddress);
				pendingConfigDevice = null;
				MessageBox.Show(
					"The target device did not aknowledge our command.",
					"No response from device",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				timerLookup.Enabled = true;
			} else
			{
				WatchDevices();
			}

			// A lookup is sent on every tick whichever branch ran, so the list keeps refreshing.
			ndduManager.Lookup();
			timerLookup.Interval = 3000;
		}

		void ExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			Close();
		}
		
		void AboutToolStripMenuItemClick(object sender, EventArgs e)
		{
			// The timer is paused so ticks, and the message boxes they may raise, do not fire
			// behind the modal About dialog.
			timerLookup.Enabled = false;
			AboutForm.DoShowDialog(this, FormStyle.Modern);
			timerLookup.Enabled = true;
		}
	}
}
