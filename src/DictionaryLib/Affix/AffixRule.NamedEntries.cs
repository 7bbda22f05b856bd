/*
 * Holds an affix rule's name, combine flag and entries as plain settable properties; each new rule
 * starts with an empty name, combining off and its own empty entry collection.
 */
namespace Quavitix.InSite.SpellChecker.DictionaryLib.Affix
{
	public partial class AffixRule
	{
		private bool _AllowCombine=false;
		private AffixEntryCollection _AffixEntries = new AffixEntryCollection();
		private string _Name="";
		public AffixRule()
		{
		}

		public bool AllowCombine 
		{
			get { return _AllowCombine; }
			set { _AllowCombine=value; }
		}
		public AffixEntryCollection AffixEntries 
		{
			get { return _AffixEntries; }
			set { _AffixEntries=value; }
		}
		public string Name 
		{
			get { return _Name; }
			set { _Name=value; }
		}
	}
}
