using System;
using System.Linq;

using Foundation;
using AppKit;

namespace dornevex
{
	public class how_am_i_doingController : NSWindowController
	{
		#region Constructors

		// Called when created from unmanaged code
		public how_am_i_doingController(IntPtr handle) : base (handle)
		{
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public how_am_i_doingController (NSCoder coder) : base (coder)
		{
		}

		// Call to load from the XIB/NIB file
		public how_am_i_doingController () : base ("how_am_i_doing")
		{
		}

		#endregion

		public override void AwakeFromNib () 
		{
			base.AwakeFromNib();
		}
	}
}
