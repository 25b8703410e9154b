/*
 * Supplies the value lists that GUI editors bind to: the layer choices, the operation names and
 * the members of several enums.
 */
using System;
using System.Windows.Forms;

namespace NKnobMan.Templatizer
{
	/// <summary>Adaptors to be used in the GUI</summary>
	public class KnobTemplateController
	{
		public static LayerEnum[] GetLayerItems(KnobMan knobMan)
		{
			// Slot 0 is All, and layers 1 to PrefsLayers are parsed from their number names.
			// Enum.Parse throws if LayerEnum has no member for a number.
			LayerEnum[] items = new LayerEnum[knobMan.PrefsLayers + 1];
			items[0] = LayerEnum.All;
			for (int i = 0; i < knobMan.PrefsLayers; i++)
				items[i + 1] = (LayerEnum)Enum.Parse(typeof(LayerEnum), (i + 1).ToString());
			return items;
		}
		
		public static string[] GetTemplateOperationItems()
		{
			return Layer.GetKnobManCommands();
		}
		
		public static Type GetValueTypeForOperation(string operation)
		{
			// Every operation gets int, whatever its name.
			return typeof(int);
		}

		public static Array GetPreviewMouseEventItems()
		{
			return Enum.GetValues(typeof(PreviewMouseEvent));
		}
		
		public static Array GetKnobParentItems()
		{
			return Enum.GetValues(typeof(IterationInput));
		}
		
		public static Array GetKnobOutputAlignement()
		{
			return Enum.GetValues(typeof(OutputAlignement));
		}
	}
}
