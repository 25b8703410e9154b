/*
 * Shows a text window that receives Trace output while it is open. The constructor adds a listener
 * that writes to the form's text box, and FormClosed removes that listener again. Writes coming
 * from other threads are marshalled to the UI thread with BeginInvoke.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace NKnobMan
{
    /// <summary>
    /// デバッグウィンドウ (表示中に書き込まれたログを表示します)
    /// </summary>
    public class KnobManTraceListenerForm : Form
    {
        private readonly TextBoxTraceListener _traceListener;

        #region Windows Forms Support

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxTrace;

        #endregion

        public KnobManTraceListenerForm()
        {
            InitializeComponent();
            _traceListener = new TextBoxTraceListener(textBoxTrace);
            Trace.Listeners.Add(_traceListener);
        }

        private void KnobManTraceListenerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this removal, Trace would keep calling a listener whose text box belongs to
            // a closed form.
            Trace.Listeners.Remove(_traceListener);
        }

        /// <summary>
        /// ログをテキストボックスに書き込むTraceListener
        /// </summary>
        private class TextBoxTraceListener : TraceListener
        {
            private readonly TextBox _textBox;

            public TextBoxTraceListener(TextBox textBox)
            {
                _textBox = textBox;
            }

            public override void Write(string message)
            {
                // BeginInvoke queues the append on the UI thread without waiting, so the tracing
                // thread does not block on the form.
                if (_textBox.InvokeRequired)
                    _textBox.BeginInvoke(new Action<string>(_textBox.AppendText), message);
                else
                    _textBox.AppendText(message);
            }

            public override void WriteLine(string message)
            {
                // The newline is appended first and the text then goes through Write, so it gets
                // the same thread handling.
                Write(message + Environment.NewLine);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxTrace = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxTrace
            // 
            this.textBoxTrace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxTrace.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.textBoxTrace.Multiline = true;
            this.textBoxTrace.Name = "textBoxTrace";
            this.textBoxTrace.ReadOnly = true;
            this.textBoxTrace.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxTrace.TabIndex = 0;
            this.textBoxTrace.WordWrap = false;
            // 
            // KnobManTraceListenerForm
            // 
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.textBoxTrace);
            this.Name = "KnobManTraceListenerForm";
            this.Text = "NKnobMan - Debug Window";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.KnobManTraceListenerForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
