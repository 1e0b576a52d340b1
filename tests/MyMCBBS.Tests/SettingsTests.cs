/*
 * Round-trips Settings through Settings.json in the working directory. Save writes one instance, a
 * fresh instance reads it back with Load, and the second test deletes the file to show that Load
 * then keeps the defaults.
 */
using MyMCBBS.Classes;
using System.IO;
using Xunit;

namespace MyMCBBS.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsComeBackWholeThroughLoad()
        {
            var saved = new Settings
            {
                PlaySound = true,
                SuperMode = true,
                TimerInternal = 60 * 1000,
                InternalTimeSelectedIndex = 2,
                ForumUrl = "http://127.0.0.1:8080/",
                UpdateUrl = "http://127.0.0.1:8080/version"
            };
            saved.BlockWords.Add("广告");
            // Slot 2 holds the board of Custom3, so slot and part stay matched through the file.
            saved.CustomBoards[2] = new CustomBoard { BoardName = "红石", Part = Part.Custom3 };
            saved.Save();

            var loaded = new Settings();
            // Load replaces collections rather than appending to them, so BlockWords comes back
            // with one entry and CustomBoards with the file's four slots.
            loaded.Load();

            Assert.Equal(new[] { "广告" }, loaded.BlockWords);
            Assert.True(loaded.PlaySound);
            Assert.True(loaded.SuperMode);
            Assert.Equal(60 * 1000, loaded.TimerInternal);
            Assert.Equal(2, loaded.InternalTimeSelectedIndex);
            Assert.Equal("http://127.0.0.1:8080/", loaded.ForumUrl);
            Assert.Equal("http://127.0.0.1:8080/version", loaded.UpdateUrl);
            Assert.Equal(4, loaded.CustomBoards.Length);
            // The null slots written by Save come back as null, not as empty boards.
            Assert.Null(loaded.CustomBoards[0]);
            Assert.Equal("红石", loaded.CustomBoards[2].BoardName);
            Assert.Equal(Part.Custom3, loaded.CustomBoards[2].Part);
        }

        [Fact]
        public void LoadWithoutFileKeepsDefaults()
        {
            // File.Delete does not throw when the file is already gone, so this test runs whether
            // or not the other one has saved.
            File.Delete(Settings.FileName);
            var settings = new Settings();
            settings.Load();

            Assert.Equal(10 * 1000, settings.TimerInternal);
            Assert.Empty(settings.BlockWords);
            Assert.Equal(4, settings.CustomBoards.Length);
        }
    }
}
