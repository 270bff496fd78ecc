/*
 * Contract for a backend that starts and stops delivering change events for one FileSystemWatcher.
 */
namespace System.IO {
	internal interface IFileWatcher 
	{
		void StartDispatching (FileSystemWatcher fsw);
		void StopDispatching (FileSystemWatcher fsw);
	}
}
