using System;
using Foundation;
using AppKit;

namespace dornevex
{
	[Register("flashController")]
	public class flashController : NSWindowController
	{
		#region Constructors

		// Called when created from unmanaged code
		public flashController (IntPtr handle) : base (handle)
		{
		}

		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public flashController (NSCoder coder) : base (coder)
		{
		}

		// Call to load from the XIB/NIB file
		public flashController () : base ("flash")
		{
		}

		#endregion

		//strongly typed window accessor
		public new flash Window {
			get {
				return (flash)base.Window;
			}
		}

		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();



		}

	}
}
