/*
 * Wraps the mess window: the parameterless constructor loads the nib named mess, and Window
 * returns the loaded window cast to mess, throwing if it is another class.
 */
using System;
using AppKit;
using Foundation;

namespace dornevex
{
    [Register("messController")]
	public class messController : NSWindowController
    {
        public messController(IntPtr handle) : base(handle)
        {
        }

		[Export("initWithCoder:")]
		public messController(NSCoder coder) : base (coder)
		{
		}

		public messController() : base("mess")
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}

        public new mess Window
        {
            get { return (mess)base.Window; }
        }
    }
}
