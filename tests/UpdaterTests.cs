/*
 * These tests run the updater as a separate dotnet process from a chosen working folder, with the
 * stubs folder placed first on PATH, and check what it prints. The git helpers build throwaway
 * repositories in temp folders, so that pull and clone work against local remotes. The pull test
 * checks the order of the output markers, then runs again in a folder that is not a checkout to
 * cover the failure path. The clone test sends GitHub URLs to a local bare repository through
 * environment config and calls Clone in-process.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace solvaRel.VoiceAssistant.Updater.Tests
{
    // One class: the Clone test changes the current folder and the environment, so no test here runs in parallel.
    public class UpdaterTests
    {
        /// <summary>
        /// Computed once. GetFullPath collapses the four ".." steps above the test binaries, so
        /// PATH gets an absolute entry.
        /// </summary>
        static readonly string Stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs"));

        static string RunUpdater(string folder, params string[] args)
        {
            var info = new ProcessStartInfo("dotnet") { WorkingDirectory = folder, RedirectStandardOutput = true };
            info.ArgumentList.Add(typeof(GithubClient).Assembly.Location);
            foreach (var arg in args)
            {
                info.ArgumentList.Add(arg);
            }
            // The ":" separator is the Unix PATH form. Because the stubs come first, their
            // programs shadow any of the same name.
            info.Environment["PATH"] = Stubs + ":" + Environment.GetEnvironmentVariable("PATH");

            using var process = Process.Start(info);
            // Reading all output before WaitForExit keeps the child from blocking on a full pipe.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        static void Git(string folder, string args)
        {
            // The inline name and email let commits succeed on machines with no git identity. The
            // exit code is not checked.
            using var git = Process.Start(new ProcessStartInfo("git", "-c user.name=Test -c user.email=test@localhost " + args) { WorkingDirectory = folder });
            git.WaitForExit();
        }

        static void Commit(string folder, string file)
        {
            // Each file holds its own name, and Commit reuses that name as the commit message.
            File.WriteAllText(Path.Combine(folder, file), file);
            Git(folder, "add .");
            Git(folder, "commit -m " + file);
        }

        [Fact]
        public void TwoArgumentsShowOnlyTheTitle()
        {
            string output = RunUpdater(AppContext.BaseDirectory, "a", "b");

            // The match is exact: the title, 25 '=' characters, then a blank line, all with "\n"
            // endings.
            Assert.Equal("Soji Update Manager 1.0.0\n" + new string('=', 25) + "\n\n", output);
        }

        [Fact]
        public void OneArgumentPullsThenReportsAndStartsSoji()
        {
            string temp = Directory.CreateTempSubdirectory().FullName;
            Git(temp, "init --bare remote.git");
            Git(temp, "clone remote.git other");
            string other = Path.Combine(temp, "other");
            Commit(other, "first.txt");
            Git(other, "push origin HEAD");
            // The work clone is made after first.txt is pushed and before new.txt is, so only the
            // pull can bring new.txt.
            Git(temp, "clone remote.git work");
            Commit(other, "new.txt");
            Git(other, "push origin HEAD");

            string output = RunUpdater(Path.Combine(temp, "work"), "now");

            Assert.True(File.Exists(Path.Combine(temp, "work", "new.txt")));
            int position = 0;
            foreach (var expected in new[] { "Repository wird updated", "new.txt", "[OK] Update erfolgreich", "wird gestartet", "soji.exe --updated" })
            {
                // Each search starts at the previous match, which enforces the order.
                position = output.IndexOf(expected, position);
                Assert.True(position >= 0, expected + " missing or out of order in:\n" + output);
            }

            // temp is no git checkout, so the pull fails and must not be reported as a success.
            string failed = RunUpdater(temp, "now");

            Assert.Contains("[ERROR] Update fehlgeschlagen", failed);
            Assert.DoesNotContain("[OK]", failed);
        }

        [Fact]
        public void CloneReturnsWithTheRepositoryCloned()
        {
            string temp = Directory.CreateTempSubdirectory().FullName;
            Git(temp, "init seed");
            Commit(Path.Combine(temp, "seed"), "readme.txt");
            Git(temp, "clone --bare seed solvaRel/voice-assistant.git");
            string target = Directory.CreateTempSubdirectory().FullName;
            Environment.SetEnvironmentVariable("GIT_CONFIG_COUNT", "1");
            Environment.SetEnvironmentVariable("GIT_CONFIG_KEY_0", "url." + temp + "/.insteadOf");
            Environment.SetEnvironmentVariable("GIT_CONFIG_VALUE_0", "https://github.com/");
            // The assertion expects the checkout in a voice-assistant folder under the current
            // directory.
            Directory.SetCurrentDirectory(target);

            new GithubClient().Clone();

            Assert.True(File.Exists(Path.Combine(target, "voice-assistant", "readme.txt")));
        }
    }
}
