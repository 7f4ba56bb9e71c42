using System;
using ELFinder;

// Usage: dotnet run --project example -- <root folder> '<request JSON>'
if (args.Length != 2)
{
    Console.Error.WriteLine("Usage: dotnet run --project example -- <root folder> '<request JSON>'");
    return 1;
}
Console.WriteLine(new connector().ProcessRequest(args[1], args[0]));
return 0;
