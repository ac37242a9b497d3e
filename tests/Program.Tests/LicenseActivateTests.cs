using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    /// <summary>
    /// Starts the activation service stand-in for the tests of this class.
    /// </summary>
    public sealed class LacServerFixture : IDisposable
    {
        /// <summary>
        /// Started once for all tests of the class, since the fixture is shared through
        /// IClassFixture; the tests of this assembly never run in parallel.
        /// </summary>
        private readonly Process _server = Mono("LacServer.exe", "");

        public LacServerFixture()
        {
            // The first line is printed once the listener has started.
            _server.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            _server.Kill();
        }

        public static Process Mono(string exe, string arguments, string programData = null, string display = null)
        {
            // The path is quoted so that a base directory with spaces stays one argument to mono.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // Mono's MONO_IOMAP=all lets the tool's Windows-style paths resolve regardless of case
            // and backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (programData != null)
                info.EnvironmentVariables["ProgramData"] = programData;
            // The inherited display is dropped, so the tool gets a display only when one is passed
            // in.
            info.EnvironmentVariables.Remove("DISPLAY");
            if (display != null)
                info.EnvironmentVariables["DISPLAY"] = display;
            return Process.Start(info);
        }
    }

    public class LicenseActivateTests : IClassFixture<LacServerFixture>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own ProgramData folder
        /// and log file.
        /// </summary>
        private readonly string _programData = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        /// <summary>
        /// With pressReturn, the tool runs on its own X display and the message box it shows,
        /// found by its title, is answered with Return.
        /// </summary>
        private (int exitCode, string log) Run(string arguments, bool pressReturn = false)
        {
            Directory.CreateDirectory(Path.Combine(_programData, "Beldemex", "Logs"));
            // Display :87 is fixed, so two runs at once would collide.
            using (var xvfb = pressReturn ? Process.Start("Xvfb", ":87") : null)
            {
                // The tool is started only after the display answers; otherwise it would find no
                // display.
                Assert.True(!pressReturn || TestRegistry.Eventually(() => Xdotool("getdisplaygeometry")));
                using (var process = LacServerFixture.Mono("LicenseActivate.exe", arguments, _programData, pressReturn ? ":87" : null))
                {
                    // xdotool fails while no window has this title, so it is retried until the box
                    // appears.
                    bool answered = pressReturn && TestRegistry.Eventually(() => Xdotool("search --name \"Beldemex License Activation\" windowfocus --sync key Return"));
                    // After a kill, the second wait makes ExitCode readable.
                    if (!process.WaitForExit(60000))
                        process.Kill();
                    process.WaitForExit();
                    xvfb?.Kill();
                    // This is checked only after Xvfb is stopped, so a failure leaves no display
                    // running.
                    Assert.Equal(pressReturn, answered);
                    return (process.ExitCode, File.ReadAllText(Path.Combine(_programData, "Beldemex", "Logs", "LicenseActivate.log")));
                }
            }
        }

        private static bool Xdotool(string arguments)
        {
            var info = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false };
            info.EnvironmentVariables["DISPLAY"] = ":87";
            using (var xdotool = Process.Start(info))
            {
                xdotool.WaitForExit();
                return xdotool.ExitCode == 0;
            }
        }

        [Fact]
        public void Activation_is_refused_by_the_service_and_ends_with_CreateLicenseRequestFailed()
        {
            // The arguments are the folder, the key, 1 to activate (0 deactivates), then 2.
            var (exitCode, log) = Run("\"" + _programData + "\" KEY-1 1 2");

            // Exit codes: 1 for bad arguments, 2 for a failed activation, 4 for a failed
            // deactivation.
            Assert.Equal(2, exitCode);
            Assert.Contains("CreateLicenseRequest Failed: Result code: 2 Result string: CreateLicenseRequest refused", log);
        }

        [Fact]
        public void Deactivation_is_refused_by_the_service_and_ends_with_DeactivateLicenseFailed()
        {
            var (exitCode, log) = Run("\"" + _programData + "\" KEY-1 0 2");

            Assert.Equal(4, exitCode);
            Assert.Contains("Deactivate Failed: Result code: 2 Result string: DeactivateLicense refused", log);
        }

        /// <summary>
        /// With two arguments the tool shows a box that must be answered. An unknown mode of 7 ends
        /// without one.
        /// </summary>
        [Theory]
        [InlineData("dir KEY-1", true)]
        [InlineData("dir KEY-1 7 2", false)]
        public void Invalid_arguments_end_with_InvalidParameter(string arguments, bool boxShown)
        {
            var (exitCode, log) = Run(arguments, boxShown);

            Assert.Equal(1, exitCode);
            Assert.Contains("Invalid arguments.", log);
        }
    }
}
