/*
 * Maps characters to integer values, sorted by character, and returns DefaultValue for any
 * character not set.
 */
using System.Collections;
using System.Collections.Generic;

namespace Quavitix.InSite.SpellChecker.DictionaryLib {
    public class ConditionCollection {
        private int default_value = 0;
        private SortedList<char,int> conditions = new SortedList<char,int>();

        /// <summary>
        /// Leaves DefaultValue unchanged.
        /// </summary>
        public void ClearConditions() {
            conditions.Clear();
        }

        public int DefaultValue {
            get {
                return default_value;
            }
            set {
                default_value = value;
            }
        }

        /// <summary>
        /// Reading never adds: with DefaultValue 0 and this['a'] = 3, 'a' reads 3 and 'b' reads 0.
        /// </summary>
        public int this[char c] {
            get {
                if (conditions.ContainsKey(c))
                    return conditions[c];
                else 
                    return default_value;
            }
            set {
                if (conditions.ContainsKey(c))
                    conditions[c] = value;
                else
                    conditions.Add(c, value);
            }
        }
    }
}
