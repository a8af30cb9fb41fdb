// Phone stand-in (plays the phone platform for the app's shared code): starts the app on the phone
// and reads the user's commands, one a line from standard input, or a ';'-separated script given
// as the argument (README, "Phone stand-in commands").
using System;
using System.Collections.Generic;
using System.Linq;

namespace PhoneHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            var phone = new Phone();
            Console.Write(phone.Start());
            var script = args.Length > 0;
            foreach (var command in script ? string.Join(" ", args).Split(';') : ReadLines())
            {
                if (string.IsNullOrWhiteSpace(command))
                    continue;
                if (script || Console.IsInputRedirected)
                    Console.WriteLine("> " + command.Trim());
                Console.Write(phone.Run(command));
                if (phone.Quit)
                    break;
            }
            return 0;
        }

        static IEnumerable<string> ReadLines()
        {
            while (true)
            {
                if (!Console.IsInputRedirected)
                    Console.Write("> ");
                var line = Console.ReadLine();
                if (line == null)
                    yield break;
                yield return line;
            }
        }
    }
}
