//+----------------------------------------------------------+
//| CLASS: XAxisLineAnnotation and supporting collections       |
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

    // Collection of X Axis Line Annotations
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Collection of X Axis Line Annotations.  This type of annotation produces a line extending across an axis or axes. ")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class XAxisLineAnnotation
    {
        /// <summary>
        /// X position of the line, stored as given with no range check; a new instance holds 0.0.
        /// </summary>
        private double _LineAnnotationValue;
        /// <summary>
        /// The constructor leaves this alone, so a new annotation holds the enum's zero value,
        /// whichever member that is.
        /// </summary>
        private Enums.LineAnnotationType _LineAnnotationType;
        /// <summary>
        /// Color.Empty here means no color chosen; the constructor sets it and the setter accepts
        /// any Color.
        /// </summary>
        private Color _LineAnnotationColor;
        /// <summary>
        /// Not assigned by the constructor, so Text is null on a new annotation until it is set.
        /// </summary>
        private string _LineAnnotationText;
        /// <summary>
        /// A bool field would start false; the constructor sets it to true so each new line starts
        /// enabled as a hot spot.
        /// </summary>
        private bool _LineAnnotationHotspot;
        /// <summary>
        /// Holds the enum's zero value until TextLocation is set, since the constructor does not
        /// assign it.
        /// </summary>
        private Enums.XLineAnnotationTextJustification _LineAnnotationTextLoc;

        //------------------------------------------------------------+
        public XAxisLineAnnotation()
        {
            // Without this line a fresh instance would have HotSpot false while its DefaultValue
            // attribute says true, so the designer would treat the untouched value as a change and
            // serialize it.
            _LineAnnotationHotspot = true;
            // Color is a struct whose default already equals Color.Empty; the assignment only
            // makes the starting value explicit.
            _LineAnnotationColor = Color.Empty;	// auto color
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Category("Behavior")]
        [DefaultValue(0)]
        [Description("X Value to locate annotation within X axis.")]
        public double Value
        {
            get { return _LineAnnotationValue; }
            // NaN and infinities are accepted as well; nothing here checks the value against an
            // axis range.
            set { _LineAnnotationValue = value; }
        }

        //------------------------------------------------------------+
        [Category("Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [Description("If enabling x axis line annotation hot spots, set to True to enable this line as a hot spot.  If the line type is NoLine, the the hot spot will be the text, else it's the line.")]
        public bool HotSpot
        {
            get { return _LineAnnotationHotspot; }
            // Stored per annotation; this class only records the flag and does no hit testing of
            // its own.
            set { _LineAnnotationHotspot = value; }
        }

        //------------------------------------------------------------+
        [Category("Appearence")]
        [NotifyParentProperty(true)]
        [DefaultValue(Enums.LineAnnotationType.ThinSolid)]
        [Description("The style of line annotation.")]
        public Enums.LineAnnotationType Type
        {
            get { return _LineAnnotationType; }
            // Any value of the enum type is stored, including an integer cast to it that names no
            // member.
            set { _LineAnnotationType = value; }
        }

        //------------------------------------------------------------+
        [Category("Appearence")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Color), "Empty")]
        [Description("The color of line annotation.")]
        public Color Color
        {
            get { return _LineAnnotationColor; }
            set { _LineAnnotationColor = value; }
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Category("Appearence")]
        [DefaultValue("")]
        [Description("The text used to label line. ")]
        public string Text
        {
            get { return _LineAnnotationText; }
            // Null and empty are both accepted, so readers of Text need to handle both.
            set { _LineAnnotationText = value; }
        }

        //------------------------------------------------------------+
        [NotifyParentProperty(true)]
        [Description("Controls the location of the annotation text. ")]
        [Category("Appearence")]
        [DefaultValue(typeof(Enums.XLineAnnotationTextJustification), "LeftInside")]
        public Enums.XLineAnnotationTextJustification TextLocation
        {
            get { return _LineAnnotationTextLoc; }
            // Stored without checks, the same as Type above.
            set { _LineAnnotationTextLoc = value; }
        }

        //------------------------------------------------------------+
        public override string ToString()
        {
            // Gives the class name rather than Text, so all entries carry the same label wherever
            // ToString provides the display text.
            return GetType().Name;
        }
    }

    //+----------------------------------------------------------+
    // user interface Form for editing the XAxisLineAnnotation and XAxisLineAnnotationCollection collections
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class XAxisLineAnnotationCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// The Editor attribute on XAxisLineAnnotationCollection names this class, so the designer
        /// constructs it with that collection's type when the collection is opened in a property
        /// grid.
        /// </summary>
        public XAxisLineAnnotationCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Items added through the editor are XAxisLineAnnotation objects made by the public
        /// parameterless constructor, so they start with HotSpot true and Color.Empty.
        /// </summary>
        protected override Type CreateCollectionItemType()
        { return typeof(XAxisLineAnnotation); }
    }

    //+----------------------------------------------------------+
    // XAxisLineAnnotationCollection
    //+----------------------------------------------------------+
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Editor(typeof(XAxisLineAnnotationCollectionEditor), typeof(UITypeEditor))]
    public sealed class XAxisLineAnnotationCollection : IList
    {
        /// <summary>
        /// Untyped store; the members below check or cast before adding, and one reference may be
        /// present at more than one index.
        /// </summary>
        ArrayList _LineAnnotation;

        //------------------------------------------------------------+
        internal XAxisLineAnnotationCollection()
        {
            // The constructor is internal, so outside code cannot create a collection of its own;
            // it starts empty.
            _LineAnnotation = new ArrayList();
        }

        //------------------------------------------------------------+
        public XAxisLineAnnotation this[int index]
        { get { return (XAxisLineAnnotation)_LineAnnotation[index]; } }

        //------------------------------------------------------------+
        object IList.this[int index]
        {
            get { return _LineAnnotation[index]; }
            // A value of another type fails the cast with InvalidCastException before the list
            // changes; an index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            set { _LineAnnotation[index] = (XAxisLineAnnotation)value; }
        }

        //------------------------------------------------------------+
        public int Add(XAxisLineAnnotation item)
        {
            // Null is refused before the list changes.
            if (item == null)
                throw new ArgumentNullException("item");
            _LineAnnotation.Add(item);
            // Appending puts the item last, so its index is Count - 1: a collection of 2 lines
            // returns 2 for the third one added.
            return _LineAnnotation.Count - 1;
        }

        //------------------------------------------------------------+
        public void Clear()
        { _LineAnnotation.Clear(); }

        //------------------------------------------------------------+
        public bool Contains(XAxisLineAnnotation item)
        {
            // if item is not an XAxisLineAnnotation, it will be null, which is allowed
            if (item == null)
                return false;
            else
                return _LineAnnotation.Contains(item);
        }

        //------------------------------------------------------------+
        public int IndexOf(XAxisLineAnnotation item)
        {
            // Null throws here even though Contains answers false for null.
            if (item == null)
                throw new ArgumentNullException("item");
            // The lookup uses Equals, which XAxisLineAnnotation does not override, so it finds
            // only the same object and returns -1 for an equal-looking copy.
            return _LineAnnotation.IndexOf(item);
        }

        //------------------------------------------------------------+
        public void Insert(int index, XAxisLineAnnotation item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // Indexes 0 to Count inclusive are valid; Count appends, others throw
            // ArgumentOutOfRangeException, and later items move up one place.
            _LineAnnotation.Insert(index, item);
        }

        //------------------------------------------------------------+
        public void RemoveAt(int index)
        { _LineAnnotation.RemoveAt(index); }

        //------------------------------------------------------------+
        public void Remove(XAxisLineAnnotation item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // Shares IndexOf's reference match, so a line added twice loses only its first
            // occurrence.
            int i = IndexOf(item);
            // A line that is not in the list gives -1, and the method returns without change.
            if (i >= 0)
                RemoveAt(i);
        }

        //------------------------------------------------------------+
        public IEnumerator GetEnumerator()
        { return _LineAnnotation.GetEnumerator(); }

        #region IList Members

        //------------------------------------------------------------+
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Count
        { get { return _LineAnnotation.Count; } }

        //------------------------------------------------------------+
        public void CopyTo(Array array, int index)
        { _LineAnnotation.CopyTo(array, index); }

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
            // Gives IList callers ArgumentException for a foreign type instead of an
            // InvalidCastException from the cast.
            if (!(item is XAxisLineAnnotation))
                throw new ArgumentException("Item must be a XAxisLineAnnotation");

            // Hands off to the typed Add, which appends and returns Count - 1.
            return Add((XAxisLineAnnotation)item);
        }
        //------------------------------------------------------------+
        void IList.Clear()
        { Clear(); }

        //------------------------------------------------------------+
        bool IList.Contains(object item)
        { return Contains(item as XAxisLineAnnotation); }

        //------------------------------------------------------------+
        int IList.IndexOf(object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // Here an object of another type throws, whereas IList.Contains converts it with as
            // and just answers false.
            if (!(item is XAxisLineAnnotation))
                throw new ArgumentException("Item must be a XAxisLineAnnotation");

            return IndexOf((XAxisLineAnnotation)item);
        }

        //------------------------------------------------------------+
        void IList.Insert(int index, object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (!(item is XAxisLineAnnotation))
                throw new ArgumentException("Item must be a XAxisLineAnnotation");
            // The type check is done; the typed Insert and ArrayList then enforce the 0 to Count
            // index range.
            Insert(index, (XAxisLineAnnotation)item);
        }

        //------------------------------------------------------------+
        void IList.Remove(object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // A foreign object throws here, but an XAxisLineAnnotation that is not in the list is
            // silently ignored by Remove.
            if (!(item is XAxisLineAnnotation))
                throw new ArgumentException("Item must be a XAxisLineAnnotation");
            Remove((XAxisLineAnnotation)item);
        }

        //------------------------------------------------------------+
        void IList.RemoveAt(int index)
        { RemoveAt(index); }


        #endregion
    }
    //+----------------------------------------------------------+
} // end of namespace
