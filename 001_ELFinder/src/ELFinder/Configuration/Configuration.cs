using ELFinder.Utils;
using Newtonsoft.Json;
using System.Buffers.Text;
using System.IO;
using System.Text;

namespace ELFinder.Configuration
{
    /// <summary>
    /// Keeps the request and the root folder for the commands, and turns paths into hashes and back:
    /// a hash is the path relative to the root in URL-safe Base64.
    /// </summary>
    public static class Configuration
    {
        public static CommandData Data { get; private set; }

        public static string RootPath { get; private set; }

        public static void Init(string input, string rootPath)
        {
            Data = JsonConvert.DeserializeObject<CommandData>(input);
            RootPath = Path.GetFullPath(rootPath);
        }

        public static string GetHash(string path)
        {
            return Base64Url.EncodeToString(Encoding.UTF8.GetBytes(Path.GetRelativePath(RootPath, path)));
        }

        /// <summary>
        /// An empty or missing hash names the root; one that is not URL-safe Base64 throws.
        /// </summary>
        public static string GetPath(string hash)
        {
            return Path.GetFullPath(Path.Combine(RootPath, Encoding.UTF8.GetString(Base64Url.DecodeFromChars(hash))));
        }

        /// <summary>
        /// The path as the client shows it, starting at ApplicationConstants.MyComputer for the root.
        /// </summary>
        public static string GetRel(string path)
        {
            string relative = Path.GetRelativePath(RootPath, path);
            return relative == "." ? ApplicationConstants.MyComputer : Path.Combine(ApplicationConstants.MyComputer, relative);
        }
    }
}
