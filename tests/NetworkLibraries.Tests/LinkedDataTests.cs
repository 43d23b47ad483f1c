using System;
using System.IO;
using Xunit;

namespace NetworkLibraries.Tests
{
    public class LinkedDataTests
    {
        [Fact]
        public void Sparql_query_over_a_local_triple_store()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ttl");
            File.WriteAllText(file, "@prefix skos: <http://www.w3.org/2004/02/skos/core#> .\n" +
                "<http://example.org/a> skos:prefLabel \"Cookery\" ; skos:altLabel \"Cooking\" .\n<http://example.org/b> skos:prefLabel \"Baking\" .\n");
            try
            {
                var sparql = new melinked_data.sparql();
                Assert.True(sparql.LoadLocalTripleStore(file));
                // There are three triples: the ";" gives the two labels of a the same subject, and
                // b adds one more.
                Assert.Equal(3, sparql.TripleCount(file));

                var rt = sparql.SqarqlRequest(new Uri(file), "SELECT ?s WHERE { ?s <http://www.w3.org/2004/02/skos/core#altLabel> \"Cooking\" }", melinked_data.sparql.RESULT_FORMATS.Csv);
                Assert.True(rt.Item2);
                Assert.Contains("http://example.org/a", rt.Item1);
                Assert.DoesNotContain("http://example.org/b", rt.Item1);

                // A malformed query returns false with LastError set rather than throwing.
                rt = sparql.SqarqlRequest(new Uri(file), "SELECT WHERE {", melinked_data.sparql.RESULT_FORMATS.Xml);
                Assert.False(rt.Item2);
                Assert.NotEqual("", sparql.LastError);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
