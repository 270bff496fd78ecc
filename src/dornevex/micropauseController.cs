/*
 * Wraps the micropause window: the parameterless constructor loads the nib named micropause, and
 * Window returns it cast to micropause, throwing if the nib holds another window class.
 */
using System;
using AppKit;
using Foundation;

namespace dornevex
{
    [Register("micropauseController")]
	public class micropauseController : NSWindowController
    {
        public micropauseController(IntPtr handle) : base(handle)
        {
        }

		[Export("initWithCoder:")]
		public micropauseController(NSCoder coder) : base (coder)
		{
		}

		public micropauseController() : base("micropause")
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}

        public new micropause Window
        {
            get { return (micropause)base.Window; }
        }

		void ReleaseDesignerOutlets ()
		{
		}
    }
}
