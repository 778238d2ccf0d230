/*
 * Holds the axis-annotation settings for a chart. These are six one-dimensional arrays (positions,
 * text and colors for X and for Y), two annotation collections built on first access, and three
 * scalar settings. TextSize, XShow and YShow each work in two modes: while Owner is null they read
 * and write a private field, and once Owner is set they call Api.PEnget or Api.PEnset with a
 * numeric tag on Owner.m_hPE. Initialize creates the arrays, each with its own numeric tag, and
 * copies the current Owner into them. The OwnerObject setter then passes each later owner change
 * to all six existing arrays.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;

namespace Pridetix.ProEssentials
{
    //
    //    GraphAxisAnnotationItems
    //    Main class for axis annotations -- contains X and Y arrays and X and Y annotation collections
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [TypeConverter(typeof(Pridetix.ProEssentials.MyConverter))]
    public class GraphAxisAnnotationItems
    {
        /// <summary>
        /// Null until OwnerObject is set. While it is null, TextSize, XShow and YShow use
        /// _textSize, _xShow and _yShow instead of calling Api.
        /// </summary>
        internal PEBase Owner;
        internal char [] myCharArray;
        internal StringBuilder szBuffer;

        /// <summary>
        /// Position, text and color arrays for X annotations. Initialize replaces them, and the
        /// OwnerObject setter keeps their owner equal to Owner.
        /// </summary>
        internal OneDimensionalDoubleArray m_XAxisAnnotation;
        internal OneDimensionalStringArray m_XAxisAnnotationText;
        internal OneDimensionalColorArray  m_XAxisAnnotationColor;

        /// <summary>
        /// The Y counterparts of the X arrays, kept in step with Owner the same way.
        /// </summary>
        internal OneDimensionalDoubleArray m_YAxisAnnotation;
        internal OneDimensionalStringArray m_YAxisAnnotationText;
        internal OneDimensionalColorArray  m_YAxisAnnotationColor;

        /// <summary>
        /// _horzlines backs YAxisAnnotations and _vertlines backs XAxisAnnotations. Both stay null
        /// until their property is first read.
        /// </summary>
        internal AxisAnnotationCollection _horzlines;
        internal AxisAnnotationCollection _vertlines;
        /// <summary>
        /// These three fields are read and written only while Owner is null. Once an owner is
        /// attached, the properties go to Api instead.
        /// </summary>
        internal int _textSize;
        internal bool _xShow;
        internal bool _yShow;

        /// <summary>
        /// _textSize starts at 50, so TextSize reads 50 before an owner is attached. Initialize
        /// runs last so that the arrays exist before OwnerObject or any array property touches
        /// them. Owner is still null at that point, so the arrays start without an owner.
        /// </summary>
        public GraphAxisAnnotationItems ()
        {
            myCharArray = new char[255];
            szBuffer = new StringBuilder(256);
            _textSize = 50;
            Initialize();
        }

        /// <summary>
        /// Builds fresh arrays, each constructed with its own numeric tag, and hands each one the
        /// current Owner. Calling it again replaces all six arrays. References taken earlier from
        /// X, XText, XColor, Y, YText or YColor then no longer point at the arrays this object
        /// holds.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public virtual void Initialize()
        {
            m_XAxisAnnotation = new OneDimensionalDoubleArray (3297); // actual array for tag 3297
            m_XAxisAnnotation.OwnerObject = Owner;
            m_XAxisAnnotationText = new OneDimensionalStringArray (3298); // actual array for tag 3298
            m_XAxisAnnotationText.OwnerObject = Owner;
            m_XAxisAnnotationColor = new OneDimensionalColorArray (3237);  // actual array for tag 3237
            m_XAxisAnnotationColor.OwnerObject = Owner;
   
            m_YAxisAnnotation     = new OneDimensionalDoubleArray (3299); // actual array for tag 3299
            m_YAxisAnnotation.OwnerObject = Owner;
            m_YAxisAnnotationText = new OneDimensionalStringArray (3201); // actual array for tag 3201
            m_YAxisAnnotationText.OwnerObject = Owner;
            m_YAxisAnnotationColor = new OneDimensionalColorArray (3238); // actual array for tag 3238
            m_YAxisAnnotationColor.OwnerObject = Owner;
        }

        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public PEBase OwnerObject
        {
            get { return Owner; }
            // Pushes the new owner into all six arrays so that they and this object stay bound to
            // the same PEBase. Assigning null sends the scalar properties back to their private
            // fields.
            set {
                Owner = value;
                m_XAxisAnnotation.OwnerObject = Owner;
                m_XAxisAnnotationText.OwnerObject = Owner;
                m_XAxisAnnotationColor.OwnerObject = Owner;
                m_YAxisAnnotation.OwnerObject = Owner;
                m_YAxisAnnotationText.OwnerObject = Owner;
                m_YAxisAnnotationColor.OwnerObject = Owner;
            }
        }

        [Description("A collection of y axis annotations.  PeAnnotation.Show or PeAnnotation.Axis.YShow must be true to see annotations.")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisAnnotationCollection YAxisAnnotations
        {
            // Created on first read, and every later read returns the same instance. Owner is not
            // passed to the collection here.
            get
            {
                if (_horzlines == null)
                {
                    _horzlines = new AxisAnnotationCollection();
                }

                return _horzlines;
            }
        }

        [Description("A collection of x axis annotations.  PeAnnotation.Show or PeAnnotation.Axis.XShow must be true to see annotations.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public AxisAnnotationCollection XAxisAnnotations
        {
            // Same lazy creation as YAxisAnnotations, using _vertlines.
            get
            {
                if (_vertlines == null)
                {
                    _vertlines = new AxisAnnotationCollection();
                }

                return _vertlines;
            }
        }

        [Description("Gets or Sets the size of axis annotation text.  Values range from 25 to 300.  100 represents same size as grid numbers, 25 is quarter size, and 300 is 3 times the size.")]
        [DefaultValue(100)]
        [NotifyParentProperty(true)]
        public int TextSize
        {
            // With an owner, the value comes from Api.PEnget with tag 3243 and _textSize is not
            // consulted. A value stored while Owner was null is not forwarded when OwnerObject is
            // later set.
            get
            {
                if (Owner == null)
                    return _textSize;

                return Api.PEnget(Owner.m_hPE, 3243);
            }

            // No range check is made here. The value is stored in _textSize or passed to
            // Api.PEnset exactly as given.
            set
            {
                if (Owner == null)
                {
                    _textSize = value;
                    return;
                }

                Api.PEnset(Owner.m_hPE, 3243, value);
            }
        }

        [Description("Gets and Sets whether x axis annotations are shown at all times or controlled via the Annotations.Show property which controls all annotations.")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool XShow
        {
            // Api returns an int, and any nonzero value reads as true. For example, 2 gives true
            // and 0 gives false.
            get
            {
                if (Owner == null)
                    return _xShow;

                int ret = Api.PEnget(Owner.m_hPE, 3224);

                if (ret != 0)
                    return true;
                return false;
            }

            set
            {

                if (Owner == null)
                {
                    _xShow = value;
                    return;
                }

                int ret;



                // Converted to 1 or 0 because Api.PEnset takes an int for tag 3224.
                if (value == true)
                    ret = 1;
                else
                    ret = 0;


                Api.PEnset(Owner.m_hPE, 3224, ret);
            }
        }

        [Description("Gets and Sets whether y axis annotations are shown at all times or controlled via the Annotations.Show property which controls all annotations.")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool YShow
        {
            // Same two-mode pattern as XShow, using _yShow and tag 3226.
            get
            {
                if (Owner == null)
                    return _yShow;

                int ret = Api.PEnget(Owner.m_hPE, 3226);

                if (ret != 0)
                    return true;
                return false;
            }

            // Writes 1 or 0 through Api.PEnset with tag 3226 when an owner exists, otherwise only
            // updates _yShow.
            set
            {
                if (Owner == null)
                {
                    _yShow = value;
                    return;
                }

                int ret;

                if (value)
                    ret = 1;
                else
                    ret = 0;


                Api.PEnset(Owner.m_hPE, 3226, ret);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public OneDimensionalDoubleArray X
        {
            // Returns the live array instance, so edits made through it change the data this
            // object holds until Initialize replaces it.
            get { return m_XAxisAnnotation; }
            set { value = m_XAxisAnnotation; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public OneDimensionalStringArray XText
        {
            get { return m_XAxisAnnotationText; }
            set { value = m_XAxisAnnotationText; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public OneDimensionalColorArray XColor
        {
            get { return m_XAxisAnnotationColor; }
            set { value = m_XAxisAnnotationColor; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public OneDimensionalDoubleArray Y
        {
            get { return m_YAxisAnnotation; }
            set { value = m_YAxisAnnotation; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public OneDimensionalStringArray YText
        {
            get { return m_YAxisAnnotationText; }
            set { value = m_YAxisAnnotationText; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        public OneDimensionalColorArray YColor
        {
            get { return m_YAxisAnnotationColor; }
            set { value = m_YAxisAnnotationColor; }
        }
    }
}
