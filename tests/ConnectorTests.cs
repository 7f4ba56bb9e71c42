/*
 * Drives connector.ProcessRequest end to end over a fresh temporary root holding docs/old/a.txt
 * and notes.txt, which is deleted after each test. Requests are anonymous objects turned into
 * JSON, and hashes are read from earlier answers instead of being computed, so the tests follow
 * the client's own round trip.
 */
using System;
using System.IO;
using System.Linq;
using ELFinder;
using Newtonsoft.Json.Linq;
using Xunit;

public class ConnectorTests : IDisposable
{
    /// <summary>
    /// xUnit makes one instance per test, so every test gets its own GUID-named root.
    /// </summary>
    private readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public ConnectorTests()
    {
        Directory.CreateDirectory(Path.Combine(root, "docs", "old"));
        File.WriteAllText(Path.Combine(root, "docs", "old", "a.txt"), "a");
        File.WriteAllText(Path.Combine(root, "notes.txt"), "hello");
    }

    public void Dispose()
    {
        Directory.Delete(root, true);
    }

    private JObject Run(object request)
    {
        // Null members such as cut are sent as JSON nulls.
        return JObject.Parse(new connector().ProcessRequest(JObject.FromObject(request).ToString(), root));
    }

    private static string Hash(JObject answer, string name)
    {
        // Single throws unless exactly one cdc entry has that name.
        return (string)answer["cdc"].Single(e => (string)e["name"] == name)["hash"];
    }

    private static string[] Names(JToken entries)
    {
        // Sorted because directory listings come in no guaranteed order.
        return entries.Select(e => (string)e["name"]).OrderBy(n => n).ToArray();
    }

    [Fact]
    public void OpenWithInitShowsTopLevelAndTree()
    {
        JObject answer = Run(new { cmd = "open", init = "1" });

        Assert.Equal("My Computer", (string)answer["cwd"]["name"]);
        Assert.Equal("My Computer", (string)answer["cwd"]["rel"]);
        Assert.Equal(new[] { "docs", "notes.txt" }, Names(answer["cdc"]));
        Assert.Equal("text/plain", (string)answer["cdc"].Single(e => (string)e["name"] == "notes.txt")["mime"]);
        // Five bytes, the length of hello as written in the constructor.
        Assert.Equal(5, (long)answer["cdc"].Single(e => (string)e["name"] == "notes.txt")["size"]);
        Assert.Equal("My Computer", (string)answer["tree"]["name"]);
        // tree.dirs[0] is docs, the root's only subfolder, and its only subfolder is old.
        Assert.Equal("old", (string)answer["tree"]["dirs"][0]["dirs"][0]["name"]);
    }

    [Fact]
    public void OpenBySubfolderHash()
    {
        string docs = Hash(Run(new { cmd = "open" }), "docs");

        JObject answer = Run(new { cmd = "open", target = docs });

        Assert.Equal("docs", (string)answer["cwd"]["name"]);
        Assert.Equal(Path.Combine("My Computer", "docs"), (string)answer["cwd"]["rel"]);
        // docs holds only the folder old, so cdc[0] is that folder.
        Assert.Equal("directory", (string)answer["cdc"][0]["mime"]);
        // Without init the tree is omitted from the JSON.
        Assert.Null(answer["tree"]);
    }

    [Fact]
    public void MkdirMakesAndSelectsFolder()
    {
        string top = (string)Run(new { cmd = "open" })["cwd"]["hash"];

        JObject answer = Run(new { cmd = "mkdir", current = top, name = "photos" });

        Assert.True(Directory.Exists(Path.Combine(root, "photos")));
        Assert.Equal(Hash(answer, "photos"), (string)answer["select"][0]);
        // mkdir asks for the tree, so the new folder already shows in it.
        Assert.Contains(answer["tree"]["dirs"], d => (string)d["name"] == "photos");
    }

    [Fact]
    public void RenameMovesAndSelectsEntry()
    {
        JObject open = Run(new { cmd = "open" });

        JObject answer = Run(new { cmd = "rename", current = (string)open["cwd"]["hash"], target = Hash(open, "notes.txt"), name = "todo.txt" });

        Assert.Equal("hello", File.ReadAllText(Path.Combine(root, "todo.txt")));
        Assert.Equal(new[] { "docs", "todo.txt" }, Names(answer["cdc"]));
        // The selection hash is the one the new name gets in the listing.
        Assert.Equal(Hash(answer, "todo.txt"), (string)answer["select"][0]);
    }

    [Fact]
    public void RmRemovesFileAndFolderWithContent()
    {
        JObject open = Run(new { cmd = "open" });

        // One request removes a file and also a folder with its content.
        JObject answer = Run(new { cmd = "rm", current = (string)open["cwd"]["hash"], targets = new[] { Hash(open, "notes.txt"), Hash(open, "docs") } });

        Assert.Empty(answer["cdc"]);
        Assert.Empty(Directory.GetFileSystemEntries(root));
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData("1", false)]
    public void PasteCopiesOrMovesFolderWithContent(string cut, bool sourceStays)
    {
        JObject open = Run(new { cmd = "open" });
        string top = (string)open["cwd"]["hash"];
        string docs = Hash(open, "docs");
        string old = Hash(Run(new { cmd = "open", target = docs }), "old");

        // Pastes docs/old into the root; with cut null it is copied and docs/old stays, and with 1
        // it is moved.
        JObject answer = Run(new { cmd = "paste", current = top, src = docs, dst = top, targets = new[] { old }, cut });

        Assert.Equal("a", File.ReadAllText(Path.Combine(root, "old", "a.txt")));
        Assert.Equal(sourceStays, Directory.Exists(Path.Combine(root, "docs", "old")));
        Assert.Equal(new[] { "docs", "notes.txt", "old" }, Names(answer["cdc"]));
    }

    [Theory]
    [InlineData("{\"cmd\":\"upload\"}")]
    [InlineData("not json")]
    [InlineData("{\"cmd\":\"open\",\"target\":\"bWlzc2luZw\"}")]
    public void FailedRequestGivesEmptyString(string input)
    {
        // Each input, whether an unknown command, text that is not JSON, or an open with that
        // target hash, fails inside ProcessRequest and comes back as an empty string rather than
        // an exception.
        Assert.Equal("", new connector().ProcessRequest(input, root));
    }
}
