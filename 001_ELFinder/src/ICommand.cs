/// <summary>
/// Contract for a command whose Execute builds and returns a Response.
/// </summary>
internal interface ICommand
{
    ELFinder.Responses.Response Execute();
}
