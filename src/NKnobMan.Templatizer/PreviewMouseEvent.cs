namespace NKnobMan.Templatizer
{
	/// <summary>Mouse state that an iteration's knob image is shown for</summary>
	public enum PreviewMouseEvent
	{
		/// <summary>
		/// InitWithDefaultOperations makes one iteration per value, in this order.
		/// </summary>
		Normal,
		MouseHover,
		MouseClick,
		Disable
	}
}
