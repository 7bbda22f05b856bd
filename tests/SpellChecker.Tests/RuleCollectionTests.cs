/*
 * Checks that PhoneticRuleCollection keeps rules in order, finds them by index, enumerates them
 * and removes them. PhoneticRule declares no members, so Contains is expected to be false for a
 * new instance with equal contents.
 */
using System.Collections.Generic;

using Quavitix.InSite.SpellChecker.DictionaryLib.Phonetic;
using Xunit;

namespace SpellChecker.Tests
{
    public class RuleCollectionTests
    {
        [Fact]
        public void PhoneticRuleCollectionHoldsFindsAndEnumeratesRules()
        {
            PhoneticRule first = new PhoneticRule(), second = new PhoneticRule();
            PhoneticRuleCollection rules = new PhoneticRuleCollection(new PhoneticRule[] { first, second });

            Assert.Equal(1, rules.IndexOf(second));
            Assert.False(rules.Contains(new PhoneticRule()));
            List<PhoneticRule> enumerated = new List<PhoneticRule>();
            foreach (PhoneticRule rule in rules)
            {
                enumerated.Add(rule);
            }
            Assert.Equal(new PhoneticRule[] { first, second }, enumerated);
            rules.Remove(first);
            Assert.Same(second, Assert.Single(rules));
        }
    }
}
