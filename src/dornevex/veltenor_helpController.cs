using System;
using System.Linq;

using Foundation;
using AppKit;

namespace dornevex
{
	[Register ("veltenor_helpController")]
	public class veltenor_helpController : AppKit.NSWindowController
	{
		#region Constructors

		// Called when created from unmanaged code
		public veltenor_helpController (IntPtr handle) : base (handle)
		{
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public veltenor_helpController (NSCoder coder) : base (coder)
		{
		}
		
		// Call to load from the XIB/NIB file
		public veltenor_helpController () : base ("veltenor_help")
		{
		}

		#endregion

		#region Strongly typed properties
		
		#endregion
		
		public override void AwakeFromNib () 
		{
			base.AwakeFromNib();
		}
		new public veltenor_help Window {
			get {
				return (veltenor_help)base.Window;
			}
		}
		private void ReleaseDesignerOutlets()
		{
		
		}
	}
}
