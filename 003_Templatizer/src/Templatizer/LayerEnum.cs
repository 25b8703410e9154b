namespace NKnobMan.Templatizer
{
	/// <summary>Layer of an operation: All, or the layer's number (1..N)</summary>
	public enum LayerEnum
	{
		All = 0
	}
}
