using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MyMCBBS.Tests
{
    /// <summary>
    /// The forum server's stand-in from stubs/, on a free loopback port, with the threads of its forum.json.
    /// </summary>
    internal sealed class ForumStandIn : IDisposable
    {
        public readonly string Url = UnusedAddress();
        private readonly ForumServer.Server server;

        public ForumStandIn(int version = 82)
        {
            server = new ForumServer.Server(Url, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "forum.json"), version);
            server.Start();
        }

        /// <summary>
        /// A loopback address where nothing listens.
        /// </summary>
        public static string UnusedAddress()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        /// <summary>
        /// Posts a new thread to the board as the forum's new-thread page takes it; answers its tid.
        /// </summary>
        public string Post(string board, string subject, int price)
        {
            using (var client = new WebClient())
            {
                var form = new NameValueCollection { { "subject", subject }, { "author", "Alex" }, { "price", price.ToString() } };
                return Encoding.UTF8.GetString(client.UploadValues(Url + "api/mobile/index.php?version=4&module=newthread&fid=" + board, form));
            }
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
