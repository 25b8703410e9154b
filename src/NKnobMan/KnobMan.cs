/*
 * Drives a running KnobMan window through text commands. Each request is sent as WM_SETTEXT with a
 * "KnobManCtl:" prefix, any reply is read back from the window title, and the title captured in
 * the constructor is then put back. Setting values are cached as strings keyed "Prefs.<name>" or
 * "Layer<n>.<name>"; the cache is filled on first read and updated on write. Commands that change
 * the document (open, add, duplicate, delete) call Reset, which drops the cache and rebuilds the
 * layer list from the reported count. DumpXml serializes the model by reading every data member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace NKnobMan
{
    [DataContract]
    public class KnobMan : IWin32Window
    {
        /// <summary>
        /// Created lazily by Default; it stays null while no valid window has been chosen, so the
        /// next access tries again.
        /// </summary>
        private static KnobMan _defaultInstance;
        private readonly IntPtr _handle;
        /// <summary>
        /// Title text captured before any command is sent, used to undo the title change each
        /// command causes.
        /// </summary>
        private readonly string _savedKnobManTitleBar;
        /// <summary>
        /// Holds raw string values under the names KnobManValueParam builds, both values read back
        /// and values written.
        /// </summary>
        private readonly Dictionary<string, string> _values;
        private Icon _icon;
        private List<Layer> _layers;


        public KnobMan(IntPtr handle)
        {
            _handle = handle;
            _values = new Dictionary<string, string>();
            _layers = new List<Layer>();
            // The title must be captured before InitLayers, which already sends a GetValue command
            // and overwrites the title.
            _savedKnobManTitleBar = NativeGetText();
            InitLayers();
        }

        public Icon Icon
        {
            get
            {
                // Resolved on first access; a null result is looked up again on the next read,
                // since the check is only for null.
                if (_icon == null) _icon = IconHelper.GetApplicationIconFromHandle(Handle);
                return _icon;
            }
        }

        public static KnobMan Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    // Element 0 is the program path, so a length of 2 means exactly one argument,
                    // expected to be the window handle as a decimal number.
                    var arguments = Environment.GetCommandLineArgs();
                    var handle = IntPtr.Zero;
                    if (arguments.Length == 2)
                    {
                        try
                        {
                            // A non-numeric argument throws here and is ignored, leaving the
                            // handle at zero so the error box and the selector form follow.
                            handle = new IntPtr(long.Parse(arguments[1]));
                        }
                        catch (Exception)
                        {
                        }

                        if (handle != IntPtr.Zero)
                            if (!IsValid(handle))
                                handle = IntPtr.Zero;
                        if (handle == IntPtr.Zero) Log.ErrorMessageBox("Invalid Handle (" + arguments[1] + ")");
                    }

                    if (handle == IntPtr.Zero)
                    {
                        var form = new KnobManProcessSelectorForm();
                        // When only one KnobMan is found, the short-circuit skips the dialog and
                        // its selection is used directly.
                        if (form.SingleKnobMan || form.ShowDialog() == DialogResult.OK)
                        {
                            handle = IsValid(form.SelectedKnobManHandle) ? form.SelectedKnobManHandle : IntPtr.Zero;
                        }
                    }

                    // If nothing valid was chosen, Default returns null.
                    if (handle != IntPtr.Zero) _defaultInstance = new KnobMan(handle);
                }

                return _defaultInstance;
            }
        }

        /// <summary>
        /// Layer 0 addresses the "Prefs." names, so these properties read and write global settings
        /// rather than a layer's.
        /// </summary>
        [DataMember]
        public int PrefsLayers
        {
            get => GetValue<int>(0, "Layers");
            set => SetValue(0, "Layers", value);
        }

        [DataMember]
        public int PrefsPreviewFrames
        {
            get => GetValue<int>(0, "PreviewFrames");
            set => SetValue(0, "PreviewFrames", value);
        }

        [DataMember]
        public int PrefsRenderFrames
        {
            get => GetValue<int>(0, "RenderFrames");
            set => SetValue(0, "RenderFrames", value);
        }

        [DataMember]
        public int PrefsOutputSizeX
        {
            get => GetValue<int>(0, "OutputSizeX");
            set => SetValue(0, "OutputSizeX", value);
        }

        [DataMember]
        public int PrefsOutputSizeY
        {
            get => GetValue<int>(0, "OutputSizeY");
            set => SetValue(0, "OutputSizeY", value);
        }

        [DataMember]
        public int PrefsAlign
        {
            get => GetValue<int>(0, "Align");
            set => SetValue(0, "Align", value);
        }

        [DataMember]
        public Color PrefsBackColor
        {
            get => GetValue<Color>(0, "BgColor");
            // The empty setter gives the data contract serializer the setter it needs for a data
            // member property; anything assigned is discarded.
            private set { }
        }

        [DataMember]
        public IList<Layer> Layers
        {
            // Callers get a read-only view; the list itself changes only in InitLayers.
            get => _layers.AsReadOnly();
            private set { }
        }

        public Layer CurrentLayer
        {
            get
            {
                // The window answers by putting the current layer id in its title, so the title is
                // read before it is restored. A non-numeric reply makes int.Parse throw, and an id
                // matching no listed layer gives null.
                NativeSetText("KnobManCtl:GetCurrentLayer");
                var id = int.Parse(NativeGetText());
                RestoreKnobManTitleBar();
                foreach (var layer in _layers)
                    if (layer.Id == id)
                        return layer;

                return null;
            }
        }

        public IntPtr Handle
        {
            get { return _handle; }
        }

        public void Reset()
        {
            // Clearing the cache first makes InitLayers take the layer count from the window
            // rather than from a cached value.
            _values.Clear();
            InitLayers();
        }

        private void InitLayers()
        {
            var layers = GetValue<int>(0, "Layers");
            _layers.Clear();
            // Layer ids run from 1 to the count because 0 is reserved for Prefs in
            // KnobManValueParam; a count of 0 or a failed parse leaves the list empty.
            for (var i = 0; i < layers; i++)
                _layers.Add(new Layer(this, i + 1));
        }

        private void RestoreKnobManTitleBar()
        {
            // Skipped when the saved title is empty, so an empty title is never written back.
            if (!string.IsNullOrEmpty(_savedKnobManTitleBar))
                Win32.SetWindowText(Handle, _savedKnobManTitleBar);
        }

        /// <summary>
        /// Accepts a handle if some process named KnobMan has it as its main window, or has no main
        /// window and owns the handle's process id; false when no such process runs.
        /// </summary>
        public static bool IsValid(IntPtr handle)
        {
            var valid = false;
            uint processId;
            Win32.GetWindowThreadProcessId(handle, out processId);
            var processesByName = Process.GetProcessesByName("KnobMan");
            foreach (var process in processesByName)
                if (process.MainWindowHandle.Equals(handle) || process.MainWindowHandle == IntPtr.Zero && process.Id == processId)
                {
                    valid = true;
                    break;
                }

            return valid;
        }


        public Layer AddLayer()
        {
            NativeSetText("KnobManCtl:AddLayer");
            // Reset clears the cache and re-reads the layer count, so CurrentLayer can find the
            // new layer in the rebuilt list.
            Reset();
            return CurrentLayer;
        }

        public Layer DuplicateLayer()
        {
            NativeSetText("KnobManCtl:DupLayer");
            Reset();
            return CurrentLayer;
        }


        public void RemoveCurrentLayer()
        {
            NativeSetText("KnobManCtl:DelLayer");
            Reset();
        }

        public void OpenFile(string fileName)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                // ReadByte returns -1 at end of file, which the cast turns into 255, so a file
                // shorter than two bytes also fails the check below.
                var b1 = (byte)fs.ReadByte();
                var b2 = (byte)fs.ReadByte();
                // The first two bytes must match a fixed signature; anything else throws and the
                // catch rewraps it as an ArgumentException.
                if (b1 != 0x4B || b2 != 0x4D) throw new Exception("Invalid knob file format");
                fs.Close();
            }
            catch (Exception ex)
            {
                // Closing is tried again so the stream is not left open, and any error while
                // closing is swallowed so the original exception is the one reported.
                if (fs != null)
                    try
                    {
                        fs.Close();
                    }
                    catch
                    {
                    }

                throw new ArgumentException("Unable to load knob file", fileName, ex);
            }

            // KnobMan is told to open the file only after the header check passes; the reset
            // follows because the layer set changes.
            NativeSetText("KnobManCtl:OpenFile  " + fileName);
            Reset();
        }

        public void SaveToFile(string fileName)
        {
            NativeSetText("KnobManCtl:SaveFile " + fileName);
        }

        public void Exit()
        {
            NativeSetText("KnobManCtl:Exit");
        }


        public string DumpXml()
        {
            // Serializing reads every DataMember property, which costs a window round trip for
            // each value not yet cached.
            var serializer = new DataContractSerializer(typeof(KnobMan));
            var stream = new MemoryStream();
            var xmlWriter = new XmlTextWriter(new StreamWriter(stream)) { Formatting = Formatting.Indented };
            serializer.WriteObject(xmlWriter, this);
            xmlWriter.Flush();
            return ("Handle: " + Handle + "\r\n" + Encoding.ASCII.GetString(stream.ToArray()));
        }

        /// <summary>
        /// Picks a grid whose columns times rows equal the render frame count exactly. It starts
        /// from the guess sqrt(frames × height / width), finds the nearest divisor at or below it
        /// and at or above it, and keeps the one giving the smaller sheet diagonal, ties going to
        /// the lower divisor. For 30 frames of 64×64 the guess is 5, which divides 30, giving 5
        /// columns, 6 rows and a 320×384 sheet. For 31 frames the divisors are 1 and 31 with equal
        /// diagonals, so the sheet is 1 column by 31 rows.
        /// </summary>
        public KnobImageOutput CalculateOptimizedExportRenderFramesSize()
        {
            var width = PrefsOutputSizeX;
            var height = PrefsOutputSizeY;
            var renderFrames = PrefsRenderFrames;
            var renderFramesX = Math.Max(1, (int)Math.Sqrt(renderFrames * (double)height / width));
            int renderFramesYMin = 0, renderFramesYMax = 0;
            int renderFramesY;
            int quotient;
            // For a positive frame count the downward search always stops by 1, since 1 divides
            // everything.
            for (renderFramesY = renderFramesX; renderFramesY >= 1; renderFramesY--)
            {
                quotient = renderFrames / renderFramesY;
                if ((quotient * renderFramesY) == renderFrames)
                {
                    renderFramesYMin = renderFramesY;
                    break;
                }
            }

            // The upward search ends at the frame count at the latest, since the count divides
            // itself.
            for (renderFramesY = renderFramesX; renderFramesY < (renderFrames + 1); renderFramesY++)
            {
                quotient = renderFrames / renderFramesY;
                if ((quotient * renderFramesY) == renderFrames)
                {
                    renderFramesYMax = renderFramesY;
                    break;
                }
            }

            var totalWidthMin = Math.Sqrt(Math.Pow(renderFramesYMin * width, 2) +
                                          Math.Pow(renderFrames * (double)height / renderFramesYMin, 2));
            var totalWidthMax = Math.Sqrt(Math.Pow(renderFramesYMax * width, 2) +
                                          Math.Pow(renderFrames * (double)height / renderFramesYMax, 2));

            if (totalWidthMin <= totalWidthMax)
                renderFramesX = renderFramesYMin;
            else
                renderFramesX = renderFramesYMax;
            // The frame count must be positive: with zero, the upward search never runs,
            // renderFramesYMax stays 0, the comparison picks it, and this division throws
            // DivideByZeroException.
            renderFramesY = renderFrames / renderFramesX;

            return new KnobImageOutput(renderFramesX, renderFramesY, renderFramesX * width, renderFramesY * height,
                width, height);
        }

        /// <summary>
        /// KnobMan writes the image itself; only the title is restored here.
        /// </summary>
        public void ExportImage(string fileName)
        {
            NativeSetText("KnobManCtl:ExportImage " + fileName);
            RestoreKnobManTitleBar();
        }

        public void ExportOptimizedImage(string fileName)
        {
            NativeSetText("KnobManCtl:ExportImage " + fileName);
            RestoreKnobManTitleBar();
            // If KnobMan wrote no file, nothing is re-laid out and no error is raised.
            if (File.Exists(fileName))
            {
                // The file is copied into memory and its stream closed so the Bitmap does not hold
                // the file open, which lets the result be saved over the same path at the end.
                using var fs = new FileStream(fileName, FileMode.Open);
                var data = new Byte[fs.Length];
                fs.Read(data, 0, (int)fs.Length);
                fs.Close();
                var ms = new MemoryStream(data, false);
                using var origBitmap = new Bitmap(ms);

                // Resize
                var output = CalculateOptimizedExportRenderFramesSize();
                // The new sheet keeps the source's pixel format.
                using var destBitmap = new Bitmap(output.TotalWidth, output.TotalHeight, origBitmap.PixelFormat);
                using (var g = Graphics.FromImage(destBitmap))
                {
                    // KnobMan's strip is read as a horizontal row of frames when its width equals
                    // frames × frame width; otherwise it is read as a vertical column.
                    var left2Right = origBitmap.Width == output.RenderFrames * output.FrameSizeX;
                    var currentFrame = 0;
                    var destRect = new Rectangle();
                    destRect.Width = output.FrameSizeX;
                    destRect.Height = output.FrameSizeY;
                    var sourceRect = new Rectangle(Point.Empty, destRect.Size);
                    for (var i = 0; i < output.RenderFramesY; i++)
                    {
                        destRect.Y = i * output.FrameSizeY;
                        // currentFrame keeps counting across rows, so frames land left to right,
                        // top to bottom in their original order.
                        for (var j = 0; j < output.RenderFramesX; j++, currentFrame++)
                        {
                            destRect.X = j * output.FrameSizeX;
                            if (left2Right)
                            {
                                sourceRect.X = currentFrame * output.FrameSizeX;
                                sourceRect.Y = 0;
                            }
                            else
                            {
                                sourceRect.X = 0;
                                sourceRect.Y = currentFrame * output.FrameSizeY;
                            }

                            g.DrawImage(origBitmap, destRect, sourceRect,
                                GraphicsUnit.Pixel);
                        }
                    }
                }

                // Overwrites the exported strip with the rearranged grid.
                destBitmap.Save(fileName);
            }
        }

        /// <summary>
        /// Layout of an exported sheet: frames per row and per column, sheet size in pixels, and
        /// the size of one frame.
        /// </summary>
        public struct KnobImageOutput
        {
            public int FrameSizeX;

            public int FrameSizeY;

            public int RenderFramesX;

            public int RenderFramesY;

            public int TotalHeight;

            public int TotalWidth;


            public KnobImageOutput(int renderFramesX, int renderFramesY, int totalWidth, int totalHeight,
                int frameSizeX, int frameSizeY)
            {
                RenderFramesX = renderFramesX;
                RenderFramesY = renderFramesY;
                TotalWidth = totalWidth;
                TotalHeight = totalHeight;
                FrameSizeX = frameSizeX;
                FrameSizeY = frameSizeY;
            }

            /// <summary>
            /// Equals the render frame count when the grid comes from
            /// CalculateOptimizedExportRenderFramesSize, which uses exact divisors.
            /// </summary>
            public int RenderFrames => RenderFramesX * RenderFramesY;
        }

        /// <summary>
        /// Converts the cached string for param to T; the supported types are int, float, string,
        /// bool (true only for "1") and Color. An empty param skips the lookup and parses "", so
        /// int and float fall back to 0 after logging. Any parse failure is logged and returns the
        /// type's default. propertyName only labels the log message.
        /// </summary>
        internal T GetValue<T>(int layerId, string propertyName, string param)
        {
            object propertyValue = null;
            object defaultValue = null;
            var stringValue = string.IsNullOrEmpty(param) ? "" : GetValueCached(layerId, param);
            try
            {
                if (typeof(T) == typeof(int))
                {
                    defaultValue = 0;
                    propertyValue = int.Parse(stringValue);
                }
                else if (typeof(T) == typeof(float))
                {
                    defaultValue = 0.0f;
                    propertyValue = float.Parse(stringValue);
                }
                else if (typeof(T) == typeof(string))
                {
                    defaultValue = "";
                    propertyValue = stringValue;
                }
                else if (typeof(T) == typeof(bool))
                {
                    defaultValue = false;
                    propertyValue = (stringValue == "1");
                }
                else if (typeof(T) == typeof(Color))
                {
                    defaultValue = Color.Black;
                    var colorConverter = TypeDescriptor.GetConverter(typeof(Color));
                    var c = (Color)colorConverter.ConvertFrom(stringValue);
                    // Alpha is forced to 255 because SetValue stores only red, green and blue.
                    propertyValue = Color.FromArgb(255, c);
                }
            }
            catch (Exception ex)
            {
                Log.Error(
                    "Exception while parsing Property [{0}] Associated to KnobProperty [{1}]. Error Message : {2}",
                    propertyName, param, ex.Message);
                // DEFAULT: we continue with the default value
            }

            return (T)(propertyValue ?? defaultValue);
        }

        internal T GetValue<T>(int layerId, string param)
        {
            // The same name serves as both log label and setting name.
            return GetValue<T>(layerId, param, param);
        }

        internal void SetValue<T>(int layerId, string param, T value)
        {
            SetValue<T>(layerId, param, param, value);
        }

        internal void SetValue<T>(int layerId, string propertyName, string param, T value)
        {
            string stringValue = null;
            if (typeof(T) == typeof(Color))
            {
                var c = (Color)(object)value;
                // Packs the colour as one decimal integer, red × 65536 + green × 256 + blue,
                // dropping alpha; for example (255, 128, 0) becomes "16744448".
                stringValue = ((c.R << 16) + (c.G << 8) + c.B).ToString();
            }
            else if (typeof(T) == typeof(bool))
            {
                // Booleans are sent as "1" and "0", matching the "1" test in GetValue.
                stringValue = (bool)(object)value ? "1" : "0";
            }
            else
            {
                // Other types use ToString, which for float follows the current culture, as
                // float.Parse in GetValue does.
                stringValue = value.ToString();
            }

            SetValueCached(layerId, propertyName, param, stringValue);
        }

        /// <summary>
        /// Layer 0 maps to "Prefs.&lt;param&gt;" and any other number n maps to
        /// "Layer&lt;n&gt;.&lt;param&gt;"; for example layer 2 with "Color" gives "Layer2.Color".
        /// </summary>
        private string KnobManValueParam(int layer, string param)
        {
            var valueName = "";
            if (layer == 0)
                valueName += "Prefs.";
            else
                valueName += "Layer" + layer + ".";
            valueName += param;
            return valueName;
        }

        internal bool NativeSetText(string command)
        {
            // WM_SETTEXT returns nonzero when the window accepts the text, reported as true; any
            // reply the window gives appears in its title.
            var result = Win32.SendMessage(new HandleRef(this, Handle), Win32.WM_SETTEXT, IntPtr.Zero, command);
            Log.Verbose("Message WM_SETTEXT: " + command);
            return result != IntPtr.Zero;
        }

        internal string NativeGetText()
        {
            var textLen = Win32.GetWindowTextLength(Handle);
            var sb = new StringBuilder();
            if (textLen > 0)
            {
                // The extra character leaves room for the terminating null, which GetWindowText
                // counts in its limit.
                sb.EnsureCapacity(textLen + 1);
                Win32.GetWindowText(Handle, sb, textLen + 1);
            }

            return sb.ToString();
        }

        private void SetValueCached(int layer, string propertyName, string param, string value)
        {
            // An empty param means the property has no KnobMan setting, so nothing is cached or
            // sent.
            if (string.IsNullOrEmpty(param))
            {
                Log.Info("No Knob Property associated with Property [{0}] ", propertyName);
            }
            else
            {
                var valueName = KnobManValueParam(layer, param);
                // Remove before Add replaces a cached value without a duplicate-key exception.
                _values.Remove(valueName);
                _values.Add(valueName, value);
                // For example, layer 2's Color set to pure red sends "KnobManCtl:SetValue
                // Layer2.Color=16711680".
                NativeSetText("KnobManCtl:SetValue " + valueName + "=" + value);
                RestoreKnobManTitleBar();
            }
        }

        private string GetValueCached(int layer, string param)
        {
            var valueName = KnobManValueParam(layer, param);
            var cmd = "KnobManCtl:GetValue " + valueName;
            string result;
            _values.TryGetValue(valueName, out result);
            // A missing key yields null, so only uncached names go to the window; an empty reply
            // is cached as "" and not asked again until Reset.
            if (result == null)
            {
                // Send, read and restore must happen in this order, because the reply lives in the
                // title only until RestoreKnobManTitleBar overwrites it.
                NativeSetText(cmd);
                result = NativeGetText();
                Log.Verbose("Message WM_GETTEXT: {0} Value : [{1}]", cmd, result);
                RestoreKnobManTitleBar();
                _values.Add(valueName, result);
            }

            return result;
        }
    }
}
