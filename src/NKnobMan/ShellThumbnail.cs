/*
 * Scales an image file down to fit a 100 by 100 box while keeping its aspect ratio. The instance
 * owns the last thumbnail it made: the next call or Dispose disposes it, so an earlier result
 * stops being usable.
 */
using System;
using System.Drawing;
using System.IO;

namespace NKnobMan
{
    /// <summary>
    /// 画像ファイルの縮小画像 (System.Drawingで読み込みます)
    /// </summary>
    public class ShellThumbnail : IDisposable
    {
        private static readonly Size DesiredSize = new Size(100, 100);
        private Bitmap _thumbnail;

        /// <summary>
        /// ファイル名から縮小画像の取得 (ファイルは開いたままにしません)
        /// </summary>
        /// <param name="fileName">画像ファイルのファイル名</param>
        /// <returns>縮小画像</returns>
        public Bitmap GetThumbnail(string fileName)
        {
            // Image.FromStream needs its stream for the image's lifetime; reading the bytes into
            // memory keeps the file itself closed throughout.
            using (var stream = new MemoryStream(File.ReadAllBytes(fileName)))
            using (var image = Image.FromStream(stream))
            {
                // The ratio is capped at 1, so small images are not enlarged. A 400×200 image
                // gives min(0.25, 0.5) = 0.25, which makes 100×50; Max(1, …) keeps a very thin
                // image at least one pixel across.
                var ratio = Math.Min(1.0, Math.Min((double)DesiredSize.Width / image.Width, (double)DesiredSize.Height / image.Height));
                _thumbnail?.Dispose();
                _thumbnail = new Bitmap(image, Math.Max(1, (int)(image.Width * ratio)), Math.Max(1, (int)(image.Height * ratio)));
            }
            return _thumbnail;
        }

        public void Dispose()
        {
            _thumbnail?.Dispose();
            _thumbnail = null;
        }
    }
}
