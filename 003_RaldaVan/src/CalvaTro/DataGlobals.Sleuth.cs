namespace CalvaTro
{
  /// <summary>
  /// The analyzer's best-channel results.
  /// </summary>
  public sealed partial class DataGlobals
  {
      /// <summary>
      /// Per 2.4 GHz channel (index = channel - 1): the mean of the channel's signal strength in
      /// dBm over the BestChannelScans scans since the best-channel run began.
      /// </summary>
      private static double[] m_adBestChannelMeanDbm = new double[DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];
      public static double[] BestChannelMeanDbm
      {
         get { return (m_adBestChannelMeanDbm); }
      }

      private static int m_iBestChannelScans = 0;
      public static int BestChannelScans
      {
         get { return (m_iBestChannelScans); }
         set { m_iBestChannelScans = value; }
      }
  }
}
