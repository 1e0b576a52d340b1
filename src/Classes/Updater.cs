using System;
using System.Net;
using System.Text;

namespace MyMCBBS.Classes
{
    public static class Updater
    {
        public enum UpdateResult
        {
            NeedUpdate,
            NoUpdate,
            Failed
        }

        /// <summary>
        /// Compares the version at Settings.UpdateUrl with this build's.
        /// </summary>
        public static UpdateResult CheckUpdate()
        {
            return CheckUpdate(App.Settings.UpdateUrl, App.Version);
        }

        /// <summary>
        /// The address answers the latest version as a plain integer; no address, no answer or
        /// anything but a number gives Failed.
        /// </summary>
        public static UpdateResult CheckUpdate(string updateUrl, int version)
        {
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    int latest = int.Parse(client.DownloadString(updateUrl).Trim());
                    return latest > version ? UpdateResult.NeedUpdate : UpdateResult.NoUpdate;
                }
            }
            catch (Exception)
            {
                return UpdateResult.Failed;
            }
        }
    }
}
