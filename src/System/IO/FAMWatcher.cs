/*
 * Interop layouts for a FAM connection (a file descriptor plus an opaque pointer) and a request
 * number, along with the event codes FAM reports.
 */
using System;

namespace System.IO
{
	internal struct FAMConnection {
		public int FD;
		public IntPtr opaque;
	}

	internal struct FAMRequest {
		public int ReqNum;
	}

	internal enum FAMCodes : int {
		Changed       = 1,
		Deleted       = 2,
		StartExecuting = 3,
		StopExecuting  = 4,
		Created       = 5,
		Moved         = 6,
		Acknowledge   = 7,
		Exists        = 8,
		EndExist		= 9
	}
}
