/*
 * Represents one numbered KnobMan layer whose values are read and written through the owning
 * KnobMan with the layer's Id. The values are grouped into primitive, colors, mask and lighting
 * items, which are built at construction. Values can also be addressed by slash-separated paths
 * that are resolved by reflection and converted to and from invariant strings by the property
 * type's TypeConverter. GetKnobManCommands lists those paths by walking the DataMember properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;

namespace NKnobMan
{
    /// <summary>
    /// レイヤークラス
    /// </summary>
    [DataContract]
    public class Layer
    {
        private readonly KnobMan _knobMan;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="knobMan">KnobMan</param>
        /// <param name="id">レイヤー番号 (1から)</param>
        public Layer(KnobMan knobMan, int id)
        {
            _knobMan = knobMan;
            Id = id;
            Primitive = new LayerPrimitive(this);
            Colors = new LayerColors(this);
            Mask = new LayerMask(this);
            Lighting = new LayerLighting(this);
        }

        /// <summary>
        /// レイヤー番号
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// プリミティブの項目
        /// </summary>
        [DataMember]
        public LayerPrimitive Primitive { get; private set; }

        /// <summary>
        /// 色の項目
        /// </summary>
        [DataMember]
        public LayerColors Colors { get; private set; }

        /// <summary>
        /// マスクの項目
        /// </summary>
        [DataMember]
        public LayerMask Mask { get; private set; }

        /// <summary>
        /// ライティングの項目
        /// </summary>
        [DataMember]
        public LayerLighting Lighting { get; private set; }

        public T GetValue<T>(string param)
        {
            // Every read and write is forwarded to the owning KnobMan with this layer's Id, so
            // Layer keeps no copy of the values.
            return _knobMan.GetValue<T>(Id, param);
        }

        public T GetValue<T>(string propertyName, string param)
        {
            return _knobMan.GetValue<T>(Id, propertyName, param);
        }

        public void SetValue<T>(string param, T value)
        {
            _knobMan.SetValue(Id, param, value);
        }

        public void SetValue<T>(string propertyName, string param, T value)
        {
            _knobMan.SetValue(Id, propertyName, param, value);
        }

        /// <summary>
        /// パス ("Colors/Saturation/From" など) の値をstring化して返します
        /// </summary>
        public string GetValueFromPath(string path)
        {
            object owner;
            var property = FindPath(path, out owner);
            // The property type's TypeConverter turns the value into an invariant-culture string,
            // so the text does not depend on the user's locale.
            return TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(property.GetValue(owner, null));
        }

        /// <summary>
        /// パス ("Colors/Saturation/From" など) の値をstringから設定します
        /// </summary>
        public void SetValueFromPath(string path, string value)
        {
            object owner;
            var property = FindPath(path, out owner);
            // The string is parsed by the same converter in the invariant culture, for example
            // "-100" for Colors/Saturation/From.
            property.SetValue(owner, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value), null);
        }

        private PropertyInfo FindPath(string path, out object owner)
        {
            // Every segment except the last is read as a property of the current owner, for
            // example Colors and then Saturation, and the last segment's property is returned
            // together with that owner. An unknown name or a null value turns owner into null,
            // which ends in an ArgumentException.
            owner = this;
            var names = path.Split('/');
            for (var i = 0; i < names.Length - 1; i++)
                owner = owner?.GetType().GetProperty(names[i])?.GetValue(owner, null);
            var property = owner?.GetType().GetProperty(names[names.Length - 1]);
            if (property == null)
                throw new ArgumentException("Unknown layer path", path);
            return property;
        }

        /// <summary>
        /// レイヤーの値のパスの一覧 ("Colors/Saturation/From", "Primitive/Color" など)
        /// </summary>
        public static string[] GetKnobManCommands()
        {
            var commands = new List<string>();
            // Paths are built from Layer's type alone, so the list is the same for every layer and
            // needs no instance.
            AddCommands(typeof(Layer), "", commands);
            return commands.ToArray();
        }

        private static void AddCommands(Type type, string prefix, List<string> commands)
        {
            foreach (var property in type.GetProperties())
            {
                // Only DataMember properties are listed, so Id is left out.
                if (Attribute.GetCustomAttribute(property, typeof(DataMemberAttribute)) == null)
                    continue;
                // LayerItem types are walked with their property name as a prefix, such as
                // Colors/, and every other type becomes a leaf path such as Primitive/Color.
                if (typeof(LayerItem).IsAssignableFrom(property.PropertyType))
                    AddCommands(property.PropertyType, prefix + property.Name + "/", commands);
                else
                    commands.Add(prefix + property.Name);
            }
        }
    }
}
