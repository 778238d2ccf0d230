/*
 * Holds static scan settings for two variants, v1 and v2: points per scan, start and end
 * frequency, and calibration start and end, with defaults in private static fields. It also offers
 * a lazily created singleton through Instance. The properties are static, so callers read and
 * write them without going through Instance, and the setters accept any value.
 */
#region

using Microsoft.Win32;

#endregion

namespace Sleuth
{
	/// <summary>
	/// Holds all globary runtimey classes in the format of:
	/// Globals.Instance.GetXxx
	/// </summary>
	public sealed class Globals
	{
		/// <summary>
		/// Private, so only Instance can create an object.
		/// </summary>
		Globals () {}

		public static int DataPointsPerScan_v1
		{
			get { return m_iDataPointsPerScan_v1; }
			set { m_iDataPointsPerScan_v1 = value; }
		}

		public static long StartFrequency_v1
		{
			get { return m_iStartFrequency_v1; }
			set { m_iStartFrequency_v1 = value; }
		}

		public static long EndFrequency_v1
		{
			get { return m_iEndFrequency_v1; }
			set { m_iEndFrequency_v1 = value; }
		}

		public static long CalibStartFrequency_v1
		{
			get { return m_iCalibStartFrequency_v1; }
			set { m_iCalibStartFrequency_v1 = value; }
		}

		public static long CalibEndFrequency_v1
		{
			get { return m_iCalibEndFrequency_v1; }
			set { m_iCalibEndFrequency_v1 = value;  }
		}

		public static int DataPointsPerScan_v2
		{
			get { return m_iDataPointsPerScan_v2; }
			set { m_iDataPointsPerScan_v2 = value; }
		}

		public static long StartFrequency_v2
		{
			get { return m_iStartFrequency_v2; }
			set { m_iStartFrequency_v2 = value; }
		}

		public static long EndFrequency_v2
		{
            get { return m_iEndFrequency_v2; }
			set { m_iEndFrequency_v2 = value; }
		}

		public static long CalibStartFrequency_v2
		{
			get { return m_iCalibStartFrequency_v2; }
			set { m_iCalibStartFrequency_v2 = value; }
		}

		public static long CalibEndFrequency_v2
		{
			get { return m_iCalibEndFrequency_v2; }
			set { m_iCalibEndFrequency_v2 = value; }
		}

		/// <summary>
		/// The volatile field and the second null check inside the lock let several first callers
		/// at once end up with a single object.
		/// </summary>
		public static Globals Instance
		{
			get
			{
				if (_Instance == null)
					lock (syncRoot)
						if (_Instance == null)
							_Instance = new Globals ();

				return _Instance;
			}
		}

#region Private Variables
		/// <summary>
		/// In v1 the calibration range lies inside the scan range. In v2 the calibration start,
		/// 2394000000, lies below the scan start, 2400000000.
		/// </summary>
		static private int m_iDataPointsPerScan_v1 = 84;
		static private long m_iStartFrequency_v1 = 2400000000;
		static private long m_iEndFrequency_v1 = 2485000000;
		static private long m_iCalibStartFrequency_v1 = 2401000000;
		static private long m_iCalibEndFrequency_v1 = 2484000000;
		static private int m_iDataPointsPerScan_v2 = 100;
		static private long m_iStartFrequency_v2 = 2400000000;
		static private long m_iEndFrequency_v2 = 2499000000;
		static private long m_iCalibStartFrequency_v2 = 2394000000;
		static private long m_iCalibEndFrequency_v2 = 2493000000;
		static private volatile Globals _Instance;
		static private object syncRoot = new System.Object ();
#endregion
	}
}
