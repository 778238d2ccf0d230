// Stand-in for the native ProEssentials chart engine (a Windows DLL) behind the chart wrapper:
// every chart handle keeps its properties by id (scalars, strings, arrays), and the wrapper's
// controls paint themselves from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Pridetix.ProEssentials
{
    public class Api
    {
        internal static readonly object Sync = new object();
        static readonly Dictionary<int, Dictionary<int, object>> s_Charts = new Dictionary<int, Dictionary<int, object>>();
        static readonly Dictionary<int, PeControl> s_Controls = new Dictionary<int, PeControl>();
        static int s_nLastHandle;

        // Append property -> the array it shifts and fills (Y data, point labels, X-ii data).
        static readonly Dictionary<int, int> s_Appends = new Dictionary<int, int> { { 3276, 2140 }, { 3277, 2130 }, { 3659, 3013 } };
        // Y axis settings held once per axis (PeGrid.WorkingAxis picks the axis).
        static readonly int[] s_AxisProps = { 3005, 3027, 3033, 3043, 3050, 3055, 3060, 3160 };

        /// <summary>
        /// Gives the control a new chart handle.
        /// </summary>
        internal static int PEcreate(PeControl owner)
        {
            lock (Sync)
            {
                s_Charts[++s_nLastHandle] = new Dictionary<int, object>();
                s_Controls[s_nLastHandle] = owner;
                return s_nLastHandle;
            }
        }

        static Dictionary<int, object> Props(int hPE)
        {
            Dictionary<int, object> d;
            if (!s_Charts.TryGetValue(hPE, out d))
                s_Charts[hPE] = d = new Dictionary<int, object>();
            return d;
        }

        // Table annotation items belong to the working table, axis settings to the working axis.
        static int Key(Dictionary<int, object> d, int prop)
        {
            if (prop >= 2951 && prop <= 2971)
                return prop + 10000 * Int(d, 2977);
            if (Array.IndexOf(s_AxisProps, prop) >= 0)
                return prop + 10000 * Int(d, 3006);
            return prop;
        }

        static int Int(Dictionary<int, object> d, int key)
        {
            object v;
            return d.TryGetValue(key, out v) && !(v is Array) ? Convert.ToInt32(v) : 0;
        }

        internal static object Get(int hPE, int prop)
        {
            lock (Sync)
            {
                Dictionary<int, object> d = Props(hPE);
                object v;
                d.TryGetValue(Key(d, prop), out v);
                return v;
            }
        }

        internal static void Set(int hPE, int prop, object value)
        {
            lock (Sync)
            {
                Dictionary<int, object> d = Props(hPE);
                d[Key(d, prop)] = value;
            }
        }

        /// <summary>
        /// A stored value by its key: the property id, plus 10000 * table or axis number for the
        /// table and axis settings of a table or axis other than 0.
        /// </summary>
        internal static object Raw(int hPE, int key)
        {
            lock (Sync)
            {
                object v;
                Props(hPE).TryGetValue(key, out v);
                return v;
            }
        }

        public static int PEnset(int hPE, int prop, int value)
        {
            Set(hPE, prop, value);
            return 1;
        }

        public static int PEnget(int hPE, int prop)
        {
            object v = Get(hPE, prop);
            return v == null || v is Array ? 0 : Convert.ToInt32(v);
        }

        public static int PEszset(int hPE, int prop, string value)
        {
            Set(hPE, prop, value);
            return 1;
        }

        public static int PEszget(int hPE, int prop, StringBuilder buffer)
        {
            buffer.Length = 0;
            buffer.Append(Get(hPE, prop) as string);
            return buffer.Length;
        }

        public static int PEdestroy(int hPE)
        {
            lock (Sync)
            {
                s_Controls.Remove(hPE);
                return s_Charts.Remove(hPE) ? 1 : 0;
            }
        }

        public static int PEvset(int hPE, int prop, ref float value, int count)
        {
            Set(hPE, prop, value);
            return 1;
        }

        public static int PEvset(int hPE, int prop, float[] data, int count)
        {
            return Vset(hPE, prop, data, count);
        }

        public static int PEvset(int hPE, int prop, double[] data, int count)
        {
            return Vset(hPE, prop, data, count);
        }

        public static int PEvset(int hPE, int prop, string data, int count)
        {
            return Vset(hPE, prop, new string[] { data }, count);
        }

        public static int PEvset(int hPE, int prop, object data, int count)
        {
            return data is string ? PEvset(hPE, prop, (string)data, count) : Vset(hPE, prop, (Array)data, count);
        }

        /// <summary>
        /// A whole array is stored as its first <paramref name="count"/> elements. An append
        /// property instead shifts every subset's row of its target left by count points and puts
        /// the new values (count per subset, subset by subset) at the end.
        /// </summary>
        static int Vset(int hPE, int prop, Array data, int count)
        {
            PeControl owner = null;
            lock (Sync)
            {
                Dictionary<int, object> d = Props(hPE);
                int target;
                if (!s_Appends.TryGetValue(prop, out target))
                {
                    Array a = Array.CreateInstance(data.GetType().GetElementType(), Math.Max(0, count));
                    Array.Copy(data, a, Math.Min(a.Length, data.Length));
                    d[Key(d, prop)] = a;
                    return 1;
                }
                int nPoints = Int(d, 2120);
                int nRows = target == 2130 ? 1 : Int(d, 2115);
                Array row = Ensure(d, target, nRows * nPoints, target == 2130 ? typeof(string) : typeof(float));
                int n = Math.Min(count, nPoints);
                for (int s = 0; s < nRows; s++)
                {
                    Array.Copy(row, s * nPoints + n, row, s * nPoints, nPoints - n);
                    for (int k = 0; k < n; k++)
                    {
                        int src = s * count + count - n + k;
                        object v = src < data.Length ? data.GetValue(src) : null;
                        row.SetValue(v == null ? null : Convert.ChangeType(v, row.GetType().GetElementType()), s * nPoints + nPoints - n + k);
                    }
                }
                if (Int(d, 3086) == 0)
                    s_Controls.TryGetValue(hPE, out owner);
            }
            if (owner != null)
                owner.Redraw();
            return 1;
        }

        static Array Ensure(Dictionary<int, object> d, int key, int size, Type element)
        {
            Array a = d.ContainsKey(key) ? d[key] as Array : null;
            if (a == null || a.Length < size)
            {
                Array b = Array.CreateInstance(a == null ? element : a.GetType().GetElementType(), size);
                if (a != null)
                    Array.Copy(a, b, a.Length);
                d[key] = a = b;
            }
            return a;
        }

        /// <summary>
        /// One element of an array property; index is subset * Points + point for data arrays.
        /// </summary>
        internal static object PEvgetcell(int hPE, int prop, int index)
        {
            Array a = Get(hPE, prop) as Array;
            return a != null && index >= 0 && index < a.Length ? a.GetValue(index) : null;
        }

        /// <summary>
        /// Sets one element, growing the array to the index (data arrays at least to
        /// Subsets * Points).
        /// </summary>
        internal static void PEvsetcell(int hPE, int prop, int index, object value)
        {
            lock (Sync)
            {
                Dictionary<int, object> d = Props(hPE);
                int size = prop == 2135 || prop == 2140 || prop == 2900 || prop == 3013 || prop == 3258 ? Int(d, 2115) * Int(d, 2120) : 0;
                Array a = Ensure(d, Key(d, prop), Math.Max(size, index + 1), value.GetType());
                a.SetValue(Convert.ChangeType(value, a.GetType().GetElementType()), index);
            }
        }

        internal static MemoryStream Save(int hPE)
        {
            MemoryStream ms = new MemoryStream();
            lock (Sync)
                new BinaryFormatter().Serialize(ms, Props(hPE));
            ms.Position = 0;
            return ms;
        }

        internal static void Load(int hPE, Stream stream)
        {
            stream.Position = 0;
            Dictionary<int, object> d = (Dictionary<int, object>)new BinaryFormatter().Deserialize(stream);
            lock (Sync)
                s_Charts[hPE] = d;
        }
    }

    /// <summary>
    /// Stand-in for the GDI call the wrapper makes on the bitmap handles it gave the engine; the
    /// stand-in engine holds no GDI objects, so only a handle is checked.
    /// </summary>
    internal static class Win32
    {
        internal static bool DeleteObject(int hObject)
        {
            return hObject != 0;
        }
    }
}
