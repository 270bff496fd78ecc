/*
 * Delegate signature for handlers that receive an error raised by a file watcher.
 */
namespace System.IO
{
	public delegate void ErrorEventHandler (object sender, ErrorEventArgs e);
}
