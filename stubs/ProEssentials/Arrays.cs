// Stand-in for the ProEssentials wrapper's array properties: each reads and writes one element of
// an engine array property (by id) through Api, so what is set is what the chart draws.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Pridetix.ProEssentials
{
    /// <summary>
    /// Shows a property group as expandable in the designer.
    /// </summary>
    public class MyConverter : ExpandableObjectConverter
    {
    }

    [TypeConverter(typeof(MyConverter))]
    public class PeArray
    {
        internal PEBase Owner;
        internal int m_nId;
        internal int m_nWidthId;

        /// <summary>
        /// widthId names the property that gives the row length of a two-dimensional array
        /// (Points for data, table Columns for table annotations).
        /// </summary>
        public PeArray(int id, int widthId = 2120)
        {
            m_nId = id;
            m_nWidthId = widthId;
        }

        [Browsable(false)]
        public PEBase OwnerObject
        {
            get { return Owner; }
            set { Owner = value; }
        }

        internal int Cell(int row, int col)
        {
            return row * Api.PEnget(Owner.m_hPE, m_nWidthId) + col;
        }

        internal object Get(int index)
        {
            return Api.PEvgetcell(Owner.m_hPE, m_nId, index);
        }

        internal void Set(int index, object value)
        {
            Api.PEvsetcell(Owner.m_hPE, m_nId, index, value);
        }

        // Colours are kept as Win32 COLORREFs, with 1 meaning Color.Empty.
        internal static Color ToColor(object v)
        {
            return v == null ? Color.Empty : (Convert.ToInt32(v) == 1 ? Color.Empty : ColorTranslator.FromWin32(Convert.ToInt32(v)));
        }

        internal static int FromColor(Color c)
        {
            return c == Color.Empty ? 1 : ColorTranslator.ToWin32(c);
        }
    }

    public class OneDimensionalColorArray : PeArray
    {
        public OneDimensionalColorArray(int id) : base(id) { }
        public Color this[int i] { get { return ToColor(Get(i)); } set { Set(i, FromColor(value)); } }
    }

    public class TwoDimensionalColorArray : PeArray
    {
        public TwoDimensionalColorArray(int id, int widthId = 2120) : base(id, widthId) { }
        public Color this[int r, int c] { get { return ToColor(Get(Cell(r, c))); } set { Set(Cell(r, c), FromColor(value)); } }
    }

    public class OneDimensionalDoubleArray : PeArray
    {
        public OneDimensionalDoubleArray(int id) : base(id) { }
        public double this[int i] { get { return Convert.ToDouble(Get(i)); } set { Set(i, value); } }
    }

    public class OneDimensionalStringArray : PeArray
    {
        public OneDimensionalStringArray(int id) : base(id) { }
        public string this[int i] { get { return (string)Get(i) ?? ""; } set { Set(i, value ?? ""); } }
    }

    public class OneDimensionalIntArray : PeArray
    {
        public OneDimensionalIntArray(int id) : base(id) { }
        public int this[int i] { get { return Convert.ToInt32(Get(i)); } set { Set(i, value); } }
    }

    public class OneDimensionalEnumArray<T> : PeArray where T : struct, Enum
    {
        public OneDimensionalEnumArray(int id) : base(id) { }
        public T this[int i] { get { return (T)Enum.ToObject(typeof(T), Convert.ToInt32(Get(i))); } set { Set(i, Convert.ToInt32(value)); } }
    }

    public class TwoDimensionalFloatArray : PeArray
    {
        public TwoDimensionalFloatArray(int id) : base(id) { }
        public float this[int s, int p] { get { return Convert.ToSingle(Get(Cell(s, p))); } set { Set(Cell(s, p), value); } }
    }

    public class TwoDimensionalDoubleArray : PeArray
    {
        public TwoDimensionalDoubleArray(int id) : base(id) { }
        public double this[int s, int p] { get { return Convert.ToDouble(Get(Cell(s, p))); } set { Set(Cell(s, p), value); } }
    }

    public class TwoDimensionalStringArray : PeArray
    {
        public TwoDimensionalStringArray(int id, int widthId) : base(id, widthId) { }
        public string this[int r, int c] { get { return (string)Get(Cell(r, c)) ?? ""; } set { Set(Cell(r, c), value ?? ""); } }
    }

    public class TwoDimensionalEnumArray<T> : PeArray where T : struct, Enum
    {
        public TwoDimensionalEnumArray(int id, int widthId) : base(id, widthId) { }
        public T this[int r, int c] { get { return (T)Enum.ToObject(typeof(T), Convert.ToInt32(Get(Cell(r, c)))); } set { Set(Cell(r, c), Convert.ToInt32(value)); } }
    }

    /// <summary>
    /// The monochrome colours of the chart (ColorItems.Mono); it follows the chart's owner.
    /// </summary>
    [TypeConverter(typeof(MyConverter))]
    public class MonoColorItems
    {
        internal PEBase Owner;

        [Browsable(false)]
        public PEBase OwnerObject
        {
            get { return Owner; }
            set { Owner = value; }
        }
    }
}
