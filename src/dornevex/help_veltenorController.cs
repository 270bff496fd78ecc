using System;
using System.Linq;

using Foundation;
using AppKit;

namespace dornevex
{
	[Register ("help_veltenorController")]
	public class help_veltenorController : AppKit.NSWindowController
	{
		#region Constructors

		// Called when created from unmanaged code
		public help_veltenorController (IntPtr handle) : base (handle)
		{
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public help_veltenorController (NSCoder coder) : base (coder)
		{
		}
		
		// Call to load from the XIB/NIB file
		public help_veltenorController () : base ("help_veltenor")
		{
		}

		#endregion

		#region Strongly typed properties
		
		new public help_veltenor Window {
			get {
				return (help_veltenor)base.Window;
			}
		}
		
		#endregion

		public override void AwakeFromNib () 
		{
			base.AwakeFromNib();
		}
	}
}
