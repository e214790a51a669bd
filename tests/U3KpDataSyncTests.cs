/*
 * Exercises U3KpDataSync against the SQLite file KpData.db in the working directory, calling
 * Initialize, GetKpDataStr and Dispose in that order. The first test seeds two rows and expects
 * each column value as an XML element, both in the returned string and in the single XML log
 * written. The second test deletes the database, so the missing table surfaces as SQLiteException.
 */
using System.Data.SQLite;
using System.IO;
using U3KpDataSync.U3KpDataSync;
using Xunit;

public class U3KpDataSyncTests
{
    [Fact]
    public void GetKpDataStrReturnsAndLogsEveryRowAsXml()
    {
        File.Delete("KpData.db");
        // Old logs are removed first so that Assert.Single below sees only the file this run
        // writes.
        foreach (var log in Directory.GetFiles(".", "*U3KpDataSync*.xml")) File.Delete(log);
        using (var conn = new SQLiteConnection("Data Source=KpData.db"))
        {
            conn.Open();
            new SQLiteCommand("create table KpData (FPHM text, JE real)", conn).ExecuteNonQuery();
            var insert = new SQLiteCommand("insert into KpData values (@fphm1, @je1), (@fphm2, @je2)", conn);
            insert.Parameters.AddWithValue("@fphm1", "0001");
            insert.Parameters.AddWithValue("@je1", 12.5);
            insert.Parameters.AddWithValue("@fphm2", "0002");
            // JE is declared real, yet this integer 30 is expected back as <JE>30</JE>, without a
            // decimal part.
            insert.Parameters.AddWithValue("@je2", 30);
            insert.ExecuteNonQuery();
        }

        IClass kpData = new U3KpDataSync.U3KpDataSync.U3KpDataSync();
        kpData.Initialize();
        var xml = kpData.GetKpDataStr();
        kpData.Dispose();

        var logged = File.ReadAllText(Assert.Single(Directory.GetFiles(".", "*U3KpDataSync*.xml")));
        foreach (var value in new[] { "<FPHM>0001</FPHM>", "<JE>12.5</JE>", "<FPHM>0002</FPHM>", "<JE>30</JE>" })
        {
            Assert.Contains(value, xml);
            Assert.Contains(value, logged);
        }
    }

    [Fact]
    public void GetKpDataStrWithoutTheTableThrowsToTheClient()
    {
        File.Delete("KpData.db");
        IClass kpData = new U3KpDataSync.U3KpDataSync.U3KpDataSync();
        kpData.Initialize();
        Assert.Throws<SQLiteException>(() => kpData.GetKpDataStr());
        kpData.Dispose();
    }
}
