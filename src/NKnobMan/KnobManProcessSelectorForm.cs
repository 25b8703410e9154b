/*
 * Lists the top-level windows that KnobMan.IsValid accepts, in the order EnumWindows reports them,
 * and lets the user pick one. The list box rows and _handles share positions, and
 * SelectedKnobManHandle relies on that. SingleKnobMan is true when exactly one window was found.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NKnobMan
{
    /// <summary>
    /// 起動中のKnobManを選択するフォーム
    /// </summary>
    public class KnobManProcessSelectorForm : Form
    {
        /// <summary>
        /// Filled once in the constructor, and the list box rows are added in the same order, so
        /// row i maps to _handles[i].
        /// </summary>
        private readonly List<IntPtr> _handles = new List<IntPtr>();

        #region Windows Forms Support

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelSelect;
        private System.Windows.Forms.ListBox listBoxKnobMan;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        #endregion

        public KnobManProcessSelectorForm()
        {
            InitializeComponent();
            Win32.EnumWindows(delegate(IntPtr hWnd, IntPtr lParam)
            {
                if (KnobMan.IsValid(hWnd))
                    _handles.Add(hWnd);
                // Returning true keeps EnumWindows going over all the top-level windows.
                return true;
            }, IntPtr.Zero);
            foreach (var handle in _handles)
                listBoxKnobMan.Items.Add("KnobMan (Handle " + handle + ")");
            // The first row is preselected so that OK returns a handle. When no window was found,
            // SelectedIndex stays -1 and SelectedKnobManHandle gives IntPtr.Zero.
            if (_handles.Count > 0)
                listBoxKnobMan.SelectedIndex = 0;
        }

        /// <summary>
        /// 起動中のKnobManが一つだけの場合true
        /// </summary>
        public bool SingleKnobMan
        {
            get { return _handles.Count == 1; }
        }

        /// <summary>
        /// 選択されたKnobManのウィンドウハンドル
        /// </summary>
        public IntPtr SelectedKnobManHandle
        {
            get { return listBoxKnobMan.SelectedIndex < 0 ? IntPtr.Zero : _handles[listBoxKnobMan.SelectedIndex]; }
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
            this.labelSelect = new System.Windows.Forms.Label();
            this.listBoxKnobMan = new System.Windows.Forms.ListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSelect
            // 
            this.labelSelect.AutoSize = true;
            this.labelSelect.Location = new System.Drawing.Point(12, 9);
            this.labelSelect.Name = "labelSelect";
            this.labelSelect.Size = new System.Drawing.Size(120, 13);
            this.labelSelect.TabIndex = 0;
            this.labelSelect.Text = "Select a running KnobMan:";
            // 
            // listBoxKnobMan
            // 
            this.listBoxKnobMan.Location = new System.Drawing.Point(12, 28);
            this.listBoxKnobMan.Name = "listBoxKnobMan";
            this.listBoxKnobMan.Size = new System.Drawing.Size(268, 95);
            this.listBoxKnobMan.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(124, 132);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(205, 132);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            // 
            // KnobManProcessSelectorForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(292, 167);
            this.Controls.Add(this.labelSelect);
            this.Controls.Add(this.listBoxKnobMan);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KnobManProcessSelectorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NKnobMan - Select KnobMan";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
