namespace DorneVex
{
    partial class ViewController
    {
        void ReleaseDesignerOutlets()
        {
        }
    }
}
