/*
 * Stand-in for Xamarin.Mac's CoreGraphics namespace: the rectangle a nib gives each view's frame.
 */
namespace CoreGraphics
{
	public struct CGRect
	{
		public CGRect (double x, double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public double X { get; }

		public double Y { get; }

		public double Width { get; }

		public double Height { get; }
	}
}
