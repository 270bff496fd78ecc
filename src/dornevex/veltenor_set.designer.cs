using Foundation;

namespace dornevex
{
	partial class veltenor_set
	{
		[Outlet]
		AppKit.NSButton btn1 { get; set; }

		[Outlet]
		AppKit.NSButton btn2 { get; set; }

		[Outlet]
		AppKit.NSButton btn3 { get; set; }

		[Outlet]
		AppKit.NSButton btn4 { get; set; }

		[Outlet]
		AppKit.NSComboBox combobox1 { get; set; }

		[Outlet]
		AppKit.NSComboBox combobox2 { get; set; }

		[Outlet]
		AppKit.NSComboBox combobox3 { get; set; }

		[Outlet]
		AppKit.NSTextField interval { get; set; }

		[Outlet]
		AppKit.NSTextField interval1 { get; set; }

		[Outlet]
		AppKit.NSTextField label1 { get; set; }

		[Outlet]
		AppKit.NSTextField label2 { get; set; }

		[Outlet]
		AppKit.NSTextField pause { get; set; }

		[Outlet]
		AppKit.NSTextField pause2 { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (combobox3 != null) {
				combobox3.Dispose ();
				combobox3 = null;
			}

			if (btn1 != null) {
				btn1.Dispose ();
				btn1 = null;
			}

			if (btn2 != null) {
				btn2.Dispose ();
				btn2 = null;
			}

			if (btn3 != null) {
				btn3.Dispose ();
				btn3 = null;
			}

			if (btn4 != null) {
				btn4.Dispose ();
				btn4 = null;
			}

			if (combobox1 != null) {
				combobox1.Dispose ();
				combobox1 = null;
			}

			if (combobox2 != null) {
				combobox2.Dispose ();
				combobox2 = null;
			}

			if (interval != null) {
				interval.Dispose ();
				interval = null;
			}

			if (interval1 != null) {
				interval1.Dispose ();
				interval1 = null;
			}

			if (label1 != null) {
				label1.Dispose ();
				label1 = null;
			}

			if (label2 != null) {
				label2.Dispose ();
				label2 = null;
			}

			if (pause != null) {
				pause.Dispose ();
				pause = null;
			}

			if (pause2 != null) {
				pause2.Dispose ();
				pause2 = null;
			}
		}
	}
}
