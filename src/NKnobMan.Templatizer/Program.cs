/*
 * Starts the templatizer window only when KnobMan.Default is not null; otherwise the program exits
 * without showing anything.
 */
using System;
using System.Windows.Forms;

namespace NKnobMan.Templatizer
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			if (KnobMan.Default == null)
			{
				return;
			}
			Application.Run(new TemplatizerForm());
		}
	}
}
