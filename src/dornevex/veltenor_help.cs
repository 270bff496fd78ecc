/*
 * Help and about window. When it is loaded from its nib, it fills three labels with fixed product,
 * contact and licence text, and it wires its only button to close the window.
 * ReleaseDesignerOutlets disposes the four outlets and clears them.
 */
using System;
using System.Linq;

using Foundation;
using AppKit;

namespace dornevex
{
	[Register ("veltenor_help")]
	public class veltenor_help : AppKit.NSWindow
	{
		#region Constructors

		// Called when created from unmanaged code
		public veltenor_help (IntPtr handle) : base (handle)
		{
			
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public veltenor_help (NSCoder coder) : base (coder)
		{
		}

		#endregion

		[Outlet]
		AppKit.NSButton btn1 { get; set; }

		[Outlet]
		AppKit.NSTextField LABEL1 { get; set; }

		[Outlet]
		AppKit.NSTextField LABEL2 { get; set; }

		[Outlet]
		AppKit.NSTextField LABEL3 { get; set; }

		/// <summary>
		/// Outlets are connected only once the nib has loaded, which is why the label text is set
		/// here and not in a constructor.
		/// </summary>
		public override void AwakeFromNib () 
		{
			base.AwakeFromNib();

			LABEL1.StringValue = "    VELTENOR Guardian Angel\r\n          Information";
			LABEL2.StringValue = "  1 Sample Lane, Sampletown\r\n                    Exampleshire. EX1 2AB\r\n                    Tel : 44(0) 0000 000000\r\n                   Email: info@samplesoft.example\r\n                         www.samplesoft.example\r\n                         All Rights Reserved";
			LABEL3.StringValue = "This program is licensed by Samplesoft Company for use with the VELTENOR\r\n Typing Tutor or independently as authorised by Samplesoft Company.\r\n            Any other use is a violation of the software license.\r\n                    Report software theft to Samplesoft Company.";


			// Closes only this window.
			btn1.Activated += (object sender, EventArgs e) => {



				Close();
			};
		}

		/// <summary>
		/// Each outlet is disposed only while it is still set and then nulled, so a repeated call
		/// does nothing.
		/// </summary>
		private void ReleaseDesignerOutlets()
		{
			if (LABEL1 != null) {
				LABEL1.Dispose ();
				LABEL1 = null;
			}

			if (LABEL2 != null) {
				LABEL2.Dispose ();
				LABEL2 = null;
			}

			if (LABEL3 != null) {
				LABEL3.Dispose ();
				LABEL3 = null;
			}

			if (btn1 != null) {
				btn1.Dispose ();
				btn1 = null;
			}
		}
	}
}
