/*
 * Creates the folder name inside the folder that the current hash names, then answers with that
 * folder's listing and the tree, selecting the new folder by its hash.
 */
using ELFinder.Responses;
using System.Collections.Generic;
using System.IO;

namespace ELFinder.Commands
{
    /// <summary>
    /// Makes folder name in the current folder and selects it.
    /// </summary>
    internal class MkdirCommand : ICommand
    {
        public Response Execute()
        {
            CommandData data = Configuration.Configuration.Data;
            string current = Configuration.Configuration.GetPath(data.current);
            string folder = Path.Combine(current, data.name);
            // Does not throw if the folder already exists.
            Directory.CreateDirectory(folder);
            Response response = Response.ForFolder(current, true);
            response.select = new List<string> { Configuration.Configuration.GetHash(folder) };
            return response;
        }
    }
}
