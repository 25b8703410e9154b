/*
 * Describes a layer's edge-highlight lighting: offset, direction and density as animated values
 * plus a direct switch for direction. The animated items start as null fields and must be assigned
 * before use. The switch is read from the layer each time.
 */
using System.Runtime.Serialization;

namespace NKnobMan
{
    [DataContract]
    public class LightEdgeHighlight : Light
    {
        private FloatAnimateLayerItem _offset;
        private IntAnimateLayerItem _direction;
        private IntAnimateLayerItem _density;

        public LightEdgeHighlight(Layer layer) : base(layer)
        {
        }

        [DataMember]
        [KnobManField("EdgeOffset")]
        public FloatAnimateLayerItem Offset
        {
            get => _offset;
            // Unlike Direction and Density, this setter is private, so code outside this class
            // cannot assign the offset.
            private set => _offset = value;
        }

        [DataMember]
        [KnobManField("LightDirE")]
        public override IntAnimateLayerItem Direction
        {
            get => _direction;
            internal set => _direction = value;
        }

        [KnobManField("LightDirEEnable")]
        [DataMember]
        public bool DirectionEnable
        {
            get { return Layer.GetValue<bool>("LightDirEEnable"); }
            set { Layer.SetValue("LightDirEEnable", value); }
        }

        [KnobManField("EdgeDensity")]
        [DataMember]
        public override IntAnimateLayerItem Density
        {
            get => _density;
            internal set => _density = value;
        }
    }
}
