namespace Quavitix.InSite.SpellChecker.DictionaryLib.Phonetic {
    /// <summary>
    /// One phonetic rule, held by PhoneticRuleCollection.
    /// </summary>
    public class PhoneticRule {
    }
}
