using Foundation;

namespace dornevex
{
    partial class popup1
    {
        [Outlet]
        AppKit.NSButton btn1 { get; set; }

        [Outlet]
        AppKit.NSTextField label1 { get; set; }

        [Outlet]
        AppKit.NSTextField label2 { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (btn1 != null)
            {
                btn1.Dispose();
                btn1 = null;
            }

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
        }
    }
}
