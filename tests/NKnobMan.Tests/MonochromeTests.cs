/*
 * Runs the Monochrome tool on a three-layer knob, closes the two message boxes it shows, and
 * checks that every layer's saturation ends at -100 for both From and To.
 */
using Xunit;

namespace NKnobMan.Tests
{
    [Collection("KnobMan")]
    public class MonochromeTests
    {
        private readonly KnobManFixture _fixture;

        public MonochromeTests(KnobManFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void EveryLayerTurnsGrey()
        {
            _fixture.OpenKnob("Prefs.Layers=3", "Layer2.Saturation1=40");
            // Loading the assembly and invoking its entry point runs the tool in this process, so
            // CloseWindows can reach its forms.
            var main = System.Reflection.Assembly.Load("NKnobMan.Monochrome").EntryPoint;

            var boxes = KnobManFixture.CloseWindows(() => main.Invoke(null, new object[] { new string[0] }));

            Assert.Equal(new[] { "Monochrome", "Monochrome" }, boxes);
            foreach (var layer in new KnobMan(_fixture.Handle).Layers)
                Assert.Equal(new[] { -100, -100 }, new[] { layer.Colors.Saturation.From, layer.Colors.Saturation.To });
        }
    }
}
