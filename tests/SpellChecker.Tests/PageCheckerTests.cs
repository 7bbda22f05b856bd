/*
 * Runs PageChecker.FindMistakes over small HTML pages using TestData's dictionary and a new
 * project for each test. The tests set out what is checked, the order of mistakes and their
 * context, the project's ignore options, custom words, and escape decoding.
 */
using System.IO;
using System.Text;

using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;
using Xunit;

namespace SpellChecker.Tests
{
    public class PageCheckerTests
    {
        [Fact]
        public void FindsMisspeltDoubledAndMixedCaseWordsInEveryPartOfThePage()
        {
            InSiteProject project = TestData.Project("Check");
            project.CheckDoubleWords = true;
            project.CheckMixedCase = true;
            project.IgnoreAcronyms = true;
            project.ExcludedCSSClasses = new string[] { "skip" };
            // Besides the body, the page has misspelt words in the title, the meta description and
            // an image's alt text. The body also holds a doubled word, a mixed-case word, an
            // acronym and a paragraph with an excluded class.
            string html = "<html><head><title>Acme tset</title>\n" +
                "<meta name=\"description\" content=\"good wrod\"></head>\n" +
                "<body><p class=\"skip\">zzqq</p><p>good good cat catt McGood ABCD</p>\n" +
                "<img src=\"a.png\" alt=\"good bda\"></body></html>";

            PageChecker checker = new PageChecker(project, TestData.Dictionary(), null, null, new InSiteOptions());
            MisspelledWord[] mistakes = checker.FindMistakes(html, "index.html", Encoding.UTF8).Mistakes;

            // The expected order is alt text, then meta description, then title, then body text in
            // reading order. "zzqq", "ABCD" and the listed words "cat" and "Acme" are absent.
            Assert.Equal(new string[] { "bda/Spelling", "wrod/Spelling", "tset/Spelling", "good/Duplicate", "catt/Spelling", "McGood/Mixed_Case" },
                System.Array.ConvertAll(mistakes, m => m.Word + "/" + m.Type));
            Assert.Equal("index.html", mistakes[4].Page);
            // A title mistake's context carries the "Page Title: " prefix. A body mistake's
            // context is its paragraph's text.
            Assert.Equal("Page Title: Acme tset", mistakes[2].Context);
            Assert.Equal("good good cat catt McGood ABCD", mistakes[4].Context);
        }

        [Fact]
        public void ProperNameRuleStopsAtTheEndOfASentence()
        {
            InSiteProject project = TestData.Project("Proper");
            project.IgnoreProperNames = true;

            Assert.Equal(new string[] { "Thsi/Spelling" }, TestData.Check(project, "<p>cat Zorg sat. Thsi</p>"));
        }

        [Fact]
        public void IgnoreOptionsSkipTheirWords()
        {
            string html = "<html><head><meta name=\"keywords\" content=\"wrod\"></head>" +
                "<body>bob@acme.org index.html abc123</body></html>";
            InSiteProject project = TestData.Project("Ignore");

            Assert.Equal(new string[] { "wrod/Spelling", "bob@acme.org/Spelling", "index.html/Spelling", "abc123/Spelling" },
                TestData.Check(project, html));

            project.IgnoreEmailAddresses = true;
            project.IgnoreFilenames = true;
            project.SpellCheckIgnoreWordsWithNumbers = true;
            project.SpellCheckIgnoreMetaSpellCheck = true;
            Assert.Empty(TestData.Check(project, html));
        }

        [Fact]
        public void CustomWordsFromTheFileTheCallerAndThePageAreAccepted()
        {
            string customFile = Path.GetTempFileName();
            // A word can come from three places: the custom file written here, a call on the
            // checker, and the page's insite_words meta tag, whose content lists words separated
            // by commas.
            Quavitix.InSite.SpellChecker.Dictionary.AddWords(customFile, new string[] { "Zorg" });
            InSiteProject project = TestData.Project("Custom");
            PageChecker checker = new PageChecker(project, TestData.Dictionary(), customFile, null, new InSiteOptions());
            checker.AddWordsToCustomDictionary(new string[] { "blim" });
            string html = "<html><head><meta name=\"insite_words\" content=\"quux, flib\"></head>" +
                "<body>zorg Blim quux flib frob</body></html>";

            MisspelledWord[] mistakes = checker.FindMistakes(html, "page", Encoding.UTF8).Mistakes;

            // "zorg" and "Blim" differ in case from the custom words "Zorg" and "blim", yet only
            // "frob" is expected.
            Assert.Equal("frob", Assert.Single(mistakes).Word);
        }

        [Fact]
        public void CustomDictionaryFileKeepsEachWordOnce()
        {
            string customFile = Path.GetTempFileName();

            // AddWords returns how many new words it wrote. "zorg" counts as already present after
            // "Zorg", giving 2. "BLIM" then gives 0, and the file keeps the first spellings in
            // order.
            Assert.Equal(2, Quavitix.InSite.SpellChecker.Dictionary.AddWords(customFile, new string[] { "Zorg", "zorg", "Blim" }));
            Assert.Equal(0, Quavitix.InSite.SpellChecker.Dictionary.AddWords(customFile, new string[] { "BLIM" }));
            Assert.Equal(new string[] { "Zorg", "Blim" }, Quavitix.InSite.SpellChecker.Dictionary.ReadDictionary(customFile));
        }

        [Fact]
        public void EscapesAreDecodedBeforeChecking()
        {
            // Each escape line has the form "escape=text".
            string escapeFile = TestData.WriteFile("&brand;=Acme\n");
            // The page mixes a project escape, hex and decimal references and named entities.
            // Decimal 146 is under 256, and windows-1252 is passed as the page encoding.
            string html = "<html><body><img alt=\"don&#x2019;t caf&eacute;\">" +
                "<p>&brand; don&#146;t caf&#233;</p></body></html>";

            Assert.Empty(TestData.Check(TestData.Project("Escapes"), html, null, escapeFile, Encoding.GetEncoding(1252)));
            // Without the escape file, "&brand;" stays undecoded and "brand" is reported as a
            // spelling mistake.
            Assert.Equal(new string[] { "brand/Spelling" }, TestData.Check(TestData.Project("Escapes"), "<p>&brand;</p>"));
        }
    }
}
