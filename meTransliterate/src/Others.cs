using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace meTransliterate
{
    // ALA-LC romanization tables for Greek, Arabic and Yiddish.

    public class clsGreek
    {
        private static readonly Transliterator t = new Transliterator(
            "γγ=ng γκ=nk γξ=nx γχ=nch αυ=au ευ=eu ηυ=ēu ου=ou α=a β=v γ=g δ=d ε=e ζ=z η=ē θ=th ι=i κ=k λ=l " +
            "μ=m ν=n ξ=x ο=o π=p ρ=r σ=s ς>s τ=t υ=y φ=ph χ=ch ψ=ps ω=ō ;>? ·>;");

        public string Greek2Transliterated(string s)
        {
            // Accents and breathings are dropped before the letters are romanized.
            var sb = new StringBuilder();
            foreach (char c in (s ?? "").Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) sb.Append(c);
            }
            return t.ToLatin(sb.ToString());
        }

        public string Transliterated2Greek(string s)
        {
            // Sigma at the end of a word takes its final form.
            return Regex.Replace(t.ToScript(s), @"σ(?![\p{L}\p{M}])", "ς");
        }
    }

    public class clsArabic
    {
        private static readonly Transliterator t = new Transliterator(
            "ا=ā آ>ā أ>ʼ إ>ʼ ء=ʼ ؤ>ʼ ئ>ʼ ب=b ت=t ث=th ج=j ح=ḥ خ=kh د=d ذ=dh ر=r ز=z س=s ش=sh ص=ṣ ض=ḍ ط=ṭ " +
            "ظ=ẓ ع=ʻ غ=gh ف=f ق=q ك=k ل=l م=m ن=n ه=h ة>h و=w ي=y ى=á َ=a ُ=u ِ=i ْ> ّ> ـ> ،=, ؛=; ؟=? و<ū ي<ī");
        public string Arabic2Transliterated(string s) { return t.ToLatin(s); }
        public string Transliterated2Arabic(string s) { return t.ToScript(s); }
    }

    public class clsYiddish
    {
        private static readonly Transliterator t = new Transliterator(
            "דזש<dzh טש<tsh זש<zh ײַ<ay ײ<ey ױ<oy אַ<a אָ<o ב<b װ<v ג<g ד<d ה<h ו<u ז<z כ<kh ט<t י<y י<i ק<k " +
            "ל<l מ<m נ<n ס<s ע<e פּ<p פֿ<f צ<ts ר<r ש<sh");

        public string Transliterated2Yiddish(string s)
        {
            // A word starting with u, i, ey, ay or oy is written with a silent alef before the vowel.
            string r = t.ToScript(Regex.Replace((s ?? "").ToLowerInvariant(), @"(?<![\p{L}\p{M}])(?=u|i|ey|ay|oy)", "א"));
            // Letters at the end of a word take their final forms.
            r = Regex.Replace(r, @"(כ|מ|נ|פֿ|צ)(?![\p{L}\p{M}])", m =>
                m.Value == "כ" ? "ך" : m.Value == "מ" ? "ם" : m.Value == "נ" ? "ן" : m.Value == "צ" ? "ץ" : "ף");
            return r;
        }
    }
}
