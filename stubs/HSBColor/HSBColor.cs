// Stand-in for HSBColor, outside code that no registry serves: only the brightness that the Templatizer reads.
using System;
using System.Drawing;

namespace NKnobMan.Templatizer
{
	public struct HSBColor
	{
		/// <summary>Brightness, 0..1</summary>
		public float B { get; private set; }

		public static HSBColor FromColor(Color color)
		{
			return new HSBColor { B = Math.Max(color.R, Math.Max(color.G, color.B)) / 255f };
		}
	}
}
