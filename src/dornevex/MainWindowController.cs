/*
 * Wraps the main window: the parameterless constructor loads the nib named MainWindow, and Window
 * returns the loaded window cast to MainWindow.
 */
using System;
using AppKit;
using Foundation;

namespace dornevex
{
    [Register("MainWindowController")]
	public class MainWindowController : NSWindowController
    {
        public MainWindowController(IntPtr handle) : base(handle)
        {
        }

		[Export("initWithCoder:")]
		public MainWindowController(NSCoder coder) : base (coder)
		{
		}

		public MainWindowController() : base("MainWindow")
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
		}

        public new MainWindow Window
        {
            get { return (MainWindow)base.Window; }
        }
    }
}
