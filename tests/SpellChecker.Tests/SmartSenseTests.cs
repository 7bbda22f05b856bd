/*
 * Checks which words SmartSense.FindFalsePositives reports at sensitivity 3: words repeated on one
 * page, or across many pages.
 */
using System.Linq;

using Quavitix.InSite.SpellChecker;
using Xunit;

namespace SpellChecker.Tests
{
    public class SmartSenseTests
    {
        private static string[] FalsePositives(int sensitivity, params string[] pageAndWord)
        {
            // Each string is "page word", and a third part marks a Duplicate mistake rather than a
            // Spelling one. Contexts are empty.
            MisspelledWord[] words = pageAndWord.Select(s => s.Split(' '))
                .Select(s => new MisspelledWord("", s[1], s[0], s.Length > 2 ? WordErrorType.Duplicate : WordErrorType.Spelling)).ToArray();
            return new SmartSense(words, sensitivity).FindFalsePositives().Cast<OccuranceCount>().Select(o => o.Word).ToArray();
        }

        [Fact]
        public void FlagsWordsRepeatedOnOnePage()
        {
            // Three "acme" mistakes on page A in mixed case give "acme" in lower case. Two "Zorg"
            // mistakes give nothing.
            Assert.Equal(new string[] { "acme" }, FalsePositives(3, "A Acme", "A acme", "A Acme", "A Zorg", "A Zorg"));
        }

        [Fact]
        public void FlagsWordsRepeatedOverAllPagesButNotDuplicates()
        {
            // "Acme" on five pages is reported but "Zorg" on four is not. Three Duplicate "the"
            // mistakes on one page are not reported.
            Assert.Equal(new string[] { "acme" }, FalsePositives(3, "A Acme", "B Acme", "C Acme", "D Acme", "E Acme",
                "A Zorg", "B Zorg", "C Zorg", "D Zorg", "A the d", "A the d", "A the d"));
        }
    }
}
