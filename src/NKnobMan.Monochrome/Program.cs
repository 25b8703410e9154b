/*
 * Sets saturation to -100 on every layer of the default KnobMan document, with message boxes
 * before and after.
 */
using System.Windows.Forms;

namespace NKnobMan.Monochrome
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no default document there are no layers to change, so it exits without any
            // message.
            if (KnobMan.Default == null)
            {

                return;
            }
            MessageBox.Show("Change to Monochrome", "Monochrome");
            foreach (Layer l in KnobMan.Default.Layers)
            {
                l.Colors.Saturation.From = -100;
                l.Colors.Saturation.To = -100;

            }

            MessageBox.Show("Completed", "Monochrome");
        }
    }
}
