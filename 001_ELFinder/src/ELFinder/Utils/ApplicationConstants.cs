/*
 * Holds one public string constant shared by the application.
 */
namespace ELFinder.Utils
{
    public class ApplicationConstants 
    {
        public const string MyComputer = "My Computer";
    }
}
