/*
 * Turns a raw request string into a JSON reply by initializing configuration from the input and
 * root path, dispatching the command, and serializing the response.
 */
using ELFinder.Configuration;
using ELFinder.Connector.CmdParsers;
using LoggerdotNET;
using Newtonsoft.Json;
using System;

namespace ELFinder
{
    public class connector
    {
        public string ProcessRequest(string input, string rootPath)
        {
            string result = string.Empty;
            try
            {
                // Runs first, so configuration exists before the dispatcher is built.
                Configuration.Configuration.Init(input, rootPath);//Init Configuration
                CommandDispatcher dispatcher = new CommandDispatcher(input);
                result = JsonConvert.SerializeObject(dispatcher.DispatchCommand());
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so the caller gets an empty string.
                Logger.LogException(ex);
            }
            return result;
        }
    }
}
