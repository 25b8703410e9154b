/*
 * Marks a property with the KnobMan parameter names it reads and writes. SetDefault derives the
 * from, to, animate and curve names from one base name, and the three-argument constructor then
 * replaces the from and to names.
 */
using System;

namespace NKnobMan
{
    /// <summary>
    /// KnobManのパラメーター名をプロパティに結び付ける属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class KnobManFieldAttribute : Attribute
    {
        public KnobManFieldAttribute()
        {
        }

        public KnobManFieldAttribute(string name)
        {
            SetDefault(name);
        }

        public KnobManFieldAttribute(string name, string fromName, string toName) : this(name)
        {
            // Runs after SetDefault, so only the from and to names are replaced; the animate and
            // curve names stay derived from the base name.
            FromName = fromName;
            ToName = toName;
        }

        public string Name { get; private set; }

        public string FromName { get; private set; }

        public string ToName { get; private set; }

        public string AnimateName { get; private set; }

        public string CurveName { get; private set; }

        /// <summary>
        /// KnobManのアニメーション値の名前を設定します (Name1, Name2, AnimateName, NameCurve)
        /// </summary>
        /// <param name="name">KnobManのパラメーター名</param>
        public void SetDefault(string name)
        {
            // For example, "Angle" gives Angle1, Angle2, AnimateAngle and AngleCurve.
            Name = name;
            FromName = name + "1";
            ToName = name + "2";
            AnimateName = "Animate" + name;
            CurveName = name + "Curve";
        }
    }
}
