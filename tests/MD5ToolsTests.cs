/*
 * Pins the output form of each MD5Tools digest: upper-case hex for files, dash-separated
 * upper-case hex from GetMd5, and lower-case hex from Md5InMSDN.
 */
using System.IO;
using Update.Tool;
using Xunit;

public class MD5ToolsTests
{
    [Fact]
    public void GetMd5HashIsTheFileDigestOrEmptyForAMissingFile()
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, "abc");

        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MD5Tools.GetMd5Hash(path));
        // A missing file yields an empty string rather than an exception.
        Assert.Equal("", MD5Tools.GetMd5Hash(path + ".missing"));
    }

    [Fact]
    public void StringDigestsHashUtf16TextInTheirOwnForms()
    {
        Assert.Equal("CE-14-73-CF-80-C6-B3-FD-A8-E3-DF-C0-06-AD-C3-15", MD5Tools.GetMd5("abc"));
        Assert.Equal("ce1473cf80c6b3fda8e3dfc006adc315", MD5Tools.Md5InMSDN("abc"));
        Assert.Equal("", MD5Tools.Md5InMSDN(""));
    }
}
