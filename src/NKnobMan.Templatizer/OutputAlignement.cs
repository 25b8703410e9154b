namespace NKnobMan.Templatizer
{
	/// <summary>Layout of the frames in an exported image</summary>
	public enum OutputAlignement
	{
		/// <summary>
		/// Vertical and Horizontal set KnobMan's PrefsAlign; Optimized goes through
		/// ExportOptimizedImage instead.
		/// </summary>
		Vertical,
		Horizontal,
		Optimized
	}
}
