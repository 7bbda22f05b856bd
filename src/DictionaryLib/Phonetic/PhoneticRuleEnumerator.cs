/*
 * Typed wrapper over a collection's own list enumerator. Current casts to PhoneticRule, and the
 * explicit IEnumerator members forward the same calls.
 */
using System.Collections;
using System.Collections.Generic;

namespace Quavitix.InSite.SpellChecker.DictionaryLib.Phonetic {
    public class PhoneticRuleEnumerator : IEnumerator {
        private IEnumerator innerEnumerator;
        /// <summary>
        /// Held as IEnumerable so GetEnumerator reaches CollectionBase's list enumerator instead of
        /// building another PhoneticRuleEnumerator; changing the collection mid-walk makes MoveNext
        /// throw.
        /// </summary>
        private IEnumerable enumerable;
        public PhoneticRuleEnumerator(PhoneticRuleCollection collection) {
            enumerable = collection;
            innerEnumerator = enumerable.GetEnumerator();
        }
        public PhoneticRule Current {
            get {
                return ((PhoneticRule)(innerEnumerator.Current));
            }
        }
        object IEnumerator.Current {
            get {
                return innerEnumerator.Current;
            }
        }
        public bool MoveNext() {
            return innerEnumerator.MoveNext();
        }
        bool IEnumerator.MoveNext() {
            return innerEnumerator.MoveNext();
        }
        public void Reset() {
            innerEnumerator.Reset();
        }
        void IEnumerator.Reset() {
            innerEnumerator.Reset();
        }
    }
}
