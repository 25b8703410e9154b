namespace NKnobMan.Templatizer
{
	/// <summary>An operation of an iteration: a value set on a layer's path</summary>
	public class TemplateOperation
	{
		/// <summary>
		/// All (0), or a 1-based layer number.
		/// </summary>
		public LayerEnum Layer { get; set; }

		/// <summary>One of Layer.GetKnobManCommands()</summary>
		public string Operation { get; set; }

		/// <summary>
		/// Kept as text and passed to the layer unchanged.
		/// </summary>
		public string Value { get; set; }
	}
}
