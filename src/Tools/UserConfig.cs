using System;
using System.IO;

namespace Tools
{
    /// <summary>
    /// The user's settings, kept across runs in a small file in the user's application data.
    /// </summary>
    public static class UserConfig
    {
        static readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "demo1W", "LotteryId.txt");

        /// <summary>
        /// The stored game id; empty until one is stored.
        /// </summary>
        public static string LotteryId
        {
            get { return File.Exists(path) ? File.ReadAllText(path) : ""; }
            set
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, value);
            }
        }
    }
}
