/*
 * Adapts the affix entry collection's own enumerator to a typed one. Current casts each element to
 * AffixEntry, and both the public and explicit MoveNext and Reset forward to the wrapped
 * enumerator, so all views share one position.
 */
using System.Collections;

namespace Quavitix.InSite.SpellChecker.DictionaryLib.Affix
{
	public class AffixEntryEnumerator : IEnumerator
	{
		private IEnumerator innerEnumerator;
		private IEnumerable enumerable;

		public AffixEntryEnumerator(AffixEntryCollection collection)
		{
			enumerable = collection;
			innerEnumerator = enumerable.GetEnumerator();
		}

		public AffixEntry Current
		{
			get {return (AffixEntry)innerEnumerator.Current;}
		}

		object IEnumerator.Current
		{get {return innerEnumerator.Current;}}

		public bool MoveNext()
		{
			return innerEnumerator.MoveNext();
		}

		bool IEnumerator.MoveNext()
		{
			return innerEnumerator.MoveNext();
		}

		public void Reset()
		{
			innerEnumerator.Reset();
		}

		void IEnumerator.Reset()
		{
			innerEnumerator.Reset();
		}
	}
}
