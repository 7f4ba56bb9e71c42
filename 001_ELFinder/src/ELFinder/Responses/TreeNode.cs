/*
 * Builds the folder tree by recursing through GetDirectories from the given folder, so each node
 * holds its hash, shown name, write flag and subfolders. Files never appear, and the whole tree
 * under the folder is read on every call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ELFinder.Responses
{
    /// <summary>
    /// A folder of the tree with its subfolders as dirs.
    /// </summary>
    public class TreeNode
    {
        public string hash;
        public string name;
        public bool read;
        public bool write;
        public List<TreeNode> dirs;

        internal static TreeNode From(DirectoryInfo folder)
        {
            return new TreeNode
            {
                hash = Configuration.Configuration.GetHash(folder.FullName),
                name = Path.GetFileName(Configuration.Configuration.GetRel(folder.FullName)),
                read = true,
                write = !folder.Attributes.HasFlag(FileAttributes.ReadOnly),
                dirs = folder.GetDirectories().Select(From).ToList()
            };
        }
    }
}
