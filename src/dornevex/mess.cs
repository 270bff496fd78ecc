/*
 * Defines a window whose only wired button ends the whole process with exit code -1 as soon as it
 * is clicked.
 */
using System;

using Foundation;
using AppKit;


namespace dornevex
{
    [Register("mess")]
    public class mess : NSWindow
    {
        public mess(IntPtr handle) : base(handle)
        {
        }

		[Export("initWithCoder:")]
		public mess(NSCoder coder) : base (coder)
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

			button1.Activated+= (c,e) => { 

				Environment.Exit(-1);
			};

		}  

		[Outlet]
		NSButton button1 { get; set; }

		/// <summary>
		/// Disposes button1 if it is set and nulls it.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (button1 != null) {
				button1.Dispose ();
				button1 = null;
			}
		}
    }
}
