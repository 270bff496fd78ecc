using Foundation;

namespace dornevex
{
	partial class lin
	{
		[Outlet]
		AppKit.NSButton button1 { get; set; }

		[Outlet]
		AppKit.NSButton button2 { get; set; }

		[Outlet]
		AppKit.NSTextField label1 { get; set; }

		[Outlet]
		AppKit.NSTextField text1 { get; set; }

		[Outlet]
		AppKit.NSTextField text2 { get; set; }

		[Outlet]
		AppKit.NSTextField text3 { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (label1 != null) {
				label1.Dispose ();
				label1 = null;
			}

			if (button1 != null) {
				button1.Dispose ();
				button1 = null;
			}

			if (button2 != null) {
				button2.Dispose ();
				button2 = null;
			}

			if (text1 != null) {
				text1.Dispose ();
				text1 = null;
			}

			if (text2 != null) {
				text2.Dispose ();
				text2 = null;
			}

			if (text3 != null) {
				text3.Dispose ();
				text3 = null;
			}
		}
	}
}
