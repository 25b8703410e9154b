/*
 * Exposes the drawing settings of a layer's primitive: colour, texture zoom, diffuse, specular,
 * round, emboss, length and aspect. Each property is a thin pass-through to the owning layer. It
 * uses the same setting name as its KnobManField attribute for both reading and writing. The
 * object keeps no state beyond its layer, so every read reflects whatever the layer currently
 * reports, and every write goes straight to the layer.
 */
using System.Drawing;
using System.Runtime.Serialization;

namespace NKnobMan
{
    [DataContract]
    public class LayerPrimitive : LayerItem
    {
        public LayerPrimitive(Layer layer) : base(layer)
        {
        }

        [DataMember]
        [KnobManField("Color")]
        public Color Color
        {
            get => Layer.GetValue<Color>("Color");
            set => Layer.SetValue("Color", value);
        }

        [KnobManField("TexZoom")]
        [DataMember]
        public int TextureZoom
        {
            // The property name differs from the setting name; "TexZoom" is the name passed to the
            // layer.
            get => Layer.GetValue<int>("TexZoom");
            set => Layer.SetValue("TexZoom", value);
        }

        [DataMember]
        [KnobManField("Diffuse")]
        public int Diffuse
        {
            get => Layer.GetValue<int>("Diffuse");
            set => Layer.SetValue("Diffuse", value);
        }

        [DataMember]
        [KnobManField("Specular")]
        public int Specular
        {
            get => Layer.GetValue<int>("Specular");
            set => Layer.SetValue("Specular", value);
        }

        [KnobManField("Round")]
        [DataMember]
        public int Round
        {
            get => Layer.GetValue<int>("Round");
            set => Layer.SetValue("Round", value);
        }

        [DataMember]
        [KnobManField("Emboss")]
        public int Emboss
        {
            get => Layer.GetValue<int>("Emboss");
            set => Layer.SetValue("Emboss", value);
        }

        [KnobManField("Length")]
        [DataMember]
        public int Length
        {
            get => Layer.GetValue<int>("Length");
            set => Layer.SetValue("Length", value);
        }

        [KnobManField("Aspect")]
        [DataMember]
        public int Aspect
        {
            get => Layer.GetValue<int>("Aspect");
            set => Layer.SetValue("Aspect", value);
        }
    }
}
