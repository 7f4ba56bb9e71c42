using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ELFinder.Responses
{
    /// <summary>
    /// The answer to the elFinder 1.x client; fields a command does not set are left out of the JSON.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Response
    {
        public Entry cwd;
        public List<Entry> cdc;
        public TreeNode tree;
        public List<string> select;

        /// <summary>
        /// The folder as cwd with its entries as cdc and, where asked, the tree from the root. A
        /// folder that does not exist throws.
        /// </summary>
        internal static Response ForFolder(string path, bool withTree)
        {
            var folder = new DirectoryInfo(path);
            var response = new Response { cdc = folder.GetFileSystemInfos().Select(Entry.From).ToList() };
            response.cwd = Entry.From(folder);
            response.cwd.size = null;
            response.cwd.rel = Configuration.Configuration.GetRel(path);
            if (withTree)
            {
                response.tree = TreeNode.From(new DirectoryInfo(Configuration.Configuration.RootPath));
            }
            return response;
        }
    }
}
