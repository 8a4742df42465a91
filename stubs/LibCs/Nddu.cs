/*
 * Stands in for the NDDU part of the maker's shared C# library (LibCs), which can't be had.
 * Written from its callers: the datagram format is this replacement's own, plain text
 * ("NDDU <KIND>" then one "name=value" line a field), read and written here alone.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SpringCard.LibCs.Nddu
{
	public static class NdduProtocol
	{
		public enum Version
		{
			V1 = 1,
			V2 = 2
		};
	}

	/// <summary>
	/// One datagram: its kind and its named fields.
	/// </summary>
	public class NdduMessage
	{
		public const string Lookup = "LOOKUP";
		public const string Device = "DEVICE";
		public const string Config = "CONFIG";
		public const string Status = "STATUS";
		const string Header = "NDDU ";

		public readonly string Kind;
		readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public NdduMessage(string kind)
		{
			Kind = kind;
		}

		/// <summary>
		/// A missing field reads as null, and a null value is not written.
		/// </summary>
		public string this[string name]
		{
			get
			{
				string value;
				return fields.TryGetValue(name, out value) ? value : null;
			}
			set
			{
				if (value != null)
					fields[name] = value;
			}
		}

		public byte[] GetBytes()
		{
			StringBuilder text = new StringBuilder(Header + Kind + "\n");
			foreach (KeyValuePair<string, string> field in fields)
				text.Append(field.Key + "=" + field.Value + "\n");
			return Encoding.UTF8.GetBytes(text.ToString());
		}

		/// <summary>
		/// Returns null for a datagram that can't be read.
		/// </summary>
		public static NdduMessage Parse(byte[] data)
		{
			string[] lines = Encoding.UTF8.GetString(data).Split('\n');
			if (!lines[0].StartsWith(Header))
				return null;
			NdduMessage message = new NdduMessage(lines[0].Substring(Header.Length));
			for (int i = 1; i < lines.Length; i++)
			{
				if (lines[i] == "")
					continue;
				int equal = lines[i].IndexOf('=');
				if (equal <= 0)
					return null;
				message.fields[lines[i].Substring(0, equal)] = lines[i].Substring(equal + 1);
			}
			return message;
		}
	}

	public class NdduDevice
	{
		public string MacAddress { get; set; }
		public string Type { get; set; }
		public bool SupportsDhcp { get; set; }
		public bool DhcpEnable { get; set; }
		public string Ipv4Address { get; set; }
		public string Ipv4Mask { get; set; }
		public string Ipv4Gateway { get; set; }
		public string Info { get; set; }
		public NdduProtocol.Version ProtocolVersion { get; set; }
		public string Mode { get; set; }
		public string Port { get; set; }
		/// <summary>
		/// In seconds.
		/// </summary>
		public long Uptime { get; set; }
		public bool ConfigEditable { get; set; }
		public bool ConfigLocked { get; set; }
		/// <summary>
		/// A path such as /config.html, or null where the device has no configuration page.
		/// </summary>
		public string ConfigGotoPage { get; set; }

		public NdduDevice()
		{
			ProtocolVersion = NdduProtocol.Version.V1;
		}

		/// <summary>
		/// Reads a device's data, or the device named in a status answer.
		/// </summary>
		public NdduDevice(NdduMessage message)
		{
			MacAddress = message["mac"];
			Type = message["type"];
			SupportsDhcp = message["dhcp"] != null;
			DhcpEnable = message["dhcp"] == "on";
			Ipv4Address = message["ip"];
			Ipv4Mask = message["mask"];
			Ipv4Gateway = message["gateway"];
			Info = message["info"];
			ProtocolVersion = message["version"] == "2" ? NdduProtocol.Version.V2 : NdduProtocol.Version.V1;
			Mode = message["mode"];
			Port = message["port"];
			long uptime;
			long.TryParse(message["uptime"], out uptime);
			Uptime = uptime;
			ConfigEditable = message["editable"] == "yes";
			ConfigLocked = message["locked"] == "yes";
			ConfigGotoPage = message["page"];
		}

		/// <summary>
		/// What the device sends in answer to a lookup. A V1 device reports no mode, port or uptime.
		/// </summary>
		public NdduMessage DataMessage()
		{
			NdduMessage message = new NdduMessage(NdduMessage.Device);
			message["version"] = ((int)ProtocolVersion).ToString();
			message["mac"] = MacAddress;
			message["type"] = Type;
			if (SupportsDhcp)
				message["dhcp"] = DhcpEnable ? "on" : "off";
			message["ip"] = Ipv4Address;
			message["mask"] = Ipv4Mask;
			message["gateway"] = Ipv4Gateway;
			message["info"] = Info;
			if (ProtocolVersion >= NdduProtocol.Version.V2)
			{
				message["mode"] = Mode;
				message["port"] = Port;
				message["uptime"] = Uptime.ToString();
			}
			message["editable"] = ConfigEditable ? "yes" : "no";
			message["locked"] = ConfigLocked ? "yes" : "no";
			message["page"] = ConfigGotoPage;
			return message;
		}

		/// <summary>
		/// The command that gives this device, named by its MAC, its DHCP and IPv4 settings. An
		/// empty new password keeps the current one.
		/// </summary>
		public NdduMessage NetworkConfigMessage(int sequence, string currentPassword, string newPassword)
		{
			NdduMessage message = new NdduMessage(NdduMessage.Config);
			message["seq"] = sequence.ToString();
			message["mac"] = MacAddress;
			message["dhcp"] = DhcpEnable ? "on" : "off";
			message["ip"] = Ipv4Address;
			message["mask"] = Ipv4Mask;
			message["gateway"] = Ipv4Gateway;
			message["password"] = currentPassword;
			message["newpassword"] = newPassword;
			return message;
		}
	}

	public class NdduManager
	{
		public delegate void OnLookupCallback(string info);
		public delegate void OnDeviceDataCallback(NdduDevice device);
		public delegate void OnDeviceMessageCallback(NdduDevice device, int code, string text);

		public OnLookupCallback OnLookup;
		public OnDeviceDataCallback OnDeviceData;
		public OnDeviceMessageCallback OnDeviceMessage;

		public const int Port = 3999;

		NdduProtocol.Version version;
		UdpClient client;
		IPEndPoint target;
		int sequence;

		public NdduManager(NdduProtocol.Version version)
		{
			this.version = version;
		}

		/// <summary>
		/// Opens UDP port 3999 and receives on a background thread, which calls the callbacks.
		/// Lookups and commands go to NDDU_LOOKUP_ADDRESS (host:port), else to the broadcast.
		/// </summary>
		public void Start()
		{
			string setting = Environment.GetEnvironmentVariable("NDDU_LOOKUP_ADDRESS");
			if (String.IsNullOrEmpty(setting))
			{
				target = new IPEndPoint(IPAddress.Broadcast, Port);
			}
			else
			{
				int colon = setting.LastIndexOf(':');
				target = new IPEndPoint(IPAddress.Parse(setting.Substring(0, colon)), int.Parse(setting.Substring(colon + 1)));
			}

			// Exclusive, so that a port that another program holds makes Start throw: Mono's
			// UdpClient would otherwise share it.
			client = new UdpClient();
			client.ExclusiveAddressUse = true;
			client.Client.Bind(new IPEndPoint(IPAddress.Any, Port));
			client.EnableBroadcast = true;
			Thread thread = new Thread(Receive);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Lookup()
		{
			NdduMessage message = new NdduMessage(NdduMessage.Lookup);
			message["version"] = ((int)version).ToString();
			Send(message);
		}

		public void Send(NdduMessage message)
		{
			byte[] data = message.GetBytes();
			client.Send(data, data.Length, target);
		}

		public int GetNextSequence()
		{
			return ++sequence;
		}

		void Receive()
		{
			for (;;)
			{
				IPEndPoint sender = null;
				NdduMessage message;
				try
				{
					message = NdduMessage.Parse(client.Receive(ref sender));
				}
				catch (SocketException)
				{
					continue;
				}
				if (message == null)
					continue;

				if (message.Kind == NdduMessage.Lookup && OnLookup != null)
				{
					OnLookup("Lookup from " + sender);
				}
				else if (message.Kind == NdduMessage.Device && OnDeviceData != null)
				{
					OnDeviceData(new NdduDevice(message));
				}
				else if (message.Kind == NdduMessage.Status && OnDeviceMessage != null)
				{
					// 0 is accepted and a positive code an error; an answer to another command, or
					// whose status can't be read, is no valid acknowledgement.
					int code;
					if (!int.TryParse(message["code"], out code) || message["seq"] != sequence.ToString())
						code = -1;
					OnDeviceMessage(new NdduDevice(message), code, message["text"]);
				}
			}
		}
	}
}
