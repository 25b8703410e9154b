/*
 * Closes the animated layer value over int, used for direction, density and similar settings; all
 * behavior is inherited.
 */
using System.Runtime.Serialization;

namespace NKnobMan
{
    [DataContract]
    public class IntAnimateLayerItem : AnimateLayerItem<int>
    {
        public IntAnimateLayerItem(Layer layer, string propertyName, KnobManFieldAttribute knobManFieldAttribute) : base(layer, propertyName, knobManFieldAttribute)
        {
        }
    }
}
