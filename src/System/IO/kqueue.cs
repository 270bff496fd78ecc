/*
 * Managed copies of kqueue filter identifiers and event flag bits, used when registering and
 * reading kevents.
 */
using System.Threading;

namespace System.IO
{
	/// <summary>
	/// Filter identifiers are negative, as in the native header. The enum is a short to match the
	/// width of the kevent filter field.
	/// </summary>
	internal enum EventFilter : short {
		Read      = -1,
		Write     = -2,
		Aio       = -3,
		Vnode     = -4,
		Proc      = -5,
		Signal    = -6,
		Timer     = -7,
		MachPort  = -8,
		FS        = -9,
		User      = -10,
		VM        = -11,
	}

	/// <summary>
	/// Action bits and behaviour flags can be combined with OR. SystemFlags masks the top four
	/// bits, which cover Flag0, Flag1, Error and EOF.
	/// </summary>
	[Flags]
	internal enum EventFlags : ushort {
		// actions
		Add         = 0x0001,
		Delete      = 0x0002,
		Enable      = 0x0004,
		Disable     = 0x0008,
		Receipt     = 0x0040,

		// flags
		OneShot     = 0x0010,
		Clear       = 0x0020,
		Dispatch    = 0x0080,
		Flag0       = 0x1000,
		Flag1       = 0x2000,
		SystemFlags = unchecked((ushort) 0xF000),
		EOF         = unchecked((ushort) 0x8000),
		Error       = unchecked((ushort) 0x4000)
	}
}
