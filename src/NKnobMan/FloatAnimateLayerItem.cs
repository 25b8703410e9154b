/*
 * Closes the animated layer value over float, giving a concrete type for members and
 * serialization; all behavior is inherited.
 */
using System.Runtime.Serialization;

namespace NKnobMan
{
    [DataContract]
    public class FloatAnimateLayerItem : AnimateLayerItem<float>
    {
        public FloatAnimateLayerItem(Layer layer, string propertyName, KnobManFieldAttribute knobManFieldAttribute) : base(
            layer, propertyName, knobManFieldAttribute)
        {
        }
    }
}
