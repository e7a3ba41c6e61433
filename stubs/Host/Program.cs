// The phone stand-in: starts the app and lets a user drive it from the console, one command a line.
using System;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string backend = "http://127.0.0.1:5080/";
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--backend")
                    backend = args[i + 1];
            var phone = new Phone(backend, Array.IndexOf(args, "--live") >= 0);
            Console.Write(phone.Start());
            string line;
            while (!phone.Closed && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                    break;
                Console.WriteLine("> " + line);
                Console.Write(phone.Do(line));
            }
        }
    }
}
