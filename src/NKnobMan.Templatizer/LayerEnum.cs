using System;

namespace NKnobMan.Templatizer
{
	/// <summary>Layer of an operation: All, or the layer's number (1..N)</summary>
	/// <remarks>Flags, so that the grid's converter shows a layer's number, that no name stands for, as text</remarks>
	[Flags]
	public enum LayerEnum
	{
		/// <summary>
		/// Zero means every layer; any other value is a 1-based layer number.
		/// </summary>
		All = 0
	}
}
