/*
 * Window controller that loads the popup1 nib and exposes its window already typed as popup1.
 */
using System;

using Foundation;
using AppKit;

namespace dornevex
{
    [Register("popup1Controller")]
    public partial class popup1Controller : NSWindowController
    {
        #region Constructors

        // Called when created from unmanaged code
        public popup1Controller(IntPtr handle) : base(handle)
        {

        }

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public popup1Controller(NSCoder coder) : base(coder)
        {

        }

        // Call to load from the XIB/NIB file
        public popup1Controller() : base("popup1")
        {

        }

        // Shared initialization code
        public override void AwakeFromNib()
        {
            // No extra setup; all popup1 initialisation happens in the window's own AwakeFromNib.
            base.AwakeFromNib();
        }

        #endregion

        //strongly typed window accessor
        public new popup1 Window
        {
            get
            {
                // The cast throws InvalidCastException unless the nib's window is registered as
                // the popup1 class.
                return (popup1)base.Window;
            }
        }
    }
}
