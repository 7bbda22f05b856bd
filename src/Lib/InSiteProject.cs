/*
 * Holds one site project's settings as plain properties that PageChecker and WordCounter read.
 * Each property reads or writes its backing field as given, with no checks and no side effects.
 * Flags start false and numbers start at zero. Name starts empty and ExcludedCSSClasses starts as
 * an empty array, not null.
 */
namespace Quavitix.InSite.Lib {
    /// <summary>
    /// The settings of one site project that the spell checker and word counter read.
    /// </summary>
    public class InSiteProject {
        /// <summary>
        /// Starts empty rather than null. The tests add a Guid to each name so no two test projects
        /// share one.
        /// </summary>
        private string _Name = "";
        private bool _DoSpellCheck;
        private bool _DoWordCount;
        private bool _DoWordDensity;
        private bool _CheckMixedCase;
        private bool _CheckDoubleWords;
        private bool _IgnoreAcronyms;
        private bool _IgnoreProperNames;
        private bool _IgnoreEmailAddresses;
        private bool _IgnoreFilenames;
        private bool _SpellCheckIgnoreWordsWithNumbers;
        /// <summary>
        /// With this option and the three before it set, the IgnoreOptions test expects a meta
        /// keywords word, an email address, a file name and a word with digits all to go
        /// unreported. With all four clear, the test expects each of them to be reported.
        /// </summary>
        private bool _SpellCheckIgnoreMetaSpellCheck;
        private bool _WordCountIncludeMeta;
        private bool _WordCountIncludeMixed;
        private bool _WordCountIncludeNumbers;
        /// <summary>
        /// Kept as a decimal. Nothing in this class bounds it.
        /// </summary>
        private decimal _WordCountThreshold;
        private int _MinDensityWordLen;
        /// <summary>
        /// The example host sets 3. PageCheckerResult's constructor takes this kind of value but
        /// does not keep it.
        /// </summary>
        private int _MaxKeyPhraseLength;
        /// <summary>
        /// Starts as an empty array so a project with no excluded classes can be read without a
        /// null check.
        /// </summary>
        private string[] _ExcludedCSSClasses = new string[0];

        public string Name {
            get {
                return _Name;
            }
            set {
                _Name = value;
            }
        }

        public bool DoSpellCheck {
            get {
                return _DoSpellCheck;
            }
            set {
                _DoSpellCheck = value;
            }
        }

        public bool DoWordCount {
            get {
                return _DoWordCount;
            }
            set {
                _DoWordCount = value;
            }
        }

        public bool DoWordDensity {
            get {
                return _DoWordDensity;
            }
            set {
                _DoWordDensity = value;
            }
        }

        /// <summary>
        /// With this set, PageCheckerTests expects "McGood" to be reported as Mixed_Case.
        /// </summary>
        public bool CheckMixedCase {
            get {
                return _CheckMixedCase;
            }
            set {
                _CheckMixedCase = value;
            }
        }

        /// <summary>
        /// With this set, "good good" gives one Duplicate mistake for "good".
        /// </summary>
        public bool CheckDoubleWords {
            get {
                return _CheckDoubleWords;
            }
            set {
                _CheckDoubleWords = value;
            }
        }

        /// <summary>
        /// With this set, "ABCD" on the test page goes unreported.
        /// </summary>
        public bool IgnoreAcronyms {
            get {
                return _IgnoreAcronyms;
            }
            set {
                _IgnoreAcronyms = value;
            }
        }

        /// <summary>
        /// The proper-name test expects "Zorg" in mid-sentence to be skipped, while "Thsi" just
        /// after a full stop is still reported.
        /// </summary>
        public bool IgnoreProperNames {
            get {
                return _IgnoreProperNames;
            }
            set {
                _IgnoreProperNames = value;
            }
        }

        public bool IgnoreEmailAddresses {
            get {
                return _IgnoreEmailAddresses;
            }
            set {
                _IgnoreEmailAddresses = value;
            }
        }

        public bool IgnoreFilenames {
            get {
                return _IgnoreFilenames;
            }
            set {
                _IgnoreFilenames = value;
            }
        }

        public bool SpellCheckIgnoreWordsWithNumbers {
            get {
                return _SpellCheckIgnoreWordsWithNumbers;
            }
            set {
                _SpellCheckIgnoreWordsWithNumbers = value;
            }
        }

        public bool SpellCheckIgnoreMetaSpellCheck {
            get {
                return _SpellCheckIgnoreMetaSpellCheck;
            }
            set {
                _SpellCheckIgnoreMetaSpellCheck = value;
            }
        }

        public bool WordCountIncludeMeta {
            get {
                return _WordCountIncludeMeta;
            }
            set {
                _WordCountIncludeMeta = value;
            }
        }

        public bool WordCountIncludeMixed {
            get {
                return _WordCountIncludeMixed;
            }
            set {
                _WordCountIncludeMixed = value;
            }
        }

        public bool WordCountIncludeNumbers {
            get {
                return _WordCountIncludeNumbers;
            }
            set {
                _WordCountIncludeNumbers = value;
            }
        }

        public decimal WordCountThreshold {
            get {
                return _WordCountThreshold;
            }
            set {
                _WordCountThreshold = value;
            }
        }

        public int MinDensityWordLen {
            get {
                return _MinDensityWordLen;
            }
            set {
                _MinDensityWordLen = value;
            }
        }

        public int MaxKeyPhraseLength {
            get {
                return _MaxKeyPhraseLength;
            }
            set {
                _MaxKeyPhraseLength = value;
            }
        }

        /// <summary>
        /// The class names are matched against page elements. In the test, a paragraph with class
        /// "skip" hides "zzqq".
        /// </summary>
        public string[] ExcludedCSSClasses {
            get {
                return _ExcludedCSSClasses;
            }
            set {
                _ExcludedCSSClasses = value;
            }
        }
    }
}
