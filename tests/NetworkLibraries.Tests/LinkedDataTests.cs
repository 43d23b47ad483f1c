using System;
using System.Collections;
using System.IO;
using Xunit;

namespace NetworkLibraries.Tests
{
    public class LinkedDataTests
    {
        private static StandIn Start()
        {
            return new StandIn("", ("authorities.xml", new[]
            {
                new[] { "=LDR  00000cz  a2200000n  4500", "=001  n79021164", "=100  1\\$aTwain, Mark,$d1835-1910", "=400  1\\$aClemens, Samuel Langhorne,$d1835-1910" },
                new[] { "=LDR  00000cz  a2200000n  4500", "=001  sh85031903", "=150  \\\\$aCookery", "=450  \\\\$aCooking" }
            }));
        }

        [Fact]
        public void Heading_in_a_record_resolves_to_its_authority_uri()
        {
            using (Start())
            {
                var service = new melinked_data.resolve_element { MARCEDIT_VERSION = "7.0" };
                string heading = service.NormalizeNameEx("$aClemens, Samuel Langhorne,$d1835-1910.$eauthor.", "abcdq", false);
                var dr = new Hashtable();

                string uri = service.ResolveTerm(heading, melinked_data.resolve_element.LinkResolverService.Library_of_Congress, "", ref dr, "", "", null);

                Assert.Equal(StandIn.Url + "/authorities/names/n79021164", uri);
                Assert.Equal("Twain, Mark, 1835-1910", dr["X-PrefLabel"]);
                Assert.Contains("Twain, Mark,", service.ReadUri(uri + ".marcxml.xml", ""));
            }
        }

        [Fact]
        public void Linked_data_service_matches_variant_labels_and_reports_unknown_ones_empty()
        {
            using (Start())
            {
                var service = new melinked_data.resolve_element();
                var dr = new Hashtable();
                string heading = service.NormalizeSubjectEx("$acooking.", "avxyz", false);

                Assert.Equal(StandIn.Url + "/authorities/subjects/sh85031903",
                    service.ResolveTerm(heading, melinked_data.resolve_element.LinkResolverService.Library_of_Congress_Linked_Data, "", ref dr, "", "", null));
                Assert.Equal("Cookery", dr["X-PrefLabel"]);

                Assert.Equal("", service.ResolveTerm("Baking", melinked_data.resolve_element.LinkResolverService.Library_of_Congress, "", ref dr, "", "", null));
                Assert.Equal("", dr["X-PrefLabel"]);
            }
        }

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
                Assert.Equal(3, sparql.TripleCount(file));

                var rt = sparql.SqarqlRequest(new Uri(file), "SELECT ?s WHERE { ?s <http://www.w3.org/2004/02/skos/core#altLabel> \"Cooking\" }", melinked_data.sparql.RESULT_FORMATS.Csv);
                Assert.True(rt.Item2);
                Assert.Contains("http://example.org/a", rt.Item1);
                Assert.DoesNotContain("http://example.org/b", rt.Item1);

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
