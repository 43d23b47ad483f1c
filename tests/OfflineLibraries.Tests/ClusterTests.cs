using System.IO;
using cluster_api;
using Xunit;

namespace OfflineLibraries.Tests
{
    public class ClusterTests
    {
        [Fact]
        public void Headings_of_650a_come_back_grouped_with_their_record_ids()
        {
            string dir = Temp.Dir();
            string mrk = Path.Combine(dir, "in.mrk");
            // Records are split by blank lines. "History." and "History" (no period) count as
            // different headings.
            File.WriteAllText(mrk,
                "=LDR  00000nam  2200000 a 4500\n=001  a1\n=245  10$aFirst.\n=650  \\0$aHistory.\n=650  \\0$aArt.\n\n" +
                "=LDR  00000nam  2200000 a 4500\n=245  10$aSecond.\n=650  \\0$aHistory.\n=700  1\\$aSmith, J.\n\n" +
                "=LDR  00000nam  2200000 a 4500\n=245  10$aThird.\n=650  \\0$aHistory\n");
            var db = new clsqlite { global_connection_string = Path.Combine(dir, "c.db"), TitleTag = "245$a" };
            db.DoSQLite(mrk, new[] { "650", "700" });
            Assert.Equal("", db.LastError);

            string[] rows = db.DoSQLiteQuery(new[] { "650" });
            Assert.Equal("", db.LastError);
            // Each row holds heading, count and record ids. The ids are positions in the file:
            // record 1 is 1, not its 001 "a1". Rows come in ordinal heading order.
            Assert.Equal(new[] { "$aArt.\t1\t1", "$aHistory\t1\t3", "$aHistory.\t2\t1,2" }, rows);
        }

        [Fact]
        public void Query_before_indexing_reports_the_error()
        {
            var db = new clsqlite { global_connection_string = Path.Combine(Temp.Dir(), "none.db") };
            // A query on a database that was never built returns an empty array and sets LastError
            // instead of throwing.
            Assert.Empty(db.DoSQLiteQuery(new[] { "650" }));
            Assert.NotEqual("", db.LastError);
        }
    }

    internal static class Temp
    {
        public static string Dir()
        {
            // The folder is unique per call and never deleted here.
            string d = Path.Combine(Path.GetTempPath(), "offlinelib_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
