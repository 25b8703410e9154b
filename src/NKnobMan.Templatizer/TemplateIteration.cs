using System;
using System.ComponentModel;
using System.Drawing;

namespace NKnobMan.Templatizer
{
	/// <summary>An iteration of a template: operations applied to a knob, and the image they generate</summary>
	public class TemplateIteration
	{
		private readonly BindingList<TemplateOperation> _operations = new BindingList<TemplateOperation>();

		public string Name { get; set; }

		public IterationInput Input { get; set; }

		public PreviewMouseEvent Preview { get; set; }

		public BindingList<TemplateOperation> Operations
		{
			get { return _operations; }
		}

		/// <summary>
		/// Set by Generate. While it is null, Draw draws nothing and only returns the index.
		/// </summary>
		public Bitmap GeneratedBitmap { get; set; }

		/// <summary>Draws the frame of the generated image (if any) that ratio (0..1) stands for, centred on the point</summary>
		/// <returns>The frame's index</returns>
		public int Draw(Graphics graphics, Point centre, double ratio)
		{
			KnobMan knobMan = KnobMan.Default;
			Size frameSize = new Size(knobMan.PrefsOutputSizeX, knobMan.PrefsOutputSizeY);
			// The ratio 0..1 picks a frame; for example, with 31 frames, a ratio of 0.5 gives
			// 0.5*30 = 15.
			int index = (int)Math.Round(ratio * (knobMan.PrefsRenderFrames - 1));
			if (GeneratedBitmap == null)
				return index;
			// Frames are laid out in as many columns as fit, at least one. For example, a 320-wide
			// image of 64-wide frames has 5 columns, so frame 7 is at column 2, row 1.
			int columns = Math.Max(1, GeneratedBitmap.Width / frameSize.Width);
			Rectangle source = new Rectangle(new Point(index % columns * frameSize.Width, index / columns * frameSize.Height), frameSize);
			Rectangle destination = new Rectangle(new Point(centre.X - frameSize.Width / 2, centre.Y - frameSize.Height / 2), frameSize);
			graphics.DrawImage(GeneratedBitmap, destination, source, GraphicsUnit.Pixel);
			return index;
		}
	}
}
