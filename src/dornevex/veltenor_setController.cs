using System;

using Foundation;
using AppKit;

namespace dornevex
{
	public partial class veltenor_setController : NSWindowController
	{
		#region Constructors

		// Called when created from unmanaged code
		public veltenor_setController (IntPtr handle) : base (handle)
		{
			
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public veltenor_setController (NSCoder coder) : base (coder)
		{
			
		}
		
		// Call to load from the XIB/NIB file
		public veltenor_setController () : base ("veltenor_set")
		{
			
		}
		#endregion

		//strongly typed window accessor
		public new veltenor_set Window {
			get {
				return (veltenor_set)base.Window;
			}
		}
		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();
		}
		
	}
}
