using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace solvaRel.VoiceAssistant.Updater.Tests
{
    public class UpdaterTests
    {
        static string RunUpdater(string folder, params string[] args)
        {
            var info = new ProcessStartInfo("dotnet") { WorkingDirectory = folder, RedirectStandardOutput = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Updater.dll"));
            foreach (var arg in args)
            {
                info.ArgumentList.Add(arg);
            }

            using var process = Process.Start(info);
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        [Fact]
        public void TwoArgumentsShowOnlyTheTitle()
        {
            string output = RunUpdater(AppContext.BaseDirectory, "a", "b");

            Assert.Equal("Soji Update Manager 1.0.0\n" + new string('=', 25) + "\n\n", output);
        }
    }
}
