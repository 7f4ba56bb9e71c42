/*
 * Turns a FileSystemInfo into what the client shows for one entry: the name from the shown path,
 * the hash from Configuration, a content type from the extension, the size, the last write time
 * and the permission flags.
 */
using ELFinder.Utils;
using Microsoft.AspNetCore.StaticFiles;
using Newtonsoft.Json;
using System.Globalization;
using System.IO;

namespace ELFinder.Responses
{
    /// <summary>
    /// A file or folder as cwd or as one entry of cdc.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Entry
    {
        /// <summary>
        /// Shared by all entries; an extension it does not know falls back to
        /// application/octet-stream.
        /// </summary>
        private static readonly FileExtensionContentTypeProvider MimeTypes = new FileExtensionContentTypeProvider();

        public string name;
        public string hash;
        public string mime;
        public string rel;
        /// <summary>
        /// Nullable so Response.ForFolder can drop size for cwd; folders otherwise report 0.
        /// </summary>
        public long? size;
        public string date;
        public bool read;
        public bool write;
        public bool rm;

        internal static Entry From(FileSystemInfo info)
        {
            string rel = Configuration.Configuration.GetRel(info.FullName);
            string mime;
            if (info is DirectoryInfo)
            {
                mime = "directory";
            }
            else if (!MimeTypes.TryGetContentType(info.Name, out mime))
            {
                mime = "application/octet-stream";
            }
            // For the root, rel is the MyComputer label itself, so that label becomes the name and
            // rm is false; every other entry can be removed.
            return new Entry
            {
                name = Path.GetFileName(rel),
                hash = Configuration.Configuration.GetHash(info.FullName),
                mime = mime,
                size = info is FileInfo file ? file.Length : 0,
                date = info.LastWriteTime.ToString("dd MMM yyyy HH:mm", CultureInfo.InvariantCulture),
                read = true,
                write = !info.Attributes.HasFlag(FileAttributes.ReadOnly),
                rm = rel != ApplicationConstants.MyComputer
            };
        }
    }
}
