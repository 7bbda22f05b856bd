/*
 * Typed list of PhoneticRule objects over CollectionBase. Each member casts between PhoneticRule
 * and the untyped inner List, which keeps insertion order; GetEnumerator returns a
 * PhoneticRuleEnumerator over it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Quavitix.InSite.SpellChecker.DictionaryLib.Phonetic {
    [Serializable()]
    public class PhoneticRuleCollection : CollectionBase {
        public PhoneticRuleCollection() {
        }
        /// <summary>
        /// Copies references, so both collections share the same rule objects.
        /// </summary>
        public PhoneticRuleCollection(PhoneticRuleCollection value) {
            AddRange(value);
        }
        public PhoneticRuleCollection(PhoneticRule[] value) {
            AddRange(value);
        }
        public PhoneticRule this[int index] {
            get {
                return ((PhoneticRule)(List[index]));
            }
            set {
                List[index] = value;
            }
        }
        public int Add(PhoneticRule value) {
            return List.Add(value);
        }
        /// <summary>
        /// Appends in array order; a null array throws before anything is added.
        /// </summary>
        public void AddRange(PhoneticRule[] value) {
            for (int i=0; (i < value.Length); i=(i + 1)) {
                Add(value[i]);
            }
        }
        public void AddRange(PhoneticRuleCollection value) {
            for (int i=0; (i < value.Count); i=(i + 1)) {
                Add(value[i]);
            }
        }
        public bool Contains(PhoneticRule value) {
            return List.Contains(value);
        }
        public void CopyTo(PhoneticRule[] array, int index) {
            List.CopyTo(array, index);
        }
        public int IndexOf(PhoneticRule value) {
            return List.IndexOf(value);
        }
        public void Insert(int index, PhoneticRule value) {
            List.Insert(index, value);
        }
        /// <summary>
        /// Hides CollectionBase's GetEnumerator so foreach gets typed items; PhoneticRuleEnumerator
        /// still reaches the base one through IEnumerable.
        /// </summary>
        public PhoneticRuleEnumerator GetEnumerator() {
            return new PhoneticRuleEnumerator(this);
        }
        /// <summary>
        /// Removes the first occurrence only.
        /// </summary>
        public void Remove(PhoneticRule value) {
            List.Remove(value);
        }
    }
}
