using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace NKnobMan.Tests
{
    /// <summary>
    /// Classes in one xUnit collection share the fixture and never run in parallel, which matters
    /// because they all read and write the same knob.
    /// </summary>
    [Collection("KnobMan")]
    public class KnobManTests
    {
        private readonly KnobManFixture _fixture;

        public KnobManTests(KnobManFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void DefaultTakesTheOnlyRunningKnobManAndRefusesOtherHandles()
        {
            Assert.Equal(_fixture.Handle, KnobMan.Default.Handle);
            Assert.True(KnobMan.IsValid(_fixture.Handle));
            Assert.False(KnobMan.IsValid(new IntPtr(1)));
        }

        [Fact]
        public void SelectorListsSeveralKnobMansToPickFrom()
        {
            var handle = KnobManFixture.Start();
            try
            {
                using (var form = new KnobManProcessSelectorForm())
                {
                    Assert.False(form.SingleKnobMan);
                    Assert.Contains(form.SelectedKnobManHandle, new[] { _fixture.Handle, handle });
                }
            }
            finally
            {
                // Exiting in finally removes the extra process even when an assertion fails, so
                // later tests can still expect a single KnobMan.
                KnobManFixture.Exit(handle);
            }
        }

        [Fact]
        public void PreferencesAreWrittenAndReadBack()
        {
            // 16711680 is 0xFF0000, and it must read back as opaque red.
            _fixture.OpenKnob("Prefs.BgColor=16711680");
            var knobMan = KnobMan.Default;
            knobMan.PrefsRenderFrames = 12;
            knobMan.PrefsPreviewFrames = 3;
            knobMan.PrefsOutputSizeX = 40;
            knobMan.PrefsOutputSizeY = 30;
            knobMan.PrefsAlign = 1;

            // A new KnobMan instance reads through the window again, so the asserts check what
            // KnobMan holds rather than what the first instance may keep. Layers stays at the
            // default of 1 because the knob file doesn't set it.
            var fresh = new KnobMan(_fixture.Handle);
            Assert.Equal(new[] { 1, 12, 3, 40, 30, 1 }, new[] { fresh.PrefsLayers, fresh.PrefsRenderFrames, fresh.PrefsPreviewFrames, fresh.PrefsOutputSizeX, fresh.PrefsOutputSizeY, fresh.PrefsAlign });
            Assert.Equal(Color.FromArgb(255, 255, 0, 0), fresh.PrefsBackColor);
            _fixture.OpenKnob("Prefs.BgColor=many");
            // ToArgb is compared because Color equality also compares whether a colour is named,
            // and Color.Black is a named colour.
            Assert.Equal(Color.Black.ToArgb(), KnobMan.Default.PrefsBackColor.ToArgb());
        }

        [Fact]
        public void LayersAreAddedDuplicatedAndRemoved()
        {
            _fixture.OpenKnob("Layer1.Hue1=30");
            var knobMan = KnobMan.Default;
            // A new knob has one layer, so the added layer is 2 and becomes current; the duplicate
            // is then layer 3.
            Assert.Equal(2, knobMan.AddLayer().Id);
            knobMan.Layers[0].Colors.Hue.To = 45;
            var duplicate = knobMan.DuplicateLayer();
            Assert.Equal(3, duplicate.Id);
            Assert.Equal(3, knobMan.Layers.Count);
            Assert.Equal(3, knobMan.CurrentLayer.Id);
            // Removing layer 3, the current and last one, leaves two layers, and the current layer
            // drops to 2, the new count.
            knobMan.RemoveCurrentLayer();
            Assert.Equal(2, knobMan.Layers.Count);
            Assert.Equal(2, knobMan.CurrentLayer.Id);
        }

        [Fact]
        public void FilesAreSavedAndOpenedAndOnlyKnobFilesAccepted()
        {
            // After Brightness.From is saved as 20 and an empty knob is opened, the value reads 0
            // until the saved file is reopened, which shows it came from the file.
            _fixture.OpenKnob();
            KnobMan.Default.Layers[0].Colors.Brightness.From = 20;
            var fileName = Path.Combine(_fixture.Folder, "saved.knob");
            KnobMan.Default.SaveToFile(fileName);
            _fixture.OpenKnob();
            Assert.Equal(0, KnobMan.Default.Layers[0].Colors.Brightness.From);

            KnobMan.Default.OpenFile(fileName);
            Assert.Equal(20, KnobMan.Default.Layers[0].Colors.Brightness.From);

            var notKnob = Path.Combine(_fixture.Folder, "not.knob");
            File.WriteAllText(notKnob, "PNG");
            Assert.Throws<ArgumentException>(() => KnobMan.Default.OpenFile(notKnob));
            Assert.Throws<ArgumentException>(() => KnobMan.Default.OpenFile(Path.Combine(_fixture.Folder, "missing.knob")));
        }

        [Fact]
        public void ExitClosesKnobMan()
        {
            var handle = KnobManFixture.Start();
            Assert.True(KnobMan.IsValid(handle));
            // Exit must make the handle invalid within the fixture's polling of 100 waits of 100
            // ms.
            Assert.True(KnobManFixture.Exit(handle));
        }

        [Fact]
        public void ImagesAreExportedInKnobMansLayoutOrInTheOptimizedGrid()
        {
            _fixture.OpenKnob("Prefs.RenderFrames=30", "Prefs.OutputSizeX=20", "Prefs.OutputSizeY=10", "Layer1.Color=16777215");
            var fileName = Path.Combine(_fixture.Folder, "export.png");
            // With Align at its default of 0, frames stack vertically: 30 frames of 20×10 make
            // 20×300.
            KnobMan.Default.ExportImage(fileName);
            using (var image = new Bitmap(fileName))
                Assert.Equal(new Size(20, 300), image.Size);

            var grid = KnobMan.Default.CalculateOptimizedExportRenderFramesSize();
            Assert.Equal(30, grid.RenderFrames);
            // The optimized grid must lay the same 30 frames out as 3 columns by 10 rows, 60×100,
            // instead of one 20×300 strip.
            Assert.Equal(new[] { 3, 10, 60, 100 }, new[] { grid.RenderFramesX, grid.RenderFramesY, grid.TotalWidth, grid.TotalHeight });
            KnobMan.Default.ExportOptimizedImage(fileName);
            using (var image = new Bitmap(fileName))
                Assert.Equal(new Size(60, 100), image.Size);

            _fixture.OpenKnob("Prefs.RenderFrames=3", "Prefs.OutputSizeX=200", "Prefs.OutputSizeY=10");
            grid = KnobMan.Default.CalculateOptimizedExportRenderFramesSize();
            // With 3 frames each 200 wide, the expected grid is a single column of 3 rows, 200×30.
            Assert.Equal(new[] { 1, 3, 200, 30 }, new[] { grid.RenderFramesX, grid.RenderFramesY, grid.TotalWidth, grid.TotalHeight });
        }

        [Fact]
        public void DumpXmlShowsTheWholeState()
        {
            _fixture.OpenKnob("Layer1.Saturation1=-42");
            var xml = KnobMan.Default.DumpXml();
            Assert.StartsWith("Handle: " + _fixture.Handle, xml);
            Assert.Contains("<PrefsRenderFrames>31</PrefsRenderFrames>", xml);
            Assert.Contains("<From>-42</From>", xml);
            Assert.Contains("<InsideShadow", xml);
        }

        [Fact]
        public void IconIsKnobMansApplicationIcon()
        {
            Assert.Equal(new Size(16, 16), KnobMan.Default.Icon.Size);
        }

        [Fact]
        public void LogShowsCommandsAnswersAndErrorsInTheDebugWindow()
        {
            // Contrast1 holds text, so reading it must give 0 and log the WM_SETTEXT command, the
            // raw answer and a parse error.
            _fixture.OpenKnob("Layer1.Contrast1=many");
            using (var form = new KnobManTraceListenerForm())
            {
                // A new KnobMan reads the value while the trace form is open, so the form's text
                // captures the request.
                var value = new KnobMan(_fixture.Handle).Layers[0].Colors.Contrast.From;
                System.Windows.Forms.Application.DoEvents();
                var text = form.Controls[0].Text;
                Assert.Equal(0, value);
                Assert.Contains("Verbose: Message WM_SETTEXT: KnobManCtl:GetValue Layer1.Contrast1", text);
                Assert.Contains("Value : [many]", text);
                Assert.Contains("Error: Exception while parsing Property [LayerColors.ContrastFrom] Associated to KnobProperty [Contrast1]", text);
                form.Close();
            }
        }

        [Fact]
        public void ThumbnailOfAnImageFileFitsItsBox()
        {
            // A 2:1 image must keep its ratio: 400×200 fits the 100-pixel box as 100×50.
            var fileName = Path.Combine(_fixture.Folder, "thumbnail.png");
            using (var image = new Bitmap(400, 200))
                image.Save(fileName);
            using (var thumbnail = ThumbnailHelper.GetThumbnail(fileName))
                Assert.Equal(new Size(100, 50), thumbnail.Size);
            File.Delete(fileName);
        }
    }
}
