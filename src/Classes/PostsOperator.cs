using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows;

namespace MyMCBBS.Classes
{
    /// <summary>
    /// Polls the bounty boards and the custom boards, and hands each new post to the main window.
    /// </summary>
    public class PostsOperator
    {
        /// <summary>
        /// A thread as AddChip shows it; Reward is null for posts that are not bounties.
        /// </summary>
        public class Post
        {
            public Part Part;
            public string Title;
            public string Url;
            public string Poster;
            public string PostTime;
            public int? Reward;
        }

        private static readonly Dictionary<string, Part> BountyBoards = new Dictionary<string, Part>
        {
            { "vanilla", Part.Vanilla },
            { "mod", Part.Mod },
            { "online", Part.Online },
            { "periphery", Part.Periphery }
        };

        /// <summary>
        /// The tids already handed on, per part.
        /// </summary>
        private readonly Dictionary<Part, HashSet<string>> seen = new Dictionary<Part, HashSet<string>>();
        private readonly System.Timers.Timer timer = new System.Timers.Timer { AutoReset = false };

        public PostsOperator()
        {
            timer.Elapsed += (s, e) => Round();
        }

        /// <summary>
        /// The first round runs at once, off the UI thread; each later one TimerInternal after the last.
        /// </summary>
        public void Start()
        {
            Task.Run(() => Round());
        }

        private void Round()
        {
            try
            {
                var posts = new List<Post>();
                foreach (var board in BountyBoards)
                {
                    posts.AddRange(ReadNewPosts(App.Settings.ForumUrl, board.Key, board.Value, App.Settings.BlockWords));
                }
                foreach (CustomBoard board in App.Settings.CustomBoards)
                {
                    if (!string.IsNullOrEmpty(board?.BoardName))
                    {
                        posts.AddRange(ReadNewPosts(App.Settings.ForumUrl, board.BoardName, board.Part, App.Settings.BlockWords));
                    }
                }
                if (posts.Count > 0)
                {
                    Application.Current.Dispatcher.Invoke(() => Show(posts));
                }
            }
            finally
            {
                timer.Interval = App.Settings.TimerInternal;
                timer.Start();
            }
        }

        private void Show(List<Post> posts)
        {
            var mainWindow = (MainWindow)Application.Current.MainWindow;
            foreach (Post post in posts)
            {
                mainWindow.AddChip(post.Part, post.Title, post.Url, post.Poster, post.PostTime, post.Reward);
            }
            if (App.Settings.PlaySound)
            {
                SystemSounds.Asterisk.Play();
            }
            if (App.Settings.SuperMode)
            {
                App.NotifyIcon.ShowBalloonTip(5000, "新帖子", string.Join("\n", posts.Select(p => p.Title)), System.Windows.Forms.ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Reads one board and returns its threads not seen before in this part and free of block
        /// words, oldest first. Only the bounty parts carry the price as reward. A board that fails
        /// to load gives none.
        /// </summary>
        public List<Post> ReadNewPosts(string forumUrl, string board, Part part, IEnumerable<string> blockWords)
        {
            JArray threads;
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    string json = client.DownloadString(forumUrl + "api/mobile/index.php?version=4&module=forumdisplay&fid=" + Uri.EscapeDataString(board));
                    threads = (JArray)JObject.Parse(json)["Variables"]["forum_threadlist"];
                }
            }
            catch (Exception)
            {
                // Skipped until the next round: no answer, or a page that is not a thread list.
                return new List<Post>();
            }

            if (!seen.TryGetValue(part, out HashSet<string> seenTids))
            {
                seen[part] = seenTids = new HashSet<string>();
            }
            var posts = new List<Post>();
            foreach (JToken thread in threads)
            {
                string tid = (string)thread["tid"];
                string subject = (string)thread["subject"];
                if (seenTids.Add(tid) && !blockWords.Any(subject.Contains))
                {
                    posts.Add(new Post
                    {
                        Part = part,
                        Title = subject,
                        Url = forumUrl + "forum.php?mod=viewthread&tid=" + tid,
                        Poster = (string)thread["author"],
                        PostTime = (string)thread["dateline"],
                        Reward = part <= Part.Periphery ? (int?)thread["price"] : null
                    });
                }
            }
            posts.Reverse();
            return posts;
        }
    }
}
