using ELFinder.Responses;

namespace ELFinder.Commands
{
    /// <summary>
    /// Opens the folder that target names, the root where there is none; init asks for the tree too.
    /// </summary>
    internal class OpenCommand : ICommand
    {
        public Response Execute()
        {
            CommandData data = Configuration.Configuration.Data;
            return Response.ForFolder(Configuration.Configuration.GetPath(data.target), !string.IsNullOrEmpty(data.init));
        }
    }
}
