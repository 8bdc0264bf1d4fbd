using System;
using System.Diagnostics;

namespace solvaRel.VoiceAssistant.Updater
{
    class Program
    {
        static void Main(string[] args)
        {
            StyleGuide style = new StyleGuide();

            string title = "Soji Update Manager 1.0.0";
            Console.Title = title;
            style.Title(title);

            // With any other argument count only the title is shown.
            if(args.Length == 1)
            {
                style.Info("Soji wird beendet ...");
                style.Info("Repository wird updated ...");

                GithubClient client = new GithubClient();
                // Pull waits for git to exit, so the lines below print only after the pull, and
                // success only when git succeeded.
                if(client.Pull())
                {
                    style.Success("Update erfolgreich abgeschlossen ...");
                }
                else
                {
                    style.Error("Update fehlgeschlagen ...");
                }

                style.Info("Soji wird gestartet ...");

                // The "--updated" flag tells the restarted assistant that it was launched by this
                // updater.
                Process.Start("soji.exe", "--updated");

            }


        }
    }
}
