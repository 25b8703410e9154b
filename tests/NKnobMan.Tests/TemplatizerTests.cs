/*
 * Tests for the Templatizer cover the KnobTemplate model, the controller's list helpers,
 * PathHelper and the TemplatizerForm window. Every test shares one KnobManFixture, which opens
 * knob files into KnobMan.Default and supplies a scratch folder. The form tests open a template
 * file through the recent-files handler. They then reach private controls and the bound template
 * by reflection through Member. Describe flattens a template into strings, so two templates
 * compare by value and a single changed operation shows up at a known index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NKnobMan.Templatizer;
using Xunit;

namespace NKnobMan.Tests
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel, which these tests need because they
    /// all drive the same KnobMan.Default state.
    /// </summary>
    [Collection("KnobMan")]
    public class TemplatizerTests
    {
        /// <summary>
        /// The fixture is one shared instance that xUnit passes to the constructor of each test.
        /// </summary>
        private readonly KnobManFixture _fixture;

        public TemplatizerTests(KnobManFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Turns each progress callback into a string so the whole call sequence of Generate can be
        /// compared at once; InitProgress keeps only maxStep, so a call with 3 records "init 3".
        /// </summary>
        private class ProgressRecorder : IProgressOnSaving
        {
            public readonly List<string> Steps = new List<string>();

            public void InitProgress(string message, int maxStep) => Steps.Add("init " + maxStep);

            public void Progress(string message, int step) => Steps.Add(step + " " + message);

            public void EndProgress() => Steps.Add("end");
        }

        /// <summary>
        /// Builds an iteration with the given operations appended in order, since Operations is
        /// filled by Add rather than set by the initializer.
        /// </summary>
        private static TemplateIteration Iteration(string name, IterationInput input, params TemplateOperation[] operations)
        {
            var iteration = new TemplateIteration { Name = name, Input = input };
            foreach (var operation in operations)
                iteration.Operations.Add(operation);
            return iteration;
        }

        /// <summary>The main window, as Program opens it, on a template of three iterations over a 2-layer knob, opened from the recent files</summary>
        private TemplatizerForm OpenTemplate(out string fileName)
        {
            // The knob has two layers so that the template's operation on layer 2 refers to a
            // layer that exists.
            var knob = _fixture.OpenKnob("Prefs.Layers=2");
            // A fresh name on each call keeps one test from reading a template another test saved.
            fileName = Path.Combine(_fixture.Folder, Guid.NewGuid().ToString("N") + ".knobx");
            // The knob is named by file name only, the relative form Save itself writes. The three
            // iterations flatten through Describe to "Base Original Normal", "2
            // Colors/Brightness/From 30", "1 Colors/Brightness/To 15", "Next Previous MouseHover",
            // "1 Colors/Saturation/To -50", "Fresh Original MouseClick" and "0 Mask/Gradation 3".
            File.WriteAllText(fileName, "<KnobTemplate TemplateName=\"hz\" KnobInputPath=\"" + Path.GetFileName(knob) + "\" OutputPath=\"\" UseKnobInputPathAsOutputPath=\"false\" SaveIntermediateKnobs=\"false\" OutputAlignement=\"Horizontal\">" +
                "<Iteration Name=\"Base\" Input=\"Original\" Preview=\"Normal\"><Operation Layer=\"2\" Operation=\"Colors/Brightness/From\" Value=\"30\" /><Operation Layer=\"1\" Operation=\"Colors/Brightness/To\" Value=\"15\" /></Iteration>" +
                "<Iteration Name=\"Next\" Input=\"Previous\" Preview=\"MouseHover\"><Operation Layer=\"1\" Operation=\"Colors/Saturation/To\" Value=\"-50\" /></Iteration>" +
                "<Iteration Name=\"Fresh\" Input=\"Original\" Preview=\"MouseClick\"><Operation Layer=\"0\" Operation=\"Mask/Gradation\" Value=\"3\" /></Iteration></KnobTemplate>");
            var form = new TemplatizerForm();
            form.Show();
            // Loads the template as a pick of the first recent file, and DoEvents runs the pending
            // window messages before the test touches the grids.
            form.MruClickedHandler(1, fileName);
            Application.DoEvents();
            return form;
        }

        private static T Member<T>(TemplatizerForm form, string name)
        {
            // Reads a private instance field by name; a misspelt name makes GetField return null,
            // so the call then fails with NullReferenceException.
            return (T)typeof(TemplatizerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string[] Describe(KnobTemplate template)
        {
            // Gives one line "Name Input Preview" per iteration, followed by one line "layer
            // value-as-number operation value" per operation, in order. The layer is cast to int
            // so it prints as a number, not through the type converter.
            return template.Iterations.SelectMany(i => new[] { i.Name + " " + i.Input + " " + i.Preview }
                .Concat(i.Operations.Select(o => (int)o.Layer + " " + o.Operation + " " + o.Value))).ToArray();
        }

        [Fact]
        public void StartOpensTheMainWindowOnANewTemplate()
        {
            _fixture.OpenKnob();
            // Runs the Templatizer's real entry point; the first title CloseWindows returns must
            // belong to the main window it opens.
            var main = System.Reflection.Assembly.Load("NKnobMan.Templatizer").EntryPoint;

            var windows = KnobManFixture.CloseWindows(() => main.Invoke(null, null));

            Assert.Equal("NKnobMan Templatizer", windows.First());
        }

        [Fact]
        public void NewTemplateHasOneIterationPerMouseState()
        {
            var template = new KnobTemplate();
            // Default operations give four iterations, all starting from the original knob.
            template.InitWithDefaultOperations();

            Assert.Equal("Default", template.TemplateName);
            Assert.Equal(new[] { "Normal", "MouseHover", "MouseClick", "Disable" }, template.Iterations.Select(i => i.Name));
            Assert.All(template.Iterations, i => Assert.Equal(IterationInput.Original, i.Input));
            var disable = template.Iterations[3];
            Assert.Equal(PreviewMouseEvent.Disable, disable.Preview);
            // The Disable iteration desaturates every layer by setting both Saturation From and To
            // to -100.
            Assert.Equal(new[] { "All Colors/Saturation/From -100", "All Colors/Saturation/To -100" },
                disable.Operations.Select(o => o.Layer + " " + o.Operation + " " + o.Value));
            // Hover (index 1) brightens with 20 in its first operation, and click (index 2) uses
            // -20 in its second.
            Assert.Equal("20", template.Iterations[1].Operations[0].Value);
            Assert.Equal("-20", template.Iterations[2].Operations[1].Value);
        }

        [Fact]
        public void KnobInputOpensInKnobManWithAPreviewAndOnlyKnobFilesLoad()
        {
            // A second knob is opened after the first, so LoadKnobInput must reload its own knob
            // into KnobMan.Default, and PrefsRenderFrames returning to 4 shows it did.
            var knob = _fixture.OpenKnob("Prefs.RenderFrames=4", "Prefs.OutputSizeX=50", "Prefs.OutputSizeY=50");
            _fixture.OpenKnob();
            var template = new KnobTemplate { KnobInputPath = knob };

            template.LoadKnobInput();

            Assert.Equal(4, KnobMan.Default.PrefsRenderFrames);
            // A 25×100 preview fits four frames of 25×25 stacked vertically, while KnobSize keeps
            // the knob's 50×50 output size.
            Assert.Equal(new Size(25, 100), template.KnobPreview.Size);
            Assert.Equal(new Size(50, 50), template.KnobSize);
            template.KnobInputPath = Path.Combine(_fixture.Folder, "missing.knob");
            // A path to a file that does not exist is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => template.LoadKnobInput());
        }

        [Fact]
        public void IterationsGetUniqueNamesAndMove()
        {
            var template = new KnobTemplate();
            template.InitWithDefaultOperations();
            // NewIteration only creates the iteration and does not add it, so it is added here;
            // after four defaults it is named "Iteration5".
            template.Iterations.Add(template.NewIteration());
            Assert.Equal("Iteration5", template.Iterations[4].Name);
            template.Iterations[0].Name = "Iteration6";
            // With five iterations and the first renamed "Iteration6", that candidate is taken, so
            // the next free name, "Iteration7", is given.
            Assert.Equal("Iteration7", template.NewIteration().Name);

            // Moving the fifth iteration to index 1 shifts the ones between down by one place.
            template.Move(template.Iterations[4], 1);
            Assert.Equal(new[] { "Iteration6", "Iteration5", "MouseHover", "MouseClick", "Disable" }, template.Iterations.Select(i => i.Name));
        }

        [Fact]
        public void OperationLayersAreAllThenEachLayerShownByNumber()
        {
            _fixture.OpenKnob("Prefs.Layers=2");
            // A two-layer knob gives "All" first, then one item per layer numbered from 1.
            var layers = KnobTemplateController.GetLayerItems(KnobMan.Default);

            var converter = TypeDescriptor.GetConverter(typeof(LayerEnum));
            Assert.Equal(new[] { "All", "1", "2" }, layers.Select(l => converter.ConvertToString(l)));
            // The converter also reads a layer number back, so "2" round-trips to layer 2.
            Assert.Equal((LayerEnum)2, converter.ConvertFromString("2"));
            Assert.Contains("Colors/Hue/To", KnobTemplateController.GetTemplateOperationItems());
        }

        [Fact]
        public void OutputGoesToTheKnobsFolderOrToTheChosenOneFromTheTemplatesFolder()
        {
            var template = new KnobTemplate { KnobInputPath = "/knobs/a/round.knob" };
            // By default output goes to the knob's own folder.
            Assert.Equal("/knobs/a", template.AbsoluteOutputPath);

            template.UseKnobInputPathAsOutputPath = false;
            // With that option off and no OutputPath there is no output folder, so the result is
            // null.
            Assert.Null(template.AbsoluteOutputPath);
            template.OutputPath = "../images";
            // Without a template file, a relative OutputPath resolves against the knob's folder:
            // "/knobs/a" plus "../images" gives "/knobs/images".
            Assert.Equal("/knobs/images", template.AbsoluteOutputPath);
            template.FilePath = "/templates/t.knobx";
            // Once the template has a FilePath, the same relative path resolves against the
            // template's folder: "/templates" plus "../images" gives "/images".
            Assert.Equal("/images", template.AbsoluteOutputPath);
            template.OutputPath = "/out";
            // An absolute OutputPath is used as it stands.
            Assert.Equal("/out", template.AbsoluteOutputPath);
        }

        [Fact]
        public void SavedTemplateLoadsBackTheSameWithPathsRelativeToIt()
        {
            var knob = Path.Combine(_fixture.Folder, "knobs", "round.knob");
            var output = Path.Combine(_fixture.Folder, "images");
            var fileName = Path.Combine(_fixture.Folder, "templates", "round.knobx");
            Directory.CreateDirectory(Path.GetDirectoryName(knob));
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            var template = new KnobTemplate
            {
                TemplateName = "Round", KnobInputPath = knob, OutputPath = output, UseKnobInputPathAsOutputPath = false,
                SaveIntermediateKnobs = true, OutputAlignement = OutputAlignement.Optimized
            };
            template.InitWithDefaultOperations();
            template.Iterations[2].Input = IterationInput.Previous;
            template.Iterations[2].Operations.Add(new TemplateOperation { Layer = (LayerEnum)3, Operation = "Primitive/Color", Value = "255, 0, 0" });

            template.Save(fileName);
            var xml = File.ReadAllText(fileName);
            // Save writes both paths relative to the template's folder, "templates", so each
            // climbs one level.
            Assert.Contains("KnobInputPath=\"../knobs/round.knob\"", xml);
            Assert.Contains("OutputPath=\"../images\"", xml);
            var loaded = new KnobTemplate();
            loaded.Load(fileName);

            // Load turns the paths back into absolute ones and sets FilePath to the file that was
            // read.
            Assert.Equal(new object[] { "Round", knob, output, false, true, OutputAlignement.Optimized, fileName, output },
                new object[] { loaded.TemplateName, loaded.KnobInputPath, loaded.OutputPath, loaded.UseKnobInputPathAsOutputPath,
                    loaded.SaveIntermediateKnobs, loaded.OutputAlignement, loaded.FilePath, loaded.AbsoluteOutputPath });
            Assert.Equal(Describe(template), Describe(loaded));

            // Output set to the template's own folder is the edge case of a relative path with
            // nothing to climb; it must still load back equal.
            template.OutputPath = Path.GetDirectoryName(fileName);
            template.Save(fileName);
            loaded.Load(fileName);
            Assert.Equal(template.OutputPath, loaded.OutputPath);
        }

        [Fact]
        public void OnlyAPickInTheGridsChangesAnOperation()
        {
            string fileName;
            using (var form = OpenTemplate(out fileName))
            {
                var template = Member<KnobTemplate>(form, "_knobTemplate");
                var iterations = Member<DataGridView>(form, "dataGridViewTemplateIteration");
                var operations = Member<DataGridView>(form, "dataGridViewTemplateOperation");
                var saved = new KnobTemplate();
                saved.Load(fileName);
                var before = Describe(saved);
                // Moving through every column of the iteration rows in the order 1, 2, 0, 1, 0
                // rebinds the operations grid many times, and none of these visits may change the
                // template.
                foreach (var row in new[] { 1, 2, 0, 1, 0 })
                    for (var column = 0; column < 3; column++)
                    {
                        iterations.CurrentCell = iterations.Rows[row].Cells[column];
                        operations.CurrentCell = operations.Rows[0].Cells[column];
                    }
                Assert.Equal(before, Describe(template));

                // a pick fills in KnobMan's value
                operations.CurrentCell = operations.Rows[0].Cells[0];
                ((ComboBox)operations.EditingControl).SelectedItem = (LayerEnum)1;
                // Leaving the iteration row commits the pick. The layer becomes 1 and the value 30
                // is replaced by 0, read from KnobMan for that layer.
                iterations.CurrentCell = iterations.Rows[1].Cells[0];
                Assert.Equal("1 Colors/Brightness/From 0", Describe(template)[1]);
                // Skip(2) checks that everything after Base's first operation is unchanged.
                Assert.Equal(before.Skip(2), Describe(template).Skip(2));
            }
        }

        [Fact]
        public void DeletingAnOperationThatIsBeingEditedLeavesTheOthers()
        {
            string fileName;
            using (var form = OpenTemplate(out fileName))
            {
                var operations = Member<DataGridView>(form, "dataGridViewTemplateOperation");
                // The value column is made current so the delete happens while that operation may
                // be in edit.
                operations.CurrentCell = operations.Rows[0].Cells[2];
                Member<ToolStripButton>(form, "bindingNavigatorDeleteItem1").PerformClick();
                operations.CurrentCell = operations.Rows[0].Cells[0];
                // Only Base's first operation is gone, and the operation and iteration that follow
                // it keep their places.
                Assert.Equal(new[] { "Base Original Normal", "1 Colors/Brightness/To 15", "Next Previous MouseHover" },
                    Describe(Member<KnobTemplate>(form, "_knobTemplate")).Take(3));
            }
        }

        [Fact]
        public void OutputAlignementChosenInTheComboIsTakenAtOnce()
        {
            string fileName;
            using (var form = OpenTemplate(out fileName))
            {
                Member<ComboBox>(form, "comboBoxOutputAlignement").SelectedItem = OutputAlignement.Vertical;
                // Choosing an alignment marks the window as modified, shown by the trailing "*" in
                // its title.
                Assert.EndsWith("*", form.Text);
                // Saving writes to the opened file, which must then hold the chosen alignment.
                Member<ToolStripMenuItem>(form, "saveTemplateToolStripMenuItem").PerformClick();
                Assert.Contains("OutputAlignement=\"Vertical\"", File.ReadAllText(fileName));
            }
        }

        [Fact]
        public void IterationNameThatTheLastOneHasIsRefused()
        {
            string fileName;
            using (var form = OpenTemplate(out fileName))
            {
                var iterations = Member<DataGridView>(form, "dataGridViewTemplateIteration");
                iterations.CurrentCell = iterations.Rows[0].Cells[0];
                iterations.BeginEdit(true);
                // "Fresh" is the name of the last iteration, so the rename must be refused when
                // the cell is left.
                iterations.EditingControl.Text = "Fresh";
                iterations.CurrentCell = iterations.Rows[1].Cells[0];
                Assert.Equal("Base", Member<KnobTemplate>(form, "_knobTemplate").Iterations[0].Name);
                Assert.StartsWith("Iteration name must be unique", Member<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text);
            }
        }

        [Fact]
        public void TypedOutputFolderIsSavedFromTheTemplatesFolder()
        {
            string fileName;
            using (var form = OpenTemplate(out fileName))
            {
                var output = Member<TextBox>(form, "textBoxKnobOutputPath");
                output.Text = "out";
                // WriteValue pushes the typed text into the bound property without a focus change.
                output.DataBindings[0].WriteValue();
                Member<ToolStripMenuItem>(form, "saveTemplateToolStripMenuItem").PerformClick();
                // Reopening the saved file shows the stored path: "out" is relative to the
                // template's folder, which is the fixture folder.
                form.MruClickedHandler(1, fileName);
                Assert.Equal(Path.Combine(_fixture.Folder, "out"), Member<KnobTemplate>(form, "_knobTemplate").AbsoluteOutputPath);
            }
        }

        [Fact]
        public void RelativePathClimbsToTheCommonFolder()
        {
            // The shared prefix is "/work", so one ".." climbs out of "templates" before going
            // into "knobs".
            Assert.Equal("../knobs/a.knob", PathHelper.RelativePath("/work/templates", "/work/knobs/a.knob"));
            Assert.Equal("a.knob", PathHelper.RelativePath("/work/templates", "/work/templates/a.knob"));
            // Three folders under the root mean three ".." before "a.knob".
            Assert.Equal("../../../a.knob", PathHelper.RelativePath("/work/templates/x", "/a.knob"));
        }

        [Fact]
        public void GenerateAppliesEachIterationInOrderAndExportsItsImage()
        {
            // Two layers, four frames of 10×10.
            var knob = _fixture.OpenKnob("Prefs.Layers=2", "Prefs.RenderFrames=4", "Prefs.OutputSizeX=10", "Prefs.OutputSizeY=10");
            var template = new KnobTemplate { KnobInputPath = knob, TemplateName = "T", SaveIntermediateKnobs = true, OutputAlignement = OutputAlignement.Horizontal };
            // A brightens every layer of the original knob. B starts from A's result and adds a
            // hue change on layer 2. C starts again from the original with an empty operation.
            template.Iterations.Add(Iteration("A", IterationInput.Original, new TemplateOperation { Layer = LayerEnum.All, Operation = "Colors/Brightness/From", Value = "20" }));
            template.Iterations.Add(Iteration("B", IterationInput.Previous, new TemplateOperation { Layer = (LayerEnum)2, Operation = "Colors/Hue/To", Value = "7" }));
            template.Iterations.Add(Iteration("C", IterationInput.Original, new TemplateOperation()));
            var progress = new ProgressRecorder();

            template.Generate(progress);

            // Progress is initialised with the iteration count, steps from 0 in iteration order
            // with "Generating name...", then ends.
            Assert.Equal(new[] { "init 3", "0 Generating A...", "1 Generating B...", "2 Generating C...", "end" }, progress.Steps);
            // With SaveIntermediateKnobs on, each iteration's knob is saved as
            // "TemplateName_IterationName.knob" in the knob's folder, the default output.
            Func<string, string[]> values = name => File.ReadAllLines(Path.Combine(_fixture.Folder, "T_" + name + ".knob"));
            // B's knob must hold A's brightness on both layers plus its own hue, which shows
            // Previous input carries the earlier changes.
            Assert.Subset(values("B").ToHashSet(), new[] { "Layer1.Brightness1=20", "Layer2.Brightness1=20", "Layer2.Hue2=7" }.ToHashSet());
            Assert.DoesNotContain("Layer2.Hue2=7", values("A"));
            // C takes Original as input, so A's brightness does not reach it.
            Assert.DoesNotContain("Layer1.Brightness1=20", values("C"));
            foreach (var iteration in template.Iterations)
            {
                using (var image = new Bitmap(Path.Combine(_fixture.Folder, "T_" + iteration.Name + ".png")))
                    Assert.Equal(new Size(40, 10), image.Size);
                Assert.Equal(new Size(40, 10), iteration.GeneratedBitmap.Size);
            }
            // Generating must leave the knob in KnobMan unchanged, so layer 1's brightness is
            // still 0.
            Assert.Equal(0, KnobMan.Default.Layers[0].Colors.Brightness.From);

            template.OutputAlignement = OutputAlignement.Optimized;
            template.Generate(progress);
            // Optimized alignment puts the four frames in a 2×2 grid of 20×20.
            Assert.Equal(new Size(20, 20), template.Iterations[0].GeneratedBitmap.Size);
        }

        [Fact]
        public void DrawShowsTheFrameThatTheRatioStandsFor()
        {
            _fixture.OpenKnob("Prefs.RenderFrames=3", "Prefs.OutputSizeX=10", "Prefs.OutputSizeY=10");
            var colors = new[] { Color.Red, Color.Lime, Color.Blue };
            foreach (var horizontal in new[] { true, false })
            {
                // Three 10×10 frames of distinct colours are laid out as a strip in either
                // direction, so Draw is checked on both layouts.
                var frames = new Bitmap(horizontal ? 30 : 10, horizontal ? 10 : 30);
                using (var g = Graphics.FromImage(frames))
                    for (var i = 0; i < 3; i++)
                        using (var brush = new SolidBrush(colors[i]))
                            g.FillRectangle(brush, horizontal ? i * 10 : 0, horizontal ? 0 : i * 10, 10, 10);
                var iteration = new TemplateIteration { GeneratedBitmap = frames };
                foreach (var ratio in new[] { 0, 0.5, 1 })
                    using (var canvas = new Bitmap(40, 40))
                    using (var g = Graphics.FromImage(canvas))
                    {
                        // The knob has three frames, so the frame index is (int)(ratio × 2): 0
                        // gives 0, 0.5 gives 1 and 1 gives 2.
                        var index = iteration.Draw(g, new Point(20, 20), ratio);
                        Assert.Equal((int)(ratio * 2), index);
                        // The chosen frame is drawn centred on the point, while the canvas corner
                        // at (5,5) stays transparent, so only one frame-sized area is painted.
                        Assert.Equal(colors[index].ToArgb(), canvas.GetPixel(20, 20).ToArgb());
                        Assert.Equal(0, canvas.GetPixel(5, 5).A);
                    }
            }
        }

        [Fact]
        public void AboutBoxShowsTheProductAndItsVersion()
        {
            using (var about = new AboutBox())
            {
                // Reads the Text of every top-level control of the about box to find the product
                // name and the version line.
                var texts = about.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text).ToArray();
                Assert.Contains("NKnobMan Templatizer", texts);
                Assert.Contains(texts, t => t.StartsWith("Version 1.0"));
            }
        }
    }
}
