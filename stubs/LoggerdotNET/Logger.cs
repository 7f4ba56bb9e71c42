// Stand-in for the LoggerdotNET logging library, which NuGet does not serve here: it writes each
// exception, with the time, to standard error.
using System;

namespace LoggerdotNET
{
    public static class Logger
    {
        public static void LogException(Exception ex)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("o") + " " + ex);
        }
    }
}
