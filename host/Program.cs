// The example host program: dotnet run --project host -- compete (or course) [LINK]. It starts the
// app as a device would (opening the link, if given), prints the screen, and reads commands from
// stdin (tap ID, type ID TEXT, back, quit), printing the screen after each.
using System;
using System.IO;
using Android.App;

namespace Host
{
    static class Program
    {
        static int Main (string[] args)
        {
            if (args.Length != 1 && args.Length != 2) {
                Console.Error.WriteLine ("usage: dotnet run --project host -- compete|course [LINK]");
                return 2;
            }
            Network.SendTo (Environment.GetEnvironmentVariable ("CYLERA_BACKEND"));
            var root = AppHost.FindRoot ();
            var data = Path.Combine (Path.GetTempPath (), "cylera-host", args [0] == "watch" ? "compete" : args [0]);
            try {
                if (args [0] == "watch") {
                    Console.Write (Watch.Start (root, data));
                    return 0;
                }
                Console.WriteLine (AppHost.Start (args [0], root, data, args.Length == 2 ? args [1] : null));
                string line;
                while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
                    Console.WriteLine (AppHost.Execute (line));
                    if (ActivityThread.CurrentActivity == null)
                        break;
                }
            } catch (Exception e) {
                Console.Error.WriteLine ("the app stopped: " + e);
                return 1;
            } finally {
                ActivityThread.Stop ();
            }
            return 0;
        }
    }
}
