using ELFinder.Responses;
using System.IO;

namespace ELFinder.Commands
{
    /// <summary>
    /// Removes each target, a folder with its content. A target that does not exist throws.
    /// </summary>
    internal class RmCommand : ICommand
    {
        public Response Execute()
        {
            CommandData data = Configuration.Configuration.Data;
            foreach (string target in data.targets)
            {
                string path = Configuration.Configuration.GetPath(target);
                if (File.GetAttributes(path).HasFlag(FileAttributes.Directory))
                {
                    Directory.Delete(path, true);
                }
                else
                {
                    File.Delete(path);
                }
            }
            return Response.ForFolder(Configuration.Configuration.GetPath(data.current), true);
        }
    }
}
