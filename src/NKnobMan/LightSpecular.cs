/*
 * Describes a layer's specular lighting with only direction and density, each an animated integer
 * item whose field stays null until assigned through its internal setter.
 */
using System.Runtime.Serialization;

namespace NKnobMan
{
    [DataContract]
    public class LightSpecular : Light
    {
        private IntAnimateLayerItem _direction;
        private IntAnimateLayerItem _density;

        public LightSpecular(Layer layer) : base(layer)
        {
        }

        [KnobManField("LightDir")]
        [DataMember]
        public override IntAnimateLayerItem Direction
        {
            get => _direction;
            internal set => _direction = value;
        }

        [KnobManField("SpecDensity")]
        [DataMember]
        public override IntAnimateLayerItem Density
        {
            get => _density;
            internal set => _density = value;
        }
    }
}
