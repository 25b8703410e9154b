namespace NKnobMan.Templatizer
{
	/// <summary>Progress of the generation of the knob images</summary>
	public interface IProgressOnSaving
	{
		/// <summary>
		/// Sets the step range 0..maxStep before any call to Progress.
		/// </summary>
		void InitProgress(string message, int maxStep);

		/// <summary>
		/// step stays within 0..maxStep as given to InitProgress.
		/// </summary>
		void Progress(string message, int step);

		void EndProgress();
	}
}
