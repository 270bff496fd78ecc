/*
 * Asks an online activation service whether this machine is registered and opens the matching
 * window. AwakeFromNib calls check, which sends the first wired or wireless MAC address from
 * GetDeviceMacAddress in a GET request. The plain-text reply maps to 1 for Success, 0 for
 * Not_Success and 2 for anything else. A result of 0 opens linController, 1 opens
 * MainWindowController, and 2 opens nothing.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.IO;
using Foundation;
using AppKit;
namespace dornevex
{
    [Register("startup")]
    public partial class startup : NSWindow
    {
        #region Constructors

        // Called when created from unmanaged code
        public startup(IntPtr handle) : base(handle)
        {

        }

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public startup(NSCoder coder) : base(coder)
        {

        }
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // 첫 실행이면 linController()를 띄운다.
            int firstrun = check();

            if (firstrun == 0)
            {
                new linController().ShowWindow(this);
            }

            // 첫 실행이 아니면
            else if (firstrun == 1)
            {
                new MainWindowController().ShowWindow(this);
            }

        }

        /// <summary>
        /// The request is synchronous, so AwakeFromNib waits on the network. GetResponse throws on
        /// a connection failure, and nothing here catches it.
        /// </summary>
        public int check()
        {
            String Mac = GetDeviceMacAddress();
            String CusNumber = "CUSTOMER_NUMBER";

            WebRequest req = WebRequest.Create(String.Format("https://activation-service.example/service/app.ashx?macid=" + Mac + "&type=check", CusNumber));
            req.ContentType = "application/json";
            req.Method = "GET";
            using (HttpWebResponse resp = req.GetResponse() as HttpWebResponse)
            {
                // A status other than OK is only logged; the body is still read and compared.
                if (resp.StatusCode != HttpStatusCode.OK)
                    Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", resp.StatusCode);
                using (var reader = new StreamReader(resp.GetResponseStream()))
                {
                    var content = reader.ReadToEnd();
                    // The comparison is exact and case-sensitive, so extra whitespace or a
                    // trailing newline in the reply gives 2.
                    if (content == "Success")
                    {
                        return 1;
                    }
                    else if (content == "Not_Success")
                    {
                        return 0;
                    }
                }
            }
            return 2;
        }

        /// <summary>
        /// Returns the first Ethernet or Wireless80211 adapter in enumeration order, formatted by
        /// BitConverter as hyphen-separated uppercase hex pairs (bytes 0A 1B 2C give 0A-1B-2C).
        /// Returns NoMac when no adapter matches.
        /// </summary>
        public static string GetDeviceMacAddress()
        {
            foreach (var adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    return BitConverter.ToString(adapter.GetPhysicalAddress().GetAddressBytes());
                }
            }
            return "NoMac";
        } 
        #endregion
    }
}
