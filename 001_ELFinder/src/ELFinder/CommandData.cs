/*
 * Plain holder for one request: a command name, its target, and the names, paths and target lists
 * it may use.
 */
namespace ELFinder
{
    public class CommandData
    {
        public string cmd;
        public string target;
        public string init;

        public string name;
        public string current;
        public string src;
        public string dst;
        public string cut;

        public string[] targets;
    }
}
