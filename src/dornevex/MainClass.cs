/*
 * Entry point: NSApplication.Init must run before NSApplication.Main hands control to the Cocoa
 * event loop.
 */
using AppKit;

namespace DorneVex
{
    static class MainClass
    {
        static void Main(string[] args)
        {
            NSApplication.Init();
            NSApplication.Main(args);
        }
    }
}
