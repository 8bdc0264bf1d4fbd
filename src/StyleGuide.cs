/*
 * Formats the updater's console output as underlined headings, bulleted lists, indented text and
 * status lines. Each status line starts with a local-time stamp and then a tag.
 */
using System;

namespace solvaRel.VoiceAssistant.Updater
{
    class StyleGuide
    {
        public void Timestamp(string format = "HH:mm:ss")
        {
            DateTime now = DateTime.Now;
            // Write rather than WriteLine keeps the following status tag on the same line, giving
            // for example " [14:05:09] :: [OK] ...".
            Console.Write(" [{0}] :: ", now.ToString(format));
        }


        public void NewLine(int repeated = 1)
        {
            // A zero or negative count writes nothing.
            for (int step = 0; step < repeated; step++)
            {
                Console.WriteLine();
            }
        }

        public void Repeat(string text, int repeated)
        {
            for (int step = 0; step < repeated; step++)
            {
                Console.Write(text);
            }
        }

        public void Title(string message)
        {
            Console.WriteLine(message);
            // The underline matches the message length, so a 25-character title gets 25 "=" signs.
            // The first of the two newlines ends the underline row and the second leaves a blank
            // line.
            Repeat("=", message.Length);
            NewLine(2);
        }

        public void Section(string message)
        {
            Console.WriteLine(message);
            Repeat("-", message.Length);
            NewLine(2);
        }


        public void Listing(string[] elements)
        {
            foreach (var element in elements)
            {
                Console.WriteLine(" * {0}", element);
            }

            NewLine(1);
        }

        public void Text(string message)
        {
            Console.WriteLine(" {0}", message);
            NewLine(1);

        }

        public void Text(string[] messages)
        {
            foreach (var message in messages)
            {
                // Every message is followed by a blank line.
                Text(message);
            }
        }

        public void Success(string message)
        {
            Timestamp();
            Console.WriteLine("[OK] {0}", message);
        }

        public void Error(string message)
        {
            Timestamp();
            Console.WriteLine("[ERROR] {0}", message);
        }

        public void Info(string message)
        {
            Timestamp();
            Console.WriteLine("[INFO] {0}", message);
        }
    }
}
