/*
 * Plain data holder for one affix entry: text to strip, text to add, per-character conditions and
 * a condition count, with empty or zero defaults and no validation.
 */
namespace Quavitix.InSite.SpellChecker.DictionaryLib.Affix {
    public class AffixEntry {
        private int _ConditionCount = 0;
        private string _AddCharacters = "";
        /// <summary>
        /// Each entry starts with its own empty collection, whose lookups return its DefaultValue
        /// of 0.
        /// </summary>
        private ConditionCollection _Condition = new ConditionCollection();
        private string _StripCharacters = "";
        
        public AffixEntry() {
        }

        public string AddCharacters {
            get {
                return _AddCharacters;
            }
            set {
                _AddCharacters = value;
            }
        }

        public ConditionCollection Condition {
            get {
                return _Condition;
            }
            set {
                _Condition = value;
            }
        }

        public string StripCharacters {
            get {
                return _StripCharacters;
            }
            set {
                _StripCharacters = value;
            }
        }
        /// <summary>
        /// Stored separately from Condition; nothing here keeps the two in step.
        /// </summary>
        public int ConditionCount
        {
            get { return _ConditionCount; }
            set { _ConditionCount = value; }
        }

    }
}
