/*
 * Describes one affix rule: a type character, a cross-product flag and its list of entries.
 */
namespace Quavitix.InSite.SpellChecker.DictionaryLib.Affix {
    public partial class AffixRule {
        private char _AffixType;
        private bool _CrossProduct;
        private AffixEntryCollection _AffixEntryCollection;

        public char AffixType
        {
            get { return _AffixType; }
            set { _AffixType = value; }
        }

        public bool CrossProduct
        {
            get { return _CrossProduct; }
            set { _CrossProduct = value; }
        }

        /// <summary>
        /// Created lazily on first read, so the getter never returns null; setting null makes the
        /// next read create a fresh empty collection.
        /// </summary>
        public AffixEntryCollection AffixEntryCollection {
            get {
                if (_AffixEntryCollection == null)
                    _AffixEntryCollection = new AffixEntryCollection();

                return _AffixEntryCollection;
            }
            set {
                _AffixEntryCollection = value;
            }
        }
    }
}
