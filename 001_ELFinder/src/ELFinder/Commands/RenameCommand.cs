using ELFinder.Responses;
using System.Collections.Generic;
using System.IO;

namespace ELFinder.Commands
{
    /// <summary>
    /// Renames the file or folder target to name and selects it.
    /// </summary>
    internal class RenameCommand : ICommand
    {
        public Response Execute()
        {
            CommandData data = Configuration.Configuration.Data;
            string source = Configuration.Configuration.GetPath(data.target);
            string destination = Path.Combine(Path.GetDirectoryName(source), data.name);
            // Directory.Move moves files as well as folders.
            Directory.Move(source, destination);
            Response response = Response.ForFolder(Configuration.Configuration.GetPath(data.current), true);
            response.select = new List<string> { Configuration.Configuration.GetHash(destination) };
            return response;
        }
    }
}
