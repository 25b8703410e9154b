/*
 * Writes log lines to System.Diagnostics.Trace with the level as the category. Error, Info and
 * Verbose all go through Write, and ErrorMessageBox also shows the message in a dialog.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace NKnobMan
{
    /// <summary>
    /// ログ (System.Diagnostics.Traceに書き込みます。デバッグウィンドウが表示します)
    /// </summary>
    public static class Log
    {
        public static void Error(string format, params object[] args)
        {
            Write("Error", format, args);
        }

        public static void Info(string format, params object[] args)
        {
            Write("Info", format, args);
        }

        public static void Verbose(string format, params object[] args)
        {
            Write("Verbose", format, args);
        }

        /// <summary>
        /// エラーをログに書き込み、メッセージボックスで表示します
        /// </summary>
        public static void ErrorMessageBox(string message)
        {
            Error(message);
            MessageBox.Show(message, "NKnobMan", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static void Write(string category, string format, object[] args)
        {
            // With no args the format is written as it is, so ErrorMessageBox's message or any
            // text with braces doesn't reach string.Format; with args, braces must be valid format
            // items or Format throws.
            Trace.WriteLine(args.Length == 0 ? format : string.Format(format, args), category);
        }
    }
}
