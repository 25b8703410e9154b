/*
 * The inside-shadow light of one layer: four animated values, each held in a field behind a
 * property that DataMember exposes to serialization and KnobManField ties to a KnobMan parameter
 * name. Setters are internal, so only this assembly fills them in, and the constructor sets none
 * of them, so each property reads null until then.
 */
using System.Runtime.Serialization;

namespace NKnobMan
{
    [DataContract]
    public class LightInsideShadow : Light
    {
        private FloatAnimateLayerItem _offset;
        private IntAnimateLayerItem _diffuse;
        private IntAnimateLayerItem _direction;
        private IntAnimateLayerItem _density;

        public LightInsideShadow(Layer layer) : base(layer)
        {
        }

        [KnobManField("IShadowOffset")]
        [DataMember]
        public FloatAnimateLayerItem Offset
        {
            get => _offset;
            internal set => _offset = value;
        }

        [DataMember]
        [KnobManField("IShadowDiffuse")]
        public IntAnimateLayerItem Diffuse
        {
            get => _diffuse;
            internal set => _diffuse = value;
        }

        /// <summary>
        /// Direction is stored under LightDirI, not an IShadow name; the tests save
        /// InsideShadow.Direction.From as Layer1.LightDirI1.
        /// </summary>
        [KnobManField("LightDirI")]
        [DataMember]
        public override IntAnimateLayerItem Direction
        {
            get => _direction;
            internal set => _direction = value;
        }

        [DataMember]
        [KnobManField("IShadowDensity")]
        public override IntAnimateLayerItem Density
        {
            get => _density;
            internal set => _density = value;
        }
    }
}
