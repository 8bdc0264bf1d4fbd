using System;
using System.Diagnostics;

namespace solvaRel.VoiceAssistant.Updater
{
    class GithubClient
    {
        string server = "https://github.com/";

        string user = "solvaRel";

        string repository = "voice-assistant";

        public bool Run(string args)
        {
            // Waits for git to exit; git runs in the current working directory. True when git succeeded.
            Process process = Process.Start("git", args);
            process.WaitForExit();
            return process.ExitCode == 0;
        }

        public bool Pull()
        {
            return Run("pull");
        }

        public void Clone()
        {
            Uri repositoryUri = new Uri(server);
            // The trailing slash keeps the user segment when the next relative part is resolved;
            // without it "voice-assistant" would replace "solvaRel".
            repositoryUri = new Uri(repositoryUri, user + "/");
            repositoryUri = new Uri(repositoryUri, repository);

            Run("clone " + repositoryUri.AbsoluteUri + ".git");
        }
    }
}
