namespace NKnobMan.Templatizer
{
	/// <summary>Knob an iteration starts from</summary>
	public enum IterationInput
	{
		/// <summary>The knob input</summary>
		Original,
		/// <summary>The previous iteration's result</summary>
		Previous
	}
}
