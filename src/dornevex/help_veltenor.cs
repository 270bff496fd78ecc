/*
 * Help window loaded from a nib that shows one picture at a time in image1, chosen by twelve
 * buttons. AwakeFromNib sets the starting picture and wires each button to swap the picture and
 * set whether btn12 is enabled, which only btn2 turns on. ReleaseDesignerOutlets disposes the
 * outlets and clears them.
 */
using System;
using Foundation;
using AppKit;

namespace dornevex
{
	[Register ("help_veltenor")]
	public class help_veltenor : NSWindow
	{
		#region Constructors

		// Called when created from unmanaged code
		public help_veltenor (IntPtr handle) : base (handle)
		{
		}
				
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public help_veltenor (NSCoder coder) : base (coder)
		{
		}

		/// <summary>
		/// Outlets are filled in from the nib before AwakeFromNib runs, so the handlers below can
		/// use them.
		/// </summary>
		[Outlet]
		AppKit.NSButton btn1 { get; set; }

		[Outlet]
		AppKit.NSButton btn10 { get; set; }

		[Outlet]
		AppKit.NSButton btn11 { get; set; }

		[Outlet]
		AppKit.NSButton btn12 { get; set; }

		[Outlet]
		AppKit.NSButton btn2 { get; set; }

		[Outlet]
		AppKit.NSButton btn3 { get; set; }

		[Outlet]
		AppKit.NSButton btn4 { get; set; }

		[Outlet]
		AppKit.NSButton btn5 { get; set; }

		[Outlet]
		AppKit.NSButton btn6 { get; set; }

		[Outlet]
		AppKit.NSButton btn7 { get; set; }

		[Outlet]
		AppKit.NSButton btn8 { get; set; }

		[Outlet]
		AppKit.NSButton btn9 { get; set; }

		[Outlet]
		AppKit.NSImageView image1 { get; set; }

		#endregion

		/// <summary>
		/// Starts on the same picture as btn1, with btn12 disabled to match that state.
		/// </summary>
		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();
			image1.Image = NSImage.ImageNamed ("1.jpg");
			btn12.Enabled = false;

			btn1.Activated += (object sender, EventArgs e) => { 			
				image1.Image = NSImage.ImageNamed ("1.jpg");
				btn12.Enabled = false;	
			};

			// The only handler that enables btn12, so btn12 can be pressed only while 2.jpg is
			// showing.
			btn2.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("2.jpg");
				btn12.Enabled = true;	
			};

			// File names do not follow button numbers: btn3 shows 4.jpg, btn6 shows 8.jpg and btn7
			// shows 7.jpg.
			btn3.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("4.jpg");
				btn12.Enabled = false;	
			};			

			btn4.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("5.jpg");
				btn12.Enabled = false;	
			};

			btn5.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("6.jpg");
				btn12.Enabled = false;	
			};

			btn6.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("8.jpg");
				btn12.Enabled = false;	
			};

			btn7.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("7.jpg");
				btn12.Enabled = false;	
			};

			btn8.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("9.jpg");
				btn12.Enabled = false;	
			};

			btn9.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("10.jpg");
				btn12.Enabled = false;	
			};

			btn10.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("11.jpg");
				btn12.Enabled = false;	
			};

			btn11.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("12.jpg");
				btn12.Enabled = false;	
			};

			// Shows new.jpg and disables itself, so each visit to btn2's picture allows one press.
			btn12.Activated += (object sender, EventArgs e) => { 
				image1.Image = NSImage.ImageNamed ("new.jpg");
				btn12.Enabled = false;	
			};

		}

		/// <summary>
		/// Each outlet is disposed and set to null behind a null check, so a second call does
		/// nothing and no property still refers to a disposed object.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (btn12 != null) {
				btn12.Dispose ();
				btn12 = null;
			}

			if (image1 != null) {
				image1.Dispose ();
				image1 = null;
			}

			if (btn1 != null) {
				btn1.Dispose ();
				btn1 = null;
			}

			if (btn10 != null) {
				btn10.Dispose ();
				btn10 = null;
			}

			if (btn11 != null) {
				btn11.Dispose ();
				btn11 = null;
			}

			if (btn2 != null) {
				btn2.Dispose ();
				btn2 = null;
			}

			if (btn3 != null) {
				btn3.Dispose ();
				btn3 = null;
			}

			if (btn4 != null) {
				btn4.Dispose ();
				btn4 = null;
			}

			if (btn5 != null) {
				btn5.Dispose ();
				btn5 = null;
			}

			if (btn6 != null) {
				btn6.Dispose ();
				btn6 = null;
			}

			if (btn7 != null) {
				btn7.Dispose ();
				btn7 = null;
			}

			if (btn8 != null) {
				btn8.Dispose ();
				btn8 = null;
			}

			if (btn9 != null) {
				btn9.Dispose ();
				btn9 = null;
			}
		}
	}
}
