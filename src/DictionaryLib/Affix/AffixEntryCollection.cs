/*
 * Typed list of AffixEntry objects built on CollectionBase. Each member casts to or from the
 * untyped inner List, which keeps insertion order and allows the same entry more than once.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Quavitix.InSite.SpellChecker.DictionaryLib.Affix {
    [Serializable()]
    public class AffixEntryCollection : CollectionBase {
        public AffixEntryCollection() {
        }
        /// <summary>
        /// Copies references, so both collections share the same AffixEntry objects.
        /// </summary>
        public AffixEntryCollection(AffixEntryCollection value) {
            AddRange(value);
        }
		public AffixEntryCollection(AffixEntry[] value) {
            AddRange(value);
        }
        public AffixEntry this[int index] {
            get {
                return ((AffixEntry)(List[index]));
            }
            set {
                List[index] = value;
            }
        }
        public int Add(AffixEntry value) {
            return List.Add(value);
        }
	    public void AddRange(AffixEntry[] value) {
            // Appends in array order; a null array throws before anything is added.
            for (int i=0; (i < value.Length); i=(i + 1)) {
                Add(value[i]);
            }
        }
        public void AddRange(AffixEntryCollection value) {
            for (int i=0; (i < value.Count); i = (i + 1)) {
                Add(value[i]);
            }
        }
	    /// <summary>
	    /// Contains and IndexOf match by reference, since AffixEntry does not override Equals.
	    /// </summary>
	    public bool Contains(AffixEntry value) {
            return List.Contains(value);
        }
        public void CopyTo(AffixEntry[] array, int index) {
            List.CopyTo(array, index);
        }
        public int IndexOf(AffixEntry value) {
            return List.IndexOf(value);
        }
	    public void Insert(int index, AffixEntry value) {
            List.Insert(index, value);
        }
	    public AffixEntryEnumerator GetEnumerator() {
            return new AffixEntryEnumerator(this);
        }
	    /// <summary>
	    /// Removes the first occurrence only.
	    /// </summary>
	    public void Remove(AffixEntry value) {
            List.Remove(value);
        }
    }
}
