using Foundation;

namespace dornevex
{
	[Register ("linController")]
	partial class linController
	{
		void ReleaseDesignerOutlets ()
		{
		}
	}
}
