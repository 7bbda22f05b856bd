using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Quavitix.InSite.SpellChecker.DictionaryLib.Affix;

namespace Quavitix.InSite.SpellChecker.DictionaryLib {
    /// <summary>
    /// The main dictionary: a word list in the affix-compressed format (one "word/FLAGS" a line)
    /// with the PFX and SFX rules of its affix file. Lookups are case sensitive.
    /// </summary>
    public class WordDictionary {
        private AffixRuleCollection prefixRules = new AffixRuleCollection();
        private AffixRuleCollection suffixRules = new AffixRuleCollection();
        // Each listed word with the flags of the affix rules that apply to it.
        private Dictionary<string, string> words = new Dictionary<string, string>();

        /// <summary>
        /// Reads both files as UTF-8. Returns false if either can't be read; what was read before
        /// the error is kept.
        /// </summary>
        public bool Load(string affixFilename, string wordFilename) {
            try {
                foreach (string line in File.ReadAllLines(affixFilename, Encoding.UTF8)) {
                    AddAffixLine(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
                }
                string[] lines = File.ReadAllLines(wordFilename, Encoding.UTF8);
                // The first line holds the number of words.
                for (int i = 1; i < lines.Length; i++) {
                    string[] entry = lines[i].Split('\t')[0].Trim().Split(new char[] { '/' }, 2);
                    if (entry[0] == string.Empty)
                        continue;
                    string flags;
                    words.TryGetValue(entry[0], out flags);
                    words[entry[0]] = flags + (entry.Length > 1 ? entry[1] : string.Empty);
                }
            } catch (Exception e) {
                Console.WriteLine(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The first line of a flag is its header (PFX flag cross-product count); the lines after
        /// it are its entries (PFX flag strip add condition). Other lines are skipped.
        /// </summary>
        private void AddAffixLine(string[] parts) {
            if (parts.Length < 4 || (parts[0] != "PFX" && parts[0] != "SFX"))
                return;
            AffixRuleCollection rules = parts[0] == "PFX" ? prefixRules : suffixRules;
            AffixRule rule = rules[parts[1]];
            if (rule == null) {
                rule = new AffixRule();
                rule.Name = parts[1];
                rule.AffixType = parts[0][0];
                rule.CrossProduct = parts[2] == "Y";
                rules.Add(rule.Name, rule);
                return;
            }
            AffixEntry entry = new AffixEntry();
            string add = parts[3].Split('/')[0];
            entry.StripCharacters = parts[2] == "0" ? string.Empty : parts[2];
            entry.AddCharacters = add == "0" ? string.Empty : add;
            SetCondition(entry, parts.Length > 4 ? parts[4] : ".");
            rule.AffixEntryCollection.Add(entry);
        }

        /// <summary>
        /// Bit i of a character's value says whether the character may stand at position i of the
        /// condition. DefaultValue holds the positions that any unnamed character passes: "." and
        /// "[^...]".
        /// </summary>
        private static void SetCondition(AffixEntry entry, string condition) {
            List<string> sets = new List<string>();
            List<bool> negated = new List<bool>();
            for (int i = 0; i < condition.Length; i++) {
                if (condition[i] == '[') {
                    int end = condition.IndexOf(']', i);
                    bool not = condition[i + 1] == '^';
                    int start = not ? i + 2 : i + 1;
                    sets.Add(condition.Substring(start, end - start));
                    negated.Add(not);
                    i = end;
                } else {
                    sets.Add(condition[i] == '.' ? string.Empty : condition[i].ToString());
                    negated.Add(condition[i] == '.');
                }
            }
            ConditionCollection cc = entry.Condition;
            for (int p = 0; p < sets.Count; p++) {
                if (negated[p])
                    cc.DefaultValue |= 1 << p;
            }
            foreach (string set in sets) {
                foreach (char c in set) {
                    int value = cc.DefaultValue;
                    for (int p = 0; p < sets.Count; p++) {
                        if (sets[p].IndexOf(c) >= 0)
                            value = negated[p] ? value & ~(1 << p) : value | (1 << p);
                    }
                    cc[c] = value;
                }
            }
            entry.ConditionCount = sets.Count;
        }

        /// <summary>
        /// True for a listed word, a form that one of its prefix or suffix rules makes, or both
        /// where both rules allow combining.
        /// </summary>
        public bool Contains(string word) {
            if (words.ContainsKey(word))
                return true;
            foreach (AffixRule rule in prefixRules.Values) {
                foreach (AffixEntry entry in rule.AffixEntryCollection) {
                    string stem = RemoveAffix(word, entry, true);
                    if (stem != null && (HasFlag(stem, rule.Name) || (rule.CrossProduct && ContainsSuffixed(stem, rule.Name))))
                        return true;
                }
            }
            return ContainsSuffixed(word, null);
        }

        private bool ContainsSuffixed(string word, string prefixName) {
            foreach (AffixRule rule in suffixRules.Values) {
                if (prefixName != null && !rule.CrossProduct)
                    continue;
                foreach (AffixEntry entry in rule.AffixEntryCollection) {
                    string stem = RemoveAffix(word, entry, false);
                    if (stem != null && HasFlag(stem, rule.Name) && (prefixName == null || HasFlag(stem, prefixName)))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes off the added characters and puts back the stripped ones; null unless the word
        /// has the affix and the stem meets the entry's condition.
        /// </summary>
        private static string RemoveAffix(string word, AffixEntry entry, bool isPrefix) {
            string add = entry.AddCharacters;
            if (word.Length <= add.Length)
                return null;
            if (isPrefix ? !word.StartsWith(add, StringComparison.Ordinal) : !word.EndsWith(add, StringComparison.Ordinal))
                return null;
            string stem = isPrefix
                ? entry.StripCharacters + word.Substring(add.Length)
                : word.Substring(0, word.Length - add.Length) + entry.StripCharacters;
            int count = entry.ConditionCount;
            if (stem.Length < count)
                return null;
            int offset = isPrefix ? 0 : stem.Length - count;
            for (int i = 0; i < count; i++) {
                if ((entry.Condition[stem[offset + i]] & (1 << i)) == 0)
                    return null;
            }
            return stem;
        }

        private bool HasFlag(string word, string flag) {
            string flags;
            return words.TryGetValue(word, out flags) && flags.IndexOf(flag, StringComparison.Ordinal) >= 0;
        }
    }
}
