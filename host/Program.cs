// The example host program: dotnet run --project host -- compete (or course) [LINK] [--location
// LAT,LON]. It starts the app as a device would (opening the link, if given, with the device at the
// position, if given, and the app's caches kept in its data folder), prints the screen, and reads
// commands from stdin (tap ID [N], type ID TEXT, swipe ID left|right, location LAT LON, back,
// quit), printing the screen after each.
using System;
using System.IO;
using System.Linq;
using Android.App;

namespace Host
{
    static class Program
    {
        static int Main (string[] args)
        {
            double[] position = null;
            var at = Array.IndexOf (args, "--location");
            if (at >= 0) {
                position = at + 1 < args.Length ? AppHost.ParsePosition (args [at + 1]) : null;
                args = at + 1 < args.Length ? args.Where ((a, i) => i != at && i != at + 1).ToArray () : args;
            }
            if (args.Length != 1 && args.Length != 2 || at >= 0 && position == null) {
                Console.Error.WriteLine ("usage: dotnet run --project host -- compete|course [LINK] [--location LAT,LON]");
                return 2;
            }
            Network.SendTo (Environment.GetEnvironmentVariable ("CYLERA_BACKEND"));
            var root = AppHost.FindRoot ();
            var data = Path.Combine (Path.GetTempPath (), "cylera-host", args [0]);
            AppHost.KeepCaches (data);
            if (position != null)
                AppHost.SetLocation (position [0], position [1]);
            try {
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
