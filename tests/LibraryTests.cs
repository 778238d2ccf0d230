using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalvaTro;
using EvvaVel;
using NLog;
using NLog.Config;
using NLog.Targets;
using PostSharp.Aspects;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library jobs no program of its own starts: update check, debug window and log file,
    /// engine command records, tracing aspect.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Processes window messages so that work marshalled onto this thread can run. Gives up
        /// silently at the deadline, and the caller's assertions then fail.
        /// </summary>
        private static void Pump(Func<bool> done, int iMsecs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(iMsecs);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The dialog against the version file that tests/App.config names on 127.0.0.1; the
        /// installed version is 1.5. A null version means no server listens.
        /// </summary>
        [Theory]
        [InlineData("2.0.0.0", true, "A new version of Sleuth is available")]
        [InlineData("2.0.0.0", false, "does not exist")]
        [InlineData("1.5.0.0", true, "There are no updates available")]
        [InlineData(null, true, "could not connect to the online server")]
        public void CheckForNewVersion_ReportsWhatTheServerOffers(string strLatest, bool bInstallerThere, string strExpected)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:47831/");
            // With no version, the listener is never started, so the connection is refused.
            if (strLatest != null)
            {
                listener.Start();
                Task.Run(() =>
                {
                    try
                    {
                        while (true)
                        {
                            // Blocks until a request arrives. Stop in the finally block makes this
                            // throw, and the catch ends the loop.
                            HttpListenerContext ctx = listener.GetContext();
                            if (ctx.Request.Url.AbsolutePath == "/version.xml")
                            {
                                byte[] ab = Encoding.UTF8.GetBytes("<product><version>" + strLatest + "</version></product>");
                                ctx.Response.OutputStream.Write(ab, 0, ab.Length);
                            }
                            else if (!bInstallerThere || ctx.Request.Url.AbsolutePath != "/setup.exe")
                                ctx.Response.StatusCode = 404;
                            // setup.exe is answered 200 with an empty body only when
                            // bInstallerThere is true.
                            ctx.Response.Close();
                        }
                    }
                    catch (Exception) { }
                });
            }
            try
            {
                using (frmCheckForNewVersion form = new frmCheckForNewVersion("Sleuth", new Version(1, 5, 0, 0)))
                {
                    form.Show();
                    Control button = form.Controls.Find("btnFinished", true)[0];
                    // btnFinished becomes visible once the check has finished.
                    Pump(() => button.Visible, 15000);
                    Assert.Contains(strExpected, form.Controls.Find("textBox1", true)[0].Text);
                    // The download link is shown only when a newer version is offered.
                    Assert.Equal(strExpected.StartsWith("A new"), form.Controls.Find("linklblFileUrl", true)[0].Visible);
                }
            }
            finally
            {
                // The listener was never started in the null case.
                if (listener.IsListening)
                    listener.Stop();
            }
        }

        [Fact]
        public void DebugWindow_ShowsColouredTimeStampedLinesFromAnotherThreadAndClears()
        {
            frmLogText.ShowForm(new CheckBox(), 0);
            RichTextBox box = frmLogText.LogTextBox;
            // Called from a pool thread. The line only appears once this thread pumps messages.
            Task.Run(() => frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, "engine started")).Wait();
            Pump(() => box.Text.Contains("engine started"), 5000);
            Assert.Matches(@"\d\d:\d\d:\d\d.* - engine started", box.Text);
            // Selects the word "engine" to read its colour.
            box.Select(box.Text.IndexOf("engine started"), 6);
            Assert.Equal(Color.Red.ToArgb(), box.SelectionColor.ToArgb());

            Task.Run(() => frmLogText.CrossThreadMethod_LogTextClear()).Wait();
            Pump(() => box.Text.Length == 0, 5000);
            Assert.Equal("", box.Text);
            frmLogText.CloseForm();
        }

        [Fact]
        public void DebugLogFile_IsWrittenOnlyWhileSwitchedOn()
        {
            DataGlobals.ThisApp = WhichAppIsRunning.AirSleuthPro;
            string strPath = DebugLogger.GetDefaultLogFileName();
            // A fresh marker keeps lines from earlier runs in the same file from matching.
            string strMarker = Guid.NewGuid().ToString();

            DataGlobals.DebugLogFile = false;
            DebugLogger.WriteToLog("off " + strMarker);
            DataGlobals.DebugLogFile = true;
            DebugLogger.WriteToLogEx("Tests", "on " + strMarker);
            // Switched off again so that later tests do not write to the file.
            DataGlobals.DebugLogFile = false;

            Assert.Matches(@"^[A-Za-z0-9]+_\d+_\d+_\d+\.log$", Path.GetFileName(strPath));
            string strLog = File.ReadAllText(strPath);
            // WriteToLogEx prefixes the source and a bracketed number, and appends the elapsed
            // time.
            Assert.Matches(@"Tests\[\d+\] on " + strMarker + @" \[Elapsed Time = \d+ mSec\]", strLog);
            Assert.DoesNotContain("off " + strMarker, strLog);
        }

        [Fact]
        public void EngineCommandRecords_MarshalToTheProtocolSizes()
        {
            // PipeData_t1: the first 116 bytes plus the band fields of emSetBandToScan.
            Assert.Equal(136, Marshal.SizeOf(typeof(PipeData_t1)));
            // A field added, removed or resized changes these sizes.
            Assert.Equal(2060, Marshal.SizeOf(typeof(PipeData_t2)));
            Assert.Equal(280, Marshal.SizeOf(typeof(ResponseData_t1)));
        }

        [Fact]
        public void TraceAspect_LogsIndentedEntryExitAndException()
        {
            MemoryTarget memory = new MemoryTarget { Layout = "${level}|${message}" };
            LoggingConfiguration config = new LoggingConfiguration();
            config.AddRuleForAllLevels(memory);
            // Replaces the global NLog configuration so that every level is captured as
            // "level|message".
            LogManager.Configuration = config;

            My.Aspects.TraceAttribute trace = new My.Aspects.TraceAttribute("Tests");
            MethodExecutionArgs outer = new MethodExecutionArgs { Method = typeof(Version).GetMethod("ToString", Type.EmptyTypes) };
            // OnException reads the exception from the args.
            MethodExecutionArgs inner = new MethodExecutionArgs { Method = typeof(Math).GetMethod("Abs", new[] { typeof(int) }), Exception = new OverflowException() };
            // The calls woven around outer(), which calls inner(), which throws; OnExit runs in
            // the finally block, after OnException.
            trace.OnEntry(outer);
            trace.OnEntry(inner);
            trace.OnException(inner);
            trace.OnExit(inner);
            // A return value must be set before OnExit. inner has none and logs "null/nothing".
            // Each nesting level indents by four spaces.
            outer.ReturnValue = "1.0";
            trace.OnExit(outer);

            Assert.Equal(new[]
            {
                "Trace|Enter: Version.ToString",
                "Trace|    Enter: Math.Abs",
                "Error|Assembly: Tests\r\nException at Math.Abs",
                "Trace|    Exit:  Math.Abs    RETURNS: null/nothing",
                "Trace|Exit:  Version.ToString    RETURNS: 1.0"
            }, memory.Logs);
        }
    }
}
