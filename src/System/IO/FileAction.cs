/*
 * Kinds of file change numbered 1 to 5; a rename is reported as two actions, one for the old name
 * and one for the new.
 */
using System.Security.Cryptography;

namespace System.IO {
	internal enum FileAction : int {
		Added = 0x1,
		Removed = 0x2,
		Modified = 0x3,
		RenamedOldName = 0x4,
		RenamedNewName = 0x5
	}
}
