// Stand-in of an Android device for this app: starts the app, prints its screen, and runs one device command a line
// from the keyboard or a piped file (see README.md, "Running the app"), until `quit` or the end of input.
using System;
using System.IO;
using AndroidStandIn;

static class Program
{
    static int Main(string[] args)
    {
        var data = Path.Combine(Directory.GetCurrentDirectory(), "device-data");
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--data") data = args[++i];

        using (var device = Device.Start(data))
        {
            Console.Write(device.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit") break;
                if (line.Length == 0) continue;
                if (Console.IsInputRedirected) Console.WriteLine("> " + line);
                var error = device.Execute(line);
                if (error.Length > 0) Console.WriteLine("! " + error);
                Console.Write(device.Screen());
            }
        }
        return 0;
    }
}
