/*
 * Typed view over the Hashtable enumerator of an AffixRuleCollection. Key and Value cast the
 * current pair to string and AffixRule, while Entry, Current, MoveNext and Reset pass straight
 * through.
 */
using System.Collections;

namespace Quavitix.InSite.SpellChecker.DictionaryLib.Affix {
    public class AffixRuleEnumerator : IDictionaryEnumerator {
        IDictionaryEnumerator innerEnumerator;

        internal AffixRuleEnumerator(AffixRuleCollection enumerable){
            // Walks the live table, so adding or removing rules before the walk ends makes
            // MoveNext throw InvalidOperationException.
            innerEnumerator = enumerable.InnerHash.GetEnumerator();
        }

        #region IDictionaryEnumerator Members

        public string Key {
            get { return (string)innerEnumerator.Key; }
        }

        object IDictionaryEnumerator.Key
        {
            get { return Key; }
        }

        public AffixRule Value
        {
            get { return (AffixRule)innerEnumerator.Value; }
        }

        object IDictionaryEnumerator.Value
        {
            get { return Value; }
        }

        public DictionaryEntry Entry
        {
            get { return innerEnumerator.Entry; }
        }

        #endregion
        public void Reset()
        {
            innerEnumerator.Reset();
        }

        public bool MoveNext()
        {
            return innerEnumerator.MoveNext();
        }

        /// <summary>
        /// Returns the boxed DictionaryEntry, not the AffixRule.
        /// </summary>
        public object Current
        {
            get { return innerEnumerator.Current; }
        }

    }
}
