/*
 * Base form that takes KnobMan's icon when it is built; its KnobMan property returns the shared
 * KnobMan.Default rather than a separate instance per form.
 */
using System.Windows.Forms;

namespace NKnobMan
{
    /// <summary>
    /// KnobManを操作するフォームの基底クラス (アイコンはKnobManのアイコン)
    /// </summary>
    public class KnobManFormBase : Form
    {
        public KnobManFormBase()
        {
            Icon = KnobMan.Icon;
        }

        /// <summary>
        /// 操作するKnobMan
        /// </summary>
        public KnobMan KnobMan
        {
            get { return KnobMan.Default; }
        }
    }
}
