namespace meTransliterate
{
    // ALA-LC romanization tables for the Cyrillic scripts.

    public class clsRussian
    {
        private static readonly Transliterator t = new Transliterator(
            "а=a б=b в=v г=g д=d е=e ё=ë ж=zh з=z и=i й=ĭ к=k л=l м=m н=n о=o п=p р=r с=s т=t у=u ф=f х=kh " +
            "ц=t͡s ч=ch ш=sh щ=shch ъ=ʺ ы=y ь=ʹ э=ė ю=i͡u я=i͡a і=ī ѣ=i͡e ѳ=ḟ ѵ=ẏ");
        public string Russian2Transliterated(string s) { return t.ToLatin(s); }
        public string Transliterated2Russian(string s) { return t.ToScript(s); }
    }

    public class clsUkrainian
    {
        private static readonly Transliterator t = new Transliterator(
            "а=a б=b в=v г=h ґ=g д=d е=e є=i͡e ж=zh з=z и=y і=i ї=ï й=ĭ к=k л=l м=m н=n о=o п=p р=r с=s т=t у=u " +
            "ф=f х=kh ц=t͡s ч=ch ш=sh щ=shch ь=ʹ ю=i͡u я=i͡a ʼ=ʺ ’>ʺ '>ʺ");
        public string Ukrainian2Transliterated(string s) { return t.ToLatin(s); }
        public string Transliterated2Ukrainian(string s) { return t.ToScript(s); }
    }

    public class clsBelorussian
    {
        private static readonly Transliterator t = new Transliterator(
            "а=a б=b в=v г=h ґ=g д=d е=e ё=i͡o ж=zh з=z і=i й=ĭ к=k л=l м=m н=n о=o п=p р=r с=s т=t у=u ў=ŭ " +
            "ф=f х=kh ц=t͡s ч=ch ш=sh ы=y ь=ʹ э=ė ю=i͡u я=i͡a ʼ=ʺ ’>ʺ '>ʺ");
        public string Belorussian2Transliterated(string s) { return t.ToLatin(s); }
        public string Transliterated2Belorussian(string s) { return t.ToScript(s); }
    }

    public class clsBulgarian
    {
        private static readonly Transliterator t = new Transliterator(
            "а=a б=b в=v г=g д=d е=e ж=zh з=z и=i й=ĭ к=k л=l м=m н=n о=o п=p р=r с=s т=t у=u ф=f х=kh " +
            "ц=t͡s ч=ch ш=sh щ=sht ъ=ŭ ь=ʹ ю=i͡u я=i͡a ѣ=i͡e");
        public string Bulgarian2Transliterated(string s) { return t.ToLatin(s); }
        public string Transliterated2Bulgarian(string s) { return t.ToScript(s); }
    }

    public class clsSerbian
    {
        private static readonly Transliterator t = new Transliterator(
            "а=a б=b в=v г=g д=d ђ=đ е=e ж=ž з=z и=i ј=j к=k л=l љ=lj м=m н=n њ=nj о=o п=p р=r с=s т=t ћ=ć " +
            "у=u ф=f х=h ц=c ч=č џ=dž ш=š");
        public string Serbian2Transliterated(string s) { return t.ToLatin(s); }
        public string Transliterated2Serbian(string s) { return t.ToScript(s); }
    }
}
