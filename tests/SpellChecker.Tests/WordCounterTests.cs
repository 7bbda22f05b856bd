/*
 * Tests word counting end to end: each test builds a project from TestData, switches on counting
 * options, runs PageChecker.FindMistakes over HTML, and reads the stored results back through
 * WordCounter's static loaders. Counts flattens each WordCount to "word count location" so a whole
 * result compares as one array. The first test also edits, lists, deletes and clears stored pages
 * in that order, each step checking what the previous one left.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Text;

using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;
using Xunit;

namespace SpellChecker.Tests
{
    public class WordCounterTests
    {
        /// <summary>
        /// "Good" and "good" are expected as one entry, "good 2", so stored words are lower-cased;
        /// "x" never appears in any expected result.
        /// </summary>
        private const string Page = "<html><head><title>Title</title></head><body>Good cat good 42 a1 x</body></html>";

        private static string[] Counts(WordCount[] counts)
        {
            return counts.Select(c => c.Word + " " + c.Count + " " + c.Location).ToArray();
        }

        private static PageChecker Checker(InSiteProject project)
        {
            return new PageChecker(project, TestData.Dictionary(), null, null, new InSiteOptions());
        }

        [Fact]
        public void CountsEachPagesWordsAndKeepsThemUntilRemoved()
        {
            InSiteProject project = TestData.Project("Words");
            project.DoSpellCheck = false;
            project.DoWordCount = true;
            project.WordCountThreshold = 1;
            PageChecker checker = Checker(project);
            // Spell checking is off, yet FindMistakes still stores counts for p1 and p2 because
            // DoWordCount is on.
            checker.FindMistakes(Page, "p1", Encoding.UTF8);
            checker.FindMistakes("<p>cat</p>", "p2", Encoding.UTF8);

            // The results for this page hold neither 42, a1 nor the title text; compare
            // CountOptionsAddNumbersMixedWordsAndMetaText.
            Assert.Equal(new string[] { "cat 1 Body", "good 2 Body" }, Counts(WordCounter.LoadWords(project, "p1")));
            Assert.Equal(new string[] { "p1", "p2" }, WordCounter.GetURLs(project).OrderBy(u => u).ToArray());

            WordCounter counter = new WordCounter(project, "p1", false);
            // After "cat" is removed only "good 2" remains, giving a total of 2 and a unique count
            // of 1.
            counter.RemoveWord("cat");
            Assert.Equal(2, counter.GetTotalCount());
            Assert.Equal(1, counter.GetUniqueCount());
            new WordCounter(project, "p2", false).AddWords(new StringCollection { "head" }, WordLocation.HTag);
            // Contains is used because p2 also still holds "cat" from the earlier FindMistakes
            // call.
            Assert.Contains("head 1 HTag", Counts(WordCounter.LoadWords(project, "p2")));

            // Deleting p1 leaves p2 listed, and clearing the project afterwards leaves no URLs at
            // all.
            WordCounter.DeleteWordCountPage("p1", project);
            Assert.Equal(new string[] { "p2" }, WordCounter.GetURLs(project));
            WordCounter.ClearWordCountData(project);
            Assert.Empty(WordCounter.GetURLs(project));
        }

        [Fact]
        public void CountOptionsAddNumbersMixedWordsAndMetaText()
        {
            InSiteProject project = TestData.Project("WordOptions");
            project.DoWordCount = true;
            project.WordCountThreshold = 1;
            project.WordCountIncludeNumbers = true;
            project.WordCountIncludeMixed = true;
            project.WordCountIncludeMeta = true;
            Checker(project).FindMistakes(Page, "p1", Encoding.UTF8);

            // With numbers, mixed words and meta text enabled, "42", "a1" and the title's word
            // join the body words, the last one tagged with the Title location.
            Assert.Equal(new string[] { "42 1 Body", "a1 1 Body", "cat 1 Body", "good 2 Body", "title 1 Title" },
                Counts(WordCounter.LoadWords(project, "p1")));
        }

        [Fact]
        public void CountsKeyPhrasesOfLongEnoughWords()
        {
            InSiteProject project = TestData.Project("Phrases");
            project.DoWordDensity = true;
            project.MinDensityWordLen = 2;
            project.MaxKeyPhraseLength = 2;
            Checker(project).FindMistakes("<p>a quick brown fox</p>", "p1", Encoding.UTF8);

            // "a" is shorter than MinDensityWordLen and is left out, along with any phrase
            // containing it; no phrase is longer than two words.
            Assert.Equal(new string[] { "brown 1 Body", "brown fox 1 Body", "fox 1 Body", "quick 1 Body", "quick brown 1 Body" },
                Counts(WordCounter.LoadPhrases(project, "p1")));
        }
    }
}
