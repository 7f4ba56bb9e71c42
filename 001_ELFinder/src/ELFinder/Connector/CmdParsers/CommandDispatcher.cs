/*
 * Reads only the cmd field of the request JSON and maps it to one of five command classes, whose
 * Execute builds the response.
 */
using ELFinder.Commands;
using ELFinder.Responses;
using Newtonsoft.Json;
using System;

namespace ELFinder.Connector.CmdParsers
{
    public class CommandDispatcher
    {
        private readonly string cmd;

        public CommandDispatcher(string input)
        {
            // Malformed JSON throws here, before any command is chosen.
            cmd = JsonConvert.DeserializeObject<CommandData>(input).cmd;
        }

        /// <summary>
        /// Runs the command that cmd names; an unknown cmd throws.
        /// </summary>
        public Response DispatchCommand()
        {
            ICommand command;
            switch (cmd)
            {
                case "open":
                    command = new OpenCommand();
                    break;
                case "mkdir":
                    command = new MkdirCommand();
                    break;
                case "rename":
                    command = new RenameCommand();
                    break;
                case "rm":
                    command = new RmCommand();
                    break;
                case "paste":
                    command = new PasteCommand();
                    break;
                default:
                    throw new NotSupportedException("Unknown command: " + cmd);
            }
            // The commands read their arguments from Configuration.Data, not from this class, so
            // Configuration.Init must have parsed the request before this call.
            return command.Execute();
        }
    }
}
