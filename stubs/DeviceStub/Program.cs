/*
 * Stands in for the network devices that NDDU finds and configures: none can be had here.
 * Reads its devices from a data file (stubs/devices.txt), binds UDP on 127.0.0.1 at the port
 * given, and answers lookups and configuration commands with the replacement library's own code.
 * Usage: mono DeviceStub.exe <port> <devices file>
 */
using SpringCard.LibCs.Nddu;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DeviceStub
{
	class Program
	{
		static List<NdduDevice> devices = new List<NdduDevice>();
		static Dictionary<string, string> passwords = new Dictionary<string, string>();

		static void Main(string[] args)
		{
			foreach (string line in File.ReadAllLines(args[1]))
			{
				if (line.StartsWith("#") || line.Trim() == "")
					continue;
				string[] fields = line.Split(';');
				NdduDevice device = new NdduDevice();
				device.MacAddress = fields[0];
				device.Type = fields[1];
				device.ProtocolVersion = (NdduProtocol.Version)int.Parse(fields[2]);
				device.SupportsDhcp = fields[3] != "N/A";
				device.DhcpEnable = fields[3] == "on";
				device.Ipv4Address = fields[4];
				device.Ipv4Mask = fields[5];
				device.Ipv4Gateway = fields[6];
				device.Mode = fields[7];
				device.Port = fields[8];
				device.ConfigEditable = fields[9] != "none";
				device.ConfigLocked = fields[9] == "locked";
				device.ConfigGotoPage = fields[10] == "-" ? null : fields[10];
				passwords[device.MacAddress] = fields[11];
				device.Info = fields[12];
				devices.Add(device);
			}

			Stopwatch uptime = Stopwatch.StartNew();
			UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, int.Parse(args[0])));
			Console.WriteLine("{0} devices on 127.0.0.1:{1}", devices.Count, args[0]);
			for (;;)
			{
				IPEndPoint sender = null;
				NdduMessage message = NdduMessage.Parse(client.Receive(ref sender));
				if (message == null)
					continue;
				List<NdduMessage> answers = new List<NdduMessage>();
				foreach (NdduDevice device in devices)
				{
					if (message.Kind == NdduMessage.Lookup)
					{
						device.Uptime = (long)uptime.Elapsed.TotalSeconds;
						answers.Add(device.DataMessage());
					}
					else if (message.Kind == NdduMessage.Config && message["mac"] == device.MacAddress)
					{
						answers.Add(Configure(device, message));
					}
				}
				foreach (NdduMessage answer in answers)
				{
					byte[] data = answer.GetBytes();
					client.Send(data, data.Length, sender);
				}
			}
		}

		/// <summary>
		/// Checks a configuration command, keeps its settings where it is accepted, and makes the
		/// status answer: 0 when accepted, an error code above 0 with a text otherwise.
		/// </summary>
		static NdduMessage Configure(NdduDevice device, NdduMessage command)
		{
			NdduMessage answer = new NdduMessage(NdduMessage.Status);
			answer["seq"] = command["seq"];
			answer["mac"] = device.MacAddress;
			bool dhcp = command["dhcp"] == "on" && device.SupportsDhcp;
			if (!device.ConfigEditable || device.ConfigLocked)
			{
				answer["code"] = "3";
				answer["text"] = "Configuration through NDDU is disabled";
			}
			else if ((command["password"] ?? "") != passwords[device.MacAddress])
			{
				answer["code"] = "1";
				answer["text"] = "Wrong password";
			}
			else if (!dhcp && !(IsIpv4(command["ip"]) && IsIpv4(command["mask"]) && IsIpv4(command["gateway"])))
			{
				answer["code"] = "2";
				answer["text"] = "Invalid IPv4 address, mask or gateway";
			}
			else
			{
				device.DhcpEnable = dhcp;
				if (!dhcp)
				{
					device.Ipv4Address = command["ip"];
					device.Ipv4Mask = command["mask"];
					device.Ipv4Gateway = command["gateway"];
				}
				if (!String.IsNullOrEmpty(command["newpassword"]))
					passwords[device.MacAddress] = command["newpassword"];
				answer["code"] = "0";
			}
			Console.WriteLine("Configure {0}: code {1}", device.MacAddress, answer["code"]);
			return answer;
		}

		static bool IsIpv4(string text)
		{
			string[] parts = (text ?? "").Split('.');
			byte part;
			return parts.Length == 4 && Array.TrueForAll(parts, p => byte.TryParse(p, out part));
		}
	}
}
