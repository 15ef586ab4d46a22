// Stand-in for DevExpress WinForms, which no package registry here serves: the few members that
// this module calls, on System.Windows.Forms. The TreeList is a DataGridView in virtual mode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum FormatType { None, Numeric }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit
    {
        public string Name { get; set; }
        /// <summary>
        /// MaxLength is only stored in this stub, so typing is not limited, unlike DevExpress,
        /// where it caps the characters the editor accepts.
        /// </summary>
        public int MaxLength { get; set; }
        /// <summary>
        /// Appearance is only stored here and nothing paints its BackColor, while DevExpress paints
        /// it where Options.UseBackColor is set.
        /// </summary>
        public AppearanceObject Appearance { get; } = new();
        public FormatInfo DisplayFormat { get; } = new();
        public FormatInfo EditFormat { get; } = new();
        /// <summary>
        /// Mask is only stored in this stub and no typing is masked, unlike DevExpress, where a
        /// Numeric MaskType holds input to EditMask.
        /// </summary>
        public MaskProperties Mask { get; } = new();
        public event EventHandler EditValueChanged;

        /// <summary>
        /// Both are empty here, while DevExpress uses this pair to hold back updates from property
        /// changes until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Turns typed text into the edit value; false refuses it, telling the user at owner if given.
        /// </summary>
        public virtual bool ParseText(string text, Control owner, out object value)
        {
            value = text;
            return true;
        }

        public string Format(object value) => string.Format("{0:" + DisplayFormat.FormatString + "}", value);

        public void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    public class LabelControl : Label { }

    public class SimpleButton : Button { }

    /// <summary>
    /// A text box showing EditValue in Properties.DisplayFormat. EditValue is the typed text's value
    /// while Properties accepts it, else the last value; validation puts that value back in place of
    /// a refused text.
    /// </summary>
    public class TextEdit : TextBox
    {
        private object editValue;

        public TextEdit() { Properties = CreateProperties(); }

        public RepositoryItemTextEdit Properties { get; }

        public object EditValue
        {
            get { return Properties.ParseText(Text, null, out var value) ? value : editValue; }
            set { editValue = value; Text = Properties.Format(value); }
        }

        protected virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();

        protected override void OnValidating(CancelEventArgs e)
        {
            EditValue = Properties.ParseText(Text, this, out var value) ? value : editValue;
            base.OnValidating(e);
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(object record) { Record = record; }

        internal object Record { get; }
        internal int Level { get; set; }
        public List<TreeListNode> Nodes { get; } = new();
        /// <summary>
        /// A plain property in this stub: setting it from code repaints nothing until the grid next
        /// redraws, while DevExpress shows the new check state.
        /// </summary>
        public bool Checked { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public RepositoryItemTextEdit ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new();
    }

    public class TreeListOptionsColumn
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
    }
}

namespace DevExpress.XtraTreeList
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value)
        {
            Node = node;
            Column = column;
            Value = value;
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public object Value { get; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; }
    }

    /// <summary>
    /// The records of DataSource as a tree, each under the record whose KeyFieldName value is its
    /// ParentFieldName value: a grid row a record in tree order, the first column indented by depth,
    /// then a column a TreeListColumn, after a check box column shown on request.
    /// </summary>
    public class TreeList : DataGridView
    {
        private readonly List<TreeListNode> rows = new();
        private IList dataSource;

        public TreeList()
        {
            VirtualMode = true;
            AllowUserToAddRows = false;
            RowHeadersVisible = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            base.Columns.Add(new DataGridViewCheckBoxColumn { Visible = false });
        }

        public new event CellValueChangedEventHandler CellValueChanged;

        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new();
        public Control EmbeddedNavigator { get; } = new();
        public List<RepositoryItemTextEdit> RepositoryItems { get; } = new();
        public new List<TreeListColumn> Columns { get; } = new();

        public bool ShowCheckBoxes
        {
            get { return base.Columns[0].Visible; }
            set { base.Columns[0].Visible = value; }
        }

        public new IList DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                while (base.Columns.Count > 1) base.Columns.RemoveAt(1);
                foreach (var column in Columns)
                    base.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        HeaderText = column.Caption,
                        Tag = column,
                        DefaultCellStyle = { Format = column.ColumnEdit?.DisplayFormat.FormatString }
                    });
                rows.Clear();
                AddNodes(value.Cast<object>().Select(record => new TreeListNode(record)).ToList(), null);
                RowCount = rows.Count;
            }
        }

        public object GetDataRecordByNode(TreeListNode node) => node.Record;

        public List<TreeListNode> GetAllCheckedNodes() => rows.Where(node => node.Checked).ToList();

        /// <summary>
        /// This only repaints in the stub, so records added to or removed from DataSource after it
        /// was set get no row, whereas DevExpress reloads the nodes from the source. Changed fields
        /// of existing records do show, as cells read them when painted.
        /// </summary>
        public void RefreshDataSource() => Invalidate();

        private void AddNodes(List<TreeListNode> all, TreeListNode parent)
        {
            foreach (var node in all.Where(node => parent == null ? !all.Any(other => IsParent(other, node)) : IsParent(parent, node)))
            {
                node.Level = parent == null ? 0 : parent.Level + 1;
                rows.Add(node);
                parent?.Nodes.Add(node);
                AddNodes(all, node);
            }
        }

        private bool IsParent(TreeListNode parent, TreeListNode node)
        {
            var key = Field(node.Record, ParentFieldName);
            return key != null && key.Equals(Field(parent.Record, KeyFieldName));
        }

        private static object Field(object record, string name) => record.GetType().GetProperty(name)?.GetValue(record);

        private TreeListColumn Column(int index) => (TreeListColumn)base.Columns[index].Tag;

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            var node = rows[e.RowIndex];
            e.Value = e.ColumnIndex == 0 ? node.Checked : Field(node.Record, Column(e.ColumnIndex).FieldName);
            if (e.ColumnIndex == 1) e.Value = new string(' ', 4 * node.Level) + e.Value;
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = e.ColumnIndex > 0 && !(OptionsBehavior.Editable && Column(e.ColumnIndex).OptionsColumn.AllowFocus);
            base.OnCellBeginEdit(e);
        }

        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            if (CurrentCell.ColumnIndex == 0) CommitEdit(DataGridViewDataErrorContexts.Commit);
            base.OnCurrentCellDirtyStateChanged(e);
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            var edit = Column(e.ColumnIndex)?.ColumnEdit;
            e.Cancel = IsCurrentCellInEditMode && edit != null && !edit.ParseText(e.FormattedValue as string, EditingControl, out _);
            base.OnCellValidating(e);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            var node = rows[e.RowIndex];
            var column = Column(e.ColumnIndex);
            if (column == null)
            {
                node.Checked = Equals(e.Value, true);
                return;
            }
            var value = e.Value;
            if (column.ColumnEdit != null && !column.ColumnEdit.ParseText(e.Value as string, this, out value)) return;
            node.Record.GetType().GetProperty(column.FieldName).SetValue(node.Record, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
            column.ColumnEdit?.RaiseEditValueChanged(this);
        }
    }
}
