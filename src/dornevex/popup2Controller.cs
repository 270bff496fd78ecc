/*
 * Window controller that loads the popup2 nib and exposes its window already typed as popup2.
 */
using System;

using Foundation;
using AppKit;

namespace dornevex
{
    [Register("popup2Controller")]
    public partial class popup2Controller : NSWindowController
    {
        #region Constructors

        // Called when created from unmanaged code
        public popup2Controller(IntPtr handle) : base(handle)
        {

        }

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public popup2Controller(NSCoder coder) : base(coder)
        {

        }

        // Call to load from the XIB/NIB file
        public popup2Controller() : base("popup2")
        {

        }

        // Shared initialization code
        public override void AwakeFromNib()
        {
            // No extra setup; the popup2 window does all its initialisation in its own
            // AwakeFromNib.
            base.AwakeFromNib();
        }

        #endregion

        //strongly typed window accessor
        public new popup2 Window
        {
            get
            {
                // The cast throws InvalidCastException unless the nib's window is registered as
                // the popup2 class.
                return (popup2)base.Window;
            }
        }
    }
}
