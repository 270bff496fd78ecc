/*
 * Wraps the longdemo window, which MainWindow's btn3 opens: the parameterless constructor loads
 * the nib named longdemo, and Window returns the loaded window cast to longdemo.
 */
using System;
using AppKit;
using Foundation;

namespace dornevex
{
    [Register("longdemoController")]
	public class longdemoController : NSWindowController
    {
        public longdemoController(IntPtr handle) : base(handle)
        {
        }

		[Export("initWithCoder:")]
		public longdemoController(NSCoder coder) : base (coder)
		{
		}

		public longdemoController() : base("longdemo")
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}

        public new longdemo Window
        {
            get { return (longdemo)base.Window; }
        }
    }
}
