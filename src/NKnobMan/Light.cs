/*
 * Abstract base for a layer's lights; every concrete light must supply animated direction and
 * density values.
 */
using System.Runtime.Serialization;

namespace NKnobMan
{
    [DataContract]
    public abstract class Light : LayerItem
    {
        protected Light(Layer layer) : base(layer)
        {
        }

        public abstract IntAnimateLayerItem Direction { get; internal set; }

        public abstract IntAnimateLayerItem Density { get; internal set; }
    }
}
