/*
 * Appends numbered, timestamped debug lines to one log file in the application base directory, and
 * does nothing unless DataGlobals.DebugLogFile is true. The file name is built once from the
 * running application reported by DataGlobals.ThisApp and the current date. It is cached in static
 * fields and reused by every later call in the process. WriteToLog and WriteToLogEx share one
 * message counter, and both pass their text to WriteToLog_I, which opens, appends to and closes
 * the file for each line and discards any error.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CalvaTro
{
    public class DebugLogger
    {
        /// <summary>
        /// Sequence number shared by both public writers; it advances only when logging is enabled
        /// and a line is sent for writing.
        /// </summary>
        static int m_iCounter = 0;
        /// <summary>
        /// File name without directory, set by GenerateDefaultLogFileName_I for each listed
        /// application.
        /// </summary>
        static string m_strBaseFilename = "";
        /// <summary>
        /// Full path of the log; once non-empty it is never rebuilt, so a process that runs past
        /// midnight keeps writing to the file named for its first day.
        /// </summary>
        static string m_strLogFilename = "";
        /// <summary>
        /// Reference point for the elapsed time WriteToLogEx reports, set when the class's static
        /// fields are initialized.
        /// </summary>
        static private DateTime m_StartTime = DateTime.Now;

        /// <summary>
        /// Returns the name without directory; when that name is not yet known, the generator is
        /// called only for its side effect of filling m_strBaseFilename.
        /// </summary>
        static public string GetBaseLogFileName()
        {
            //Generate file name if we don't have one
            if (m_strBaseFilename.Length > 0)
            {
                return m_strBaseFilename;
            }

            m_strLogFilename = GenerateDefaultLogFileName_I();

            return m_strBaseFilename;
        }

        static public string GetDefaultLogFileName()
        {
            if (m_strLogFilename.Length > 0)
            {
                return m_strLogFilename;
            }

            //Generate file name if we don't have one
            m_strLogFilename = GenerateDefaultLogFileName_I();

            return m_strLogFilename;
        }

        /// <summary>
        /// Builds app name, month, day and year joined by underscores with no zero padding, adds
        /// ".log" and then prefixes the application base directory. A cached path is returned at
        /// once, so the date is read only on the first call.
        /// </summary>
        static private string GenerateDefaultLogFileName_I()
        {
            if (m_strLogFilename.Length > 0)
            {
                return m_strLogFilename;
            }

            CalvaTro.WhichAppIsRunning sa = DataGlobals.ThisApp;

            switch (sa)
            {
                case WhichAppIsRunning.AirHORN:
                    m_strBaseFilename = "AirHORN_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.AirHornDbx:
                    m_strBaseFilename = "AirHornDbx_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.AirSleuthLite:
                    m_strBaseFilename = "AirSleuthLite_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.AirSleuthPro:
                    m_strBaseFilename = "AirSleuthPro_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.GetAdapterInfo:
                    m_strBaseFilename = "GetAdapterInfo_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.NetSurveyor:
                    m_strBaseFilename = "NetSurveyor_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.WifiCopper:
                    m_strBaseFilename = "WifiCopper_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.WifiEagle:
                    m_strBaseFilename = "WifiEagle_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.WifiGauge:
                    m_strBaseFilename = "NetSurveyorPro_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.WifiExplorer:
                    m_strBaseFilename = "WifiExplorer_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.WifiSleuth:
                    m_strBaseFilename = "WifiSleuth_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                case WhichAppIsRunning.Profiler24x:
                    m_strBaseFilename = "Profiler24x_" + System.DateTime.Now.Month +
                        "_" + System.DateTime.Now.Day + "_" +
                        System.DateTime.Now.Year + ".log";
                    break;
                // An application not listed leaves m_strBaseFilename unchanged, so the path
                // becomes the base directory plus whatever name that field already held.
                default:
                    break;
            }

            m_strLogFilename = AppDomain.CurrentDomain.BaseDirectory + m_strBaseFilename;
            return m_strLogFilename;
        }

        ////////////
        //Public Overloads
        //

        static public void WriteToLog(string strDebugMessage)
        {
            string strMessage;

            // Returning here skips the counter, so sequence numbers count only lines sent for
            // writing.
            if (DataGlobals.DebugLogFile == false)
            {
                return;
            }

            // The counter is read before it is incremented, so the first line is tagged "[0]".
            strMessage = "[" + m_iCounter.ToString() + "] " + strDebugMessage;
            m_iCounter++;

            if (m_strLogFilename.Length < 1)
            {
                m_strLogFilename = GenerateDefaultLogFileName_I();
            }
            WriteToLog_I(m_strLogFilename, strMessage);
        }

        static public void WriteToLogEx(string strAssemblyName, string strDebugMessage)
        {
            string strMessage;

            if (DataGlobals.DebugLogFile == false)
            {
                return;
            }

            System.TimeSpan ts = DateTime.Now - m_StartTime;
            // Whole milliseconds since m_StartTime, truncated by the cast; 1.5 seconds gives 1500.
            int iMilliSecsElapsed = (int)ts.TotalMilliseconds;
            // Produces text such as "Name[3] message [Elapsed Time = 1500 mSec]".
            strMessage = strAssemblyName + "[" + m_iCounter.ToString() + "] " +
                strDebugMessage + " [Elapsed Time = " + iMilliSecsElapsed.ToString() + " mSec]";

            m_iCounter++;

            if (m_strLogFilename.Length < 1)
            {
                m_strLogFilename = GenerateDefaultLogFileName_I();
            }
            WriteToLog_I(m_strLogFilename, strMessage);
        }

        /// <summary>
        /// Any failure to open or write the file is swallowed, so logging never throws into the
        /// caller and the failed line is simply lost.
        /// </summary>
        static private void WriteToLog_I(string LogPath, string Message)
        {
            try
            {
                // File.AppendText creates the file if it is missing; the using block disposes the
                // writer, which flushes the line before the method returns.
                using (StreamWriter writer = File.AppendText(LogPath))
                {
                    // Each line starts with DateTime.Now in the current culture's default format,
                    // followed by a tab.
                    writer.WriteLine(DateTime.Now + "\t" + Message);
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
