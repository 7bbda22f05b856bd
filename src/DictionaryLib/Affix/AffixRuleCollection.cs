/*
 * String-keyed map of AffixRule objects backed by a Hashtable. Typed members call the Hashtable
 * directly. The IDictionary members cast keys to string and values to AffixRule, so other types
 * throw InvalidCastException. Enumeration, copying, cloning and synchronized wrapping all go
 * through innerHash, which AffixRuleEnumerator reads via the internal InnerHash property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Quavitix.InSite.SpellChecker.DictionaryLib.Affix {
    public class AffixRuleCollection :  IDictionary, ICollection, IEnumerable, ICloneable {
		internal Hashtable innerHash;
		public AffixRuleCollection()
		{
			this.innerHash = new Hashtable();
		}

		public AffixRuleCollection(AffixRuleCollection original)
		{
			// Copies the key and rule pairs into a new table; the AffixRule objects themselves are
			// shared.
			this.innerHash = new Hashtable(original.innerHash);
		}

		public AffixRuleCollection(IDictionary dictionary)
		{
			this.innerHash = new Hashtable(dictionary);
		}
		public AffixRuleCollection(int capacity)
		{
			this.innerHash = new Hashtable(capacity);
		}

		public AffixRuleCollection(IDictionary dictionary, float loadFactor)
		{
			this.innerHash = new Hashtable(dictionary, loadFactor);
		}

		public AffixRuleCollection(IEqualityComparer comparer)
		{
			this.innerHash = new Hashtable(comparer);
		}

		/// <summary>
		/// The int load factor converts to float; Hashtable accepts only 0.1 to 1.0, so 1 is the
		/// only whole number that works.
		/// </summary>
		public AffixRuleCollection(int capacity, int loadFactor)
		{
			this.innerHash = new Hashtable(capacity, loadFactor);
		}

		public AffixRuleCollection(IDictionary dictionary, IEqualityComparer comparer)
		{
			this.innerHash = new Hashtable(dictionary, comparer);
		}

		public AffixRuleCollection(int capacity, IEqualityComparer comparer)
		{
			this.innerHash = new Hashtable(capacity, comparer);
		}

		public AffixRuleCollection(IDictionary dictionary, float loadFactor, IEqualityComparer comparer)
		{
			this.innerHash = new Hashtable(dictionary, loadFactor, comparer);
		}

		public AffixRuleCollection(int capacity, float loadFactor, IEqualityComparer comparer)
		{
			this.innerHash = new Hashtable(capacity, loadFactor, comparer);
		}

        /// <summary>
        /// Hands back the typed enumerator; IEnumerable.GetEnumerator returns it too, and its
        /// Current yields DictionaryEntry items.
        /// </summary>
        public AffixRuleEnumerator GetEnumerator()
		{
			return new AffixRuleEnumerator(this);
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return new AffixRuleEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

        public void Remove(string key)
		{
			innerHash.Remove(key);
		}

		void IDictionary.Remove(object key)
		{
			Remove((string)key);
		}

        public bool Contains(string key)
		{
			return innerHash.Contains(key);
		}

		bool IDictionary.Contains(object key)
		{
			return Contains((string)key);
		}

		public void Clear()
		{
			innerHash.Clear();
		}

        public void Add(string key, AffixRule value)
		{
			// Throws ArgumentException if the key is already present; the indexer replaces
			// instead.
			innerHash.Add(key, value);
		}

		void IDictionary.Add(object key, object value)
		{
			Add((string)key, (AffixRule)value);
		}

		public bool IsReadOnly
		{
			get { return innerHash.IsReadOnly; }
		}

        public AffixRule this[string key]
		{
			// A missing key reads as null rather than throwing; setting adds or replaces.
			get { return (AffixRule)innerHash[key]; }
			set { innerHash[key] = value; }
		}

		object IDictionary.this[object key]
		{
			get { return this[(string)key]; }
			set { this[(string)key] = (AffixRule)value; }
		}

		public ICollection Values
		{
			get { return innerHash.Values; }
		}

		public ICollection Keys
		{
			get { return innerHash.Keys; }
		}

		public bool IsFixedSize
		{
			get { return innerHash.IsFixedSize; }
		}

		/// <summary>
		/// Copies DictionaryEntry values, not bare AffixRule objects.
		/// </summary>
		public void CopyTo(System.Array array, int index)
		{
			innerHash.CopyTo(array, index);
		}

		public bool IsSynchronized
		{
			get { return innerHash.IsSynchronized; }
		}

		public int Count
		{
			get { return innerHash.Count; }
		}

		public object SyncRoot
		{
			get { return innerHash.SyncRoot; }
		}

	    public AffixRuleCollection Clone()
		{
            AffixRuleCollection c = new AffixRuleCollection();
			// Shallow clone: a separate table whose rules are the same objects as in this one.
			c.innerHash = (Hashtable)innerHash.Clone();
			return c;
		}
		object ICloneable.Clone()
		{
			return Clone();
		}

        public bool ContainsKey(string key) {
            return innerHash.ContainsKey(key);
        }

        public bool ContainsValue(AffixRule value) {
            return innerHash.ContainsValue(value);
        }

        public static AffixRuleCollection Synchronized(AffixRuleCollection nonSync) {
            AffixRuleCollection c = new AffixRuleCollection();
            // The wrapper shares nonSync's table, so changes made through either object are seen
            // by both.
            c.innerHash = Hashtable.Synchronized(nonSync.innerHash);
            return c;
        }
        internal Hashtable InnerHash
        {
            get { return innerHash; }
        }
    }
}
