using Foundation;

namespace dornevex
{
	[Register ("veltenor_setController")]
	partial class veltenor_setController
	{
		[Outlet]
		AppKit.NSTextField interval1 { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (interval1 != null) {
				interval1.Dispose ();
				interval1 = null;
			}
		}
	}
}
