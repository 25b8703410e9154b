/*
 * Checks that layer properties are saved under KnobMan's parameter names, read back by a new
 * KnobMan, and can be reached by slash-separated paths. SavedValues saves the whole knob and
 * returns its Name=Value lines, so the asserts look at what KnobMan holds rather than what the
 * objects keep.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace NKnobMan.Tests
{
    [Collection("KnobMan")]
    public class LayerTests
    {
        private readonly KnobManFixture _fixture;

        public LayerTests(KnobManFixture fixture)
        {
            _fixture = fixture;
        }

        private string[] SavedValues()
        {
            // Each call overwrites the same file, so each result is the knob at that moment.
            var fileName = Path.Combine(_fixture.Folder, "values.knob");
            KnobMan.Default.SaveToFile(fileName);
            return File.ReadAllLines(fileName);
        }

        [Fact]
        public void LayerParametersGoUnderKnobMansNames()
        {
            _fixture.OpenKnob();
            var layer = KnobMan.Default.Layers[0];
            layer.Colors.Saturation.From = -100;
            layer.Colors.Saturation.To = -50;
            layer.Colors.Saturation.Animate = true;
            layer.Colors.Saturation.Curve = 2;
            layer.Lighting.DropShadow.Density.To = 7;
            layer.Lighting.InsideShadow.Direction.From = 90;
            layer.Lighting.Specular.Density.From = 3;
            layer.Mask.Start.From = 1.5f;
            // FromArgb(1, 2, 3) is 0x010203, which is saved as 66051 and reads back with full
            // alpha.
            layer.Primitive.Color = System.Drawing.Color.FromArgb(1, 2, 3);

            var values = SavedValues();
            // As the expected lines show, From and To are saved with the suffixes 1 and 2, a true
            // Animate is saved as 1, and a float keeps its fraction.
            Assert.Subset(values.ToHashSet(), new[] {
                "Layer1.Saturation1=-100", "Layer1.Saturation2=-50", "Layer1.AnimateSaturation=1", "Layer1.SaturationCurve=2",
                "Layer1.ShadowDensity2=7", "Layer1.LightDirI1=90", "Layer1.SpecDensity1=3", "Layer1.MaskStart1=1.5", "Layer1.Color=66051" }.ToHashSet());
            var fresh = new KnobMan(_fixture.Handle).Layers[0];
            Assert.Equal(-50, fresh.Colors.Saturation.To);
            Assert.True(fresh.Colors.Saturation.Animate);
            Assert.Equal(System.Drawing.Color.FromArgb(255, 1, 2, 3), fresh.Primitive.Color);
        }

        [Fact]
        public void PathsListReadAndWriteALayersValues()
        {
            // Paths join nested property names with slashes; Id and any path ending in Layer must
            // not be offered.
            var commands = Layer.GetKnobManCommands();
            Assert.Contains("Colors/Saturation/From", commands);
            Assert.Contains("Primitive/Color", commands);
            Assert.Contains("Lighting/DropShadow/Offset/To", commands);
            Assert.Contains("Mask/UseMask", commands);
            Assert.DoesNotContain(commands, c => c.EndsWith("/Layer") || c == "Id");

            // Layer 2 is used so that the paths must reach Layer2 names rather than Layer1.
            _fixture.OpenKnob("Prefs.Layers=2", "Layer2.Brightness1=15");
            var layer = KnobMan.Default.Layers[1];
            Assert.Equal("15", layer.GetValueFromPath("Colors/Brightness/From"));
            layer.SetValueFromPath("Colors/Brightness/To", "-20");
            layer.SetValueFromPath("Lighting/DropShadow/Offset/From", "2.5");
            // The strings are parsed into each property's type: "True" is saved as 1 and "2.5"
            // keeps its fraction.
            layer.SetValueFromPath("Mask/UseMask", "True");
            Assert.Subset(SavedValues().ToHashSet(), new[] { "Layer2.Brightness2=-20", "Layer2.ShadowOffset1=2.5", "Layer2.UseMask=1" }.ToHashSet());
            // A path whose last part names no property must throw ArgumentException.
            Assert.Throws<System.ArgumentException>(() => layer.GetValueFromPath("Colors/Brightness/Nothing"));
        }
    }
}
