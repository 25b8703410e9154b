/*
 * Groups a layer's settings into item objects that read and write the owning Layer by string key,
 * and builds some of their values through reflection. The base constructor scans the concrete
 * subclass's public properties. Each property that has KnobManField and is of type
 * IntAnimateLayerItem or FloatAnimateLayerItem gets a new instance, built from the layer, a
 * "TypeName.FieldName" key and the attribute. Plain scalar properties are not instantiated; their
 * getters and setters call Layer.GetValue and SetValue with a fixed key on every access.
 * LayerLighting combines four lighting sub-items that share one layer, and ToString lists the
 * value of each DataMember property.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace NKnobMan
{
    /// <summary>
    /// レイヤー項目クラス
    /// </summary>
    [DataContract]
    public class LayerItem
    {
        /// <summary>
        /// Set first in the constructor, before the property scan, so the animated items created
        /// there and all forwarding accessors use the same layer.
        /// </summary>
        private Layer _layer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="layer">レイヤー</param>
        protected LayerItem(Layer layer)
        {
            _layer = layer;

            // GetType() returns the runtime subclass, so the scan sees that subclass's properties
            // even though it runs before the subclass constructor body.
            PropertyInfo[] properties = GetType().GetProperties();
            foreach (PropertyInfo property in properties)
            {
                KnobManFieldAttribute fieldAttribute =
                    Attribute.GetCustomAttribute(property, typeof(KnobManFieldAttribute)) as KnobManFieldAttribute;
                // Properties without the attribute, such as Layer and LayerLighting's sub-items,
                // are left untouched here.
                if (fieldAttribute == null)
                    continue;

                // Only the two animated types are created; KnobManField properties of other types,
                // such as bool or string, forward straight to the layer and need no instance.
                if (property.PropertyType.Equals(typeof(IntAnimateLayerItem)) ||
                    property.PropertyType.Equals(typeof(FloatAnimateLayerItem)))
                {
                    // An attribute applied without a name is handed the property name through
                    // SetDefault, and only then is its Name used to build the key below.
                    if (fieldAttribute.Name == null)
                        fieldAttribute.SetDefault(property.Name);
                    // The created type needs a constructor taking (Layer, string,
                    // KnobManFieldAttribute), or CreateInstance throws; for example,
                    // LayerMask.Start tagged "MaskStart" gets the key "LayerMask.MaskStart".
                    object value = Activator.CreateInstance(property.PropertyType,
                        _layer,
                        GetType().Name + "." + fieldAttribute.Name,
                        fieldAttribute);
                    // Reflection calls the private or internal setter here, and this call is how
                    // Start, Stop and the LayerColors properties get their values.
                    property.SetValue(this, value, null);
                }
            }
        }

        /// <summary>
        /// このレイヤー項目が属しているレイヤー。
        /// </summary>
        public Layer Layer
        {
            get { return _layer; }
        }

        /// <summary>
        /// KnobManLayerItemの内容をstring化します
        /// </summary>
        /// <returns>KnobManLayerItemの内容をstring化したもの</returns>
        public override string ToString()
        {
            // Writes "< ", then each value followed by one space, then " >"; values 1 and 2 give
            // "< 1 2  >", and no values give "<  >".
            StringBuilder sb = new StringBuilder();
            PropertyInfo[] members = GetType().GetProperties();
            sb.Append("< ");
            foreach (PropertyInfo member in members)
            {
                var dataMemberAttribute =
                    Attribute.GetCustomAttribute(member, typeof(DataMemberAttribute)) as DataMemberAttribute;
                // Skipping properties without DataMember leaves out Layer, so the owning layer is
                // not printed.
                if (dataMemberAttribute == null)
                    continue;
                // Nested items are printed through their own ToString.
                sb.Append(member.GetValue(this, null));
                sb.Append(" ");
            }
            sb.Append(" >");
            return sb.ToString();
        }
    }

    /// <summary>
    /// マスク項目クラス
    /// </summary>
    [DataContract]
    public class LayerMask : LayerItem
    {
        /// <summary>
        /// Start and Stop are filled by the base constructor's scan; the other properties keep no
        /// storage of their own.
        /// </summary>
        public LayerMask(Layer layer) : base(layer)
        {
        }


        /// <summary>
        /// マスクのアニメーション開始パターン
        /// </summary>
        [DataMember]
        [KnobManField("MaskStart")]
        public FloatAnimateLayerItem Start { get; private set; }

        /// <summary>
        /// マスクのアニメーション終了パターン
        /// </summary>
        [KnobManField("MaskStop")]
        [DataMember]
        public FloatAnimateLayerItem Stop { get; private set; }

        /// <summary>
        /// マスクを使用するかどうか
        /// </summary>
        [KnobManField]
        [DataMember]
        public bool UseMask
        {
            // Each read and write goes straight to the layer under the key "UseMask", with no
            // local copy.
            get { return Layer.GetValue<bool>("UseMask"); }
            set { Layer.SetValue<bool>("UseMask", value); }
        }

        /// <summary>
        /// マスクの種類
        /// </summary>
        [DataMember]
        [KnobManField("MaskType")]
        public string Type
        {
            // Here the property name and the layer key differ, as with Direction ("MaskGradDir")
            // and FrameMask ("UseFMask").
            get { return Layer.GetValue<string>("MaskType"); }
            set { Layer.SetValue<string>("MaskType", value); }
        }

        /// <summary>
        /// マスクのぼかし量
        /// </summary>
        [KnobManField("MaskGradation")]
        [DataMember]
        public int Gradation
        {
            get { return Layer.GetValue<int>("MaskGradation"); }
            set { Layer.SetValue<int>("MaskGradation", value); }
        }

        /// <summary>
        /// マスクのぼかし方向
        /// </summary>
        [DataMember]
        [KnobManField("MaskGradDir")]
        public string Direction
        {
            get { return Layer.GetValue<string>("MaskGradDir"); }
            set { Layer.SetValue<string>("MaskGradDir", value); }
        }

        /// <summary>
        /// フレームマスクを使用するかどうか
        /// </summary>
        [KnobManField("UseFMask")]
        [DataMember]
        public bool FrameMask
        {
            get { return Layer.GetValue<bool>("UseFMask"); }
            set { Layer.SetValue<bool>("UseFMask", value); }
        }

        /// <summary>
        /// フレームマスクのマスク開始位置
        /// </summary>
        [KnobManField("FMaskStart")]
        [DataMember]
        public float FrameMaskStart
        {
            get { return Layer.GetValue<float>("FMaskStart"); }
            set { Layer.SetValue<float>("FMaskStart", value); }
        }

        /// <summary>
        /// フレームマスクのマスク終了位置
        /// </summary>
        [DataMember]
        [KnobManField("FMaskStop")]
        public float FrameMaskStop
        {
            get { return Layer.GetValue<float>("FMaskStop"); }
            set { Layer.SetValue<float>("FMaskStop", value); }
        }
    }

    /// <summary>
    /// ライティング項目クラス
    /// </summary>
    [DataContract]
    public class LayerLighting : LayerItem
    {
        /// <summary>
        /// The four lighting items are built here because the base scan only creates animated
        /// values; each one gets the same layer, after the base constructor has run.
        /// </summary>
        public LayerLighting(Layer layer) : base(layer)
        {
            Specular = new LightSpecular(layer);
            DropShadow = new LightDropShadow(layer);
            InsideShadow = new LightInsideShadow(layer);
            EdgeHighlight = new LightEdgeHighlight(layer);
        }

        /// <summary>
        /// 光沢効果の項目
        /// </summary>
        [DataMember]
        public LightSpecular Specular { get; private set; }

        /// <summary>
        /// ドロップシャドーの項目
        /// </summary>
        [DataMember]
        public LightDropShadow DropShadow { get; private set; }

        /// <summary>
        /// 内側の影の項目
        /// </summary>
        [DataMember]
        public LightInsideShadow InsideShadow { get; private set; }

        /// <summary>
        /// エッジの光り効果の項目
        /// </summary>
        [DataMember]
        public LightEdgeHighlight EdgeHighlight { get; private set; }
    }

    /// <summary>
    /// 色項目クラス
    /// </summary>
    [DataContract]
    public class LayerColors : LayerItem
    {
        /// <summary>
        /// The base scan creates all five properties; their attributes have no name, so the key
        /// part comes from SetDefault with the property name, for example "Alpha".
        /// </summary>
        public LayerColors(Layer layer) : base(layer)
        {
        }

        /// <summary>
        /// 透明度
        /// </summary>
        [KnobManField]
        [DataMember]
        public IntAnimateLayerItem Alpha { get; internal set; }

        /// <summary>
        /// 輝度
        /// </summary>
        [DataMember]
        [KnobManField]
        public IntAnimateLayerItem Brightness { get; internal set; }

        /// <summary>
        /// コントラスト
        /// </summary>
        [KnobManField]
        [DataMember]
        public IntAnimateLayerItem Contrast { get; internal set; }

        /// <summary>
        /// 彩度
        /// </summary>
        [DataMember]
        [KnobManField]
        public IntAnimateLayerItem Saturation { get; internal set; }

        /// <summary>
        /// 色相
        /// </summary>
        [DataMember]
        [KnobManField]
        public IntAnimateLayerItem Hue { get; internal set; }
    }
}
