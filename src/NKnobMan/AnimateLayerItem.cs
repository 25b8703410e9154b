/*
 * Represents one animatable layer setting as four linked values: a start, an end, an on/off switch
 * and a curve number. Each accessor builds a property name from the base name plus a suffix (From,
 * To, Animate, Curve). It pairs that name with the matching name from the KnobManField attribute.
 * Reads and writes therefore go straight to the owning layer, and nothing is kept on this object.
 */
using System.Runtime.Serialization;

namespace NKnobMan
{
    [DataContract]
    public class AnimateLayerItem<T> : LayerItem, AnimatedValue<T>
    {
        /// <summary>
        /// Supplies the separate setting names for the four values. The constructor stores it
        /// unchecked, so a null here makes every accessor throw.
        /// </summary>
        private KnobManFieldAttribute _knobManFieldAttribute;

        /// <summary>
        /// Base name used for the names passed to the layer and for ToString; for example "Offset"
        /// yields "OffsetFrom" and "OffsetTo".
        /// </summary>
        private string _propertyName;
        public AnimateLayerItem(Layer layer, string propertyName, KnobManFieldAttribute knobManFieldAttribute) : base(layer)
        {
            _propertyName = propertyName;
            _knobManFieldAttribute = knobManFieldAttribute;
        }

        [DataMember]
        [KnobManField]
        public T From
        {
            get
            {
                // Read
                return Layer.GetValue<T>(_propertyName + "From", _knobManFieldAttribute.FromName);
            }
            set
            {
                // Save
                Layer.SetValue(_propertyName + "From", _knobManFieldAttribute.FromName, value);
            }
        }

        [DataMember]
        [KnobManField]
        public T To
        {
            get
            {
                // Read
                return Layer.GetValue<T>(_propertyName + "To", _knobManFieldAttribute.ToName);
            }
            set
            {
                // Save
                Layer.SetValue(_propertyName + "To", _knobManFieldAttribute.ToName, value);
            }
        }

        [DataMember]
        [KnobManField]
        public bool Animate
        {
            get
            {
                // Read
                return Layer.GetValue<bool>(_propertyName + "Animate", _knobManFieldAttribute.AnimateName);
            }
            set
            {
                // Save
                Layer.SetValue(_propertyName + "Animate", _knobManFieldAttribute.AnimateName, value);
            }
        }
        
        [DataMember]
        [KnobManField]
        public int Curve
        {
            get
            {
                // Read
                return Layer.GetValue<int>(_propertyName + "Curve", _knobManFieldAttribute.CurveName);
            }
            set
            {
                // Save
                Layer.SetValue(_propertyName + "Curve", _knobManFieldAttribute.CurveName, value);
            }
        }

        public override string ToString()
        {
            // Reads From, To and Animate through the layer, so formatting this object can trigger
            // value lookups.
            return $"{_propertyName}(From = [{From}], To = [{To}], Animate = [{Animate}]";
        }
    }
}
