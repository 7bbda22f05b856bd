using System.Collections;

namespace Quavitix.InSite.SpellChecker.DictionaryLib.Affix
{
	/// <summary>
	/// Typed wrapper over the collection's own enumerator, so foreach yields AffixEntry; Current
	/// throws if an item is not one.
	/// </summary>
	public class AffixEntryEnumerator : IEnumerator
	{
		private IEnumerator Base;
		private IEnumerable Local;

		public AffixEntryEnumerator(AffixEntryCollection mappings)
		{
			Local = mappings;
			Base = Local.GetEnumerator();
		}

		public AffixEntry Current
		{
			get {return (AffixEntry)Base.Current;}
		}

		object IEnumerator.Current
		{get {return Base.Current;}}

		public bool MoveNext()
		{
			return Base.MoveNext();
		}

		bool IEnumerator.MoveNext()
		{
			return Base.MoveNext();
		}

		public void Reset()
		{
			Base.Reset();
		}

		void IEnumerator.Reset()
		{
			Base.Reset();
		}
	}
}
