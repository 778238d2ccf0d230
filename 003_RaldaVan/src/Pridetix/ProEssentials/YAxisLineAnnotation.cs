//+----------------------------------------------------------+
//| CLASS: YAxisLineAnnotation and supporting collections       |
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

    // Collection of Y Axis Line Annotations
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Collection of Y Axis Line Annotations. This type of annotation produces a line extending across axis. ")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class YAxisLineAnnotation
    {
        /// <summary>
        /// Y position of the line, stored as given without a range check; 0.0 on a new instance.
        /// </summary>
        private double _horzLineAnnotationValue;
        /// <summary>
        /// Left at the enum's zero value by the constructor, whichever member that is.
        /// </summary>
        private Enums.LineAnnotationType _horzLineAnnotationType;
        /// <summary>
        /// Color.Empty is used to mean no color chosen; any Color is accepted by the setter.
        /// </summary>
        private Color _horzLineAnnotationColor;
        /// <summary>
        /// The constructor does not set it, so Text is null until assigned.
        /// </summary>
        private string _horzLineAnnotationText;
        /// <summary>
        /// Holds the enum's zero value on a new instance, since the constructor leaves it
        /// unassigned.
        /// </summary>
        private Enums.MultiAxis _horzLineAnnotationAxis;
        /// <summary>
        /// Would default to false as a bool; the constructor turns it on.
        /// </summary>
        private bool _horzLineAnnotationHotspot;
        /// <summary>
        /// Enum zero value until TextLocation is set.
        /// </summary>
        private Enums.YLineAnnotationTextJustification _horzLineAnnotationTextLoc;
        /// <summary>
        /// False on a new instance, matching the DefaultValue(false) on RightYAxis.
        /// </summary>
        private bool _horzLineAnnotationOnRight;

        //------------------------------------------------------------+
        public YAxisLineAnnotation()
        {
            // Keeps a fresh instance in line with the DefaultValue(true) on HotSpot; if it started
            // false, the designer would see the untouched value as changed and serialize it.
            _horzLineAnnotationHotspot = true;
            // Color's struct default already equals Color.Empty, so this assignment states the
            // starting value rather than changing it.
            _horzLineAnnotationColor = Color.Empty;	// auto color
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Category("Behavior")]
        [DefaultValue(0)]
        [Description("Y Value to locate annotation within a Y axis.")]
        public double Value
        {
            get { return _horzLineAnnotationValue; }
            // Stored without checks, so NaN or an infinity is kept as given.
            set { _horzLineAnnotationValue = value; }
        }

        //------------------------------------------------------------+
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Enums.MultiAxis), "Axis0")]
        [Description("If using multiple y axes, the axis location of annotation.")]
        public Enums.MultiAxis Axis
        {
            get { return _horzLineAnnotationAxis; }
            // Any value of the enum type is stored, including an integer cast to it that names no
            // member; nothing here relates it to RightYAxis.
            set { _horzLineAnnotationAxis = value; }
        }

        //------------------------------------------------------------+
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [Description("If enabling y axis line annotation hot spots, set to True to enable this annotation to be a hot spot.  If the line type is NoLine, the hot spot will be the text, else it's the line.")]
        public bool HotSpot
        {
            get { return _horzLineAnnotationHotspot; }
            // Only the flag is held here; this class performs no hit testing.
            set { _horzLineAnnotationHotspot = value; }
        }

        //------------------------------------------------------------+
        [Category("Appearence")]
        [NotifyParentProperty(true)]
        [DefaultValue(Enums.LineAnnotationType.ThinSolid)]
        [Description("The style of line annotation.")]
        public Enums.LineAnnotationType Type
        {
            get { return _horzLineAnnotationType; }
            // Stored as given, with the same lack of checks as Axis.
            set { _horzLineAnnotationType = value; }
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Color), "Empty")]
        [Description("The color of line annotation.")]
        [Category("Appearence")]
        public Color Color
        {
            get { return _horzLineAnnotationColor; }
            set { _horzLineAnnotationColor = value; }
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Description("The text used to label line. ")]
        [Category("Appearence")]
        [DefaultValue("")]
        public string Text
        {
            get { return _horzLineAnnotationText; }
            // Both null and empty strings are accepted.
            set { _horzLineAnnotationText = value; }
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Description("Controls the location of the annotation text.  Only use the Top and Bottom styles for horizontal bar type charts. ")]
        [Category("Appearence")]
        [DefaultValue(typeof(Enums.YLineAnnotationTextJustification), "LeftInside")]
        public Enums.YLineAnnotationTextJustification TextLocation
        {
            get { return _horzLineAnnotationTextLoc; }
            // The setter stores any value, including Top and Bottom styles on charts of other
            // kinds.
            set { _horzLineAnnotationTextLoc = value; }
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Set to true to designate annotation for the right/secondary Y axis.")]
        public bool RightYAxis
        {
            get { return this._horzLineAnnotationOnRight; }
            // Stored independently of Axis, so the two settings can be changed in either order.
            set { this._horzLineAnnotationOnRight = value; }
        }

        //------------------------------------------------------------+
        public override string ToString()
        {
            // Returns the class name rather than Text, giving all entries the same label wherever
            // ToString supplies the display text.
            return GetType().Name;
        }
    }

    //+----------------------------------------------------------+
    // user interface Form for editing the YAxisLineAnnotation and YAxisLineAnnotationCollection collections
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class YAxisLineAnnotationCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// The Editor attribute on YAxisLineAnnotationCollection names this class, so the designer
        /// constructs it with that collection's type when the collection is edited in a property
        /// grid.
        /// </summary>
        public YAxisLineAnnotationCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// New entries are YAxisLineAnnotation objects from the public parameterless constructor,
        /// so they start with HotSpot true, Color.Empty and RightYAxis false.
        /// </summary>
        protected override Type CreateCollectionItemType()
        { return typeof(YAxisLineAnnotation); }
    }

    //+----------------------------------------------------------+
    // YAxisLineAnnotationCollection
    //+----------------------------------------------------------+
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Editor(typeof(YAxisLineAnnotationCollectionEditor), typeof(UITypeEditor))]
    public sealed class YAxisLineAnnotationCollection : IList
    {
        /// <summary>
        /// Untyped backing store; the members below check or cast before storing, and one reference
        /// can sit at more than one index.
        /// </summary>
        ArrayList _horzLineAnnotation;

        //------------------------------------------------------------+
        internal YAxisLineAnnotationCollection()
        {
            // Starts empty; the internal constructor keeps creation inside this assembly.
            _horzLineAnnotation = new ArrayList();
        }

        //------------------------------------------------------------+
        public YAxisLineAnnotation this[int index]
        { get { return (YAxisLineAnnotation)_horzLineAnnotation[index]; } }

        //------------------------------------------------------------+
        object IList.this[int index]
        {
            get { return _horzLineAnnotation[index]; }
            // The cast throws InvalidCastException for another type before the slot changes; an
            // index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            set { _horzLineAnnotation[index] = (YAxisLineAnnotation)value; }
        }

        //------------------------------------------------------------+
        public int Add(YAxisLineAnnotation item)
        {
            // Null is rejected with ArgumentNullException before the list changes.
            if (item == null)
                throw new ArgumentNullException("item");
            _horzLineAnnotation.Add(item);
            // The new item is last, so its index is Count - 1: with 4 annotations already present,
            // the call returns 4.
            return _horzLineAnnotation.Count - 1;
        }

        //------------------------------------------------------------+
        public void Clear()
        { _horzLineAnnotation.Clear(); }

        //------------------------------------------------------------+
        public bool Contains(YAxisLineAnnotation item)
        {
            // if item is not a YAxisLineAnnotation, it will be null, which is allowed
            if (item == null)
                return false;
            else
                return _horzLineAnnotation.Contains(item);
        }

        //------------------------------------------------------------+
        public int IndexOf(YAxisLineAnnotation item)
        {
            // Null throws here, in contrast with Contains, which returns false for null.
            if (item == null)
                throw new ArgumentNullException("item");
            // Equals is not overridden by YAxisLineAnnotation, so the search is by reference: two
            // annotations with identical settings are different entries, and a copy gives -1.
            return _horzLineAnnotation.IndexOf(item);
        }

        //------------------------------------------------------------+
        public void Insert(int index, YAxisLineAnnotation item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // Valid indexes are 0 to Count inclusive; inserting at Count appends, other
            // out-of-range indexes throw, and later entries shift up by one.
            _horzLineAnnotation.Insert(index, item);
        }

        //------------------------------------------------------------+
        public void RemoveAt(int index)
        { _horzLineAnnotation.RemoveAt(index); }

        //------------------------------------------------------------+
        public void Remove(YAxisLineAnnotation item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // Reuses IndexOf's reference match, so only the first occurrence of an annotation
            // added twice is removed.
            int i = IndexOf(item);
            // -1 means the annotation is absent, and the call then does nothing.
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
            if (item == null)
                throw new ArgumentNullException("item");
            // Bad input from IList callers raises ArgumentException rather than an
            // InvalidCastException from the cast below.
            if (!(item is YAxisLineAnnotation))
                throw new ArgumentException("Item must be a YAxisLineAnnotation");

            // Delegates to the typed Add, so both entry points return the same Count - 1 index.
            return Add((YAxisLineAnnotation)item);
        }
        //------------------------------------------------------------+
        void IList.Clear()
        { Clear(); }

        //------------------------------------------------------------+
        bool IList.Contains(object item)
        { return Contains(item as YAxisLineAnnotation); }

        //------------------------------------------------------------+
        int IList.IndexOf(object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // An object of another type throws here, whereas IList.Contains turns it into null
            // with as and answers false.
            if (!(item is YAxisLineAnnotation))
                throw new ArgumentException("Item must be a YAxisLineAnnotation");

            return IndexOf((YAxisLineAnnotation)item);
        }

        //------------------------------------------------------------+
        void IList.Insert(int index, object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (!(item is YAxisLineAnnotation))
                throw new ArgumentException("Item must be a YAxisLineAnnotation");
            // With the type checked, range checking of index falls to the typed Insert and its
            // ArrayList.
            Insert(index, (YAxisLineAnnotation)item);
        }

        //------------------------------------------------------------+
        void IList.Remove(object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // A foreign object throws, but a YAxisLineAnnotation missing from the list is quietly
            // ignored by Remove.
            if (!(item is YAxisLineAnnotation))
                throw new ArgumentException("Item must be a YAxisLineAnnotation");
            Remove((YAxisLineAnnotation)item);
        }

        //------------------------------------------------------------+
        void IList.RemoveAt(int index)
        { RemoveAt(index); }


        #endregion
    }
    //+----------------------------------------------------------+
} // end of namespace
