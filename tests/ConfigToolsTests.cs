/*
 * Checks that ConfigTools.Set rewrites one appSettings entry in an XML config file while leaving
 * the other entries as they were, and that Get returns the new value.
 */
using System.IO;
using Update.Tool;
using Xunit;

public class ConfigToolsTests
{
    [Fact]
    public void SetChangesOneEntryOnDiskAndGetReadsItBack()
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>"
            + "<add key=\"Version\" value=\"1.0\" /><add key=\"Url\" value=\"http://localhost/\" />"
            + "</appSettings></configuration>");

        ConfigTools.Set(path, "Version", "2.0");

        Assert.Equal("2.0", ConfigTools.Get(path, "Version"));
        Assert.Equal("http://localhost/", ConfigTools.Get(path, "Url"));
        // Reading the raw file shows that the change was written to disk, not only held in memory.
        Assert.Contains("value=\"2.0\"", File.ReadAllText(path));
    }
}
