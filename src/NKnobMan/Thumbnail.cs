/*
 * Wraps ShellThumbnail to return a Bitmap thumbnail for a file path, through a single static
 * method on a class whose constructor is private.
 */
using System.Drawing;

namespace NKnobMan
{
    /// <summary>
    /// shellの縮小画像を利用するためのヘルパークラス
    /// </summary>
    public class ThumbnailHelper
    {
        #region ヘルパー・ユーティリティー

        /// <summary>
        /// shellの縮小画像を利用するためのヘルパークラスのコンストラクタ
        /// </summary>
        private ThumbnailHelper()
        {
        }

        /// <summary>
        /// ファイル名から縮小画像の取得
        /// </summary>
        /// <param name="fileName">画像ファイルのファイル名</param>
        /// <returns>縮小画像</returns>
        public static Bitmap GetThumbnail(string fileName)
        {
            Bitmap bitmap;
            using (ShellThumbnail shellThumbnail = new ShellThumbnail())
            {
                // The image is copied into a new Bitmap inside the using block, before
                // ShellThumbnail is disposed, and the caller gets that copy.
                bitmap = new Bitmap(shellThumbnail.GetThumbnail(fileName));
            }
            return bitmap;
        }

        #endregion
    }
}
