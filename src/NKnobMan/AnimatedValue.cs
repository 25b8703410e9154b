/*
 * Declares an animated parameter: its start and end values, an animate switch and a curve number.
 */
namespace NKnobMan
{
    /// <summary>
    /// アニメーションする値 (開始値、終了値、アニメーションの有無、カーブ)
    /// </summary>
    public interface AnimatedValue<T>
    {
        T From { get; set; }

        T To { get; set; }

        bool Animate { get; set; }

        int Curve { get; set; }
    }
}
