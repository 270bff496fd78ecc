/*
 * Declares an NSView subclass registered as "license", whose constructors both call an empty
 * shared Initialize hook.
 */
using System;

using Foundation;
using AppKit;

namespace dornevex
{
	[Register ("license")]
	public partial class license : NSView
	{
		public license (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		[Export ("initWithCoder:")]
		public license (NSCoder coder) : base (coder)
		{
			Initialize ();
		}
		
		void Initialize ()
		{
			
		}
	}
}
