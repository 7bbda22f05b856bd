/*
 * Checks WordDictionary lookups against the TestData affix and word files. Each test expects
 * listed words to match exactly and case-sensitively. Rule-derived forms should match only where
 * the rule's condition holds, and prefix-plus-suffix forms only where both rules permit combining.
 * A missing word file makes Load return false.
 */
using Quavitix.InSite.SpellChecker.DictionaryLib;
using Xunit;

namespace SpellChecker.Tests
{
    public class WordDictionaryTests
    {
        [Fact]
        public void ContainsListedWordsAndTheFormsOfTheirRules()
        {
            WordDictionary dictionary = TestData.Dictionary();

            Assert.True(dictionary.Contains("good"));
            Assert.True(dictionary.Contains("walked"));
            Assert.True(dictionary.Contains("untry"));
            Assert.False(dictionary.Contains("goods"));
            // The listed word is "good", so this lookup is case-sensitive.
            Assert.False(dictionary.Contains("Good"));
        }

        [Fact]
        public void StripsAndAddsWhereTheConditionHolds()
        {
            WordDictionary dictionary = TestData.Dictionary();

            Assert.True(dictionary.Contains("tried"));
            Assert.True(dictionary.Contains("played"));
            // "tried" matches and "tryed" does not, so the rule removes the final "y" before
            // adding its ending.
            Assert.False(dictionary.Contains("tryed"));
            Assert.False(dictionary.Contains("plaied"));
            // "walkied" fails because the y-stripping rule's condition does not hold for "walk".
            Assert.False(dictionary.Contains("walkied"));
        }

        [Fact]
        public void CombinesPrefixAndSuffixOnlyWhereBothAllowIt()
        {
            WordDictionary dictionary = TestData.Dictionary();

            Assert.True(dictionary.Contains("untried"));
            Assert.True(dictionary.Contains("replay"));
            // "replay" and "played" both match, yet "replayed" does not, so these two rules must
            // not combine.
            Assert.False(dictionary.Contains("replayed"));
            Assert.True(dictionary.Contains("uncat"));
            Assert.True(dictionary.Contains("cats"));
            Assert.False(dictionary.Contains("uncats"));
            Assert.False(dictionary.Contains("unwalked"));
        }

        [Fact]
        public void LoadFailsWhenAFileCannotBeRead()
        {
            // The affix file exists, but the word file path cannot be read.
            Assert.False(new WordDictionary().Load(TestData.WriteFile(TestData.Affix), "/nonexistent/words.dic"));
        }
    }
}
