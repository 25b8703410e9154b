/*
 * Holds a knob template's settings and its ordered list of iterations, and persists them as XML
 * with paths made relative to the template file's folder. Every property change raises
 * PropertyChanged, and each one also raises it for AbsoluteOutputPath, which derives from the path
 * settings. Generate drives the shared KnobMan.Default: for each iteration it either reopens the
 * knob input or keeps the previous result, sets layer values by path, exports a PNG and keeps its
 * bitmap on the iteration. LoadKnobInput and the end of Generate both leave KnobMan holding the
 * unmodified knob input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NKnobMan.Templatizer
{
	/// <summary>A template of operations applied to a knob, saved as a *.knobx file</summary>
	public class KnobTemplate : INotifyPropertyChanged
	{
		private const string DefaultTemplateName = "Default";
		/// <summary>
		/// Readonly and only cleared or edited in place, so grids bound to this list keep their
		/// binding across Reset and Load.
		/// </summary>
		private readonly BindingList<TemplateIteration> _iterations = new BindingList<TemplateIteration>();
		private string _templateName;
		private string _knobInputPath;
		private string _filePath;
		private string _outputPath;
		private bool _useKnobInputPathAsOutputPath;
		private bool _saveIntermediateKnobs;
		private OutputAlignement _outputAlignement;
		private Bitmap _knobPreview;

		public event PropertyChangedEventHandler PropertyChanged;

		public KnobTemplate()
		{
			Reset();
		}

		#region Properties

		public string TemplateName
		{
			get { return _templateName; }
			set { SetProperty(ref _templateName, value, "TemplateName"); }
		}

		/// <summary>The knob file the template applies to (an empty path is none)</summary>
		public string KnobInputPath
		{
			get { return _knobInputPath; }
			// Empty strings become null so that "none" has a single form; AbsoluteOutputPath and
			// Save test only for null.
			set { SetProperty(ref _knobInputPath, String.IsNullOrEmpty(value) ? null : value, "KnobInputPath"); }
		}

		/// <summary>The *.knobx file of the template, null until saved</summary>
		public string FilePath
		{
			get { return _filePath; }
			set { SetProperty(ref _filePath, value, "FilePath"); }
		}

		/// <summary>The folder chosen for the output (an empty path is none)</summary>
		public string OutputPath
		{
			get { return _outputPath; }
			set { SetProperty(ref _outputPath, String.IsNullOrEmpty(value) ? null : value, "OutputPath"); }
		}

		public bool UseKnobInputPathAsOutputPath
		{
			get { return _useKnobInputPathAsOutputPath; }
			set { SetProperty(ref _useKnobInputPathAsOutputPath, value, "UseKnobInputPathAsOutputPath"); }
		}

		/// <summary>The knob's folder, or OutputPath taken from the template's folder</summary>
		public string AbsoluteOutputPath
		{
			get
			{
				// When the knob's own folder is used, OutputPath is ignored, and without a knob
				// input there is no output folder.
				if (UseKnobInputPathAsOutputPath)
					return KnobInputPath == null ? null : Path.GetDirectoryName(KnobInputPath);
				if (OutputPath == null)
					return null;
				// A relative OutputPath is resolved from the saved template's folder, else the
				// knob's folder, else the current directory. Path.Combine keeps a rooted
				// OutputPath as it is: FilePath C:\T\a.knobx with ..\out gives C:\out, and C:\out
				// stays C:\out.
				return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(FilePath ?? KnobInputPath ?? "."), OutputPath));
			}
		}

		public bool SaveIntermediateKnobs
		{
			get { return _saveIntermediateKnobs; }
			set { SetProperty(ref _saveIntermediateKnobs, value, "SaveIntermediateKnobs"); }
		}

		public OutputAlignement OutputAlignement
		{
			get { return _outputAlignement; }
			set { SetProperty(ref _outputAlignement, value, "OutputAlignement"); }
		}

		public Bitmap KnobPreview
		{
			get { return _knobPreview; }
			private set { SetProperty(ref _knobPreview, value, "KnobPreview"); }
		}

		/// <summary>Size of a frame of the knob in KnobMan</summary>
		public Size KnobSize
		{
			get { return new Size(KnobMan.Default.PrefsOutputSizeX, KnobMan.Default.PrefsOutputSizeY); }
		}

		public BindingList<TemplateIteration> Iterations
		{
			get { return _iterations; }
		}

		#endregion

		/// <summary>
		/// Unchanged values are skipped, so bindings see no events for them; every real change also
		/// announces AbsoluteOutputPath, since that value is computed from several of these
		/// properties.
		/// </summary>
		private void SetProperty<T>(ref T field, T value, string propertyName)
		{
			if (Equals(field, value))
				return;
			field = value;
			OnPropertyChanged(propertyName);
			if (propertyName != "AbsoluteOutputPath")
				OnPropertyChanged("AbsoluteOutputPath");
		}

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public Rectangle GetDrawBounds(Point centre)
		{
			Size size = KnobSize;
			// Centres the frame on the point using integer halves: centre (100,100) with a 65x64
			// frame gives the rectangle (68,68,65,64).
			return new Rectangle(new Point(centre.X - size.Width / 2, centre.Y - size.Height / 2), size);
		}

		/// <summary>Opens the knob input in KnobMan and makes its preview</summary>
		public void LoadKnobInput()
		{
			KnobMan.Default.OpenFile(KnobInputPath);
			// A uniquely named temporary PNG holds KnobMan's export only long enough to build the
			// thumbnail, and is then deleted.
			string previewFile = Path.Combine(Path.GetTempPath(), "NKnobMan.Templatizer." + Guid.NewGuid() + ".png");
			KnobMan.Default.ExportImage(previewFile);
			KnobPreview = ThumbnailHelper.GetThumbnail(previewFile);
			File.Delete(previewFile);
		}

		/// <summary>One iteration per mouse state, from the knob input: Disable in monochrome, Hover brighter, Click darker</summary>
		public void InitWithDefaultOperations()
		{
			Iterations.Clear();
			// Enum order gives the iterations Normal, MouseHover, MouseClick and Disable, each one
			// starting from the original knob.
			foreach (PreviewMouseEvent preview in Enum.GetValues(typeof(PreviewMouseEvent)))
			{
				TemplateIteration iteration = new TemplateIteration { Name = preview.ToString(), Input = IterationInput.Original, Preview = preview };
				string operation = preview == PreviewMouseEvent.Disable ? "Colors/Saturation/" : "Colors/Brightness/";
				// Disable sets saturation to -100, MouseHover sets brightness to +20 and
				// MouseClick sets brightness to -20. Normal gets no operation, so the value
				// computed for it is not used.
				string value = preview == PreviewMouseEvent.Disable ? "-100" : preview == PreviewMouseEvent.MouseHover ? "20" : "-20";
				if (preview != PreviewMouseEvent.Normal)
				{
					// Setting From and To to the same value gives that value at both ends of the
					// animation.
					iteration.Operations.Add(new TemplateOperation { Layer = LayerEnum.All, Operation = operation + "From", Value = value });
					iteration.Operations.Add(new TemplateOperation { Layer = LayerEnum.All, Operation = operation + "To", Value = value });
				}
				Iterations.Add(iteration);
			}
		}

		/// <summary>A new iteration with a unique name (the binding source adds it)</summary>
		public TemplateIteration NewIteration()
		{
			// Searches upward from Count+1 for an unused name. With Iteration1, Iteration4 and Foo
			// in the list, it tries Iteration4 first and returns Iteration5. The new iteration is
			// not added to the list here.
			int number = Iterations.Count + 1;
			while (Iterations.Any(iteration => iteration.Name == "Iteration" + number))
				number++;
			return new TemplateIteration { Name = "Iteration" + number };
		}

		public void Move(TemplateIteration iteration, int position)
		{
			// The position is an index into the list after the removal. Moving A to 2 in [A,B,C]
			// gives [B,C,A]. The position must be at most Count-1, or Insert throws.
			Iterations.Remove(iteration);
			Iterations.Insert(position, iteration);
		}

		public void Reset()
		{
			// Each setter raises PropertyChanged, so bound views refresh; the constructor and Load
			// both start from these defaults.
			TemplateName = DefaultTemplateName;
			KnobInputPath = null;
			FilePath = null;
			OutputPath = null;
			UseKnobInputPathAsOutputPath = true;
			SaveIntermediateKnobs = false;
			OutputAlignement = OutputAlignement.Vertical;
			KnobPreview = null;
			Iterations.Clear();
		}

		#region Template file (*.knobx)

		public void Save(string fileName)
		{
			// Relative paths in the file are computed from the folder of the file being written,
			// not from the folder of the current FilePath.
			string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
			// OutputPath is first resolved the way AbsoluteOutputPath does it, then made relative
			// to the new folder, so saving to another folder still points at the same output
			// folder. Paths that are not set are written as empty strings. Layer is written as its
			// number, because layer numbers have no enum names.
			new XElement("KnobTemplate",
				new XAttribute("TemplateName", TemplateName),
				new XAttribute("KnobInputPath", ToRelativePath(folder, KnobInputPath) ?? ""),
				new XAttribute("OutputPath", ToRelativeFolder(folder, OutputPath == null ? null : Path.Combine(Path.GetDirectoryName(FilePath ?? KnobInputPath ?? "."), OutputPath)) ?? ""),
				new XAttribute("UseKnobInputPathAsOutputPath", UseKnobInputPathAsOutputPath),
				new XAttribute("SaveIntermediateKnobs", SaveIntermediateKnobs),
				new XAttribute("OutputAlignement", OutputAlignement),
				Iterations.Select(iteration => new XElement("Iteration",
					new XAttribute("Name", iteration.Name),
					new XAttribute("Input", iteration.Input),
					new XAttribute("Preview", iteration.Preview),
					iteration.Operations.Select(operation => new XElement("Operation",
						new XAttribute("Layer", (int)operation.Layer),
						new XAttribute("Operation", operation.Operation ?? ""),
						new XAttribute("Value", operation.Value ?? "")))))).Save(fileName);
			// FilePath changes only after the write has succeeded, and that change also refreshes
			// AbsoluteOutputPath.
			FilePath = fileName;
		}

		public void Load(string fileName)
		{
			string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
			// The XML is parsed before Reset, so a file that cannot be read as XML leaves the
			// current template untouched.
			XElement template = XElement.Load(fileName);
			Reset();
			TemplateName = (string)template.Attribute("TemplateName");
			KnobInputPath = ToAbsolutePath(folder, (string)template.Attribute("KnobInputPath"));
			// Paths are held as absolute paths after loading; Save makes them relative again.
			OutputPath = ToAbsolutePath(folder, (string)template.Attribute("OutputPath"));
			UseKnobInputPathAsOutputPath = (bool)template.Attribute("UseKnobInputPathAsOutputPath");
			SaveIntermediateKnobs = (bool)template.Attribute("SaveIntermediateKnobs");
			// Enum values are read back by the names Save wrote; an unknown name makes Enum.Parse
			// throw.
			OutputAlignement = (OutputAlignement)Enum.Parse(typeof(OutputAlignement), (string)template.Attribute("OutputAlignement"));
			foreach (XElement element in template.Elements("Iteration"))
			{
				TemplateIteration iteration = new TemplateIteration
				{
					Name = (string)element.Attribute("Name"),
					Input = (IterationInput)Enum.Parse(typeof(IterationInput), (string)element.Attribute("Input")),
					Preview = (PreviewMouseEvent)Enum.Parse(typeof(PreviewMouseEvent), (string)element.Attribute("Preview"))
				};
				foreach (XElement operation in element.Elements("Operation"))
					iteration.Operations.Add(new TemplateOperation
					{
						Layer = (LayerEnum)(int)operation.Attribute("Layer"),
						Operation = (string)operation.Attribute("Operation"),
						Value = (string)operation.Attribute("Value")
					});
				Iterations.Add(iteration);
			}
			FilePath = fileName;
		}

		/// <summary>A path relative to the template's folder (kept absolute when they have no common base)</summary>
		private static string ToRelativePath(string folder, string path)
		{
			if (path == null)
				return null;
			try
			{
				return PathHelper.RelativePath(folder, Path.GetFullPath(path));
			}
			catch (ArgumentException)
			{
				// The path is returned as it was given, not in its full form.
				return path;
			}
		}

		private static string ToRelativeFolder(string folder, string path)
		{
			if (path == null)
				return null;
			// A trailing separator makes the path compare as a folder and is trimmed off
			// afterwards. The template's own folder yields an empty string, which is stored as "."
			// because Load reads an empty attribute as no output path.
			string relative = ToRelativePath(folder, path + Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
			return relative.Length == 0 ? "." : relative;
		}

		private static string ToAbsolutePath(string folder, string path)
		{
			// An empty or missing attribute gives null; relative paths are resolved from the
			// template's folder, and rooted paths are kept as they are.
			return String.IsNullOrEmpty(path) ? null : Path.GetFullPath(Path.Combine(folder, path));
		}

		#endregion

		/// <summary>Applies each iteration's operations in KnobMan and exports its image into AbsoluteOutputPath</summary>
		public void Generate(IProgressOnSaving progress)
		{
			KnobMan knobMan = KnobMan.Default;
			// The maximum is the iteration count. Each iteration reports its zero-based index
			// before it runs, so the last step reported is Count-1.
			progress.InitProgress("Generating...", Iterations.Count);
			for (int i = 0; i < Iterations.Count; i++)
			{
				TemplateIteration iteration = Iterations[i];
				progress.Progress("Generating " + iteration.Name + "...", i);
				// The first iteration always starts from the knob input, since there is no
				// previous result yet. Later Previous iterations keep KnobMan's current knob,
				// which is already modified.
				if (i == 0 || iteration.Input == IterationInput.Original)
					knobMan.OpenFile(KnobInputPath);
				foreach (TemplateOperation operation in iteration.Operations)
				{
					// Operations with an empty path are skipped instead of being looked up.
					if (String.IsNullOrEmpty(operation.Operation))
						continue;
					// LayerEnum n selects Layers[n-1], and All applies the value to every layer;
					// for example, layer 2 sets only Layers[1].
					foreach (Layer layer in operation.Layer == LayerEnum.All ? knobMan.Layers : new[] { knobMan.Layers[(int)operation.Layer - 1] })
						layer.SetValueFromPath(operation.Operation, operation.Value);
				}
				// Files are named Template_Iteration, for example Default_MouseHover.png.
				// AbsoluteOutputPath must not be null here, or Path.Combine throws.
				string outputFile = Path.Combine(AbsoluteOutputPath, TemplateName + "_" + iteration.Name);
				if (SaveIntermediateKnobs)
					knobMan.SaveToFile(outputFile + ".knob");
				if (OutputAlignement == OutputAlignement.Optimized)
				{
					knobMan.ExportOptimizedImage(outputFile + ".png");
				}
				else
				{
					// KnobMan's alignment preference is 1 for horizontal frames and 0 for vertical
					// frames.
					knobMan.PrefsAlign = OutputAlignement == OutputAlignement.Horizontal ? 1 : 0;
					knobMan.ExportImage(outputFile + ".png");
				}
				// The PNG is read into memory and the bitmap is copied, so the kept image depends
				// on neither the file nor the stream, and the file is not held open.
				using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(outputFile + ".png")))
				using (Bitmap bitmap = new Bitmap(stream))
					iteration.GeneratedBitmap = new Bitmap(bitmap);
			}
			// Reopening the input leaves KnobMan on the unmodified knob once every iteration has
			// been exported.
			knobMan.OpenFile(KnobInputPath);
			progress.EndProgress();
		}
	}
}
