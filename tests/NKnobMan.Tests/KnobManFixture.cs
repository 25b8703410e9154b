using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NKnobMan.Tests
{
    /// <summary>One KnobMan stand-in for the whole run, found by the library as its users find KnobMan</summary>
    public sealed class KnobManFixture : IDisposable
    {
        public KnobManFixture()
        {
            Handle = Start();
            Folder = Path.Combine(Path.GetTempPath(), "nknobman-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        public IntPtr Handle { get; }

        public string Folder { get; }

        /// <summary>Starts a stand-in, not as a child of the test run (as KnobMan runs beside its tools), and reads its window handle</summary>
        public static IntPtr Start()
        {
            var standIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KnobMan.exe");
            var shell = Process.Start(new ProcessStartInfo("/bin/sh", "-c 'mono \"" + standIn + "\" &'")
            { UseShellExecute = false, RedirectStandardOutput = true });
            var line = shell.StandardOutput.ReadLine();
            System.Threading.Tasks.Task.Run(() => shell.StandardOutput.ReadToEnd());
            return new IntPtr(long.Parse(line.Substring(line.LastIndexOf(' ') + 1)));
        }

        /// <summary>Exits a stand-in and waits until it is gone</summary>
        public static bool Exit(IntPtr handle)
        {
            new KnobMan(handle).Exit();
            // Waits at most 100 × 100 ms = 10 s for the handle to stop being valid.
            for (var i = 0; i < 100 && KnobMan.IsValid(handle); i++)
                System.Threading.Thread.Sleep(100);
            return !KnobMan.IsValid(handle);
        }

        /// <summary>A knob file ("KM" then Name=Value lines) opened in KnobMan, for a test that starts from a known knob</summary>
        public string OpenKnob(params string[] values)
        {
            var fileName = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".knob");
            File.WriteAllLines(fileName, new[] { "KM" }.Concat(values));
            KnobMan.Default.OpenFile(fileName);
            return fileName;
        }

        /// <summary>Closes the windows (message boxes too) a call shows, and gives their captions</summary>
        public static string[] CloseWindows(Action action)
        {
            var texts = new System.Collections.Generic.List<string>();
            // A Forms timer ticks on the UI thread, so it only fires while action pumps messages,
            // as a modal dialog does.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.Visible)
                        {
                            texts.Add(form.Text);
                            form.Close();
                            // Closing a form changes OpenForms while it is being enumerated, so
                            // only one form is closed per tick.
                            break;
                        }
                };
                timer.Start();
                action();
            }
            return texts.ToArray();
        }

        public void Dispose()
        {
            Exit(Handle);
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("KnobMan")]
    public class KnobManCollection : ICollectionFixture<KnobManFixture>
    {
    }
}
