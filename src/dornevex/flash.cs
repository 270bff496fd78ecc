using System;
using Foundation;
using AppKit;

namespace dornevex
{
	[Register("flash")]
	public class flash: NSWindow
	{
		#region Constructors

		// Called when created from unmanaged code
		public flash (IntPtr handle) : base (handle)
		{
		}

		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public flash (NSCoder coder) : base (coder)
		{
		}

		#endregion

		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();

		}
	}
}
