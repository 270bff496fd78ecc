/*
 * Application delegate that opens MainWindowController once launching finishes and holds five
 * static NSTimer slots shared across windows. The popups dispose tmrProcess2 and tmrProcess3 and
 * recreate tmrProcess1 through these properties.
 */
using AppKit;
using Foundation;

namespace dornevex
{
    [Register("AppDelegate")]
    public class AppDelegate : NSApplicationDelegate
	{
        /// <summary>
        /// Kept in a field so the controller stays referenced after DidFinishLaunching returns.
        /// </summary>
        MainWindowController mainWindowController;
        public AppDelegate()
		{
		}

        public override void DidFinishLaunching(NSNotification notification)
        {
            mainWindowController = new MainWindowController();
            // MakeKeyAndOrderFront shows the window and gives it keyboard focus.
            mainWindowController.Window.MakeKeyAndOrderFront(this);
        }

        /// <summary>
        /// Static, so every window reaches the same timer. Assigning a new timer replaces the
        /// reference without disposing the old one.
        /// </summary>
        [Outlet]
        public static NSTimer tmrProcess1 { get; set; }
        [Outlet]
        public static NSTimer tmrProcess2 { get; set; }
        [Outlet]
        public static NSTimer tmrProcess3 { get; set; }
        [Outlet]
        public static NSTimer tmrProcess4 { get; set; }
        [Outlet]
        public static NSTimer tmrProcess5 { get; set; }

        /// <summary>
        /// Disposes and clears each non-null slot; the null checks make repeated calls do nothing.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (tmrProcess1 != null)
            {
                tmrProcess1.Dispose();
                tmrProcess1 = null;
            }

            if (tmrProcess2 != null)
            {
                tmrProcess2.Dispose();
                tmrProcess2 = null;
            }

            if (tmrProcess3 != null)
            {
                tmrProcess3.Dispose();
                tmrProcess3 = null;
            }

            if (tmrProcess4 != null)
            {
                tmrProcess4.Dispose();
                tmrProcess4 = null;
            }

            if (tmrProcess5 != null)
            {
                tmrProcess5.Dispose();
                tmrProcess5 = null;
            }
        }
    }
}
