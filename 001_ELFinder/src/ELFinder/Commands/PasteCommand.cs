/*
 * Copies or moves each targets entry into the folder dst names, keeping the entry's own name, then
 * lists the current folder with the tree. Copy recurses depth first, creating each destination
 * folder before copying its entries into it.
 */
using ELFinder.Responses;
using System.IO;

namespace ELFinder.Commands
{
    /// <summary>
    /// Copies each target into the folder dst, a folder with its content; with cut "1" it moves them.
    /// </summary>
    internal class PasteCommand : ICommand
    {
        public Response Execute()
        {
            CommandData data = Configuration.Configuration.Data;
            string destinationFolder = Configuration.Configuration.GetPath(data.dst);
            foreach (string target in data.targets)
            {
                string source = Configuration.Configuration.GetPath(target);
                // Only the source's last name segment is kept, so a target at docs/old pasted into
                // the root lands at old.
                string destination = Path.Combine(destinationFolder, Path.GetFileName(source));
                if (data.cut == "1")
                {
                    Directory.Move(source, destination);
                }
                else
                {
                    Copy(source, destination);
                }
            }
            return Response.ForFolder(Configuration.Configuration.GetPath(data.current), true);
        }

        private static void Copy(string source, string destination)
        {
            // Anything that is not a folder is copied as a file, and File.Copy throws if the
            // destination exists.
            if (!Directory.Exists(source))
            {
                File.Copy(source, destination);
                return;
            }
            Directory.CreateDirectory(destination);
            foreach (string entry in Directory.GetFileSystemEntries(source))
            {
                Copy(entry, Path.Combine(destination, Path.GetFileName(entry)));
            }
        }
    }
}
