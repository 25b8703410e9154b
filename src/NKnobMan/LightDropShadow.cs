/*
 * Describes a layer's drop-shadow lighting: offset, diffuse, direction and density as animated
 * values, plus a plain switch for direction. The constructor leaves the animated fields null. They
 * are filled only through the internal setters, so reading them earlier returns null.
 * DirectionEnable, by contrast, reads and writes the layer on every access.
 */
using System.Runtime.Serialization;

namespace NKnobMan
{
    [DataContract]
    public class LightDropShadow : Light
    {
        private FloatAnimateLayerItem _offset;
        private IntAnimateLayerItem _diffuse;
        private IntAnimateLayerItem _direction;
        private IntAnimateLayerItem _density;

        public LightDropShadow(Layer layer) : base(layer)
        {
        }

        [KnobManField("ShadowOffset")]
        [DataMember]
        public FloatAnimateLayerItem Offset
        {
            get => _offset;
            internal set => _offset = value;
        }

        [DataMember]
        [KnobManField("ShadowDiffuse")]
        public IntAnimateLayerItem Diffuse
        {
            get => _diffuse;
            internal set => _diffuse = value;
        }

        /// <summary>
        /// Overrides the base light's direction member with the drop shadow's own item and setting
        /// name.
        /// </summary>
        [KnobManField("LightDirD")]
        [DataMember]
        public override IntAnimateLayerItem Direction
        {
            get => _direction;
            internal set => _direction = value;
        }

        [DataMember]
        [KnobManField("LightDirDEnable")]
        public bool DirectionEnable
        {
            get { return Layer.GetValue<bool>("LightDirDEnable"); }
            set { Layer.SetValue("LightDirDEnable", value); }
        }

        /// <summary>
        /// Unlike the other members, the attribute here lists three setting names.
        /// </summary>
        [KnobManField("ShadowDensity", "ShadowDensity1", "ShadowDensity2")]
        [DataMember]
        public override IntAnimateLayerItem Density
        {
            get => _density;
            internal set => _density = value;
        }
    }
}
