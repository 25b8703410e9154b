/*
 * Hosts the editor for a knob template. The user picks a knob input file, lists iterations (name,
 * input, preview mode) and, for each iteration, operations (layer, path, value), then generates
 * images that are drawn in the preview panel. All grids and text boxes work on the single
 * `_knobTemplate` through three binding sources; the operations grid always shows the selected
 * iteration's own list. Edits flow back through `PropertyChanged` and `ListChanged` handlers that
 * mark the template unsaved and update the title bar. New and Load follow one order: unbind, reset
 * or load the template, rebind, then mark it saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.XPath;
using NKnobMan.Templatizer.Properties;
using System.IO;

namespace NKnobMan.Templatizer
{
    /// <summary>
    /// Also acts as the progress sink for `KnobTemplate.Generate`, which receives this form and
    /// reports through `InitProgress`, `Progress` and `EndProgress`.
    /// </summary>
    public class TemplatizerForm : KnobManFormBase, IProgressOnSaving
    {
        #region Members

        /// <summary>
        /// Base title; `UpdateSavedState` appends the template file name and a trailing star for
        /// unsaved changes.
        /// </summary>
        private const string DefaultTitleBar = "NKnobMan Templatizer";
        /// <summary>
        /// Hint shown while no knob input is loaded; `NewWithoutCheckingSavedState` restores it and
        /// `LoadKnobFile` clears it on success.
        /// </summary>
        private const string DefaultStatusBarForNew = "To start, select a Knob Input as a template...";
        /// <summary>
        /// True only while `ChangeBindingToTemplateOperations` swaps the operations source, so the
        /// `ListChanged` events raised by that swap do not mark the template unsaved.
        /// </summary>
        private bool bindingSourceTemplateOperationsDataSourceChanging;
        /// <summary>
        /// The error provider's icon as a bitmap, set on the status label when an iteration cell
        /// fails validation and removed in `CellValidated`.
        /// </summary>
        private readonly Bitmap _errorBitmap;
        /// <summary>
        /// Pixel gap between knob cells, used both when sizing the preview panel and when painting
        /// it.
        /// </summary>
        private int spaceBetween = 10;
        /// <summary>
        /// Number of preview rows; `UpdatePanelPreviewGenerated` overwrites it from
        /// `PrefsPreviewFrames`, and Paint turns each row into one step between 0 and 1.
        /// </summary>
        private int nbPreview = 4;
        /// <summary>
        /// Preview fill color; stays `Color.Empty` until `UpdatePanelPreviewGenerated` reads it
        /// from the preferences.
        /// </summary>
        private Color previewBackColor = Color.Empty;
        /// <summary>
        /// The one template edited by this form; it is reset or loaded in place, so the event
        /// handlers attached in the constructor stay attached.
        /// </summary>
        private KnobTemplate _knobTemplate;
        /// <summary>
        /// Bracketed character class of every char from `Path.GetInvalidFileNameChars`; it is
        /// static, so all instances share the one built last.
        /// </summary>
        private static System.Text.RegularExpressions.Regex _invalidNames;
        /// <summary>
        /// True when nothing changed since the last new, load or save;
        /// `CheckIfNotSureWithFileNotSaved` prompts only when it is false.
        /// </summary>
        private bool savedFromLastChange;
        /// <summary>
        /// Recent-files list kept in the registry; it is written back only when closing goes ahead.
        /// </summary>
        private MruStripMenuInline _mruMenu;
        /// <summary>
        /// Live test control, present only while "Test with Mouse" is checked; null otherwise.
        /// </summary>
        private KnobControl _previewKnobControl;
        #endregion

        #region Windows Forms Support

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorBeforeToolStrip;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.TextBox textBoxKnobInputPath;
        private System.Windows.Forms.ToolStripMenuItem newTemplateToolStripMenuItem;
        private System.Windows.Forms.TextBox textBoxTemplateName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonOutputDirectory;
        private System.Windows.Forms.TextBox textBoxKnobOutputPath;
        private System.Windows.Forms.CheckBox checkBoxOutputPathAsInput;
        private System.Windows.Forms.Button buttonOpenKnobFile;
        private System.Windows.Forms.CheckBox checkBoxSaveIntermediateKnobFiles;
        private System.Windows.Forms.OpenFileDialog openFileDialogKnobInput;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogOutputPath;
        private System.Windows.Forms.DataGridView dataGridViewTemplateIteration;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.BindingNavigator bindingNavigatorIterations;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonTemplateIterationUp;
        private System.Windows.Forms.ToolStripContainer toolStripContainerIteration;
        private System.Windows.Forms.ToolStripButton toolStripButtonTemplateIterationDown;
        private System.Windows.Forms.BindingSource bindingSourceKnobTemplate;
        private System.Windows.Forms.BindingNavigator bindingNavigatorOperations;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem1;
        private System.Windows.Forms.ToolStripContainer toolStripContainerOperations;
        private System.Windows.Forms.DataGridView dataGridViewTemplateOperation;
        private System.Windows.Forms.GroupBox groupBoxIterations;
        private System.Windows.Forms.GroupBox groupBoxOperations;
        private System.Windows.Forms.GroupBox groupBoxPreview;
        private System.Windows.Forms.SplitContainer splitContainerIterationsOperations;
        private System.Windows.Forms.Button buttonGenerate;
        private System.Windows.Forms.DataGridViewComboBoxColumn parentDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private System.Windows.Forms.ToolStripMenuItem viewDebugWindowToolStripMenuItem;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.BindingSource bindingSourceTemplateOperations;
        private System.Windows.Forms.OpenFileDialog openFileDialogKnobTemplate;
        private System.Windows.Forms.SaveFileDialog saveFileDialogKnobTemplate;
        private System.Windows.Forms.BindingSource templateIterationBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn inputDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn previewDataGridViewTextBoxColumn;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.ToolStripContainer toolStripContainerMain;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ToolStrip toolStripTop;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripMenuItem recentFileMenuItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TextBox textBoxAbsoluteOutputPath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelPreviewContainer;
        private System.Windows.Forms.Panel panelPreviewGenerated;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.RadioButton radioButtonTestMouse;
        private System.Windows.Forms.RadioButton radioButtonPreview;
        private System.Windows.Forms.ToolTip toolTipMain;
        private System.Windows.Forms.Label labelGenerateForPreview;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxOutputAlignement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn layerDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn operationDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;

        #endregion

        /// <summary>
        /// Order matters. Controls must exist before anything touches them, and the template must
        /// exist before the binding steps. `UpdateSavedState(true)` comes last because those
        /// binding steps raise `ListChanged` events that mark the template unsaved.
        /// </summary>
        public TemplatizerForm()
        {
            InitializeComponent();
            InitializeFromKnobMan();
            _knobTemplate = new KnobTemplate();
            _knobTemplate.PropertyChanged += _knobTemplate_PropertyChanged;
            _knobTemplate.Iterations.ListChanged += Iterations_ListChanged;
            _errorBitmap = this.errorProvider.Icon.ToBitmap();
            // Each char is escaped, so the class matches any single forbidden char and a name
            // containing one fails `IsInvalidName`.
            _invalidNames = new Regex("[" + Regex.Escape(new String(Path.GetInvalidFileNameChars())) + "]");
            toolStripStatusLabel.Text = DefaultStatusBarForNew;
            // Recent files are inserted at the placeholder menu item; a click calls
            // `MruClickedHandler`, and the list persists under this registry path.
            _mruMenu = new MruStripMenuInline(this.fileToolStripMenuItem, recentFileMenuItemToolStripMenuItem, new MruStripMenu.ClickedHandler(MruClickedHandler), @"Software\NKnobMan\NKnobMan.Templatizer\MRU", true, 5);
            InitDataSources();
            BindDataSources();
            UpdateSavedState(true);
        }

        /// <summary>
        /// MRU Item has been clicked, we try to open it
        /// </summary>
        /// <param name="number">Number of item clicked (start with 1)</param>
        /// <param name="filename">Filename clicked</param>
        public void MruClickedHandler(int number, String filename)
        {
            // A recent file that no longer exists is ignored without a message.
            if (File.Exists(filename))
            {
                // This still goes through the unsaved-changes prompt before replacing the
                // template.
                LoadKnobFileTemplate(filename);
            }
        }


        /// <summary>
        /// Any add, remove, move or edit in the iteration list marks the template unsaved.
        /// </summary>
        private void Iterations_ListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateSavedState(false);
        }

        /// <summary>
        /// A property set in code is pushed back to the bound controls by `ResetBindings`. When the
        /// knob input changes, the iteration grid is also re-read.
        /// </summary>
        private void _knobTemplate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateSavedState(false);
            bindingSourceKnobTemplate.ResetBindings(false);
            if (e.PropertyName == "KnobInputPath")
                templateIterationBindingSource.ResetBindings(false);
        }

        private void InitializeFromKnobMan()
        {
        }

        /// <summary>
        /// Points both binding sources at bare types, so the controls let go of the current
        /// template and operation list before these are reset or replaced. Callers rebind
        /// afterwards with `BindDataSources`.
        /// </summary>
        private void UnBindSources()
        {
            bindingSourceKnobTemplate.DataSource = typeof(KnobTemplate);
            ChangeBindingToTemplateOperations(typeof(TemplateOperation));
        }

        /// <summary>
        /// Set the basic datasources for combo and base binding
        /// Does not handle TemplateIteration/TemplateOperation combos that will be handled by BindDataSources()
        /// </summary>
        private void InitDataSources()
        {
            inputDataGridViewTextBoxColumn.DataSource = KnobTemplateController.GetKnobParentItems();
            previewDataGridViewTextBoxColumn.DataSource = KnobTemplateController.GetPreviewMouseEventItems();
            comboBoxOutputAlignement.DataSource = KnobTemplateController.GetKnobOutputAlignement();
            operationDataGridViewTextBoxColumn.DataSource = KnobTemplateController.GetTemplateOperationItems();
            // `DataMember` is cleared before the new source is set, so the designer's "Iterations"
            // member is not looked up on the list itself.
            templateIterationBindingSource.DataMember = "";
            templateIterationBindingSource.DataSource = _knobTemplate.Iterations;
        }

        /// <summary>
        /// Setup all the binding
        /// </summary>
        private void BindDataSources()
        {
            // The operations grid first gets the empty placeholder; `LoadKnobFile` then picks the
            // first iteration's list if there is one.
            ChangeBindingToTemplateOperations(typeof(TemplateOperation));
            if (_knobTemplate.KnobInputPath != null)
            {
                LoadKnobFile();
                dataGridViewTemplateIteration.BackgroundColor = SystemColors.Window;
                dataGridViewTemplateOperation.BackgroundColor = SystemColors.Window;
            }
            else
            {
                // With no knob input the template gets its default content, and the grids are
                // greyed and locked until a knob loads.
                _knobTemplate.InitWithDefaultOperations();
                dataGridViewTemplateIteration.BackgroundColor = SystemColors.Control;
                dataGridViewTemplateOperation.BackgroundColor = SystemColors.Control;
                splitContainerIterationsOperations.Enabled = false;
            }
            UpdatePanelPreviewGenerated();
            // The template is bound last, so the bound controls read its values after loading is
            // done.
            bindingSourceKnobTemplate.DataSource = _knobTemplate;
        }


        /// <summary>
        /// Loads the knob named by `KnobInputPath`, then prepares the layer choices and the
        /// operations grid. On failure it shows the reason and falls back to a fresh template
        /// without the unsaved-changes prompt, so any edits are discarded.
        /// </summary>
        public void LoadKnobFile()
        {
            try
            {
                _knobTemplate.LoadKnobInput();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, "Unable to Load knob from " + _knobTemplate.KnobInputPath + ". Reason : " + e, "Error while loading knob", MessageBoxButtons.OK, MessageBoxIcon.Error);
                NewWithoutCheckingSavedState();
                return;
            }
            // A still-default name takes the input file's name without extension; for example, an
            // input "Dial.knob" gives the name "Dial".
            if (_knobTemplate.TemplateName == "Default")
                _knobTemplate.TemplateName = Path.GetFileNameWithoutExtension(_knobTemplate.KnobInputPath);
            // Layer choices are read from `KnobMan.Default` after the load, so they list that
            // knob's layers.
            layerDataGridViewTextBoxColumn.DataSource = KnobTemplateController.GetLayerItems(NKnobMan.KnobMan.Default);

            object templateOperationDataSource = null;
            // With no iterations, the type placeholder keeps the operations grid's columns but
            // leaves it empty.
            if (_knobTemplate.Iterations.Count > 0)
            {
                templateOperationDataSource = _knobTemplate.Iterations[0].Operations;
            }
            else
            {
                templateOperationDataSource = typeof(TemplateOperation);
            }
            ChangeBindingToTemplateOperations(templateOperationDataSource);
            // This is the only place that unlocks the iteration and operation editors.
            splitContainerIterationsOperations.Enabled = true;
            toolStripStatusLabel.Text = "";
        }

        /// <summary>
        /// `newDataSource` is either one iteration's `Operations` list or
        /// `typeof(TemplateOperation)` as an empty placeholder; the flag mutes unsaved-change
        /// tracking for the swap.
        /// </summary>
        private void ChangeBindingToTemplateOperations(object newDataSource)
        {
            bindingSourceTemplateOperationsDataSourceChanging = true;
            // Mono keeps the row and the editing control of the list before: leave them first
            bindingSourceTemplateOperations.Position = 0;
            dataGridViewTemplateOperation.CurrentCell = null;
            bindingSourceTemplateOperations.DataSource = newDataSource;
            bindingSourceTemplateOperationsDataSourceChanging = false;
        }

        #region Top Panel Event Handling
        /// <summary>
        /// The path is set on the template before `LoadKnobFile`, because that method reads
        /// `KnobInputPath`.
        /// </summary>
        private void buttonOpenKnobFile_Click(object sender, EventArgs e)
        {
            if (openFileDialogKnobInput.ShowDialog(this) == DialogResult.OK)
            {
                _knobTemplate.KnobInputPath = openFileDialogKnobInput.FileName;
                LoadKnobFile();
            }
        }

        /// <summary>
        /// The checkbox is bound to `UseKnobInputPathAsOutputPath`; while it is checked, the manual
        /// output path and its browse button are locked.
        /// </summary>
        private void checkBoxOutputPathAsInput_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxOutputPathAsInput.Checked)
            {
                textBoxKnobOutputPath.Enabled = true;
                buttonOutputDirectory.Enabled = true;
            }
            else
            {
                textBoxKnobOutputPath.Enabled = false;
                buttonOutputDirectory.Enabled = false;
            }

        }

        /// <summary>
        /// The folder dialog opens in the knob input's folder when an input is shown. The chosen
        /// folder goes to `OutputPath`, and the text box reads it back through its binding.
        /// </summary>
        private void buttonOutputDirectory_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(textBoxKnobInputPath.Text))
                folderBrowserDialogOutputPath.SelectedPath = Path.GetDirectoryName(_knobTemplate.KnobInputPath);
            if (folderBrowserDialogOutputPath.ShowDialog(this) == DialogResult.OK)
            {
                _knobTemplate.OutputPath = folderBrowserDialogOutputPath.SelectedPath;
            }
        }

        private void comboBoxOutputAlignement_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ComboBox has no SelectedItemChanged event for the binding to take the choice at once
            comboBoxOutputAlignement.DataBindings["SelectedItem"].WriteValue();
        }
        #endregion

        /// <summary>
        /// The operations grid follows the selected iteration row. Up is enabled for indices 1 to
        /// Count−1 and Down for 0 to Count−2; for example, with 3 iterations and row 2 selected, Up
        /// is on and Down is off. With no row, the placeholder is bound and the group is disabled,
        /// while the arrows keep their last state.
        /// </summary>
        private void dataGridViewTemplateIteration_SelectionChanged(object sender, EventArgs e)
        {
            bool selected = dataGridViewTemplateIteration.CurrentRow != null;
            object templateOperationDataSource = typeof(TemplateOperation);
            if (selected && _knobTemplate.Iterations.Count > 0)
            {
                int newIndex = dataGridViewTemplateIteration.CurrentRow.Index;
                toolStripButtonTemplateIterationUp.Enabled = newIndex > 0 && newIndex < _knobTemplate.Iterations.Count;
                toolStripButtonTemplateIterationDown.Enabled = newIndex >= 0 && newIndex < _knobTemplate.Iterations.Count - 1;
                templateOperationDataSource = _knobTemplate.Iterations[newIndex].Operations;
            }
            ChangeBindingToTemplateOperations(templateOperationDataSource);
            groupBoxOperations.Enabled = selected;
        }

        /// <summary>
        /// Moves the current iteration one place earlier; for example, position 2 goes to 1 and the
        /// selection follows it. The current cell is cleared so no edit stays open on the moving
        /// row.
        /// </summary>
        private void toolStripButtonTemplateIterationUp_Click(object sender, EventArgs e)
        {
            if (toolStripButtonTemplateIterationUp.Enabled)
            {
                int position = templateIterationBindingSource.Position;
                if (position == 0)
                    return;

                dataGridViewTemplateIteration.CurrentCell = null;
                // List events are muted during the move and the position change so the grid does
                // not rebuild halfway; `ResetBindings` then redraws it once.
                templateIterationBindingSource.RaiseListChangedEvents = false;

                var currentItem = (TemplateIteration)templateIterationBindingSource.Current;
                position--;
                _knobTemplate.Move(currentItem, position);
                templateIterationBindingSource.Position = position;

                templateIterationBindingSource.RaiseListChangedEvents = true;
                templateIterationBindingSource.ResetBindings(false);
            }

        }

        /// <summary>
        /// Mirror of the Up handler; for example, with 3 iterations, position 1 goes to 2, and the
        /// last position returns early.
        /// </summary>
        private void toolStripButtonTemplateIterationDown_Click(object sender, EventArgs e)
        {
            if (toolStripButtonTemplateIterationDown.Enabled)
            {
                int position = templateIterationBindingSource.Position;
                if (position == templateIterationBindingSource.Count - 1)
                    return;

                dataGridViewTemplateIteration.CurrentCell = null;
                templateIterationBindingSource.RaiseListChangedEvents = false;

                var currentItem = (TemplateIteration)templateIterationBindingSource.Current;
                position++;
                _knobTemplate.Move(currentItem, position);
                templateIterationBindingSource.Position = position;


                templateIterationBindingSource.RaiseListChangedEvents = true;
                templateIterationBindingSource.ResetBindings(false);
            }
        }

        private void bindingSourceTemplateIteration_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The template builds each added iteration, rather than the binding source's default
            // construction.
            e.NewObject = _knobTemplate.NewIteration();
        }

        /// <summary>
        /// Validates iteration cells. Only the name column gets the uniqueness check. The empty and
        /// file-name-character checks that follow are not limited to that column, so they run on
        /// every cell this grid validates. Setting `Cancel` keeps focus in the cell. The message
        /// goes to both the status bar and the row's error text, and `CellValidated` clears them.
        /// </summary>
        private void dataGridViewTemplateIteration_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            String errorMsg = null;
            if (dataGridViewTemplateIteration.Columns[e.ColumnIndex].Name == "nameDataGridViewTextBoxColumn")
            {
                if (e.FormattedValue != null && e.FormattedValue.ToString().Length > 0)
                {
                    foreach (DataGridViewRow row in dataGridViewTemplateIteration.Rows)
                    {
                        if (row.Index != e.RowIndex && !row.IsNewRow)
                        {
                            // Column 0 is the name column, matching the designer's column order;
                            // the comparison is exact and case-sensitive.
                            if (row.Cells[0].FormattedValue.Equals(e.FormattedValue))
                            {
                                errorMsg = "Iteration name must be unique. Name :[" + e.FormattedValue + "] is already used";
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }

            if (errorMsg == null)
            {
                if (e.FormattedValue == null || e.FormattedValue.ToString().Length == 0)
                {
                    errorMsg = "Name cannot be empty";
                    e.Cancel = true;
                }
                else
                {
                    String name = e.FormattedValue.ToString();
                    if (IsInvalidName(name))
                    {
                        errorMsg = "Name must contain only valid filename characters";
                        e.Cancel = true;
                    }
                }
            }

            if (errorMsg != null)
            {
                toolStripStatusLabel.Image = _errorBitmap;
                toolStripStatusLabel.Text = errorMsg;
                dataGridViewTemplateIteration.Rows[e.RowIndex].ErrorText = errorMsg;
            }

        }

        /// <summary>
        /// True for null, empty, or any char from `Path.GetInvalidFileNameChars`, since names
        /// become file names.
        /// </summary>
        private bool IsInvalidName(String name)
        {
            return String.IsNullOrEmpty(name) || _invalidNames.IsMatch(name);
        }


        /// <summary>
        /// Runs only after validation passes, clearing what `CellValidating` set.
        /// </summary>
        private void dataGridViewTemplateIteration_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            toolStripStatusLabel.Text = String.Empty;
            toolStripStatusLabel.Image = null;
            dataGridViewTemplateIteration.Rows[e.RowIndex].ErrorText = String.Empty;
        }

        private void viewDebugWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The window is modeless and owned by this form; each click opens a new one.
            KnobManTraceListenerForm traceForm = new KnobManTraceListenerForm();
            traceForm.Icon = this.Icon;
            traceForm.Show(this);
        }

        /// <summary>
        /// Cancelling keeps focus in the text box, and the error icon stays beside it until
        /// `Validated` clears it.
        /// </summary>
        private void textBoxTemplateName_Validating(object sender, CancelEventArgs e)
        {
            String text = textBoxTemplateName.Text;
            if (IsInvalidName(text))
            {
                String errMsg = "Name must be not empty and must contain valid chars for a filename";
                e.Cancel = true;
                errorProvider.SetError(textBoxTemplateName, errMsg);
                return;
            }

        }

        private void textBoxTemplateName_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxTemplateName, String.Empty);
        }

        /// <summary>
        /// Blocks typing any forbidden file-name char. Codes up to 32 (backspace, enter, space) are
        /// not checked, so editing keys keep working; pasted text is caught only by `Validating`.
        /// </summary>
        private void textBoxTemplateName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = false;
            if (e.KeyChar > 32)
            {
                String character = "" + e.KeyChar;
                e.Handled = IsInvalidName(character);
            }
        }

        /// <summary>
        /// When the layer (column 0) or path (column 1) changes and both are set, the Value column
        /// is prefilled with that layer's current value at the path. A layer of 0 means none.
        /// </summary>
        private void dataGridViewTemplateOperation_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 2 && e.RowIndex >= 0)
            {
                LayerEnum layerEnum = (LayerEnum)dataGridViewTemplateOperation.Rows[e.RowIndex].Cells[0].Value;
                string path = (string)dataGridViewTemplateOperation.Rows[e.RowIndex].Cells[1].Value;
                // The value is compared with the `Tag` saved in `EditingControlShowing`, so
                // re-committing the same pick does not overwrite a value the user typed.
                if (layerEnum != 0 && !String.IsNullOrEmpty(path) && !Equals(dataGridViewTemplateOperation.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, dataGridViewTemplateOperation.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag))
                {
                    // Layer enum values start at 1 and the layer array at 0; for example, enum 1
                    // reads `Layers[0]`.
                    int layerIndex = (int)layerEnum - 1;
                    string value = KnobMan.Layers[layerIndex].GetValueFromPath(path);
                    dataGridViewTemplateOperation.Rows[e.RowIndex].Cells[2].Value = value;
                }
            }
        }

        /// <summary>
        /// Shared by both grids, so the `Tag` holds the value at edit start for either one.
        /// </summary>
        private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Mono's combo shows the item last picked in its list, and commits it when the cell is left:
            // show the cell's own value, and keep it (Tag) to tell a new pick from it
            DataGridViewCell cell = ((DataGridView)sender).CurrentCell;
            cell.Tag = cell.Value;
            if (e.Control is ComboBox)
                ((ComboBox)e.Control).SelectedItem = cell.Value;
        }

        /// <summary>
        /// Committing at once makes `CellValueChanged` fire on each combo pick in columns 0 and 1,
        /// so Value fills without leaving the cell.
        /// </summary>
        private void dataGridViewTemplateOperation_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // To activate directly combo box selection change
            if (dataGridViewTemplateOperation.CurrentCell.ColumnIndex < 2 && dataGridViewTemplateOperation.IsCurrentCellDirty)
            {
                dataGridViewTemplateOperation.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Asks for confirmation, defaulting to No, only when the iteration has operations. The
        /// current cell is cleared before removal so no edit stays open on the removed row, and the
        /// removal raises `ListChanged`, which marks the template unsaved.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow rowToDelete = dataGridViewTemplateIteration.CurrentRow;

            bool delete = true;
            if (rowToDelete != null && rowToDelete.Index < _knobTemplate.Iterations.Count)
            {
                if (_knobTemplate.Iterations[rowToDelete.Index].Operations.Count > 0)
                {
                    if (MessageBox.Show(this, "Are you sure?", "Delete row?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        delete = false;
                    }
                }
                if (delete)
                {
                    dataGridViewTemplateIteration.CurrentCell = null;
                    templateIterationBindingSource.RemoveAt(rowToDelete.Index);
                }
            }
        }

        /// <summary>
        /// Operations are removed without confirmation.
        /// </summary>
        private void bindingNavigatorDeleteItem1_Click(object sender, EventArgs e)
        {
            DataGridViewRow rowToDelete = dataGridViewTemplateOperation.CurrentRow;
            if (rowToDelete != null)
            {
                dataGridViewTemplateOperation.CurrentCell = null;
                bindingSourceTemplateOperations.RemoveAt(rowToDelete.Index);
            }
        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure?", "NKnobMan Templatizer Generate", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Generation reports its progress back through this form's `IProgressOnSaving`
                // methods; the preview is then resized and its hint updated.
                _knobTemplate.Generate(this);
                UpdatePanelPreviewGenerated();
            }
        }

        #region Toolbar Top Actions
        private void newTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // True means the user chose to keep the unsaved edits, so nothing happens.
            if (CheckIfNotSureWithFileNotSaved())
            {
                return;
            }
            NewWithoutCheckingSavedState();
        }

        /// <summary>
        /// Unbinding before `Reset` keeps the grids from showing objects while they are being
        /// reset.
        /// </summary>
        private void NewWithoutCheckingSavedState()
        {
            UnBindSources();
            _knobTemplate.Reset();
            BindDataSources();
            UpdateSavedState(true);
            toolStripStatusLabel.Text = DefaultStatusBarForNew;
        }

        /// <summary>
        /// True means "stop": only when there are unsaved changes and the user answers No. A saved
        /// template never prompts.
        /// </summary>
        private bool CheckIfNotSureWithFileNotSaved()
        {
            return !savedFromLastChange && MessageBox.Show(this, "Current template is not saved. Are you sure?", DefaultTitleBar, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No;
        }

        private void loadTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialogKnobTemplate.ShowDialog(this) == DialogResult.OK)
            {
                LoadKnobFileTemplate(openFileDialogKnobTemplate.FileName);
            }
        }

        /// <summary>
        /// Prompts about unsaved edits, loads the file into the same template object, records it in
        /// the recent files, rebinds, and marks the template saved.
        /// </summary>
        private void LoadKnobFileTemplate(String fileName)
        {
            if (CheckIfNotSureWithFileNotSaved())
            {
                return;
            }
            UnBindSources();

            _knobTemplate.Load(fileName);
            _mruMenu.AddFile(fileName, Path.GetFileName(fileName));
            BindDataSources();
            UpdateSavedState(true);
        }

        private void saveTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveKnobFileTemplate(false);
        }

        /// <summary>
        /// Save becomes Save As when the template has no file yet or its folder no longer exists.
        /// The dialog starts in the template's folder, else in the knob input's folder. Cancelling
        /// the dialog leaves the template unsaved.
        /// </summary>
        private void SaveKnobFileTemplate(bool saveAs)
        {
            var fileName = _knobTemplate.FilePath;
            if (fileName == null || !Directory.Exists(Path.GetDirectoryName(fileName)))
            {
                // We need always to use SaveAs
                saveAs = true;
            }
            if (Directory.Exists(Path.GetDirectoryName(_knobTemplate.FilePath)))
            {
                saveFileDialogKnobTemplate.InitialDirectory = Path.GetDirectoryName(_knobTemplate.FilePath);
            }
            else if (Directory.Exists(Path.GetDirectoryName(_knobTemplate.KnobInputPath)))
            {
                saveFileDialogKnobTemplate.InitialDirectory = Path.GetDirectoryName(_knobTemplate.KnobInputPath);
            }
            if (saveAs)
            {
                if (saveFileDialogKnobTemplate.ShowDialog(this) != DialogResult.OK)
                    return;
                fileName = saveFileDialogKnobTemplate.FileName;
            }
            if (fileName != null)
            {
                _knobTemplate.Save(fileName);
                _mruMenu.AddFile(fileName, Path.GetFileName(fileName));
                UpdateSavedState(true);
            }
        }

        private void saveAsTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveKnobFileTemplate(true);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing goes through `TemplatizerForm_FormClosing`, so unsaved edits are still
            // confirmed.
            Close();
        }

        /// <summary>
        /// Update all the form linked to knob saved or not and update title bar
        /// </summary>
        /// <param name="savedFromLastChangeArg">true if knob is saved</param>
        private void UpdateSavedState(bool savedFromLastChangeArg)
        {
            // Title examples: saved "a.knobx" gives "NKnobMan Templatizer - [a.knobx]", and with
            // changes "… - [a.knobx]*". With no file it is the bare title when saved, or "NKnobMan
            // Templatizer - []*" when not.
            String newText = DefaultTitleBar;
            savedFromLastChange = savedFromLastChangeArg;

            // The null check covers calls made while the form is still being built, before the
            // template is assigned.
            if (_knobTemplate != null && _knobTemplate.FilePath != null)
            {
                newText += " - [" + Path.GetFileName(_knobTemplate.FilePath) + "]";
            }
            else
            {
                if (!savedFromLastChange) newText += " - []";
            }
            if (!savedFromLastChange)
            {
                newText += "*";
            }
            Text = newText;
        }

        #endregion

        private void dataGridViewTemplateOperation_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The exception is written to the console, then rethrown rather than swallowed by the
            // grid.
            Console.Out.WriteLine("Exception: " + e.Exception);
            e.ThrowException = true;
        }

        private void dataGridViewTemplateIteration_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Console.Out.WriteLine("Exception: " + e.Exception);
            e.ThrowException = true;
        }

        private void bindingSourceTemplateOperations_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Operation edits mark the template unsaved, except for the events caused by swapping
            // which iteration is shown.
            if (!bindingSourceTemplateOperationsDataSourceChanging)
            {
                UpdateSavedState(false);
            }
        }

        /// <summary>
        /// Generate and the preview are enabled only with a knob input and at least one iteration;
        /// the preview panel is repainted.
        /// </summary>
        private void templateIterationBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateSavedState(false);
            bool enabled = _knobTemplate != null &&
                !String.IsNullOrEmpty(_knobTemplate.KnobInputPath)
                && _knobTemplate.Iterations.Count > 0;
            panelPreviewGenerated.Refresh();
            buttonGenerate.Enabled = enabled;
            groupBoxPreview.Enabled = enabled;
        }

        private void TemplatizerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The recent-files list is written only when closing proceeds.
            e.Cancel = CheckIfNotSureWithFileNotSaved();
            if (!e.Cancel)
            {
                _mruMenu.SaveToRegistry();
            }
        }

        /// <summary>
        /// Pour barre de progres dans la status bar pour affichage généré de l'image
        /// </summary>
        public void InitProgress(string message, int maxStep)
        {
            // The wait cursor stays until `EndProgress`; `Refresh` repaints the strip at once
            // instead of waiting for the next message-loop paint.
            Cursor = Cursors.WaitCursor;
            toolStripProgressBar.Minimum = 0;
            toolStripProgressBar.Maximum = maxStep;
            toolStripProgressBar.Value = 0;
            toolStripStatusLabel.Text = message;
            statusStripMain.Refresh();
        }


        /// <summary>
        /// Appelé au fur et à mesure de l'avencée de génération des images
        /// </summary>
        public void Progress(string message, int step)
        {
            toolStripStatusLabel.Text = message;
            // `step` must lie between 0 and the `maxStep` given to `InitProgress`, or the progress
            // bar's `Value` setter throws.
            toolStripProgressBar.Value = step;
            statusStripMain.Refresh();
        }

        /// <summary>
        /// Arret barre de progrès
        /// </summary>
        public void EndProgress()
        {
            // Undoes `InitProgress`: default cursor, empty message, empty bar.
            Cursor = Cursors.Default;
            toolStripStatusLabel.Text = "";
            toolStripProgressBar.Value = 0;
            statusStripMain.Refresh();
        }

        /// <summary>
        /// Relance tous les dessins automatiquement puis rafraichi toute la panel
        /// </summary>
        private void UpdatePanelPreviewGenerated()
        {
            // Sizes the inner panel to one column per iteration and `nbPreview` rows, but never
            // smaller than the scrolling container's client area. For example, 3 iterations of
            // 64×64 with gap 10 give 222×296 for 4 rows; inside a 407×361 area the panel becomes
            // 407×361. The hint asks for generation until some iteration has a bitmap.
            Size controlSize = _knobTemplate.KnobSize;

            nbPreview = NKnobMan.KnobMan.Default.PrefsPreviewFrames;
            int width = _knobTemplate.Iterations.Count * (controlSize.Width + spaceBetween);
            int height = nbPreview * (controlSize.Height + spaceBetween);
            if (width < panelPreviewContainer.ClientSize.Width)
                width = panelPreviewContainer.ClientSize.Width;
            if (height < panelPreviewContainer.ClientSize.Height)
                height = panelPreviewContainer.ClientSize.Height;
            panelPreviewGenerated.Size = new Size(width, height);
            panelPreviewGenerated.Refresh();
            bool enabled = false;
            foreach (TemplateIteration templateIteration in _knobTemplate.Iterations)
            {
                if (templateIteration.GeneratedBitmap != null)
                {
                    enabled = true;
                    break;
                }
            }
            // This is the fill the next paint uses.
            previewBackColor = NKnobMan.KnobMan.Default.PrefsBackColor;

            if (!enabled)
            {
                labelGenerateForPreview.ForeColor = Color.Brown;
                labelGenerateForPreview.Text = ">> Generate knobs to Preview and Test <<";

            }
            else
            {
                UpdateLabelForTestMode();
            }
        }

        /// <summary>
        /// Clears the preview hint; in test mode the status bar shows the radio button's tooltip as
        /// usage help.
        /// </summary>
        private void UpdateLabelForTestMode()
        {


            labelGenerateForPreview.Text = "";
            if (radioButtonTestMouse.Checked)
            {
                toolStripStatusLabel.Text = "On Test Preview : " + toolTipMain.GetToolTip(radioButtonTestMouse);
            }
            else
            {
                toolStripStatusLabel.Text = "";
            }
        }


        /// <summary>
        /// In Preview mode, paints a grid: one column per iteration and `nbPreview` rows stepping
        /// from 0 to 1. Names are centered above row 0, and only iterations with a generated bitmap
        /// are drawn. With 64×64 knobs and gap 10, the first center is (42, 52), the next row is 69
        /// px lower, and the next column 74 px to the right.
        /// </summary>
        private void panelPreviewGenerated_Paint(object sender, PaintEventArgs e)
        {
            Size controlSize = _knobTemplate.KnobSize;
            using SolidBrush brush = new SolidBrush(GetForeColorHighlight(previewBackColor));
            using (SolidBrush backBrush = new SolidBrush(previewBackColor))
                e.Graphics.FillRectangle(backBrush, panelPreviewGenerated.ClientRectangle);
            if (radioButtonPreview.Checked)
            {

                for (int row = 0; row < nbPreview; row++)
                {
                    Point position = new Point(controlSize.Width / 2 + spaceBetween, controlSize.Height / 2 + (spaceBetween * 2) + row * (controlSize.Height + (spaceBetween / 2)));
                    // The step runs evenly from 0 at the top row to 1 at the bottom; for example,
                    // 4 rows give 0, 1/3, 2/3 and 1.
                    double step = (double)row / (nbPreview - 1);

                    foreach (TemplateIteration templateIteration in _knobTemplate.Iterations)
                    {
                        if (row == 0)
                        {
                            SizeF titleSize = e.Graphics.MeasureString(templateIteration.Name, this.Font);
                            e.Graphics.DrawString(templateIteration.Name, this.Font, brush, new PointF(position.X - titleSize.Width / 2, position.Y - controlSize.Height / 2 - spaceBetween / 2 - titleSize.Height));
                        }
                        if (templateIteration.GeneratedBitmap != null)
                        {
                            templateIteration.Draw(e.Graphics, position, step);
                        }
                        position.X += (_knobTemplate.KnobSize.Width + spaceBetween);
                    }
                }

            }
        }

        /// <summary>
        /// HSB brightness below 0.5 gives white text, else black; for example, a black background
        /// (B = 0) gives white.
        /// </summary>
        private static Color GetForeColorHighlight(Color backColor)
        {
            HSBColor hsBack = HSBColor.FromColor(backColor);
            return hsBack.B < 0.5 ? Color.White : Color.Black;
        }

        /// <summary>
        /// Both radio buttons fire on a toggle. Checking test mode adds a live `KnobControl` at
        /// (10, 0) with the preference colors; unchecking removes and disposes it.
        /// </summary>
        private void radioButtonTestMouse_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTestMouse.Checked)
            {
                Color backColor = NKnobMan.KnobMan.Default.PrefsBackColor;
                _previewKnobControl = new KnobControl(_knobTemplate, backColor, GetForeColorHighlight(backColor));
                _previewKnobControl.Visible = true;
                _previewKnobControl.Location = new Point(10, 0);
                panelPreviewGenerated.Controls.Add(_previewKnobControl);
                panelPreviewGenerated.Refresh();
            }
            else
            {
                if (_previewKnobControl != null)
                {
                    panelPreviewGenerated.Controls.Remove(_previewKnobControl);
                    _previewKnobControl.Dispose();
                    _previewKnobControl = null;
                }
            }

            UpdateLabelForTestMode();
        }

        private void radioButtonPreview_CheckedChanged(object sender, EventArgs e)
        {
            // The repaint lets Paint switch between the preview grid and a blank fill.
            panelPreviewGenerated.Refresh();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            // Modal; it returns when the user closes the about box.
            aboutBox.ShowDialog(this);
        }

        private void showHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On Unix the help page is opened through xdg-open; elsewhere it is handed to
            // `Process.Start` directly.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "http://nknobman.example");
            else
                System.Diagnostics.Process.Start("http://nknobman.example", null);
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container and the components registered in it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wiring. Text boxes, checkboxes and the alignment combo bind to
        /// template properties, updating on each change except `OutputPath`. The iteration source
        /// first binds through the "Iterations" member until `InitDataSources` rebinds it. The
        /// toolbar buttons reuse the File menu handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplatizerForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxOutputAlignement = new System.Windows.Forms.ComboBox();
            this.bindingSourceKnobTemplate = new System.Windows.Forms.BindingSource(this.components);
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxSaveIntermediateKnobFiles = new System.Windows.Forms.CheckBox();
            this.textBoxAbsoluteOutputPath = new System.Windows.Forms.TextBox();
            this.buttonOutputDirectory = new System.Windows.Forms.Button();
            this.textBoxKnobOutputPath = new System.Windows.Forms.TextBox();
            this.textBoxTemplateName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxOutputPathAsInput = new System.Windows.Forms.CheckBox();
            this.buttonOpenKnobFile = new System.Windows.Forms.Button();
            this.textBoxKnobInputPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorBeforeToolStrip = new System.Windows.Forms.ToolStripSeparator();
            this.recentFileMenuItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDebugWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogKnobInput = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialogOutputPath = new System.Windows.Forms.FolderBrowserDialog();
            this.dataGridViewTemplateIteration = new System.Windows.Forms.DataGridView();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inputDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.previewDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.templateIterationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bindingNavigatorIterations = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTemplateIterationUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTemplateIterationDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainerIteration = new System.Windows.Forms.ToolStripContainer();
            this.bindingNavigatorOperations = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorAddNewItem1 = new System.Windows.Forms.ToolStripButton();
            this.bindingSourceTemplateOperations = new System.Windows.Forms.BindingSource(this.components);
            this.bindingNavigatorDeleteItem1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainerOperations = new System.Windows.Forms.ToolStripContainer();
            this.dataGridViewTemplateOperation = new System.Windows.Forms.DataGridView();
            this.groupBoxIterations = new System.Windows.Forms.GroupBox();
            this.groupBoxOperations = new System.Windows.Forms.GroupBox();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.panelPreviewContainer = new System.Windows.Forms.Panel();
            this.labelGenerateForPreview = new System.Windows.Forms.Label();
            this.panelPreviewGenerated = new System.Windows.Forms.Panel();
            this.radioButtonTestMouse = new System.Windows.Forms.RadioButton();
            this.radioButtonPreview = new System.Windows.Forms.RadioButton();
            this.splitContainerIterationsOperations = new System.Windows.Forms.SplitContainer();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.openFileDialogKnobTemplate = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogKnobTemplate = new System.Windows.Forms.SaveFileDialog();
            this.toolStripContainerMain = new System.Windows.Forms.ToolStripContainer();
            this.panelMain = new System.Windows.Forms.Panel();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.toolStripTop = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.layerDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.operationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKnobTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTemplateIteration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateIterationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorIterations)).BeginInit();
            this.bindingNavigatorIterations.SuspendLayout();
            this.toolStripContainerIteration.ContentPanel.SuspendLayout();
            this.toolStripContainerIteration.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerIteration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorOperations)).BeginInit();
            this.bindingNavigatorOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTemplateOperations)).BeginInit();
            this.toolStripContainerOperations.ContentPanel.SuspendLayout();
            this.toolStripContainerOperations.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTemplateOperation)).BeginInit();
            this.groupBoxIterations.SuspendLayout();
            this.groupBoxOperations.SuspendLayout();
            this.groupBoxPreview.SuspendLayout();
            this.panelPreviewContainer.SuspendLayout();
            this.splitContainerIterationsOperations.Panel1.SuspendLayout();
            this.splitContainerIterationsOperations.Panel2.SuspendLayout();
            this.splitContainerIterationsOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.statusStripMain.SuspendLayout();
            this.toolStripContainerMain.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainerMain.ContentPanel.SuspendLayout();
            this.toolStripContainerMain.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.toolStripTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.buttonGenerate);
            this.groupBoxGeneral.Controls.Add(this.label4);
            this.groupBoxGeneral.Controls.Add(this.comboBoxOutputAlignement);
            this.groupBoxGeneral.Controls.Add(this.pictureBoxPreview);
            this.groupBoxGeneral.Controls.Add(this.label3);
            this.groupBoxGeneral.Controls.Add(this.checkBoxSaveIntermediateKnobFiles);
            this.groupBoxGeneral.Controls.Add(this.textBoxAbsoluteOutputPath);
            this.groupBoxGeneral.Controls.Add(this.buttonOutputDirectory);
            this.groupBoxGeneral.Controls.Add(this.textBoxKnobOutputPath);
            this.groupBoxGeneral.Controls.Add(this.textBoxTemplateName);
            this.groupBoxGeneral.Controls.Add(this.label2);
            this.groupBoxGeneral.Controls.Add(this.checkBoxOutputPathAsInput);
            this.groupBoxGeneral.Controls.Add(this.buttonOpenKnobFile);
            this.groupBoxGeneral.Controls.Add(this.textBoxKnobInputPath);
            this.groupBoxGeneral.Controls.Add(this.label1);
            this.groupBoxGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxGeneral.Location = new System.Drawing.Point(0, 0);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.Size = new System.Drawing.Size(824, 150);
            this.groupBoxGeneral.TabIndex = 0;
            this.groupBoxGeneral.TabStop = false;
            this.groupBoxGeneral.Text = "General";
            // 
            // buttonGenerate
            // 
            this.buttonGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGenerate.Image = NKnobMan.Templatizer.Properties.Resources.lightning;
            this.buttonGenerate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGenerate.Location = new System.Drawing.Point(129, 109);
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Size = new System.Drawing.Size(157, 35);
            this.buttonGenerate.TabIndex = 11;
            this.buttonGenerate.Text = "Generate";
            this.buttonGenerate.UseVisualStyleBackColor = true;
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Output Alignement";
            // 
            // comboBoxOutputAlignement
            // 
            this.comboBoxOutputAlignement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxOutputAlignement.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bindingSourceKnobTemplate, "OutputAlignement", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboBoxOutputAlignement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputAlignement.FormattingEnabled = true;
            this.comboBoxOutputAlignement.Location = new System.Drawing.Point(101, 82);
            this.comboBoxOutputAlignement.Name = "comboBoxOutputAlignement";
            this.comboBoxOutputAlignement.Size = new System.Drawing.Size(220, 21);
            this.comboBoxOutputAlignement.TabIndex = 14;
            this.comboBoxOutputAlignement.SelectedIndexChanged += new System.EventHandler(this.comboBoxOutputAlignement_SelectedIndexChanged);
            // 
            // bindingSourceKnobTemplate
            // 
            this.bindingSourceKnobTemplate.DataSource = typeof(NKnobMan.Templatizer.KnobTemplate);
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPreview.DataBindings.Add(new System.Windows.Forms.Binding("Image", this.bindingSourceKnobTemplate, "KnobPreview", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pictureBoxPreview.Location = new System.Drawing.Point(391, 19);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxPreview.TabIndex = 9;
            this.pictureBoxPreview.TabStop = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(472, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Output Path";
            // 
            // checkBoxSaveIntermediateKnobFiles
            // 
            this.checkBoxSaveIntermediateKnobFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSaveIntermediateKnobFiles.AutoSize = true;
            this.checkBoxSaveIntermediateKnobFiles.Checked = true;
            this.checkBoxSaveIntermediateKnobFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaveIntermediateKnobFiles.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceKnobTemplate, "SaveIntermediateKnobs", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxSaveIntermediateKnobFiles.Location = new System.Drawing.Point(475, 68);
            this.checkBoxSaveIntermediateKnobFiles.Name = "checkBoxSaveIntermediateKnobFiles";
            this.checkBoxSaveIntermediateKnobFiles.Size = new System.Drawing.Size(164, 17);
            this.checkBoxSaveIntermediateKnobFiles.TabIndex = 8;
            this.checkBoxSaveIntermediateKnobFiles.Text = "Save Intermediate Knob Files";
            this.checkBoxSaveIntermediateKnobFiles.UseVisualStyleBackColor = true;
            // 
            // textBoxAbsoluteOutputPath
            // 
            this.textBoxAbsoluteOutputPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAbsoluteOutputPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceKnobTemplate, "AbsoluteOutputPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxAbsoluteOutputPath.Location = new System.Drawing.Point(475, 109);
            this.textBoxAbsoluteOutputPath.Name = "textBoxAbsoluteOutputPath";
            this.textBoxAbsoluteOutputPath.ReadOnly = true;
            this.textBoxAbsoluteOutputPath.Size = new System.Drawing.Size(292, 20);
            this.textBoxAbsoluteOutputPath.TabIndex = 12;
            // 
            // buttonOutputDirectory
            // 
            this.buttonOutputDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOutputDirectory.Enabled = false;
            this.buttonOutputDirectory.Image = NKnobMan.Templatizer.Properties.Resources.folder;
            this.buttonOutputDirectory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOutputDirectory.Location = new System.Drawing.Point(773, 36);
            this.buttonOutputDirectory.Name = "buttonOutputDirectory";
            this.buttonOutputDirectory.Size = new System.Drawing.Size(43, 31);
            this.buttonOutputDirectory.TabIndex = 7;
            this.buttonOutputDirectory.Text = "...";
            this.buttonOutputDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOutputDirectory.UseVisualStyleBackColor = true;
            this.buttonOutputDirectory.Click += new System.EventHandler(this.buttonOutputDirectory_Click);
            // 
            // textBoxKnobOutputPath
            // 
            this.textBoxKnobOutputPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxKnobOutputPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceKnobTemplate, "OutputPath", true));
            this.textBoxKnobOutputPath.Enabled = false;
            this.textBoxKnobOutputPath.Location = new System.Drawing.Point(475, 42);
            this.textBoxKnobOutputPath.Name = "textBoxKnobOutputPath";
            this.textBoxKnobOutputPath.Size = new System.Drawing.Size(292, 20);
            this.textBoxKnobOutputPath.TabIndex = 6;
            // 
            // textBoxTemplateName
            // 
            this.textBoxTemplateName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTemplateName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceKnobTemplate, "TemplateName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxTemplateName.Location = new System.Drawing.Point(101, 56);
            this.textBoxTemplateName.Name = "textBoxTemplateName";
            this.textBoxTemplateName.Size = new System.Drawing.Size(220, 20);
            this.textBoxTemplateName.TabIndex = 3;
            this.textBoxTemplateName.Validated += new System.EventHandler(this.textBoxTemplateName_Validated);
            this.textBoxTemplateName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTemplateName_KeyPress);
            this.textBoxTemplateName.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxTemplateName_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Template Name";
            // 
            // checkBoxOutputPathAsInput
            // 
            this.checkBoxOutputPathAsInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxOutputPathAsInput.AutoSize = true;
            this.checkBoxOutputPathAsInput.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSourceKnobTemplate, "UseKnobInputPathAsOutputPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxOutputPathAsInput.Location = new System.Drawing.Point(475, 19);
            this.checkBoxOutputPathAsInput.Name = "checkBoxOutputPathAsInput";
            this.checkBoxOutputPathAsInput.Size = new System.Drawing.Size(192, 17);
            this.checkBoxOutputPathAsInput.TabIndex = 5;
            this.checkBoxOutputPathAsInput.Text = "Use Knob Path as Output Directory";
            this.checkBoxOutputPathAsInput.UseVisualStyleBackColor = true;
            this.checkBoxOutputPathAsInput.CheckedChanged += new System.EventHandler(this.checkBoxOutputPathAsInput_CheckedChanged);
            // 
            // buttonOpenKnobFile
            // 
            this.buttonOpenKnobFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpenKnobFile.Image = NKnobMan.Templatizer.Properties.Resources.folder_page;
            this.buttonOpenKnobFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOpenKnobFile.Location = new System.Drawing.Point(327, 25);
            this.buttonOpenKnobFile.Name = "buttonOpenKnobFile";
            this.buttonOpenKnobFile.Size = new System.Drawing.Size(43, 31);
            this.buttonOpenKnobFile.TabIndex = 4;
            this.buttonOpenKnobFile.Text = "...";
            this.buttonOpenKnobFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOpenKnobFile.UseVisualStyleBackColor = true;
            this.buttonOpenKnobFile.Click += new System.EventHandler(this.buttonOpenKnobFile_Click);
            // 
            // textBoxKnobInputPath
            // 
            this.textBoxKnobInputPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxKnobInputPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceKnobTemplate, "KnobInputPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxKnobInputPath.Location = new System.Drawing.Point(101, 31);
            this.textBoxKnobInputPath.Name = "textBoxKnobInputPath";
            this.textBoxKnobInputPath.ReadOnly = true;
            this.textBoxKnobInputPath.Size = new System.Drawing.Size(220, 20);
            this.textBoxKnobInputPath.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Knob Input";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(3, 3);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(824, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newTemplateToolStripMenuItem,
            this.loadTemplateToolStripMenuItem,
            this.saveTemplateToolStripMenuItem,
            this.saveAsTemplateToolStripMenuItem,
            this.toolStripSeparatorBeforeToolStrip,
            this.recentFileMenuItemToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newTemplateToolStripMenuItem
            // 
            this.newTemplateToolStripMenuItem.Image = NKnobMan.Templatizer.Properties.Resources.page;
            this.newTemplateToolStripMenuItem.Name = "newTemplateToolStripMenuItem";
            this.newTemplateToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newTemplateToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.newTemplateToolStripMenuItem.Text = "&New Template";
            this.newTemplateToolStripMenuItem.Click += new System.EventHandler(this.newTemplateToolStripMenuItem_Click);
            // 
            // loadTemplateToolStripMenuItem
            // 
            this.loadTemplateToolStripMenuItem.Image = NKnobMan.Templatizer.Properties.Resources.folder_page;
            this.loadTemplateToolStripMenuItem.Name = "loadTemplateToolStripMenuItem";
            this.loadTemplateToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.loadTemplateToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.loadTemplateToolStripMenuItem.Text = "&Open Template...";
            this.loadTemplateToolStripMenuItem.Click += new System.EventHandler(this.loadTemplateToolStripMenuItem_Click);
            // 
            // saveTemplateToolStripMenuItem
            // 
            this.saveTemplateToolStripMenuItem.Image = NKnobMan.Templatizer.Properties.Resources.disk;
            this.saveTemplateToolStripMenuItem.Name = "saveTemplateToolStripMenuItem";
            this.saveTemplateToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveTemplateToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.saveTemplateToolStripMenuItem.Text = "&Save Template";
            this.saveTemplateToolStripMenuItem.Click += new System.EventHandler(this.saveTemplateToolStripMenuItem_Click);
            // 
            // saveAsTemplateToolStripMenuItem
            // 
            this.saveAsTemplateToolStripMenuItem.Image = NKnobMan.Templatizer.Properties.Resources.page_save;
            this.saveAsTemplateToolStripMenuItem.Name = "saveAsTemplateToolStripMenuItem";
            this.saveAsTemplateToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.saveAsTemplateToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.saveAsTemplateToolStripMenuItem.Text = "Save &As Template...";
            this.saveAsTemplateToolStripMenuItem.Click += new System.EventHandler(this.saveAsTemplateToolStripMenuItem_Click);
            // 
            // toolStripSeparatorBeforeToolStrip
            // 
            this.toolStripSeparatorBeforeToolStrip.Name = "toolStripSeparatorBeforeToolStrip";
            this.toolStripSeparatorBeforeToolStrip.Size = new System.Drawing.Size(245, 6);
            // 
            // recentFileMenuItemToolStripMenuItem
            // 
            this.recentFileMenuItemToolStripMenuItem.Name = "recentFileMenuItemToolStripMenuItem";
            this.recentFileMenuItemToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.recentFileMenuItemToolStripMenuItem.Text = "RecentFileMenuItem";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(245, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = NKnobMan.Templatizer.Properties.Resources.door_in;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHelpToolStripMenuItem,
            this.viewDebugWindowToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // showHelpToolStripMenuItem
            // 
            this.showHelpToolStripMenuItem.Image = NKnobMan.Templatizer.Properties.Resources.help;
            this.showHelpToolStripMenuItem.Name = "showHelpToolStripMenuItem";
            this.showHelpToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.showHelpToolStripMenuItem.Text = "Show Help";
            this.showHelpToolStripMenuItem.Click += new System.EventHandler(this.showHelpToolStripMenuItem_Click);
            // 
            // viewDebugWindowToolStripMenuItem
            // 
            this.viewDebugWindowToolStripMenuItem.Name = "viewDebugWindowToolStripMenuItem";
            this.viewDebugWindowToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.viewDebugWindowToolStripMenuItem.Text = "View Debug Window";
            this.viewDebugWindowToolStripMenuItem.Click += new System.EventHandler(this.viewDebugWindowToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // openFileDialogKnobInput
            // 
            this.openFileDialogKnobInput.DefaultExt = "knob";
            this.openFileDialogKnobInput.Filter = "Knob (*.knob)|*.knob";
            this.openFileDialogKnobInput.Title = "Open Knob file to use as a template";
            // 
            // dataGridViewTemplateIteration
            // 
            this.dataGridViewTemplateIteration.AllowUserToAddRows = false;
            this.dataGridViewTemplateIteration.AutoGenerateColumns = false;
            this.dataGridViewTemplateIteration.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTemplateIteration.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewTemplateIteration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTemplateIteration.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn,
            this.inputDataGridViewTextBoxColumn,
            this.previewDataGridViewTextBoxColumn});
            this.dataGridViewTemplateIteration.DataSource = this.templateIterationBindingSource;
            this.dataGridViewTemplateIteration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTemplateIteration.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewTemplateIteration.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTemplateIteration.MultiSelect = false;
            this.dataGridViewTemplateIteration.Name = "dataGridViewTemplateIteration";
            this.dataGridViewTemplateIteration.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTemplateIteration.Size = new System.Drawing.Size(401, 118);
            this.dataGridViewTemplateIteration.TabIndex = 2;
            this.dataGridViewTemplateIteration.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTemplateIteration_CellValidated);
            this.dataGridViewTemplateIteration.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewTemplateIteration_CellValidating);
            this.dataGridViewTemplateIteration.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewTemplateIteration_DataError);
            this.dataGridViewTemplateIteration.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView_EditingControlShowing);
            this.dataGridViewTemplateIteration.SelectionChanged += new System.EventHandler(this.dataGridViewTemplateIteration_SelectionChanged);
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            // 
            // inputDataGridViewTextBoxColumn
            // 
            this.inputDataGridViewTextBoxColumn.DataPropertyName = "Input";
            this.inputDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.inputDataGridViewTextBoxColumn.HeaderText = "Input";
            this.inputDataGridViewTextBoxColumn.Name = "inputDataGridViewTextBoxColumn";
            this.inputDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.inputDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // previewDataGridViewTextBoxColumn
            // 
            this.previewDataGridViewTextBoxColumn.DataPropertyName = "Preview";
            this.previewDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.previewDataGridViewTextBoxColumn.HeaderText = "Preview";
            this.previewDataGridViewTextBoxColumn.Name = "previewDataGridViewTextBoxColumn";
            this.previewDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.previewDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // templateIterationBindingSource
            // 
            this.templateIterationBindingSource.DataMember = "Iterations";
            this.templateIterationBindingSource.DataSource = this.bindingSourceKnobTemplate;
            this.templateIterationBindingSource.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceTemplateIteration_AddingNew);
            this.templateIterationBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.templateIterationBindingSource_ListChanged);
            // 
            // bindingNavigatorIterations
            // 
            this.bindingNavigatorIterations.AddNewItem = this.bindingNavigatorAddNewItem;
            this.bindingNavigatorIterations.BindingSource = this.templateIterationBindingSource;
            this.bindingNavigatorIterations.CountItem = null;
            this.bindingNavigatorIterations.DeleteItem = null;
            this.bindingNavigatorIterations.Dock = System.Windows.Forms.DockStyle.None;
            this.bindingNavigatorIterations.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigatorIterations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorAddNewItem,
            this.bindingNavigatorDeleteItem,
            this.toolStripButtonTemplateIterationUp,
            this.toolStripButtonTemplateIterationDown});
            this.bindingNavigatorIterations.Location = new System.Drawing.Point(3, 0);
            this.bindingNavigatorIterations.MoveFirstItem = null;
            this.bindingNavigatorIterations.MoveLastItem = null;
            this.bindingNavigatorIterations.MoveNextItem = null;
            this.bindingNavigatorIterations.MovePreviousItem = null;
            this.bindingNavigatorIterations.Name = "bindingNavigatorIterations";
            this.bindingNavigatorIterations.PositionItem = null;
            this.bindingNavigatorIterations.Size = new System.Drawing.Size(95, 25);
            this.bindingNavigatorIterations.TabIndex = 3;
            this.bindingNavigatorIterations.Text = "Iterations";
            // 
            // bindingNavigatorAddNewItem
            // 
            this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorAddNewItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorAddNewItem.Text = "Add new";
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorDeleteItem.Text = "Delete";
            this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
            // 
            // toolStripButtonTemplateIterationUp
            // 
            this.toolStripButtonTemplateIterationUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTemplateIterationUp.Image = NKnobMan.Templatizer.Properties.Resources.arrow_up;
            this.toolStripButtonTemplateIterationUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTemplateIterationUp.Name = "toolStripButtonTemplateIterationUp";
            this.toolStripButtonTemplateIterationUp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTemplateIterationUp.Text = "Move Iteration Up";
            this.toolStripButtonTemplateIterationUp.Click += new System.EventHandler(this.toolStripButtonTemplateIterationUp_Click);
            // 
            // toolStripButtonTemplateIterationDown
            // 
            this.toolStripButtonTemplateIterationDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTemplateIterationDown.Image = NKnobMan.Templatizer.Properties.Resources.arrow_down;
            this.toolStripButtonTemplateIterationDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTemplateIterationDown.Name = "toolStripButtonTemplateIterationDown";
            this.toolStripButtonTemplateIterationDown.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTemplateIterationDown.Text = "Move Iteration Down";
            this.toolStripButtonTemplateIterationDown.Click += new System.EventHandler(this.toolStripButtonTemplateIterationDown_Click);
            // 
            // toolStripContainerIteration
            // 
            // 
            // toolStripContainerIteration.ContentPanel
            // 
            this.toolStripContainerIteration.ContentPanel.Controls.Add(this.dataGridViewTemplateIteration);
            this.toolStripContainerIteration.ContentPanel.Size = new System.Drawing.Size(401, 118);
            this.toolStripContainerIteration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerIteration.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainerIteration.Name = "toolStripContainerIteration";
            this.toolStripContainerIteration.Size = new System.Drawing.Size(401, 143);
            this.toolStripContainerIteration.TabIndex = 4;
            this.toolStripContainerIteration.Text = "toolStripContainer1";
            // 
            // toolStripContainerIteration.TopToolStripPanel
            // 
            this.toolStripContainerIteration.TopToolStripPanel.Controls.Add(this.bindingNavigatorIterations);
            // 
            // bindingNavigatorOperations
            // 
            this.bindingNavigatorOperations.AddNewItem = this.bindingNavigatorAddNewItem1;
            this.bindingNavigatorOperations.BindingSource = this.bindingSourceTemplateOperations;
            this.bindingNavigatorOperations.CountItem = null;
            this.bindingNavigatorOperations.DeleteItem = null;
            this.bindingNavigatorOperations.Dock = System.Windows.Forms.DockStyle.None;
            this.bindingNavigatorOperations.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigatorOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorAddNewItem1,
            this.bindingNavigatorDeleteItem1});
            this.bindingNavigatorOperations.Location = new System.Drawing.Point(3, 0);
            this.bindingNavigatorOperations.MoveFirstItem = null;
            this.bindingNavigatorOperations.MoveLastItem = null;
            this.bindingNavigatorOperations.MoveNextItem = null;
            this.bindingNavigatorOperations.MovePreviousItem = null;
            this.bindingNavigatorOperations.Name = "bindingNavigatorOperations";
            this.bindingNavigatorOperations.PositionItem = null;
            this.bindingNavigatorOperations.Size = new System.Drawing.Size(49, 25);
            this.bindingNavigatorOperations.TabIndex = 5;
            this.bindingNavigatorOperations.Text = "Operations";
            // 
            // bindingNavigatorAddNewItem1
            // 
            this.bindingNavigatorAddNewItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorAddNewItem1.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorAddNewItem1.Image")));
            this.bindingNavigatorAddNewItem1.Name = "bindingNavigatorAddNewItem1";
            this.bindingNavigatorAddNewItem1.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorAddNewItem1.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorAddNewItem1.Text = "Add new";
            // 
            // bindingSourceTemplateOperations
            // 
            this.bindingSourceTemplateOperations.DataSource = typeof(NKnobMan.Templatizer.TemplateOperation);
            this.bindingSourceTemplateOperations.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bindingSourceTemplateOperations_ListChanged);
            // 
            // bindingNavigatorDeleteItem1
            // 
            this.bindingNavigatorDeleteItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorDeleteItem1.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem1.Image")));
            this.bindingNavigatorDeleteItem1.Name = "bindingNavigatorDeleteItem1";
            this.bindingNavigatorDeleteItem1.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorDeleteItem1.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorDeleteItem1.Text = "Delete";
            this.bindingNavigatorDeleteItem1.Click += new System.EventHandler(this.bindingNavigatorDeleteItem1_Click);
            // 
            // toolStripContainerOperations
            // 
            // 
            // toolStripContainerOperations.ContentPanel
            // 
            this.toolStripContainerOperations.ContentPanel.Controls.Add(this.dataGridViewTemplateOperation);
            this.toolStripContainerOperations.ContentPanel.Size = new System.Drawing.Size(401, 170);
            this.toolStripContainerOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerOperations.Location = new System.Drawing.Point(3, 16);
            this.toolStripContainerOperations.Name = "toolStripContainerOperations";
            this.toolStripContainerOperations.Size = new System.Drawing.Size(401, 195);
            this.toolStripContainerOperations.TabIndex = 6;
            this.toolStripContainerOperations.Text = "toolStripContainer2";
            // 
            // toolStripContainerOperations.TopToolStripPanel
            // 
            this.toolStripContainerOperations.TopToolStripPanel.Controls.Add(this.bindingNavigatorOperations);
            // 
            // dataGridViewTemplateOperation
            // 
            this.dataGridViewTemplateOperation.AllowUserToAddRows = false;
            this.dataGridViewTemplateOperation.AutoGenerateColumns = false;
            this.dataGridViewTemplateOperation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTemplateOperation.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewTemplateOperation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTemplateOperation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.layerDataGridViewTextBoxColumn,
            this.operationDataGridViewTextBoxColumn,
            this.valueDataGridViewTextBoxColumn});
            this.dataGridViewTemplateOperation.DataSource = this.bindingSourceTemplateOperations;
            this.dataGridViewTemplateOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTemplateOperation.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewTemplateOperation.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTemplateOperation.MultiSelect = false;
            this.dataGridViewTemplateOperation.Name = "dataGridViewTemplateOperation";
            this.dataGridViewTemplateOperation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewTemplateOperation.Size = new System.Drawing.Size(401, 170);
            this.dataGridViewTemplateOperation.TabIndex = 0;
            this.dataGridViewTemplateOperation.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTemplateOperation_CellValueChanged);
            this.dataGridViewTemplateOperation.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewTemplateOperation_CurrentCellDirtyStateChanged);
            this.dataGridViewTemplateOperation.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView_EditingControlShowing);
            this.dataGridViewTemplateOperation.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewTemplateOperation_DataError);
            // 
            // groupBoxIterations
            // 
            this.groupBoxIterations.Controls.Add(this.toolStripContainerIteration);
            this.groupBoxIterations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIterations.Location = new System.Drawing.Point(0, 0);
            this.groupBoxIterations.Name = "groupBoxIterations";
            this.groupBoxIterations.Size = new System.Drawing.Size(407, 162);
            this.groupBoxIterations.TabIndex = 7;
            this.groupBoxIterations.TabStop = false;
            this.groupBoxIterations.Text = "Iterations";
            // 
            // groupBoxOperations
            // 
            this.groupBoxOperations.Controls.Add(this.toolStripContainerOperations);
            this.groupBoxOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOperations.Enabled = false;
            this.groupBoxOperations.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOperations.Name = "groupBoxOperations";
            this.groupBoxOperations.Size = new System.Drawing.Size(407, 214);
            this.groupBoxOperations.TabIndex = 8;
            this.groupBoxOperations.TabStop = false;
            this.groupBoxOperations.Text = "Operations";
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.Controls.Add(this.panelPreviewContainer);
            this.groupBoxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPreview.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.groupBoxPreview.Size = new System.Drawing.Size(413, 380);
            this.groupBoxPreview.TabIndex = 9;
            this.groupBoxPreview.TabStop = false;
            this.groupBoxPreview.Text = "Preview";
            // 
            // panelPreviewContainer
            // 
            this.panelPreviewContainer.AutoScroll = true;
            this.panelPreviewContainer.Controls.Add(this.labelGenerateForPreview);
            this.panelPreviewContainer.Controls.Add(this.panelPreviewGenerated);
            this.panelPreviewContainer.Controls.Add(this.radioButtonTestMouse);
            this.panelPreviewContainer.Controls.Add(this.radioButtonPreview);
            this.panelPreviewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreviewContainer.Location = new System.Drawing.Point(3, 16);
            this.panelPreviewContainer.Name = "panelPreviewContainer";
            this.panelPreviewContainer.Size = new System.Drawing.Size(407, 361);
            this.panelPreviewContainer.TabIndex = 0;
            // 
            // labelGenerateForPreview
            // 
            this.labelGenerateForPreview.AutoSize = true;
            this.labelGenerateForPreview.ForeColor = System.Drawing.Color.Brown;
            this.labelGenerateForPreview.Location = new System.Drawing.Point(183, 13);
            this.labelGenerateForPreview.Name = "labelGenerateForPreview";
            this.labelGenerateForPreview.Size = new System.Drawing.Size(83, 13);
            this.labelGenerateForPreview.TabIndex = 3;
            this.labelGenerateForPreview.Text = "Text for preview";
            // 
            // panelPreviewGenerated
            // 
            this.panelPreviewGenerated.Location = new System.Drawing.Point(0, 34);
            this.panelPreviewGenerated.Name = "panelPreviewGenerated";
            this.panelPreviewGenerated.Size = new System.Drawing.Size(512, 478);
            this.panelPreviewGenerated.TabIndex = 0;
            this.panelPreviewGenerated.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreviewGenerated_Paint);
            // 
            // radioButtonTestMouse
            // 
            this.radioButtonTestMouse.AutoSize = true;
            this.radioButtonTestMouse.Location = new System.Drawing.Point(74, 11);
            this.radioButtonTestMouse.Name = "radioButtonTestMouse";
            this.radioButtonTestMouse.Size = new System.Drawing.Size(103, 17);
            this.radioButtonTestMouse.TabIndex = 2;
            this.radioButtonTestMouse.Text = "Test with Mouse";
            this.toolTipMain.SetToolTip(this.radioButtonTestMouse, "Mouse the mouse hover the button, Click left button to change the knob, Click Rig" +
                    "ht button to disable it");
            this.radioButtonTestMouse.UseVisualStyleBackColor = true;
            this.radioButtonTestMouse.CheckedChanged += new System.EventHandler(this.radioButtonTestMouse_CheckedChanged);
            // 
            // radioButtonPreview
            // 
            this.radioButtonPreview.AutoSize = true;
            this.radioButtonPreview.Checked = true;
            this.radioButtonPreview.Location = new System.Drawing.Point(5, 11);
            this.radioButtonPreview.Name = "radioButtonPreview";
            this.radioButtonPreview.Size = new System.Drawing.Size(63, 17);
            this.radioButtonPreview.TabIndex = 1;
            this.radioButtonPreview.TabStop = true;
            this.radioButtonPreview.Text = "Preview";
            this.radioButtonPreview.UseVisualStyleBackColor = true;
            this.radioButtonPreview.CheckedChanged += new System.EventHandler(this.radioButtonPreview_CheckedChanged);
            // 
            // splitContainerIterationsOperations
            // 
            this.splitContainerIterationsOperations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerIterationsOperations.Enabled = false;
            this.splitContainerIterationsOperations.Location = new System.Drawing.Point(0, 0);
            this.splitContainerIterationsOperations.Name = "splitContainerIterationsOperations";
            this.splitContainerIterationsOperations.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerIterationsOperations.Panel1
            // 
            this.splitContainerIterationsOperations.Panel1.Controls.Add(this.groupBoxIterations);
            // 
            // splitContainerIterationsOperations.Panel2
            // 
            this.splitContainerIterationsOperations.Panel2.Controls.Add(this.groupBoxOperations);
            this.splitContainerIterationsOperations.Size = new System.Drawing.Size(407, 380);
            this.splitContainerIterationsOperations.SplitterDistance = 162;
            this.splitContainerIterationsOperations.TabIndex = 10;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DataPropertyName = "Input";
            this.dataGridViewComboBoxColumn1.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dataGridViewComboBoxColumn1.HeaderText = "Input";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Width = 358;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.DataPropertyName = "Input";
            this.dataGridViewComboBoxColumn2.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dataGridViewComboBoxColumn2.HeaderText = "Input";
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Width = 358;
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.DataPropertyName = "Input";
            this.dataGridViewComboBoxColumn3.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dataGridViewComboBoxColumn3.HeaderText = "Input";
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            this.dataGridViewComboBoxColumn3.Width = 358;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // statusStripMain
            // 
            this.statusStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBar});
            this.statusStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStripMain.Location = new System.Drawing.Point(0, 0);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(824, 22);
            this.statusStripMain.TabIndex = 12;
            this.statusStripMain.Text = "statusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(84, 17);
            this.toolStripStatusLabel.Text = "Status Bar Text";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // openFileDialogKnobTemplate
            // 
            this.openFileDialogKnobTemplate.DefaultExt = "knobx";
            this.openFileDialogKnobTemplate.Filter = "Knob Template files (*.knobx)|*.knobx";
            this.openFileDialogKnobTemplate.Title = "Open a Knob Template";
            // 
            // saveFileDialogKnobTemplate
            // 
            this.saveFileDialogKnobTemplate.DefaultExt = "knobx";
            this.saveFileDialogKnobTemplate.Filter = "Knob Template files (*.knobx)|*.knobx";
            this.saveFileDialogKnobTemplate.Title = "Save As current Knob Template";
            // 
            // toolStripContainerMain
            // 
            // 
            // toolStripContainerMain.BottomToolStripPanel
            // 
            this.toolStripContainerMain.BottomToolStripPanel.Controls.Add(this.statusStripMain);
            // 
            // toolStripContainerMain.ContentPanel
            // 
            this.toolStripContainerMain.ContentPanel.Controls.Add(this.panelMain);
            this.toolStripContainerMain.ContentPanel.Size = new System.Drawing.Size(824, 530);
            this.toolStripContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerMain.Location = new System.Drawing.Point(3, 27);
            this.toolStripContainerMain.Name = "toolStripContainerMain";
            this.toolStripContainerMain.Size = new System.Drawing.Size(824, 577);
            this.toolStripContainerMain.TabIndex = 13;
            this.toolStripContainerMain.Text = "toolStripContainer1";
            // 
            // toolStripContainerMain.TopToolStripPanel
            // 
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolStripTop);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.splitContainerMain);
            this.panelMain.Controls.Add(this.groupBoxGeneral);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(824, 530);
            this.panelMain.TabIndex = 0;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 150);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainerIterationsOperations);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.groupBoxPreview);
            this.splitContainerMain.Size = new System.Drawing.Size(824, 380);
            this.splitContainerMain.SplitterDistance = 407;
            this.splitContainerMain.TabIndex = 14;
            // 
            // toolStripTop
            // 
            this.toolStripTop.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripButton1,
            this.toolStripButton3,
            this.toolStripButton4});
            this.toolStripTop.Location = new System.Drawing.Point(3, 0);
            this.toolStripTop.Name = "toolStripTop";
            this.toolStripTop.Size = new System.Drawing.Size(104, 25);
            this.toolStripTop.TabIndex = 0;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = NKnobMan.Templatizer.Properties.Resources.page;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "New template";
            this.toolStripButton2.Click += new System.EventHandler(this.newTemplateToolStripMenuItem_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = NKnobMan.Templatizer.Properties.Resources.folder_page;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Open Template...";
            this.toolStripButton1.Click += new System.EventHandler(this.loadTemplateToolStripMenuItem_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = NKnobMan.Templatizer.Properties.Resources.disk;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "Save Template";
            this.toolStripButton3.Click += new System.EventHandler(this.saveTemplateToolStripMenuItem_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = NKnobMan.Templatizer.Properties.Resources.page_save;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "Save As Template...";
            this.toolStripButton4.Click += new System.EventHandler(this.saveAsTemplateToolStripMenuItem_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Value";
            dataGridViewCellStyle1.NullValue = null;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn1.FillWeight = 30F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Value";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 40;
            // 
            // layerDataGridViewTextBoxColumn
            // 
            this.layerDataGridViewTextBoxColumn.DataPropertyName = "Layer";
            this.layerDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.layerDataGridViewTextBoxColumn.FillWeight = 30F;
            this.layerDataGridViewTextBoxColumn.HeaderText = "Layer";
            this.layerDataGridViewTextBoxColumn.Name = "layerDataGridViewTextBoxColumn";
            this.layerDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.layerDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // operationDataGridViewTextBoxColumn
            // 
            this.operationDataGridViewTextBoxColumn.DataPropertyName = "Operation";
            this.operationDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.operationDataGridViewTextBoxColumn.HeaderText = "Operation";
            this.operationDataGridViewTextBoxColumn.Name = "operationDataGridViewTextBoxColumn";
            this.operationDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.operationDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // valueDataGridViewTextBoxColumn
            // 
            this.valueDataGridViewTextBoxColumn.DataPropertyName = "Value";
            dataGridViewCellStyle3.NullValue = null;
            this.valueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.valueDataGridViewTextBoxColumn.FillWeight = 60F;
            this.valueDataGridViewTextBoxColumn.HeaderText = "Value";
            this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            // 
            // TemplatizerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 607);
            this.Controls.Add(this.toolStripContainerMain);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(792, 524);
            this.Name = "TemplatizerForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = DefaultTitleBar;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemplatizerForm_FormClosing);
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceKnobTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTemplateIteration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateIterationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorIterations)).EndInit();
            this.bindingNavigatorIterations.ResumeLayout(false);
            this.bindingNavigatorIterations.PerformLayout();
            this.toolStripContainerIteration.ContentPanel.ResumeLayout(false);
            this.toolStripContainerIteration.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerIteration.TopToolStripPanel.PerformLayout();
            this.toolStripContainerIteration.ResumeLayout(false);
            this.toolStripContainerIteration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorOperations)).EndInit();
            this.bindingNavigatorOperations.ResumeLayout(false);
            this.bindingNavigatorOperations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTemplateOperations)).EndInit();
            this.toolStripContainerOperations.ContentPanel.ResumeLayout(false);
            this.toolStripContainerOperations.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerOperations.TopToolStripPanel.PerformLayout();
            this.toolStripContainerOperations.ResumeLayout(false);
            this.toolStripContainerOperations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTemplateOperation)).EndInit();
            this.groupBoxIterations.ResumeLayout(false);
            this.groupBoxOperations.ResumeLayout(false);
            this.groupBoxPreview.ResumeLayout(false);
            this.panelPreviewContainer.ResumeLayout(false);
            this.panelPreviewContainer.PerformLayout();
            this.splitContainerIterationsOperations.Panel1.ResumeLayout(false);
            this.splitContainerIterationsOperations.Panel2.ResumeLayout(false);
            this.splitContainerIterationsOperations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.toolStripContainerMain.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainerMain.BottomToolStripPanel.PerformLayout();
            this.toolStripContainerMain.ContentPanel.ResumeLayout(false);
            this.toolStripContainerMain.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerMain.TopToolStripPanel.PerformLayout();
            this.toolStripContainerMain.ResumeLayout(false);
            this.toolStripContainerMain.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.toolStripTop.ResumeLayout(false);
            this.toolStripTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
