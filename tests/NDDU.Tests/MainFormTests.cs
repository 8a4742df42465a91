/*
 * Tests drive MainForm through its private handlers and fields, named as strings, and through real
 * UDP datagrams on the loopback. A test that talks to the network plays the device itself: it
 * binds a loopback socket, points NDDU_LOOKUP_ADDRESS at it, reads the lookups and commands with
 * the library's own parser, and replies to the port they came from. Port 3999 and the lock file in
 * the temp folder are shared by the whole process, so one test's listener can still hold the port
 * when another runs.
 */
using SpringCard.LibCs.Nddu;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NDDU.Tests
{
	/// <summary>
	/// What NDDU does, through MainForm as Program joins it. Needs a display (xvfb-run).
	/// </summary>
	public class MainFormTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test starts from this address, even
		/// after the first test has pointed the variable at its own socket.
		/// </summary>
		public MainFormTests()
		{
			// Nothing that a test starts looks up on the broadcast.
			Environment.SetEnvironmentVariable("NDDU_LOOKUP_ADDRESS", "127.0.0.1:39999");
		}

		/// <summary>
		/// DhcpEnable, ConfigLocked, Uptime and ConfigGotoPage stay at false, false, 0 and null, so
		/// each test sets only the field its case needs; with V1, DataMessage leaves out mode, port
		/// and uptime.
		/// </summary>
		static NdduDevice Device(string mac, NdduProtocol.Version version)
		{
			NdduDevice device = new NdduDevice();
			device.MacAddress = mac;
			device.Type = "Reader";
			device.ProtocolVersion = version;
			device.SupportsDhcp = true;
			device.Ipv4Address = "127.0.0.11";
			device.Ipv4Mask = "255.0.0.0";
			device.Ipv4Gateway = "127.0.0.1";
			device.Info = "Lab";
			device.Mode = "Server";
			device.Port = "4000";
			device.ConfigEditable = true;
			return device;
		}

		/// <summary>
		/// Reads each row's MAC from its Tag in grid order, so an assertion checks both which rows
		/// remain and their order.
		/// </summary>
		static string[] Macs(Ui ui)
		{
			return ui.Grid.Rows.Cast<DataGridViewRow>().Select(row => ((MainForm.RowData)row.Tag).device.MacAddress).ToArray();
		}

		static void Send(UdpClient device, NdduMessage message, IPEndPoint to)
		{
			byte[] data = message.GetBytes();
			device.Send(data, data.Length, to);
		}

		/// <summary>
		/// Parse returns null for a datagram it can't read; once a ReceiveTimeout is set, the
		/// socket's Receive throws SocketException instead of waiting forever.
		/// </summary>
		static NdduMessage Receive(UdpClient device, ref IPEndPoint from)
		{
			return NdduMessage.Parse(device.Receive(ref from));
		}

		/// <summary>
		/// The answer is set before the key press is posted, because the dialog opens inside the
		/// posted call on the form's thread. The controls are found by the Name the designer gives
		/// them, and btnOK carries DialogResult.OK.
		/// </summary>
		static void ConfigureFirstRow(Ui ui, string currentPassword)
		{
			ui.Answer = dialog =>
			{
				dialog.Controls["tbAddress"].Text = "127.0.0.21";
				dialog.Controls["tbCurrentPassword"].Text = currentPassword;
				((Button)dialog.Controls["btnOK"]).PerformClick();
			};
			ui.Form.BeginInvoke((Action)(() =>
			{
				ui.Grid.Rows[0].Selected = true;
				Ui.Call(ui.Form, "DataGridViewKeyDown", ui.Grid, new KeyEventArgs(Keys.Return));
			}));
		}

		[Fact]
		public void StartLooksUpDevicesSendsConfigurationsAndExits()
		{
			// Port 0 lets the system choose a free port, and the variable then sends NDDU's
			// lookups and commands to it; the 10 s timeout turns a datagram that never comes into
			// a failure rather than a hang.
			using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				device.Client.ReceiveTimeout = 10000;
				Environment.SetEnvironmentVariable("NDDU_LOOKUP_ADDRESS", "127.0.0.1:" + ((IPEndPoint)device.Client.LocalEndPoint).Port);
				NdduDevice reader = Device("00:1A:2B:00:00:01", NdduProtocol.Version.V2);
				Ui ui = new Ui(true);

				// The listener on port 3999 looks up after the splash, then every 3 s.
				IPEndPoint nddu = null;
				NdduMessage lookup = Receive(device, ref nddu);
				Stopwatch interval = Stopwatch.StartNew();
				Assert.Equal(new[] { "" }, ui.Captions);
				// The sender's port is 3999 because Start binds its one client to that port and
				// also sends from it; version 2 is the version the manager was built with.
				Assert.Equal(NdduManager.Port, nddu.Port);
				Assert.Equal(NdduMessage.Lookup, lookup.Kind);
				Assert.Equal("2", lookup["version"]);
				Assert.Equal(NdduMessage.Lookup, Receive(device, ref nddu).Kind);
				// The 3 s between lookups, with 0.5 s of slack below and 1.5 s above.
				Assert.InRange(interval.ElapsedMilliseconds, 2500, 4500);
				Send(device, reader.DataMessage(), nddu);
				Ui.WaitUntil(() => ui.Do(() => ui.Grid.Rows.Count) == 1, "the device's row");

				// OK sends what was typed; the row keeps what the device reported until it answers.
				ConfigureFirstRow(ui, "secret");
				NdduMessage config = Receive(device, ref nddu);
				Assert.Equal(NdduMessage.Config, config.Kind);
				// "off" because Device leaves DhcpEnable false, so the box starts unchecked; the
				// empty new password is still sent, since the indexer skips only null values.
				Assert.Equal(new[] { reader.MacAddress, "off", "127.0.0.21", "255.0.0.0", "secret", "" },
					new[] { "mac", "dhcp", "ip", "mask", "password", "newpassword" }.Select(name => config[name]));
				// GetDevice builds a new device, so the row's own device still holds 127.0.0.11.
				Assert.Equal("127.0.0.11", ui.Do(() => ((MainForm.RowData)ui.Grid.Rows[0].Tag).device.Ipv4Address));
				NdduMessage status = new NdduMessage(NdduMessage.Status);
				// The seq is copied so that it matches the manager's counter; any other value
				// would reach the form as code -1.
				status["seq"] = config["seq"];
				status["mac"] = reader.MacAddress;
				status["code"] = "0";
				ui.Answer = dialog => dialog.Close();
				Send(device, status, nddu);
				Ui.WaitUntil(() => ui.Captions.Contains("Configuration OK") && ui.Do(() => ui.Grid.Rows.Count) == 0, "Configuration OK, then the row gone");

				// A configuration that the device does not answer times out at the next tick.
				Assert.Equal(NdduMessage.Lookup, Receive(device, ref nddu).Kind);
				Send(device, reader.DataMessage(), nddu);
				Ui.WaitUntil(() => ui.Do(() => ui.Grid.Rows.Count) == 1, "the device's row again");
				ConfigureFirstRow(ui, "secret");
				Assert.Equal(NdduMessage.Config, Receive(device, ref nddu).Kind);
				ui.Answer = dialog => dialog.Close();
				Ui.WaitUntil(() => ui.Captions.Contains("No response from device"), "No response from device");
				Assert.Equal(0, ui.Do(() => ui.Grid.Rows.Count));

				// Exit is posted to the form's thread, like the other calls into the form.
				ui.Form.BeginInvoke((Action)(() => Ui.Call(ui.Form, "ExitToolStripMenuItemClick", null, EventArgs.Empty)));
				ui.Ended();
			}
		}

		[Fact]
		public void SecondInstanceSaysSoAndExits()
		{
			Type program = typeof(MainForm).Assembly.GetType("NDDU.Program");
			Assert.True((bool)Ui.Call(program, "LockInstance"));
			try
			{
				Assert.False((bool)Ui.Call(program, "LockInstance"));
			}
			finally
			{
				// Disposed in finally, so the lock is released even when the second assertion
				// fails.
				Ui.Get<FileStream>(program, "instanceLock").Dispose();
			}

			Ui ui = new Ui(false);
			ui.Ended();
			Assert.Equal(new[] { "NDDU is already running" }, ui.Captions);
		}

		[Fact]
		public void HeldPortStopsTheStart()
		{
			UdpClient holder = null;
			try
			{
				// This bind throws SocketException when the first test's listener already holds
				// 3999; the port is taken in either case, so the exclusive bind in Start has to
				// fail.
				holder = new UdpClient(new IPEndPoint(IPAddress.Any, NdduManager.Port));
			}
			catch (SocketException)
			{
				// Already held by the listener that the first test started.
			}
			try
			{
				Ui ui = new Ui(true);
				ui.Ended();
				Assert.Equal(new[] { "", "Failed to create NDDU listener" }, ui.Captions);
			}
			finally
			{
				// Closing frees the port for the tests that run later.
				if (holder != null)
					holder.Close();
			}
		}

		[Fact]
		public void EachDeviceHasOneRowRefreshedInPlace()
		{
			Ui.Run(ui =>
			{
				NdduDevice v1 = Device("00:1A:2B:00:00:03", NdduProtocol.Version.V1);
				v1.SupportsDhcp = false;
				Ui.Call(ui.Form, "OnDeviceData", v1);
				// While only a V1 device is listed, the uptime column stays hidden.
				Assert.False(ui.Grid.Columns[(int)MainForm.ColumnDef.UPTIME].Visible);

				NdduDevice v2 = Device("00:1A:2B:00:00:04", NdduProtocol.Version.V2);
				v2.DhcpEnable = true;
				v2.ConfigLocked = true;
				v2.Uptime = 90061;
				Ui.Call(ui.Form, "OnDeviceData", v2);
				// A device with no MAC adds no row, so Macs lists only two.
				Ui.Call(ui.Form, "OnDeviceData", new NdduDevice());
				v2.Ipv4Address = "127.0.0.24";
				Ui.Call(ui.Form, "OnDeviceData", v2);

				Assert.Equal(new[] { v1.MacAddress, v2.MacAddress }, Macs(ui));
				Assert.Equal(new object[] { v1.MacAddress, "Reader", "N/A", "127.0.0.11", "255.0.0.0", "127.0.0.1", null, null, null, "Lab" },
					ui.Grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));
				// 90061 s is 25 h (90000 s) plus 1 min and 1 s, hence "025h 01m 01s"; the V1 row
				// shows "N/A" for DHCP and null mode, port and uptime.
				Assert.Equal(new object[] { v2.MacAddress, "Reader", "ON", "127.0.0.24", "255.0.0.0", "127.0.0.1", "Server", "4000", "025h 01m 01s", "Lab" },
					ui.Grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));
				Assert.True(ui.Grid.Columns[(int)MainForm.ColumnDef.UPTIME].Visible);
				// Only the locked device's row is grey.
				Assert.Equal(Color.DarkGray, ui.Grid.Rows[1].Cells[0].Style.ForeColor);
				Assert.NotEqual(Color.DarkGray, ui.Grid.Rows[0].Cells[0].Style.ForeColor);
			});
		}

		[Fact]
		public void SilentDevicesLoseTheirRowsAfter7Seconds()
		{
			Ui.Run(ui =>
			{
				foreach (string mac in new[] { "01", "02", "03", "04" })
					Ui.Call(ui.Form, "OnDeviceData", Device(mac, NdduProtocol.Version.V2));
				for (int i = 0; i < 4; i++)
					((MainForm.RowData)ui.Grid.Rows[i].Tag).when = DateTime.Now.AddSeconds(i == 2 ? -6 : -8);
				Ui.Call(ui.Form, "WatchDevices");
				Assert.Equal(new[] { "03" }, Macs(ui));
			});
		}

		[Fact]
		public void DeviceAnswersToAConfigurationAreShown()
		{
			Ui.Run(ui =>
			{
				NdduDevice reader = Device("01", NdduProtocol.Version.V2);
				NdduDevice other = Device("02", NdduProtocol.Version.V2);
				Ui.Call(ui.Form, "OnDeviceData", reader);
				Ui.Call(ui.Form, "OnDeviceData", other);
				FieldInfo pending = typeof(MainForm).GetField("pendingConfigDevice", BindingFlags.Instance | BindingFlags.NonPublic);

				pending.SetValue(ui.Form, reader);
				// An answer from a device that is not pending shows nothing, and so does the 0
				// after the code-1 answer, when no device is pending; five answers therefore give
				// three captions.
				Ui.Call(ui.Form, "OnDeviceMessage", other, 0, null);
				Ui.Call(ui.Form, "OnDeviceMessage", reader, 1, "Wrong password");
				Ui.Call(ui.Form, "OnDeviceMessage", reader, 0, null);
				pending.SetValue(ui.Form, reader);
				Ui.Call(ui.Form, "OnDeviceMessage", reader, -1, null);
				pending.SetValue(ui.Form, reader);
				Ui.Call(ui.Form, "OnDeviceMessage", reader, 0, null);

				Assert.Equal(new[] { "Configuration error", "Invalid response from device", "Configuration OK" }, ui.Captions);
				Assert.Equal(new[] { "02" }, Macs(ui));
			});
		}

		[Fact]
		public void ConfigureDialogFollowsDhcpAndCancelSendsNothing()
		{
			Ui.Run(ui =>
			{
				NdduDevice reader = Device("01", NdduProtocol.Version.V2);
				// DhcpEnable true makes the box start checked with the address disabled;
				// unchecking it re-enables the field through CbDhcpCheckedChanged, hence true,
				// false and then true.
				reader.DhcpEnable = true;
				object[] seen = null;
				ui.Answer = dialog =>
				{
					CheckBox dhcp = (CheckBox)dialog.Controls["cbDhcp"];
					Control address = dialog.Controls["tbAddress"];
					seen = new object[] { address.Text, dhcp.Checked, address.Enabled, null };
					dhcp.Checked = false;
					seen[3] = address.Enabled;
					((Button)dialog.Controls["btnCancel"]).PerformClick();
				};
				// There is no listener here: a send would throw.
				Ui.Call(ui.Form, "ShowConfigForm", reader);
				Assert.Equal(new object[] { "127.0.0.11", true, false, true }, seen);
			});
		}

		[Fact]
		public void DevicesNotConfiguredThroughNdduSayWhy()
		{
			Ui.Run(ui =>
			{
				NdduDevice web = Device("06", NdduProtocol.Version.V2);
				web.ConfigGotoPage = "/config.html";
				Assert.Equal("http://127.0.0.11/config.html", ((Uri)Ui.Call(typeof(MainForm), "GetDevicePageUri", web)).AbsoluteUri);
				// An IPv6 address gives no page URI.
				web.Ipv4Address = "::1";
				Assert.Null(Ui.Call(typeof(MainForm), "GetDevicePageUri", web));

				NdduDevice sensor = Device("05", NdduProtocol.Version.V2);
				sensor.ConfigEditable = false;
				NdduDevice locked = Device("04", NdduProtocol.Version.V2);
				locked.ConfigLocked = true;
				Ui.Call(ui.Form, "ShowConfigForm", sensor);
				Ui.Call(ui.Form, "ShowConfigForm", locked);
				Assert.Equal(new[] { "This device can't be configured through NDDU", "This device can't be configured through NDDU" }, ui.Captions);
			});
		}

		[Fact]
		public void AboutPausesLookupsWhileOpen()
		{
			Ui.Run(ui =>
			{
				Timer timer = Ui.Get<Timer>(ui.Form, "timerLookup");
				timer.Enabled = true;
				bool enabledWhileOpen = true;
				ui.Answer = dialog =>
				{
					enabledWhileOpen = timer.Enabled;
					dialog.Close();
				};
				Ui.Call(ui.Form, "AboutToolStripMenuItemClick", null, EventArgs.Empty);
				Assert.StartsWith("About ", Assert.Single(ui.Captions));
				// The lookup timer is expected off while About is open, and back on once it
				// closes.
				Assert.False(enabledWhileOpen);
				Assert.True(timer.Enabled);
			});
		}
	}
}
