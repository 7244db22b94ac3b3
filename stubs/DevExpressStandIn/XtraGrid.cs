// Stands in for DevExpress WinForms controls (not served here): DevExpress.XtraGrid (GridControl,
// GridView, GridColumn), built on a System.Windows.Forms DataGridView that shows the rows of the
// DataSource in the view's visible columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A grid that shows its DataSource through its MainView. Like the real control, it binds to a list
    /// (IList) or a list source such as a DataTable; any other object, a plain sequence too, shows no rows.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>The handle GridView gives when no row is focused.</summary>
        public const int InvalidRowHandle = int.MinValue;

        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            Table = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AutoGenerateColumns = false,
                MultiSelect = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = System.Drawing.SystemColors.Window,
            };
            Table.Click += (s, e) => OnClick(e);
            Table.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(Table);
        }

        /// <summary>The DataGridView that draws the rows.</summary>
        internal DataGridView Table { get; }

        public ViewCollection ViewCollection { get; } = new ViewCollection();

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
                if (value != null && !ViewCollection.Contains(value)) ViewCollection.Add(value);
                mainView?.DataSourceChanged();
            }
        }

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                mainView?.DataSourceChanged();
            }
        }

        /// <summary>Reads the DataSource again.</summary>
        public void RefreshDataSource() => mainView?.DataSourceChanged();

        /// <summary>
        /// Both have empty bodies in this stub, while the real GridControl uses them to put off its
        /// initialization until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A way of showing the rows of a GridControl.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private int updateDepth;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                gridControl = value;
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        /// <summary>Holds the redrawing until the matching EndUpdate.</summary>
        public void BeginUpdate() => updateDepth++;

        public void EndUpdate()
        {
            if (updateDepth > 0) updateDepth--;
            if (updateDepth == 0) Refresh();
        }

        protected bool IsUpdateLocked => updateDepth > 0;

        internal abstract void DataSourceChanged();

        /// <summary>Shows the rows again.</summary>
        public abstract void Refresh();

        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>A table of the DataSource's rows: one column per visible GridColumn, in VisibleIndex order.</summary>
    public class GridView : BaseView
    {
        private IList rows = new object[0];
        private PropertyDescriptorCollection listProperties;
        private bool dataDirty = true;
        private List<GridColumn> shown = new List<GridColumn>();

        public GridView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

        /// <summary>The number of data rows.</summary>
        public int RowCount => rows.Count;

        /// <summary>The handle of the current row, or GridControl.InvalidRowHandle.</summary>
        public int FocusedRowHandle
        {
            get => GridControl?.Table.CurrentRow?.Index ?? GridControl.InvalidRowHandle;
            set
            {
                var table = GridControl?.Table;
                if (table == null || value < 0 || value >= table.Rows.Count || table.Columns.Count == 0) return;
                table.CurrentCell = table.Rows[value].Cells[0];
                table.Rows[value].Selected = true;
            }
        }

        /// <summary>The handles of the selected rows (the focused row when none is marked).</summary>
        public int[] GetSelectedRows()
        {
            var table = GridControl?.Table;
            if (table == null) return new int[0];
            var selected = table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
            if (selected.Length == 0 && table.CurrentRow != null) selected = new[] { table.CurrentRow.Index };
            return selected;
        }

        /// <summary>The data object of a row (a DataRowView for a DataTable), or null.</summary>
        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var row = GetRow(rowHandle);
            return row == null ? null : PropertyOf(row, fieldName)?.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) => GetRowCellValue(rowHandle, column.FieldName);

        internal override void DataSourceChanged()
        {
            dataDirty = true;
            Refresh();
        }

        public override void Refresh()
        {
            var table = GridControl?.Table;
            if (table == null || IsUpdateLocked || GridControl.MainView != this) return;
            if (dataDirty) ReadDataSource(GridControl.DataSource);

            table.Rows.Clear();
            table.Columns.Clear();
            table.ReadOnly = !OptionsBehavior.Editable;
            shown = Columns.Count > 0
                ? Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList()
                : (listProperties?.Cast<PropertyDescriptor>() ?? Enumerable.Empty<PropertyDescriptor>())
                    .Select(p => new GridColumn { FieldName = p.Name, Caption = p.DisplayName }).ToList();
            foreach (var column in shown)
            {
                // Every column is built as not sortable, so a click on a header never sorts the
                // rows here, unlike the real GridView, where users sort by clicking column
                // headers.
                table.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = column.Name ?? column.FieldName,
                    HeaderText = column.Caption ?? column.FieldName,
                    Width = column.Width > 0 ? column.Width : 100,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                });
            }
            if (shown.Count == 0) return;
            foreach (var row in rows)
                table.Rows.Add(shown.Select(c => PropertyOf(row, c.FieldName)?.GetValue(row)).ToArray());
        }

        private void ReadDataSource(object source)
        {
            dataDirty = false;
            if (source is IListSource listSource) source = listSource.GetList();
            rows = source as IList ?? new object[0];
            listProperties = rows is ITypedList typed ? typed.GetItemProperties(null)
                : rows.Count > 0 && rows[0] != null ? TypeDescriptor.GetProperties(rows[0]) : null;
            var table = GridControl.Table;
            table.CellEndEdit -= WriteBack;
            table.CellEndEdit += WriteBack;
        }

        private PropertyDescriptor PropertyOf(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            return listProperties?.Find(fieldName, true) ?? TypeDescriptor.GetProperties(row).Find(fieldName, true);
        }

        // With OptionsBehavior.Editable an edited cell is written into the row's property.
        private void WriteBack(object sender, DataGridViewCellEventArgs e)
        {
            if (GridControl?.MainView != this || e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex >= shown.Count) return;
            var row = rows[e.RowIndex];
            var property = PropertyOf(row, shown[e.ColumnIndex].FieldName);
            if (property == null || property.IsReadOnly) return;
            var value = GridControl.Table.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (value != null && !property.PropertyType.IsInstanceOfType(value))
                value = property.Converter.ConvertFrom(value.ToString());
            property.SetValue(row, value);
        }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        /// <summary>
        /// This setting is only stored: this stub has no filter popups, while the real GridView
        /// offers them from its column headers.
        /// </summary>
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of a GridView: which field it shows, under which caption, where and how wide.</summary>
    public class GridColumn : Component
    {
        private string fieldName, caption;
        private bool visible;
        private int visibleIndex = -1, width = 75;

        internal GridView View { get; set; }

        public string Name { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value; Changed(); } }
        public string Caption { get => caption; set { caption = value; Changed(); } }
        /// <summary>
        /// Visible and VisibleIndex are set apart here: setting VisibleIndex to zero or more does
        /// not show a hidden column, and setting Visible gives it no index. In DevExpress, a column
        /// is visible exactly when its VisibleIndex is zero or more.
        /// </summary>
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }

        private void Changed() => View?.Refresh();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view) { this.view = view; }

        public void AddRange(GridColumn[] columns)
        {
            view.BeginUpdate();
            foreach (var c in columns) Add(c);
            view.EndUpdate();
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = view;
            base.InsertItem(index, item);
            view.Refresh();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.Refresh();
        }

        protected override void ClearItems()
        {
            foreach (var c in this) c.View = null;
            base.ClearItems();
            view.Refresh();
        }
    }
}
