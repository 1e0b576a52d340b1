// Stand-in for the forum's server: starts it until the process is stopped.
// Arguments: <prefix> <data file> <latest version>.
using System;
using System.IO;
using System.Threading;

namespace ForumServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "forum.json");
            int version = args.Length > 2 ? int.Parse(args[2]) : 82;
            using (var server = new Server(prefix, dataFile, version))
            {
                server.Start();
                Console.WriteLine("Forum stand-in on " + prefix + " (latest version " + version + "); Ctrl+C stops it.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
