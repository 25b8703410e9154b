/*
 * Displays one knob template as an interactive preview: the current mouse state picks which
 * template iteration is painted, and a vertical left-button drag moves a 0 to 1 ratio that the
 * iteration renders. The mouse handlers all route state changes through
 * ChangeTestPreviewMouseState, which applies the right-button Disable override and repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NKnobMan.Templatizer
{
	public class KnobControl : UserControl
	{
		private KnobTemplate _knobTemplate;
		private Size knobSize;
		private Rectangle hitTestPreviewBounds = Rectangle.Empty;
		private int spaceBetween = 5;

		public KnobControl(KnobTemplate knobTemplate, Color backColor, Color foreColor) : base()
		{
			this.SuspendLayout();
			this.Visible = false;
			_knobTemplate = knobTemplate;
			knobSize = _knobTemplate.KnobSize;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			
			BackColor = backColor;
			ForeColor = foreColor;
			
			//size
			int width = knobSize.Width + spaceBetween;
			// Width is the knob plus spacing, but at least 64 pixels, so a 40-wide knob gives 45,
			// raised to 64. The extra 64 in height leaves room for the name above the knob and the
			// image number below it.
			width = width < 64 ? 64 : width;
			
			Size = new Size(width, knobSize.Height + 64);
			
			//recompute bounds
			hitTestPreviewBounds = _knobTemplate.GetDrawBounds(new Point(Width / 2, Height / 2));
			ResumeLayout(false);
		}
		
		/// <summary>Draws the control</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using SolidBrush brush = new SolidBrush(ForeColor);
			TemplateIteration iteration = null;
			// Only the first iteration whose Preview equals the current mouse state is drawn. If
			// none matches, only the background is painted.
			foreach (TemplateIteration item in _knobTemplate.Iterations)
				if (item.Preview == testPreviewMouseEvent)
				{
					iteration = item;
					break;
				}
			
			if (iteration != null)
			{
				Point startPoint = new Point(Width / 2, Height / 2);
				SizeF size = e.Graphics.MeasureString(iteration.Name, Font);
				e.Graphics.DrawString(iteration.Name, Font, brush, new PointF(startPoint.X - size.Width / 2, startPoint.Y - knobSize.Height / 2 - spaceBetween - size.Height));
				// The value Draw returns is shown under the knob as the image number.
				int max = iteration.Draw(e.Graphics, startPoint, testPreviewRatio);
				string str = "Image #" + max;
				size = e.Graphics.MeasureString(str, Font);
				e.Graphics.DrawString(str, Font, brush, new PointF(startPoint.X - size.Width / 2, startPoint.Y + knobSize.Height / 2 + spaceBetween));
			}
		}
		
		double testPreviewRatio = 0;
		Point startPointPreview = Point.Empty;
		
		private PreviewMouseEvent testPreviewMouseEvent = PreviewMouseEvent.Normal;
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
			{
				// Moving up gives a positive diff and raises the ratio. With 30 render frames the
				// base step is 1/30. A move of more than 4 pixels steps (30*0.1+1)/30, about
				// 0.133, and more than 16 pixels doubles that to about 0.267. A zero diff gives a
				// zero step through Math.Sign.
				int diff = startPointPreview.Y - e.Location.Y;
				startPointPreview = e.Location;
				
				double step = 1d / KnobMan.Default.PrefsRenderFrames;
				double digitalSensitivity = (KnobMan.Default.PrefsRenderFrames * 0.1 + 1) / KnobMan.Default.PrefsRenderFrames;
				
				if (Math.Abs(diff) > 16)
					step = digitalSensitivity * 2;
				else if (Math.Abs(diff) > 4)
					step = digitalSensitivity;
				
				step *= Math.Sign(diff);
				testPreviewRatio += step;
				if (testPreviewRatio < 0)
					testPreviewRatio = 0;
				else if (testPreviewRatio > 1)
					testPreviewRatio = 1;
				
				ChangeTestPreviewMouseState(PreviewMouseEvent.MouseClick);
				Refresh();
			}
			else if (hitTestPreviewBounds.Contains(e.Location))
				ChangeTestPreviewMouseState(PreviewMouseEvent.MouseHover);
		}
		
		private void ChangeTestPreviewMouseState(PreviewMouseEvent newEvent)
		{
			// A right press inside the preview forces Disable for every request until OnMouseUp
			// clears the flag.
			if (isStateDisabled)
				newEvent = PreviewMouseEvent.Disable;
			
			// Repainting only on a real change swaps in the iteration tied to the new state. The
			// cursor becomes vertical-resize for hover and click.
			if (newEvent != testPreviewMouseEvent)
			{
				testPreviewMouseEvent = newEvent;
				Refresh();
				if (testPreviewMouseEvent == PreviewMouseEvent.Normal || testPreviewMouseEvent == PreviewMouseEvent.Disable)
					Cursor = Cursors.Default;
				else
					Cursor = Cursors.SizeNS;
			}
		}
		
		bool isStateDisabled = false;
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (hitTestPreviewBounds.Contains(e.Location))
				if (e.Button == MouseButtons.Left)
				{
					ChangeTestPreviewMouseState(PreviewMouseEvent.MouseClick);
					startPointPreview = e.Location;
				}
			else if (e.Button == MouseButtons.Right)
			{
				isStateDisabled = true;
				ChangeTestPreviewMouseState(PreviewMouseEvent.Disable);
			}
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			isStateDisabled = false;
			if (hitTestPreviewBounds.Contains(e.Location))
				ChangeTestPreviewMouseState(PreviewMouseEvent.MouseHover);
			else
				ChangeTestPreviewMouseState(PreviewMouseEvent.Normal);
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Leaving the state alone while the left button is held lets a drag continue outside
			// the control.
			if (Control.MouseButtons != MouseButtons.Left)
				ChangeTestPreviewMouseState(PreviewMouseEvent.Normal);
		}
	}
}
