// Stand-in for the Windows Script Host COM type library (IWshRuntimeLibrary): no package serves it and
// it cannot be built here. Save writes the shortcut file with its fields as plain text.
using System.IO;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// A shortcut and the fields it is saved with.
    /// </summary>
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// Makes a shortcut for the given path; nothing is written until Save.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string pathLink;

        internal WshShortcut(string pathLink)
        {
            this.pathLink = pathLink;
        }

        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public int WindowStyle { get; set; }
        public string Description { get; set; }

        public void Save()
        {
            File.WriteAllLines(pathLink, new[]
            {
                "TargetPath=" + TargetPath,
                "WorkingDirectory=" + WorkingDirectory,
                "WindowStyle=" + WindowStyle,
                "Description=" + Description
            });
        }
    }
}
