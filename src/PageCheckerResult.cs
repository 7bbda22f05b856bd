using System.Collections.Generic;

namespace Quavitix.InSite.SpellChecker
{
    /// <summary>
    /// The mistakes that PageChecker.FindMistakes found on one page, in the order found.
    /// </summary>
    public class PageCheckerResult
    {
        private List<MisspelledWord> mistakes = new List<MisspelledWord>();

        public PageCheckerResult(int maxKeyPhraseLength)
        {
        }

        public void AddMistakes(MisspelledWord[] words)
        {
            mistakes.AddRange(words);
        }

        public MisspelledWord[] Mistakes
        {
            get { return mistakes.ToArray(); }
        }
    }
}
