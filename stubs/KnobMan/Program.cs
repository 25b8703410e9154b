// Stand-in for KnobMan, the knob-image editor that NKnobMan drives: not the real KnobMan.
// Its "window" is a loopback TCP port (the handle) served for stubs/user32: 'S' sets the window text,
// 'G' reads it, 'P' gives the pid. A text that starts with "KnobManCtl:" is a command, any other the title.
// Usage: mono KnobMan.exe [file.knob] [tool.exe]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

namespace KnobManStandIn
{
    class Program
    {
        private const string CommandPrefix = "KnobManCtl:";
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        private static string _title = "KnobMan";
        private static int _currentLayer = 1;
        private static string _windowFile;

        [DllImport("libc")]
        private static extern int link(string oldPath, string newPath);

        [DllImport("libc")]
        private static extern int execv(string path, string[] argv);

        static void Main(string[] args)
        {
            // Mono names a process after its runtime's file: carry on (same pid) under a runtime named KnobMan,
            // so that Process.GetProcessesByName("KnobMan") finds this stand-in as it finds KnobMan
            var mono = Process.GetCurrentProcess().MainModule.FileName;
            if (Path.GetFileName(mono) != "KnobMan")
            {
                var self = typeof(Program).Assembly.Location;
                var runtime = Path.Combine(Path.GetDirectoryName(self), "KnobMan");
                if (!File.Exists(runtime) && link(mono, runtime) != 0)
                    File.Copy(mono, runtime);
                execv(runtime, new[] { runtime, self }.Concat(args).Concat(new string[] { null }).ToArray());
            }

            NewKnob();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var handle = ((IPEndPoint)listener.LocalEndpoint).Port;
            var folder = Path.Combine(Path.GetTempPath(), "knobman-windows");
            Directory.CreateDirectory(folder);
            _windowFile = Path.Combine(folder, handle.ToString());
            File.WriteAllText(_windowFile, Process.GetCurrentProcess().Id.ToString());
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(_windowFile);
            Console.WriteLine("KnobMan window handle: " + handle);

            foreach (var arg in args.Where(a => !a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)))
                Execute("OpenFile " + arg);
            foreach (var tool in args.Where(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)))
            {
                // As KnobMan's Tools menu does: the tool gets the window handle, and KnobMan goes when it ends
                var process = Process.Start(new ProcessStartInfo("mono", "\"" + tool + "\" " + handle) { UseShellExecute = false });
                process.EnableRaisingEvents = true;
                process.Exited += (sender, e) => Exit(process.ExitCode);
            }

            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.UTF8);
                    var request = reader.ReadLine() ?? "";
                    var answer = "";
                    if (request.StartsWith("S"))
                        answer = SetWindowText(request.Substring(1)) ? "1" : "0";
                    else if (request.StartsWith("G"))
                        answer = _title;
                    else if (request.StartsWith("P"))
                        answer = Process.GetCurrentProcess().Id.ToString();
                    var bytes = Encoding.UTF8.GetBytes(answer + "\n");
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        private static bool SetWindowText(string text)
        {
            if (!text.StartsWith(CommandPrefix))
            {
                _title = text;
                return true;
            }
            Console.WriteLine(text);
            try
            {
                Execute(text.Substring(CommandPrefix.Length));
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return false;
            }
        }

        private static void Execute(string command)
        {
            var space = command.IndexOf(' ');
            var name = space < 0 ? command : command.Substring(0, space);
            var argument = space < 0 ? "" : command.Substring(space + 1).Trim();
            switch (name)
            {
                case "GetValue":
                    _title = Get(argument);
                    break;
                case "SetValue":
                    var equal = argument.IndexOf('=');
                    Values[argument.Substring(0, equal)] = argument.Substring(equal + 1);
                    break;
                case "GetCurrentLayer":
                    _title = _currentLayer.ToString();
                    break;
                case "AddLayer":
                    Values["Prefs.Layers"] = (Layers + 1).ToString();
                    _currentLayer = Layers;
                    break;
                case "DupLayer":
                    foreach (var value in LayerValues(_currentLayer))
                        Values["Layer" + (Layers + 1) + value.Key.Substring(value.Key.IndexOf('.'))] = value.Value;
                    Values["Prefs.Layers"] = (Layers + 1).ToString();
                    _currentLayer = Layers;
                    break;
                case "DelLayer":
                    if (Layers > 1)
                    {
                        foreach (var value in LayerValues(_currentLayer))
                            Values.Remove(value.Key);
                        for (var layer = _currentLayer + 1; layer <= Layers; layer++)
                            foreach (var value in LayerValues(layer))
                            {
                                Values.Remove(value.Key);
                                Values["Layer" + (layer - 1) + value.Key.Substring(value.Key.IndexOf('.'))] = value.Value;
                            }
                        Values["Prefs.Layers"] = (Layers - 1).ToString();
                        _currentLayer = Math.Min(_currentLayer, Layers);
                    }
                    break;
                case "OpenFile":
                    var lines = File.ReadAllLines(argument);
                    if (lines.Length == 0 || lines[0] != "KM")
                        throw new InvalidDataException("Not a knob file: " + argument);
                    NewKnob();
                    foreach (var line in lines.Skip(1).Where(l => l.Contains("=")))
                        Values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                    break;
                case "SaveFile":
                    File.WriteAllLines(argument, new[] { "KM" }.Concat(Values.Select(v => v.Key + "=" + v.Value)));
                    break;
                case "ExportImage":
                    ExportImage(argument);
                    break;
                case "Exit":
                    Exit(0);
                    break;
                default:
                    throw new ArgumentException("Unknown command: " + name);
            }
        }

        private static void NewKnob()
        {
            Values.Clear();
            Values["Prefs.Layers"] = "1";
            Values["Prefs.OutputSizeX"] = "64";
            Values["Prefs.OutputSizeY"] = "64";
            Values["Prefs.RenderFrames"] = "31";
            Values["Prefs.PreviewFrames"] = "5";
            Values["Prefs.Align"] = "0";
            _currentLayer = 1;
        }

        private static string Get(string name)
        {
            string value;
            return Values.TryGetValue(name, out value) ? value : "0";
        }

        private static int Layers => int.Parse(Get("Prefs.Layers"));

        private static List<KeyValuePair<string, string>> LayerValues(int layer)
        {
            return Values.Where(v => v.Key.StartsWith("Layer" + layer + ".")).ToList();
        }

        // Each frame: the background colour with a line from the centre, turned by the frame's index, in layer 1's colour
        private static void ExportImage(string fileName)
        {
            int width = int.Parse(Get("Prefs.OutputSizeX")), height = int.Parse(Get("Prefs.OutputSizeY"));
            int frames = int.Parse(Get("Prefs.RenderFrames"));
            var horizontal = Get("Prefs.Align") == "1";
            using (var bitmap = new Bitmap(horizontal ? width * frames : width, horizontal ? height : height * frames))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var pen = new Pen(Color.FromArgb(255, Color.FromArgb(int.Parse(Get("Layer1.Color")))), 3))
            {
                graphics.Clear(Color.FromArgb(255, Color.FromArgb(int.Parse(Get("Prefs.BgColor")))));
                for (var frame = 0; frame < frames; frame++)
                {
                    float x = (horizontal ? frame * width : 0) + width / 2f;
                    float y = (horizontal ? 0 : frame * height) + height / 2f;
                    var angle = (-150 + 300.0 * frame / Math.Max(frames - 1, 1)) * Math.PI / 180;
                    // Unlike KnobMan, which renders each layer's settings into every frame, this
                    // stub draws only this line. An exported image therefore shows size, frame
                    // count and layout, but nothing of the layers beyond layer 1's colour.
                    graphics.DrawLine(pen, x, y, x + (float)Math.Sin(angle) * width / 2, y - (float)Math.Cos(angle) * height / 2);
                }
                bitmap.Save(fileName, ImageFormat.Png);
            }
        }

        private static void Exit(int exitCode)
        {
            File.Delete(_windowFile);
            Environment.Exit(exitCode);
        }
    }
}
