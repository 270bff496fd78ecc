/*
 * Default view controller that passes view loading and RepresentedObject straight to
 * NSViewController.
 */
using System;

using Foundation;
using AppKit;

namespace DorneVex
{
    [Register("ViewController")]
    public partial class ViewController : NSViewController
    {
        public ViewController(IntPtr handle) : base(handle)
        {
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        /// <summary>
        /// Setting RepresentedObject only stores the value in the base class; no view update
        /// happens here.
        /// </summary>
        public override NSObject RepresentedObject
        {
            get
            {
                return base.RepresentedObject;
            }
            set
            {
                base.RepresentedObject = value;
            }
        }
    }
}
