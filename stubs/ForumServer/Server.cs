// Stand-in for the forum's server, which is offline. It holds the threads of each board in memory,
// loaded from a data file, and serves the thread lists, new threads and the latest version number.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace ForumServer
{
    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, List<JObject>> boards;
        private readonly int version;
        private int lastTid;

        /// <param name="prefix">Where to listen, such as http://127.0.0.1:8080/.</param>
        /// <param name="dataFile">JSON: each board's name with its threads (tid, subject, author, dateline, price).</param>
        /// <param name="version">The latest version number of the program.</param>
        public Server(string prefix, string dataFile, int version)
        {
            listener.Prefixes.Add(prefix);
            boards = JsonConvert.DeserializeObject<Dictionary<string, List<JObject>>>(File.ReadAllText(dataFile));
            lastTid = boards.Values.SelectMany(threads => threads).Select(thread => (int)thread["tid"]).DefaultIfEmpty().Max();
            this.version = version;
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // the listener was closed
                }
                Answer(context);
            }
        }

        /// <summary>
        /// GET …/version, GET …/api/mobile/index.php?module=forumdisplay&amp;fid=X and
        /// POST …/api/mobile/index.php?module=newthread&amp;fid=X; anything else is not found.
        /// </summary>
        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            string board = query["fid"] ?? string.Empty;
            bool api = request.Url.AbsolutePath.EndsWith("/api/mobile/index.php");
            string answer;
            if (request.Url.AbsolutePath.EndsWith("/version"))
            {
                answer = version.ToString();
            }
            else if (api && query["module"] == "forumdisplay")
            {
                answer = ThreadList(board);
            }
            else if (api && query["module"] == "newthread" && request.HttpMethod == "POST")
            {
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    answer = NewThread(board, HttpUtility.ParseQueryString(reader.ReadToEnd()));
                }
            }
            else
            {
                context.Response.StatusCode = 404;
                answer = "not found";
            }
            byte[] body = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The board's threads, newest first; an unknown board has none.
        /// </summary>
        private string ThreadList(string board)
        {
            boards.TryGetValue(board, out List<JObject> threads);
            var list = new JArray((threads ?? new List<JObject>()).OrderByDescending(thread => (int)thread["tid"]));
            return new JObject { ["Variables"] = new JObject { ["forum_threadlist"] = list } }.ToString();
        }

        /// <summary>
        /// Adds a thread with the next tid and the current time; answers its tid.
        /// </summary>
        private string NewThread(string board, NameValueCollection form)
        {
            int.TryParse(form["price"], out int price);
            var thread = new JObject
            {
                ["tid"] = ++lastTid,
                ["subject"] = form["subject"],
                ["author"] = form["author"],
                ["dateline"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                ["price"] = price
            };
            if (!boards.ContainsKey(board))
            {
                boards[board] = new List<JObject>();
            }
            boards[board].Add(thread);
            return lastTid.ToString();
        }
    }
}
