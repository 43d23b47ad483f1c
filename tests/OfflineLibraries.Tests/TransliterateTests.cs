using meTransliterate;
using Xunit;

namespace OfflineLibraries.Tests
{
    public class TransliterateTests
    {
        [Fact]
        public void Russian_goes_to_ALA_LC_romanization_and_back()
        {
            var ru = new clsRussian();
            string latin = ru.Russian2Transliterated("Щедрин, Царь и Юрий: объём");
            // Tie bars mark Ц as t͡s and Ю as i͡u, so the way back can tell them from t+s and i+u.
            // ʹ and ʺ keep the soft and hard signs.
            Assert.Equal("Shchedrin, T͡sarʹ i I͡uriĭ: obʺëm", latin);
            Assert.Equal("Щедрин, Царь и Юрий: объём", ru.Transliterated2Russian(latin));
        }

        [Fact]
        public void Serbian_digraphs_keep_their_capitals_both_ways()
        {
            var sr = new clsSerbian();
            // Lj, Nj and Dž map back to single letters, keeping capitals in both directions.
            Assert.Equal("Ljubljana i Njegoš, Džep", sr.Serbian2Transliterated("Љубљана и Његош, Џеп"));
            Assert.Equal("Љубљана и Његош, Џеп", sr.Transliterated2Serbian("Ljubljana i Njegoš, Džep"));
        }

        [Fact]
        public void Greek_drops_accents_and_restores_final_sigma()
        {
            var el = new clsGreek();
            Assert.Equal("Anthrōpos kai Angelos", el.Greek2Transliterated("Άνθρωπος και Άγγελος"));
            // The accents are gone, so the way back is not the input. "γγ" reads as "ng", and the
            // word-final σ returns as ς.
            Assert.Equal("Ανθρωπος και Αγγελος", el.Transliterated2Greek("Anthrōpos kai Angelos"));
        }

        [Fact]
        public void Yiddish_gets_silent_alef_and_final_letters()
        {
            // One direction only.
            Assert.Equal("אונדזער שטאָט", new clsYiddish().Transliterated2Yiddish("undzer shtot"));
        }
    }
}
