/*
 * Delegate signature for handlers that receive a file change event with its arguments.
 */
namespace System.IO
{
	public delegate void FileSystemEventHandler (object sender, FileSystemEventArgs e);
}
