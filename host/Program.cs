// The example host program: dotnet run --project host -- compete (or course) [LINK] [--location
// LAT,LON]. It starts the app as a device would (opening the link, if given, with the device at the
// position, if given, and the app's caches kept in its data folder), prints the screen, and reads
// commands from stdin (tap ID [N], tap "TEXT" [N], type ID [N] TEXT, swipe ID left|right, location
// LAT LON, back, quit), printing the screen after each; the app's main looper runs between commands.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;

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
                Console.Error.WriteLine ("usage: dotnet run --project host -- compete|course|watch [LINK] [--location LAT,LON]");
                return 2;
            }
            Network.SendTo (Environment.GetEnvironmentVariable ("CYLERA_BACKEND"));
            var root = AppHost.FindRoot ();
            var data = Path.Combine (Path.GetTempPath (), "cylera-host", args [0] == "watch" ? "compete" : args [0]);
            AppHost.KeepCaches (data);
            if (position != null)
                AppHost.SetLocation (position [0], position [1]);
            try {
                if (args [0] == "watch") {
                    Console.Write (Watch.Start (root, data));
                    return 0;
                }
                Console.WriteLine (AppHost.Start (args [0], root, data, args.Length == 2 ? args [1] : null));
                var input = new BlockingCollection<string> ();
                new Thread (() => {
                    string typed;
                    while ((typed = Console.ReadLine ()) != null)
                        input.Add (typed);
                    input.CompleteAdding ();
                }) { IsBackground = true }.Start ();
                string line;
                while ((line = NextLine (input)) != null && line.Trim () != "quit") {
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

        /// <summary>The next typed line, null at the input's end; the main looper runs its work while the user types, as a device's does.</summary>
        static string NextLine (BlockingCollection<string> input)
        {
            string line;
            while (!input.TryTake (out line)) {
                if (input.IsCompleted)
                    return null;
                Looper.MainLooper.RunPending ();
                Looper.MainLooper.WaitForWork (TimeSpan.FromMilliseconds (20));
            }
            return line;
        }
    }
}
