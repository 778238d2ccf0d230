using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CalvaTro;
using EagleBRAVATIX;
using Microsoft.Win32;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Tests
{
    /// <summary>Runs a class's tests in the order of their names.</summary>
    public class ByNameOrderer : ITestCaseOrderer
    {
        /// <summary>
        /// Sorting is by name, so Step10 would run before Step2.
        /// </summary>
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name);
        }
    }

    /// <summary>
    /// The scanner jobs in the program's order, on one ScannerForm run as the program runs it:
    /// EagleDBx keeps process-wide state, so a process holds one session. Its modal dialogs are
    /// answered as a user would: demo mode yes, the save dialog gets SavedFile, message boxes OK.
    /// </summary>
    [TestCaseOrderer("Tests.ByNameOrderer", "Tests")]
    public class ScannerTests : IClassFixture<ScannerTests.Session>
    {
        /// <summary>
        /// One instance is shared by all tests of the class.
        /// </summary>
        public class Session : IDisposable
        {
            public ScannerForm Form;
            public readonly string SavedFile = Path.Combine(Path.GetTempPath(), "scanner-test-" + Guid.NewGuid().ToString("N") + ".xml");

            public Session()
            {
                ManualResetEvent created = new ManualResetEvent(false);
                // The form needs an STA thread with its own message loop.
                Thread ui = new Thread(delegate ()
                {
                    Form = new ScannerForm();
                    // A Windows Forms timer ticks on the UI thread, so it keeps running while a
                    // modal dialog's loop is active there.
                    System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
                    answer.Interval = 200;
                    answer.Tick += delegate { AnswerDialogs(); };
                    answer.Start();
                    // Set only after Form is assigned, so the constructor never returns with Form
                    // null.
                    created.Set();
                    Application.Run(Form);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                created.WaitOne();
            }

            private void AnswerDialogs()
            {
                // Copied first, because closing a form changes OpenForms during the loop.
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (f is OtherForms.frmDemoMode)
                        f.DialogResult = DialogResult.Yes;
                    else if (f.Text.StartsWith("Save Most Recent"))
                    {
                        foreach (ComboBox c in f.Controls.OfType<ComboBox>()) c.Text = SavedFile;
                        f.Controls.OfType<Button>().First(b => b.Text.Contains("Save")).PerformClick();
                    }
                    else if (f.Modal && !(f is ScannerForm))
                        f.Close();
                }
            }

            public void Dispose()
            {
                // Step 4 may already have closed it.
                if (!Form.IsDisposed) Form.Invoke(new MethodInvoker(Form.Close));
                File.Delete(SavedFile);
            }
        }

        private readonly Session s;

        public ScannerTests(Session session)
        {
            s = session;
            // Runs before every test, including after the soft reset.
            Assert.True(WaitFor(() => Globals.IsAirhornInitCompleted, 30000), "the engine did not initialise");
        }

        private static bool WaitFor(Func<bool> condition, int iMsec)
        {
            // Polls every 50 ms. Returns false on timeout instead of throwing, so the caller's
            // assertion can carry a message.
            for (DateTime end = DateTime.Now.AddMilliseconds(iMsec); !condition(); Thread.Sleep(50))
                if (DateTime.Now > end) return false;
            return true;
        }

        private void Click(string strButton)
        {
            // Controls are touched only on the UI thread. Invoke returns after the click handler
            // has run.
            s.Form.Invoke(new MethodInvoker(() => ((Button)s.Form.Controls.Find(strButton, true)[0]).PerformClick()));
        }

        private string ReadText(string strControl)
        {
            return (string)s.Form.Invoke(new Func<string>(() => s.Form.Controls.Find(strControl, true)[0].Text));
        }

        [Fact]
        public void Step1_Open_RunsInDemoModeWithThePollThread()
        {
            Assert.True(ScannerControl.UserWishesToUseDemoMode);
            Assert.Equal(WhichAppIsRunning.WifiEagle, DataGlobals.ThisApp);
            Assert.True(EagleDBx.m_thdPollForMessages.IsAlive);
            Assert.False((bool)s.Form.Invoke(new Func<bool>(() => frmSplash3.Instance.Visible)));
            Assert.True(WaitFor(() => ReadText("lblStatus") == "Stopped (simulation mode)", 2000));
        }

        [Fact]
        public void Step2_StartAndStop_DataArriveOnlyWhileRunning()
        {
            Click("btnStart");
            string strScans = ReadText("lblScans");
            Assert.True(WaitFor(() => ReadText("lblScans") != strScans, 5000), "no data arrived");
            Assert.Equal(DataGlobals.MAX_EAGLE24x_CHANNELS, (int)s.Form.Invoke(new Func<int>(() => ((ListBox)s.Form.Controls.Find("lstChannels", true)[0]).Items.Count)));

            Click("btnStop");
            // settled once unchanged over more than one display-timer period (200 ms)
            strScans = ReadText("lblScans");
            // Each pass reads again 300 ms later, and the assignment keeps the latest read for the
            // next comparison.
            Assert.True(WaitFor(() => { Thread.Sleep(300); return strScans == (strScans = ReadText("lblScans")); }, 5000));
            // Two more seconds with no new scans confirm that the data have stopped.
            Thread.Sleep(2000);
            Assert.Equal(strScans, ReadText("lblScans"));
            Assert.Equal("Stopped (simulation mode)", ReadText("lblStatus"));
        }

        [Fact]
        public void Step3_RecordStopSave_WritesTheScansToTheChosenXmlFile()
        {
            Click("btnStart");
            Click("btnStartRecording");
            Assert.True(WaitFor(() => EagleDBx.Logger_NumberOfScans() >= 2, 8000), "no scans recorded");
            Click("btnStopRecording");
            Click("btnStop");
            // The timer answers the save dialog with SavedFile.
            Click("btnSaveRecording");

            XElement log = XDocument.Load(s.SavedFile).Root;
            Assert.Equal("WifiEagle", (string)log.Attribute("AppID"));
            Assert.Equal(EagleDBx.Logger_NumberOfScans(), log.Elements("Scan").Count());
            Assert.All(log.Elements("Scan"), scan => Assert.Equal(DataGlobals.MAX_EAGLE24x_CHANNELS, scan.Elements("Channel").Count()));
            Assert.Equal(s.SavedFile, Registry.CurrentUser.OpenSubKey("SOFTWARE\\BrineTec\\Paths").GetValue("LastDataFile"));
        }

        [Fact]
        public void Step4_SoftResetThenClose_ReinitialisesAndEndsThePollThread()
        {
            // BeginInvoke lets this thread watch initialisation drop and return while the reset
            // runs.
            s.Form.BeginInvoke(new MethodInvoker(() => Click("btnSoftReset")));
            Assert.True(WaitFor(() => !Globals.IsAirhornInitCompleted, 5000), "the soft reset did not restart initialisation");
            Assert.True(WaitFor(() => Globals.IsAirhornInitCompleted, 10000), "the soft reset did not complete");

            // Kept before closing, because closing clears the field.
            Thread poll = EagleDBx.m_thdPollForMessages;
            Click("btnClose");
            Assert.True(s.Form.IsDisposed);
            Assert.False(poll.IsAlive);
            Assert.Null(EagleDBx.m_thdPollForMessages);
        }
    }
}
