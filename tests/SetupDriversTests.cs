using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The programs under test keep process-wide state and open windows: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// SetupDrivers ends through Environment.Exit and shows modal boxes, so each job runs the
    /// program as a process under the test run's X display.
    /// </summary>
    public class SetupDriversTests
    {
        private static Process Start(string exe, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + args);
            psi.UseShellExecute = false;
            return Process.Start(psi);
        }

        /// <summary>Runs a whole setup and returns its exit code and seconds taken.</summary>
        private static Tuple<int, double> Run(string args)
        {
            Stopwatch sw = Stopwatch.StartNew();
            using (Process p = Start("SetupDrivers.exe", args))
            {
                bool ended = p.WaitForExit(40000);
                if (!ended)
                    p.Kill();
                Assert.True(ended, "setup did not end: " + args);
                return Tuple.Create(p.ExitCode, sw.Elapsed.TotalSeconds);
            }
        }

        [Fact]
        public void Install_RunsTheInstallStageAndEnds()
        {
            // 1 s timer, the engine's stage, then the form's 2 s pause before it exits.
            Tuple<int, double> r = Run("/install /proxim");
            Assert.Equal(1, r.Item1);
            Assert.True(r.Item2 >= 6, "install ended before its stage completed");
        }

        [Fact]
        public void Uninstall_NoDelete_RunsOneStageAndEnds()
        {
            Tuple<int, double> r = Run("-uninstall -zydas -nodelete");
            Assert.Equal(1, r.Item1);
            Assert.InRange(r.Item2, 4, 9.5);
        }

        [Fact]
        public void Both_UninstallsThenInstalls()
        {
            Tuple<int, double> r = Run("/both /sparklan");
            Assert.Equal(1, r.Item1);
            Assert.True(r.Item2 >= 10, "both mode did not go on to the install stage");
        }

        [Fact]
        public void FamilyWithoutAction_ShowsTheErrorAndExitsWithOne()
        {
            using (Process p = Start("SetupDrivers.exe", "/zydas"))
            {
                Process x = Process.Start(new ProcessStartInfo("sh", "-c \"w=$(timeout 20 xdotool search --sync --name 'Setup Error' | head -1) && xdotool windowfocus --sync $w key Return\"") { UseShellExecute = false });
                x.WaitForExit(25000);
                Assert.Equal(0, x.ExitCode);
                Assert.True(p.WaitForExit(10000));
                Assert.Equal(1, p.ExitCode);
            }
        }
    }
}
