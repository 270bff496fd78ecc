using System;

using Foundation;
using AppKit;

namespace dornevex
{
	[Register ("licenseController")]
	public partial class licenseController : NSViewController
	{
		#region Constructors

		// Called when created from unmanaged code
		public licenseController (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public licenseController (NSCoder coder) : base (coder)
		{
			Initialize ();
		}
		
		// Call to load from the XIB/NIB file
		public licenseController () : base ("license", NSBundle.MainBundle)
		{
			Initialize ();
		}
		
		// Shared initialization code
		void Initialize ()
		{
		}
		
		#endregion
		
		//strongly typed view accessor
		public new license View {
			get {
				return (license)base.View;
			}
		}
	}
}
