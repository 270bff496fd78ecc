using Foundation;

namespace dornevex
{
    partial class popup2
    {
        [Outlet]
        AppKit.NSButton btn1 { get; set; }

        [Outlet]
        AppKit.NSImageView imageview1 { get; set; }

        [Outlet]
        AppKit.NSTextField label1 { get; set; }

        [Outlet]
        AppKit.NSTextField label2 { get; set; }

        [Outlet]
        AppKit.NSTextField label3 { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (label1 != null)
            {
                label1.Dispose();
                label1 = null;
            }

            if (label2 != null)
            {
                label2.Dispose();
                label2 = null;
            }

            if (label3 != null)
            {
                label3.Dispose();
                label3 = null;
            }

            if (imageview1 != null)
            {
                imageview1.Dispose();
                imageview1 = null;
            }

            if (btn1 != null)
            {
                btn1.Dispose();
                btn1 = null;
            }
        }
    }
}
