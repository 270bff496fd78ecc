using Foundation;

namespace dornevex
{
    partial class popup1Controller
    {
        [Outlet]
        AppKit.NSButton btn1 { get; set; }

        [Outlet]
        Foundation.NSObject time { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (btn1 != null)
            {
                btn1.Dispose();
                btn1 = null;
            }

            if (time != null)
            {
                time.Dispose();
                time = null;
            }
        }
    }
}
