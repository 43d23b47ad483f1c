using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using melinked_data;

namespace meedit60
{
    /// <summary>Linked data: identifiers ($0 URIs) for the headings of the records.</summary>
    public partial class meedit60
    {
        /// <summary>
        /// Adds a $0 with the URI of its heading to each heading field the options select: LCID the
        /// 1xx/7xx names, AUTOSUBJECT the 6xx subjects, F3xx the 3xx fields; LIMITCOLLECTION keeps
        /// only the fields of that vocabulary. The rules (subfields, vocabulary of each second
        /// indicator, resolver) come from the RULESFILE profile, or the built-in one. A field without
        /// a rule, of a vocabulary no service knows, or already holding a URI in $0 is left as is.
        /// In file mode the records are written to sDestination and its path returned ("" on
        /// failure); in text mode sSource is the records themselves and the linked text is returned.
        /// </summary>
        public string BuildLinks(string sSource, string sDestination, Hashtable htOptions, bool isFile = true)
        {
            var rules = new Hashtable();
            try
            {
                string rulesFile = htOptions["RULESFILE"] as string;
                if (!string.IsNullOrEmpty(rulesFile) && File.Exists(rulesFile))
                    LoadRules(File.ReadAllText(rulesFile), ref rules);
                if (rules.Count == 0)
                    LoadRules(ReturnInternalRulesFile(), ref rules);
            }
            catch (XmlException ex)
            {
                LastError = "The linked data profile could not be read: " + ex.Message;
                return "";
            }

            string groups = (htOptions.ContainsKey("LCID") ? "17" : "") + (htOptions.ContainsKey("AUTOSUBJECT") ? "6" : "") + (htOptions.ContainsKey("F3xx") ? "3" : "");
            string limit = htOptions["LIMITCOLLECTION"] as string ?? "";
            var resolver = new resolve_element { MARCEDIT_VERSION = MARCEDIT_VERSION };
            var found = new Dictionary<string, string>();
            int n;
            string result = EachRecord(sSource, rec =>
            {
                int changes = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i], tag = Tag(line);
                    var rule = rules[tag] as BibFrameTools.FIELD_RULE;
                    if (rule == null || groups.IndexOf(tag[0]) < 0 || line.Length < 9) continue;
                    var subs = Subfields(line);
                    if (subs.Any(s => s.Key == '0' && s.Value.StartsWith("http"))) continue;

                    // The vocabulary: by the second indicator, or $2 where the indicator is 7.
                    string ind2 = line.Substring(7, 1).Replace('\\', ' ');
                    string vocab = ind2 == "7" ? subs.FirstOrDefault(s => s.Key == '2').Value ?? "" : rule.ind2[ind2] as string ?? "";
                    if ((rule.ind2.Count > 0 && vocab.Length == 0) || (limit.Length > 0 && !vocab.Equals(limit, StringComparison.OrdinalIgnoreCase))) continue;
                    resolve_element.LinkResolverService service = vocab.Length > 0 ? GetVocabService(vocab) : 0;
                    if (vocab.Length > 0 && service == 0) continue;
                    if (rule.special_instructions == BibFrameTools.processing_instructions.proc_resolver_linked_data)
                        service = resolve_element.LinkResolverService.Library_of_Congress;
                    else if ((rule.special_instructions == BibFrameTools.processing_instructions.proc_linked_data ||
                              rule.special_instructions == BibFrameTools.processing_instructions.proc_resolver_none) && service == 0)
                        service = resolve_element.LinkResolverService.Library_of_Congress_Linked_Data;
                    if (service == 0) continue;

                    string heading = resolver.NormalizeNameEx(line.Substring(8), rule.subfield, tag[0] == '6');
                    if (heading.Length == 0) continue;
                    string key = (int)service + "\t" + heading, uri;
                    if (!found.TryGetValue(key, out uri))
                    {
                        var dr = new Hashtable();
                        found[key] = uri = resolver.ResolveTerm(heading, service, "", ref dr, "", "", null);
                    }
                    if (string.IsNullOrEmpty(uri)) continue;
                    subs.Add(new KeyValuePair<char, string>('0', uri));
                    rec[i] = BuildField(line, subs);
                    helpers.LogString(by_record_task_index.ToString(), line, rec[i], "Build Links");
                    changes++;
                }
                return changes;
            }, out n, isFile);
            if (!isFile || result == "") return result;
            File.Copy(result, sDestination, true);
            File.Delete(result);
            return sDestination;
        }
    }
}
