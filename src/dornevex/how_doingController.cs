using System;
using System.Linq;

using Foundation;
using AppKit;

namespace dornevex
{
	[Register ("how_doingController")]
	public class how_doingController : AppKit.NSWindowController
	{
		#region Constructors

		// Called when created from unmanaged code
		public how_doingController (IntPtr handle) : base (handle)
		{
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public how_doingController (NSCoder coder) : base (coder)
		{
		}
		
		// Call to load from the XIB/NIB file
		public how_doingController () : base ("how_doing")
		{
		}

		#endregion
		
		#region Strongly typed properties
		public override void AwakeFromNib () 
		{
			base.AwakeFromNib();
		}

		new public how_doing Window {
			get {
				return (how_doing)base.Window;
			}
		}
		#endregion
		private void ReleaseDesignerOutlets()
		{

		}
	}
}
