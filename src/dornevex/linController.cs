using System;

using Foundation;
using AppKit;

namespace dornevex
{
	public partial class linController : NSWindowController
	{
		#region Constructors

		// Called when created from unmanaged code
		public linController (IntPtr handle) : base (handle)
		{
			
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public linController (NSCoder coder) : base (coder)
		{
			
		}
		
		// Call to load from the XIB/NIB file
		public linController () : base ("lin")
		{
			
		}
		#endregion

		//strongly typed window accessor
		public new lin Window {
			get {
				return (lin)base.Window;
			}
		}
		public override void AwakeFromNib()
		{

			base.AwakeFromNib ();
		}
		
	}
}
