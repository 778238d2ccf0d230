//+----------------------------------------------------------+
//| CLASS: AxisAnnotation and supporting collections       |
//+-----------------------------------------------------------+
namespace Pridetix.ProEssentials
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Collections;
    using System.Windows.Forms;

    // Collection of  Axis Annotations
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Collection of Axis Annotations.  This type of annotation is a text string perpendicular to axis, with internal logic to prevent adjacent annotation text from overlapping. ")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AxisAnnotation
    {
        /// <summary>
        /// Stored as given with no range check; a new annotation holds 0.0 here until Value is set.
        /// </summary>
        private double _horzLineAnnotationValue;
        /// <summary>
        /// Color.Empty stands for "no color chosen" here; the setter accepts any Color, including
        /// Color.Empty again.
        /// </summary>
        private Color _horzLineAnnotationColor;
        /// <summary>
        /// The constructor does not assign this field, so a new annotation's Text is null until a
        /// caller or the designer sets it.
        /// </summary>
        private string _horzLineAnnotationText;

        //------------------------------------------------------------+
        public AxisAnnotation()
        {
            // Color is a struct whose default value already equals Color.Empty, so this line makes
            // the starting value explicit rather than changing it.
            _horzLineAnnotationColor = Color.Empty;	// auto color
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Category("Behavior")]
        [DefaultValue(0)]
        [Description("Value to locate annotation within axis.")]
        public double Value
        {
            get { return _horzLineAnnotationValue; }
            // No validation is done, so NaN or an infinity is stored exactly as given.
            set { _horzLineAnnotationValue = value; }
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Category("Appearence")]
        [DefaultValue(typeof(Color), "Empty")]
        [Description("The color of text for annotation.")]
        public Color Color
        {
            get { return _horzLineAnnotationColor; }
            set { _horzLineAnnotationColor = value; }
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Category("Appearence")]
        [DefaultValue("")]
        [Description("The text used to label annotation. ")]
        public string Text
        {
            get { return _horzLineAnnotationText; }
            // Null is accepted as well as an empty string, so code reading Text has to handle
            // both.
            set { _horzLineAnnotationText = value; }
        }

        //------------------------------------------------------------+
        public override string ToString()
        {
            // Returns the class name rather than Text, so every entry shows the same label
            // wherever ToString supplies the display text, such as a collection editor's item
            // list.
            return GetType().Name;
        }
    }

    //+----------------------------------------------------------+
    // user interface Form for editing the AxisAnnotation and AxisAnnotationCollection collections
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AxisAnnotationCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// The Editor attribute on AxisAnnotationCollection names this class, so the designer
        /// builds one with the collection's type whenever that collection is edited in a property
        /// grid.
        /// </summary>
        public AxisAnnotationCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// New entries added through the editor are created as AxisAnnotation through its public
        /// parameterless constructor, so each one starts with that constructor's defaults.
        /// </summary>
        protected override Type CreateCollectionItemType()
        { return typeof(AxisAnnotation); }
    }

    //+----------------------------------------------------------+
    // AxisAnnotationCollection
    //+----------------------------------------------------------+
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Editor(typeof(AxisAnnotationCollectionEditor), typeof(UITypeEditor))]
    public sealed class AxisAnnotationCollection : IList
    {
        /// <summary>
        /// Untyped backing list; the members below check or cast items to AxisAnnotation before
        /// storing them, and the same reference can be stored more than once.
        /// </summary>
        ArrayList _horzLineAnnotation;

        //------------------------------------------------------------+
        internal AxisAnnotationCollection()
        {
            // Starts empty; the constructor is internal, so only code inside this assembly can
            // create a collection.
            _horzLineAnnotation = new ArrayList();
        }

        //------------------------------------------------------------+
        public AxisAnnotation this[int index]
        { get { return (AxisAnnotation)_horzLineAnnotation[index]; } }

        //------------------------------------------------------------+
        object IList.this[int index]
        {
            get { return _horzLineAnnotation[index]; }
            // The cast throws InvalidCastException for a value of another type before the slot
            // changes; an index outside 0 to Count - 1 makes ArrayList throw
            // ArgumentOutOfRangeException.
            set { _horzLineAnnotation[index] = (AxisAnnotation)value; }
        }

        //------------------------------------------------------------+
        public int Add(AxisAnnotation item)
        {
            // Null is refused with ArgumentNullException before the list is touched.
            if (item == null)
                throw new ArgumentNullException("item");
            _horzLineAnnotation.Add(item);
            // The item is appended at the end, so its index is Count - 1: adding to a collection
            // that holds 3 items returns 3.
            return _horzLineAnnotation.Count - 1;
        }

        //------------------------------------------------------------+
        public void Clear()
        { _horzLineAnnotation.Clear(); }

        //------------------------------------------------------------+
        public bool Contains(AxisAnnotation item)
        {
            // if item is not a AxisAnnotation, it will be null, which is allowed
            if (item == null)
                return false;
            else
                return _horzLineAnnotation.Contains(item);
        }

        //------------------------------------------------------------+
        public int IndexOf(AxisAnnotation item)
        {
            // Null throws here, whereas Contains simply returns false for null.
            if (item == null)
                throw new ArgumentNullException("item");
            // ArrayList.IndexOf compares with Equals, which AxisAnnotation does not override, so
            // only the very same object is found; a separate annotation with equal Value, Color
            // and Text gives -1.
            return _horzLineAnnotation.IndexOf(item);
        }

        //------------------------------------------------------------+
        public void Insert(int index, AxisAnnotation item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // Valid indexes run from 0 to Count inclusive; Count appends, any other index throws
            // ArgumentOutOfRangeException, and items at or after the index shift up by one.
            _horzLineAnnotation.Insert(index, item);
        }

        //------------------------------------------------------------+
        public void RemoveAt(int index)
        { _horzLineAnnotation.RemoveAt(index); }

        //------------------------------------------------------------+
        public void Remove(AxisAnnotation item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // Goes through IndexOf, so the match is by reference and only the first occurrence of
            // an item added twice is removed.
            int i = IndexOf(item);
            // An item not in the list gives -1, and the call returns without error or change.
            if (i >= 0)
                RemoveAt(i);
        }

        //------------------------------------------------------------+
        public IEnumerator GetEnumerator()
        { return _horzLineAnnotation.GetEnumerator(); }

        #region IList Members

        //------------------------------------------------------------+
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Count
        { get { return _horzLineAnnotation.Count; } }

        //------------------------------------------------------------+
        public void CopyTo(Array array, int index)
        { _horzLineAnnotation.CopyTo(array, index); }

        //------------------------------------------------------------+
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSynchronized
        { get { return false; } }

        //------------------------------------------------------------+
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot
        { get { return this; } }

        //------------------------------------------------------------+
        bool IList.IsFixedSize
        { get { return false; } }

        //------------------------------------------------------------+
        bool IList.IsReadOnly
        { get { return false; } }

        //------------------------------------------------------------+
        int IList.Add(object item)
        {
            // IList callers get ArgumentNullException or ArgumentException for bad input rather
            // than an InvalidCastException from the cast below.
            if (item == null)
                throw new ArgumentNullException("item");
            if (!(item is AxisAnnotation))
                throw new ArgumentException("Item must be a AxisAnnotation");

            // Delegates to the typed Add, so both paths append and return the index the same way.
            return Add((AxisAnnotation)item);
        }
        //------------------------------------------------------------+
        void IList.Clear()
        { Clear(); }

        //------------------------------------------------------------+
        bool IList.Contains(object item)
        { return Contains(item as AxisAnnotation); }

        //------------------------------------------------------------+
        int IList.IndexOf(object item)
        {
            // Unlike IList.Contains, which treats an object of another type as absent, this path
            // throws for null or for a non-AxisAnnotation.
            if (item == null)
                throw new ArgumentNullException("item");
            if (!(item is AxisAnnotation))
                throw new ArgumentException("Item must be a AxisAnnotation");

            return IndexOf((AxisAnnotation)item);
        }

        //------------------------------------------------------------+
        void IList.Insert(int index, object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (!(item is AxisAnnotation))
                throw new ArgumentException("Item must be a AxisAnnotation");
            // The object has been checked by now; the index range is left to the typed Insert and
            // the ArrayList behind it.
            Insert(index, (AxisAnnotation)item);
        }

        //------------------------------------------------------------+
        void IList.Remove(object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // An object of another type throws here, while an AxisAnnotation that is simply not in
            // the list is ignored by the typed Remove.
            if (!(item is AxisAnnotation))
                throw new ArgumentException("Item must be a AxisAnnotation");
            Remove((AxisAnnotation)item);
        }

        //------------------------------------------------------------+
        void IList.RemoveAt(int index)
        { RemoveAt(index); }


        #endregion
    }
    //+----------------------------------------------------------+
} // end of namespace
