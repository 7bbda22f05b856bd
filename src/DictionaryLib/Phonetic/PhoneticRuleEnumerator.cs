using System.Collections;
using System.Collections.Generic;

namespace Quavitix.InSite.SpellChecker.DictionaryLib.Phonetic {
    public class PhoneticRuleEnumerator : IEnumerator {
        private IEnumerator Base;
        private IEnumerable Local;
        public PhoneticRuleEnumerator(PhoneticRuleCollection mappings) {
            Local = mappings;
            // Going through IEnumerable reaches CollectionBase's list enumerator, not
            // PhoneticRuleCollection.GetEnumerator, so this does not recurse.
            Base = Local.GetEnumerator();
        }
        public PhoneticRule Current {
            get {
                return ((PhoneticRule)(Base.Current));
            }
        }
        object IEnumerator.Current {
            get {
                return Base.Current;
            }
        }
        /// <summary>
        /// Changing the collection during enumeration makes this throw.
        /// </summary>
        public bool MoveNext() {
            return Base.MoveNext();
        }
        bool IEnumerator.MoveNext() {
            return Base.MoveNext();
        }
        public void Reset() {
            Base.Reset();
        }
        void IEnumerator.Reset() {
            Base.Reset();
        }
    }
}
