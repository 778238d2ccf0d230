/*
 * Defines the design-time data model for table annotations in a chart. It has a cell type and a
 * column-width type, a typed IList collection for each with a matching CollectionEditor, and a
 * TableAnnotation that owns one collection of each kind plus layout and appearance settings. None
 * of these types calls into a chart: the item types and TableAnnotation only hold values in
 * fields. Both collections wrap an ArrayList and throw on null in Add, Insert, IndexOf and Remove.
 * Through the non-generic IList interface they also throw ArgumentException for items of the wrong
 * type. Each editor tells the Windows Forms design-time collection editor which item type to
 * create, and TableAnnotation builds its collections on first read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections.Generic;


namespace Pridetix.ProEssentials
{


    //=======================================================
    //
    //    TableColumnWidth
    //    Collection of table column widths

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Collection of Table Column Widths.  Defining column widths is options.  If not defined, the columns will grow to fit their content. ")]
    public class TableColumnWidth
    {
        /// <summary>
        /// Holds the width exactly as set. There is no range check, so negative values are stored
        /// unchanged.
        /// </summary>
        private int _taColumnWidth;
        public TableColumnWidth()
        {
            _taColumnWidth = 0;
        }

        [Description("Minimum number of characters used to control width of column.")]
        [DefaultValue("0")]
        [NotifyParentProperty(true)]
        public int ColumnWidth
        {
            get
            {
                return _taColumnWidth;
            }

            set
            {
                _taColumnWidth = value;

            }
        }


        /// <summary>
        /// Returns only the type name, so every entry shows as TableColumnWidth in a designer list
        /// regardless of its width.
        /// </summary>
        public override String ToString()
        {
            return (GetType().Name);
        }
    }

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public class TableColumnWidthCollectionEditor : CollectionEditor
    {

        /// <summary>
        /// type is the collection type being edited and is passed to CollectionEditor unchanged.
        /// </summary>
        public TableColumnWidthCollectionEditor(Type type) : base(type)
        {
        }


        /// <summary>
        /// New entries created in the designer are TableColumnWidth instances built with the
        /// parameterless constructor, so they start at width 0.
        /// </summary>
        protected override Type CreateCollectionItemType()
        {
            return typeof(TableColumnWidth);
        }

    }



    // Custom Collection editor for TableColumnWidth types.
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [Editor(typeof(TableColumnWidthCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public sealed class TableColumnWidthCollection : System.Collections.IList
    {
        /// <summary>
        /// Backing store. Every entry point that adds or replaces an item either checks its type or
        /// casts it to TableColumnWidth.
        /// </summary>
        private System.Collections.ArrayList _taColumnWidth;
        /// <summary>
        /// Internal, so code outside this assembly cannot create one. TableAnnotation.ColumnWidths
        /// creates it on first read.
        /// </summary>
        internal TableColumnWidthCollection()
        {
            _taColumnWidth = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Read-only here, and replacing an item goes through the explicit IList indexer. An index
        /// outside 0..Count-1 makes ArrayList throw ArgumentOutOfRangeException.
        /// </summary>
        public TableColumnWidth this[int index]
        {
            get
            {
                return (TableColumnWidth)_taColumnWidth[index];
            }
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return _taColumnWidth[index];
            }

            // The cast makes a value of any other type throw InvalidCastException instead of being
            // stored.
            set
            {
                _taColumnWidth[index] = (TableColumnWidth)value;
            }

        }

        /// <summary>
        /// Returns the new item's index, which is Count - 1 after appending. For example, adding to
        /// a list of 2 items returns 2. The same instance may be added more than once.
        /// </summary>
        public int Add(TableColumnWidth item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            _taColumnWidth.Add(item);

            return _taColumnWidth.Count - 1;
        }

        public void Clear()
        {
            _taColumnWidth.Clear();
        }

        /// <summary>
        /// Null yields false rather than throwing, unlike IndexOf and Remove. ArrayList compares
        /// with Equals, and TableColumnWidth does not override it, so this is a reference-identity
        /// test.
        /// </summary>
        public bool Contains(TableColumnWidth item)
        {
            if (item == null)
            {
                return false;
            }

            return _taColumnWidth.Contains(item);
        }

        /// <summary>
        /// Returns -1 when the item is absent, or the first position when the same instance appears
        /// more than once.
        /// </summary>
        public int IndexOf(TableColumnWidth item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }

            return _taColumnWidth.IndexOf(item);
        }

        /// <summary>
        /// index may equal Count, which appends. Anything beyond Count makes ArrayList throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, TableColumnWidth item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }

            _taColumnWidth.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _taColumnWidth.RemoveAt(index);
        }

        /// <summary>
        /// Removes only the first occurrence. An item that is not in the list is ignored rather
        /// than reported.
        /// </summary>
        public void Remove(TableColumnWidth item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }

            int index = IndexOf(item);
            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        /// <summary>
        /// Hands out ArrayList's enumerator, so adding or removing items while iterating makes the
        /// enumerator throw InvalidOperationException.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return _taColumnWidth.GetEnumerator();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int Count
        {
            get
            {
                return _taColumnWidth.Count;
            }
        }

        /// <summary>
        /// ArrayList checks that array has room from index onward and throws if not.
        /// </summary>
        public void CopyTo(System.Array array, int index)
        {
            _taColumnWidth.CopyTo(array, index);
        }

        /// <summary>
        /// No locking is done. Callers sharing an instance across threads must lock SyncRoot, which
        /// is this object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        bool System.Collections.IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }

        bool System.Collections.IList.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Entry point for designers and other non-generic callers. Null gets ArgumentNullException
        /// and any other type gets ArgumentException before the typed Add runs, so the returned
        /// index follows the same Count - 1 rule.
        /// </summary>
        int System.Collections.IList.Add(object item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            else if (!(item is TableColumnWidth))
            {
                throw new System.ArgumentException("Item must be a TableColumnWidth");
            }

            return Add((TableColumnWidth)item);
        }

        void System.Collections.IList.Clear()
        {
            Clear();
        }

        /// <summary>
        /// Uses as, so null or an object of another type becomes null and the typed Contains
        /// returns false instead of throwing.
        /// </summary>
        bool System.Collections.IList.Contains(object item)
        {
            return Contains(item as TableColumnWidth);
        }

        /// <summary>
        /// Unlike the Contains above, IndexOf throws for null or a foreign type rather than
        /// returning -1.
        /// </summary>
        int System.Collections.IList.IndexOf(object item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            else if (!(item is TableColumnWidth))
            {
                throw new System.ArgumentException("Item must be a TableColumnWidth");
            }

            return IndexOf((TableColumnWidth)item);
        }

        /// <summary>
        /// Same null and type checks as the IList Add, then delegates to the typed Insert with its
        /// index rules.
        /// </summary>
        void System.Collections.IList.Insert(int index, object item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            else if (!(item is TableColumnWidth))
            {
                throw new System.ArgumentException("Item must be a TableColumnWidth");
            }

            Insert(index, (TableColumnWidth)item);
        }

        /// <summary>
        /// Throws for null or a foreign type, then delegates to the typed Remove, which silently
        /// ignores an absent item.
        /// </summary>
        void System.Collections.IList.Remove(object item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            else if (!(item is TableColumnWidth))
            {
                throw new System.ArgumentException("Item must be a TableColumnWidth");
            }

            Remove((TableColumnWidth)item);
        }

        void System.Collections.IList.RemoveAt(int index)
        {
            RemoveAt(index);
        }
    }


    //=======================================================
    //
    //    TableAnnotationCell
    //    Table Annotation Cell, Text, Type (color or symbol)

    [EditorBrowsable(EditorBrowsableState.Never)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Collection of Table Annotation Cell Data. ")]
    public class TableAnnotationCell
    {
        /// <summary>
        /// Per-cell values held only in these fields; nothing here validates them.
        /// </summary>
        private string _taText;
        private Pridetix.ProEssentials.Enums.LegendAnnotationType _taType;
        private System.Drawing.Color _taColor;
        private Pridetix.ProEssentials.Enums.TAJustification _taJustification;
        private bool _taHotSpot;

        /// <summary>
        /// Sets every field, so a new cell has empty text, Color.Empty, no symbol, left
        /// justification and hot spot enabled.
        /// </summary>
        public TableAnnotationCell()
        {
            _taColor = System.Drawing.Color.Empty;
            _taText = "";
            _taType = Pridetix.ProEssentials.Enums.LegendAnnotationType.NoSymbol;
            _taJustification = Pridetix.ProEssentials.Enums.TAJustification.Left;
            _taHotSpot = true;
        }

        [Description("Text for the table annotation cell.")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string Text
        {
            get
            {
                return (_taText);
            }

            // No null check, so Text can become null after construction even though it starts as
            // an empty string.
            set
            {
                _taText = value;
            }
        }

        [Description("Color of table cell item.")]
        [DefaultValue("Empty")]
        [NotifyParentProperty(true)]
        public Color Color
        {
            get
            {
                return (_taColor);
            }

            set
            {
                _taColor = value;
            }
        }

        [Description("Content of table cell.")]
        [DefaultValue("NoSymbol")]
        [NotifyParentProperty(true)]
        public Pridetix.ProEssentials.Enums.LegendAnnotationType Type
        {
            get
            {
                return (_taType);
            }

            set
            {
                _taType = value;
            }
        }

        [Description("Justification of table cell.")]
        [DefaultValue("Left")]
        [NotifyParentProperty(true)]
        public Pridetix.ProEssentials.Enums.TAJustification Justification
        {
            get
            {
                return (_taJustification);
            }

            set
            {
                _taJustification = value;
            }
        }

        [Description("If enabling table annotation hot spots, set to True to enable this cell to be a hot spot.")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool HotSpot
        {
            get
            {
                return (_taHotSpot);
            }

            // Defaults to true in the constructor, so a cell takes part in hot spots unless it is
            // turned off.
            set
            {
                _taHotSpot = value;
            }
        }


        /// <summary>
        /// Returns only the type name, so designer lists show every cell as TableAnnotationCell
        /// whatever its text.
        /// </summary>
        public override String ToString()
        {
            return (GetType().Name);
        }
    }



    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public class TableAnnotationCellCollectionEditor : CollectionEditor
    {

        /// <summary>
        /// Passes the edited collection type straight to CollectionEditor.
        /// </summary>
        public TableAnnotationCellCollectionEditor(Type type) : base(type)
        {
        }


        /// <summary>
        /// Cells added in the designer start with the constructor defaults of TableAnnotationCell.
        /// </summary>
        protected override Type CreateCollectionItemType()
        {
            return typeof(TableAnnotationCell);
        }

    }



    // Custom Collection editor for TableAnnotationCell types.
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [Editor(typeof(TableAnnotationCellCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public sealed class TableAnnotationCellCollection : System.Collections.IList
    {
        /// <summary>
        /// Same contract as TableColumnWidthCollection with TableAnnotationCell items. Null is
        /// rejected on Add, Insert, IndexOf and Remove, and wrong types are rejected through IList.
        /// </summary>
        private System.Collections.ArrayList _taCell;
        /// <summary>
        /// Internal, so TableAnnotation.CellData is where instances come from inside this assembly.
        /// </summary>
        internal TableAnnotationCellCollection()
        {
            _taCell = new System.Collections.ArrayList();
        }

        public TableAnnotationCell this[int index]
        {
            get
            {
                return (TableAnnotationCell)_taCell[index];
            }
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return _taCell[index];
            }

            set
            {
                // Casts the value, so assigning a non-cell object throws InvalidCastException.
                _taCell[index] = (TableAnnotationCell)value;
            }

        }

        /// <summary>
        /// Appends and returns Count - 1. For example, the first cell added to an empty collection
        /// gets index 0.
        /// </summary>
        public int Add(TableAnnotationCell item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            _taCell.Add(item);

            return _taCell.Count - 1;
        }

        public void Clear()
        {
            _taCell.Clear();
        }

        /// <summary>
        /// Returns false for null. Otherwise it compares by reference, since TableAnnotationCell
        /// has no Equals override.
        /// </summary>
        public bool Contains(TableAnnotationCell item)
        {
            if (item == null)
            {
                return false;
            }

            return _taCell.Contains(item);
        }

        public int IndexOf(TableAnnotationCell item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }

            return _taCell.IndexOf(item);
        }

        public void Insert(int index, TableAnnotationCell item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }

            _taCell.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _taCell.RemoveAt(index);
        }

        /// <summary>
        /// Looks up the first occurrence through IndexOf and removes it. Nothing happens when the
        /// cell is absent.
        /// </summary>
        public void Remove(TableAnnotationCell item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }

            int index = IndexOf(item);
            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        /// <summary>
        /// Adding or removing cells while enumerating makes ArrayList's enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return _taCell.GetEnumerator();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int Count
        {
            get
            {
                return _taCell.Count;
            }
        }

        public void CopyTo(System.Array array, int index)
        {
            _taCell.CopyTo(array, index);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        bool System.Collections.IList.IsFixedSize
        {
            get
            {
                return false;
            }
        }

        bool System.Collections.IList.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for null and ArgumentException for other types, then
        /// returns the typed Add's index.
        /// </summary>
        int System.Collections.IList.Add(object item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            else if (!(item is TableAnnotationCell))
            {
                throw new System.ArgumentException("Item must be a TableAnnotationCell");
            }

            return Add((TableAnnotationCell)item);
        }

        void System.Collections.IList.Clear()
        {
            Clear();
        }

        /// <summary>
        /// Uses as, so the non-generic Contains never throws for a null or foreign object.
        /// </summary>
        bool System.Collections.IList.Contains(object item)
        {
            return Contains(item as TableAnnotationCell);
        }

        /// <summary>
        /// Throws for null or a foreign type instead of returning -1.
        /// </summary>
        int System.Collections.IList.IndexOf(object item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            else if (!(item is TableAnnotationCell))
            {
                throw new System.ArgumentException("Item must be a TableAnnotationCell");
            }

            return IndexOf((TableAnnotationCell)item);
        }

        /// <summary>
        /// Same checks as the IList Add before inserting at index, where index equal to Count
        /// appends.
        /// </summary>
        void System.Collections.IList.Insert(int index, object item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            else if (!(item is TableAnnotationCell))
            {
                throw new System.ArgumentException("Item must be a TableAnnotationCell");
            }

            Insert(index, (TableAnnotationCell)item);
        }

        /// <summary>
        /// Throws for null or a foreign type, then removes the first occurrence if there is one.
        /// </summary>
        void System.Collections.IList.Remove(object item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            else if (!(item is TableAnnotationCell))
            {
                throw new System.ArgumentException("Item must be a TableAnnotationCell");
            }

            Remove((TableAnnotationCell)item);
        }

        void System.Collections.IList.RemoveAt(int index)
        {
            RemoveAt(index);
        }
    }

    //=======================================================
    //
    //    TableAnnotation Class
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Description("Collection of Table Annotations. This type of annotation produces tables within the chart. ")]
    public class TableAnnotation
    {

        private bool _showTableAnnotation;
        private Pridetix.ProEssentials.Enums.GraphTAAxisLocation _taAxisLocation;
        private System.Drawing.Color _taBackColor;
        private Pridetix.ProEssentials.Enums.TABorder _taBorder;
        private int _taColumns;
        private string _taFont;
        private System.Drawing.Color _taForeColor;
        private bool _taHeaderColumn;
        private Pridetix.ProEssentials.Enums.TAHeaderOrientation _taHeaderOrientation;
        private int _taHeaderRows;
        private Pridetix.ProEssentials.Enums.GraphTALocation _taLocation;
        private int _taRows;
        private int _taTextSize;
        /// <summary>
        /// Left null until ColumnWidths or CellData is first read.
        /// </summary>
        private TableColumnWidthCollection _taColumnWidthCollection;
        private TableAnnotationCellCollection _taCellCollection;


        /// <summary>
        /// The constructor sets Show to true, matching the DefaultValue attribute on Show. A
        /// designer therefore serializes Show only when it is false.
        /// </summary>
        public TableAnnotation()
        {
            // Rows, Columns and HeaderRows all start at 0. Nothing in this class ties Rows times
            // Columns to CellData.Count, so, for example, Rows 3 and Columns 2 with 4 cells are
            // stored as given.
            _taRows = 0;
            _taColumns = 0;
            _taHeaderColumn = false;
            _taHeaderOrientation = Pridetix.ProEssentials.Enums.TAHeaderOrientation.Horizontal;
            _taHeaderRows = 0;
            _showTableAnnotation = true;
            _taAxisLocation = Pridetix.ProEssentials.Enums.GraphTAAxisLocation.TopFullWidth;
            _taLocation = Pridetix.ProEssentials.Enums.GraphTALocation.TopCenter;
            _taBackColor = System.Drawing.Color.Empty;
            _taBorder = Pridetix.ProEssentials.Enums.TABorder.DropShadow;
            _taFont = "Arial";
            _taForeColor = System.Drawing.Color.Empty;
            _taTextSize = 100;
        }

        [NotifyParentProperty(true)]
        [Description("A collection of column widths defined as number of characters.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableColumnWidthCollection ColumnWidths
        {

            // Built on first read, and later reads return the same instance. Content serialization
            // makes a designer write out the items rather than assign a new collection, which
            // suits a property with no setter.
            get
            {
                if (_taColumnWidthCollection == null)
                {
                    _taColumnWidthCollection = new TableColumnWidthCollection();

                }

                return (_taColumnWidthCollection);
            }
        }


        [Description("A collection of table cells, defined left to right, top to bottom.  PeAnnotation.ShowAllTableAnnotations or PeAnnotation.Table.Show must be true to see table.")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableAnnotationCellCollection CellData
        {

            // Same first-read creation as ColumnWidths, and the collection is kept for later
            // reads.
            get
            {
                if (_taCellCollection == null)
                {
                    _taCellCollection = new TableAnnotationCellCollection();

                }

                return (_taCellCollection);
            }
        }


        [Category("Data")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        [Description("The number of rows within table.")]
        public int Rows
        {
            get
            {
                return (_taRows);
            }

            // Stored without a range check, so zero or negative row counts are kept as given.
            set
            {
                _taRows = value;
            }
        }

        [Category("Data")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        [Description("The number of columns within table.")]
        public int Columns
        {
            get
            {
                return (_taColumns);
            }

            set
            {
                _taColumns = value;
            }
        }

        [Category("Data")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        [Description("The number of header rows.")]
        public int HeaderRows
        {
            get
            {
                return (_taHeaderRows);
            }

            // Not compared with Rows, so HeaderRows can exceed Rows without an error here.
            set
            {
                _taHeaderRows = value;
            }
        }

        [Category("Data")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [Description("Set to true to enable a header column.")]
        public bool HeaderColumn
        {
            get
            {
                return (_taHeaderColumn);
            }

            set
            {
                _taHeaderColumn = value;
            }
        }

        [Category("Appearence")]
        [DefaultValue("Horizontal")]
        [NotifyParentProperty(true)]
        [Description("The orientation of the header row.  Only use if when there is one header row.")]
        public Pridetix.ProEssentials.Enums.TAHeaderOrientation HeaderOrientation
        {
            get
            {
                return (_taHeaderOrientation);
            }

            set
            {
                _taHeaderOrientation = value;
            }
        }

        [Category("Placement")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [Description("Set to true to make table annotation visible.")]
        public bool Show
        {
            // Starts as true from the constructor.
            get
            {
                return (_showTableAnnotation);
            }

            set
            {
                _showTableAnnotation = value;
            }
        }

        [Category("Placement")]
        [DefaultValue("TopFullWidth")]
        [NotifyParentProperty(true)]
        [Description("If table annotation is located within an axis, this property controls where within the axis. ")]
        public Pridetix.ProEssentials.Enums.GraphTAAxisLocation AxisLocation
        {
            get
            {
                return (_taAxisLocation);
            }

            set
            {
                _taAxisLocation = value;
            }
        }

        [Category("Placement")]
        [DefaultValue("TopCenter")]
        [NotifyParentProperty(true)]
        [Description("Controls the location of the table annotation. ")]
        public Pridetix.ProEssentials.Enums.GraphTALocation Location
        {
            get
            {
                return (_taLocation);
            }

            set
            {
                _taLocation = value;
            }
        }

        [Category("Appearence")]
        [DefaultValue("Empty")]
        [NotifyParentProperty(true)]
        [Description("Set the background color for table.")]
        public Color BackColor
        {
            get
            {
                return (_taBackColor);
            }

            set
            {
                _taBackColor = value;
            }
        }

        [Category("Appearence")]
        [DefaultValue("DropShadow")]
        [NotifyParentProperty(true)]
        [Description("Set the border style for table.")]
        public Pridetix.ProEssentials.Enums.TABorder Border
        {
            get
            {
                return (_taBorder);
            }

            set
            {
                _taBorder = value;
            }
        }

        [Category("Appearence")]
        [DefaultValue("Arial")]
        [NotifyParentProperty(true)]
        [Description("Set the font name for table.")]
        public string Font
        {
            get
            {
                return (_taFont);
            }

            // Holds a font name string, not a Font object. No check is made that the named font
            // exists.
            set
            {
                _taFont = value;
            }
        }

        [Category("Appearence")]
        [DefaultValue("Empty")]
        [NotifyParentProperty(true)]
        [Description("Set the foreground color for table.")]
        public Color ForeColor
        {
            get
            {
                return (_taForeColor);
            }

            set
            {
                _taForeColor = value;
            }
        }

        [Category("Appearence")]
        [DefaultValue("100")]
        [NotifyParentProperty(true)]
        [Description("Set the relative text size for table.")]
        public int TextSize
        {
            get
            {
                return (_taTextSize);
            }

            // A relative size that starts at 100, with no range check here.
            set
            {
                _taTextSize = value;
            }
        }

        /// <summary>
        /// Returns only the type name, so every table annotation appears as TableAnnotation in a
        /// designer list.
        /// </summary>
        public override String ToString()
        {
            return (GetType().Name);
        }
    }
    //TableAnnotation Collection Editor ----------------------------------------
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public class TableAnnotationCollectionEditor : CollectionEditor
    {

        public TableAnnotationCollectionEditor(Type type) : base(type)
        {
        }


        /// <summary>
        /// Each table annotation added in the designer is a new TableAnnotation with the
        /// constructor defaults and empty, not-yet-created collections.
        /// </summary>
        protected override Type CreateCollectionItemType()
        {
            return typeof(TableAnnotation);
        }
    }
}
