using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace MyMCBBS.Classes
{
    /// <summary>
    /// Everything the user sets, kept as JSON in Settings.json in the working directory.
    /// </summary>
    public class Settings
    {
        public const string FileName = "Settings.json";

        public List<string> BlockWords { get; set; } = new List<string>();
        public bool PlaySound { get; set; }
        public bool SuperMode { get; set; }

        /// <summary>
        /// Refresh interval in milliseconds; InternalTimeSelectedIndex is the matching combo box item.
        /// </summary>
        public double TimerInternal { get; set; } = 10 * 1000;
        public int InternalTimeSelectedIndex { get; set; }

        /// <summary>
        /// Slots 0 to 3 hold the boards of Custom1 to Custom4; an empty slot is null.
        /// </summary>
        public CustomBoard[] CustomBoards { get; set; } = new CustomBoard[4];

        /// <summary>
        /// The forum's address, ending in '/', and the address that answers the latest version number.
        /// </summary>
        public string ForumUrl { get; set; } = "https://www.mcbbs.net/";
        public string UpdateUrl { get; set; } = string.Empty;

        public void Save()
        {
            File.WriteAllText(FileName, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        /// <summary>
        /// Reads the file into this instance; without a file the current values stay.
        /// </summary>
        public void Load()
        {
            if (File.Exists(FileName))
            {
                JsonConvert.PopulateObject(File.ReadAllText(FileName), this,
                    new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
        }
    }
}
