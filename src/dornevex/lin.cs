/*
 * Runs a license activation window. The first button reads an email and two integer fields, then
 * sends them to a licensing endpoint along with the first Ethernet or Wi‑Fi hardware address, and
 * maps the plain-text reply to a code. Code 1 opens a messController window, and codes 0 and 2
 * show a message in label1. Any exception in the handler, including failed integer parsing or a
 * network error from the request, shows a prompt to fill in all details. The second button closes
 * the window.
 */
using System;
using System.Net;
using AppKit;
using Foundation;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace dornevex
{
	[Register ("lin")]
	public partial class lin : NSWindow
	{
		public lin (IntPtr handle) : base (handle)
		{
		}

		[Export ("initWithCoder:")]
		public lin (NSCoder coder) : base (coder)
		{
		}
		#region mac address
		/// <summary>
		/// Scans interfaces in enumeration order and returns the first Ethernet or Wi‑Fi address as
		/// hyphen-separated hex bytes from BitConverter; returns "NoMac" when no interface of those
		/// types exists.
		/// </summary>
		public static string GetDeviceMacAddress()
		{
			foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
					nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
				{
					return BitConverter.ToString(nic.GetPhysicalAddress().GetAddressBytes());
				}
			}
			return "NoMac";
		}
		#endregion
		public override void AwakeFromNib ()
		{
			Close();
			button1.Activated += (c, e) =>
			{
				try
				{
					string email = text1.StringValue;
					// Convert.ToInt32 throws on empty or non-numeric text, which lands in the
					// catch below rather than reaching the server.
					int key = Convert.ToInt32(text2.StringValue);
					int lin_id = Convert.ToInt32(text3.StringValue);
					int check = check1(email, key, lin_id);
					if (check == 1)
					{
						messController mess = new messController();
						mess.ShowWindow(this);
						return;
					}
					else if (check == 0)
					{
						label1.StringValue = "All licenses are used";
					}
					else if (check == 2)
					{
						label1.StringValue = "May have some problem please try again later";
					}
				}
				catch
				{
					label1.StringValue = "Please input all Details";
				}

			};
			base.AwakeFromNib();
			button2.Activated += (c, e) =>
			{
				this.Close();
				return;
			};
		}

		/// <summary>
		/// Sends a type=check request with only the hardware address; "Success" maps to 1,
		/// "Not_Success" to 0, and any other body to 2.
		/// </summary>
		public int check()
		{
			string macid = GetDeviceMacAddress();
			string ftp_Username ="000000";

			// Get the object used to communicate with the server.
			WebRequest webRequest = WebRequest.Create(string.Format("https://licensing.example/service/app.ashx?macid="+macid+"&type=check", ftp_Username)); 
			webRequest.ContentType = "application/json";
			webRequest.Method = "GET"; //select a method GET etc
			using (HttpWebResponse response1 = webRequest.GetResponse() as HttpWebResponse)
			{
				// A non-OK status is only logged, and the body is still read and compared below.
				if (response1.StatusCode != HttpStatusCode.OK)
				{
					Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response1.StatusCode);     }
				using (var streamReader = new StreamReader(response1.GetResponseStream()))
				{
					string data = streamReader.ReadToEnd();
					if (data=="Success")
					{
						return 1;
					}
					else if (data == "Not_Success")
					{
						return 0;
					}
				}
			}
			return 2;
		}
		/// <summary>
		/// Sends the URL-escaped email (null becomes empty), key and lin_id with the hardware
		/// address. "ready" maps to 1, "allused" to 0, and any other body to 2. Exceptions from the
		/// request reach the caller's catch.
		/// </summary>
		public int check1(string email,int key, int lin_id)
		{
			string macid = GetDeviceMacAddress();
			string ftp_Username = "000000";
			// Get the object used to communicate with the server.
			WebRequest webRequest = WebRequest.Create(string.Format("https://licensing.example/service/app.ashx?macid=" + macid + "&type=check1&email="+ Uri.EscapeDataString(email ?? "") + "&key="+ key + "&lin_id="+ lin_id, ftp_Username)); 
			webRequest.ContentType = "application/json";
			webRequest.Method = "GET"; //select a method GET etc
			using (HttpWebResponse response1 = webRequest.GetResponse() as HttpWebResponse)
			{
				if (response1.StatusCode != HttpStatusCode.OK)
				{
					Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", response1.StatusCode);     }
				using (var streamReader = new StreamReader(response1.GetResponseStream()))
				{
					string data = streamReader.ReadToEnd();
					if (data == "ready")
					{
						return 1;
					}
					else if (data == "allused")
					{
						return 0;
					}
				}
			}
			return 2;
		}
	}
}
