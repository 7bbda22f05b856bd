/*
 * Flags words reported as misspelled often enough to be likely false positives. FindFalsePositives
 * feeds each spelling or mixed-case error, with its page, into a MistakeCounter keyed by
 * lowercased word. Each OccuranceCount tracks a running count for the current page, the highest
 * such count and a total. A word is returned when its per-page peak or its total reaches a
 * threshold derived from the sensitivity.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Quavitix.InSite.SpellChecker {
    public class SmartSense {
        private int maxPerPage;
        private int maxTotal;
        private MisspelledWord[] words;
        public SmartSense(MisspelledWord[] words, int sensitivity){
            this.words = words;
            this.maxPerPage = sensitivity;
            // Sensitivity 3 gives a per-page threshold of 3 and a total threshold of 5;
            // sensitivity 1 flags every counted word.
            this.maxTotal = (sensitivity*2) - 1;
        }

        public ArrayList FindFalsePositives() {
            ArrayList falsePositives = new ArrayList();
            MistakeCounter mc = new MistakeCounter();

            foreach (MisspelledWord word in words) {
                if (word.Type == WordErrorType.Spelling || word.Type == WordErrorType.Mixed_Case) {
                    mc.AddCount (word.Word, word.Page);
                }
            }
            // Results come out in the SortedList's order of lowercased words.
            foreach (OccuranceCount occ in mc.Counts) {
                if (occ.MaxPageCount >= maxPerPage || occ.TotalCount >= maxTotal) {
                    falsePositives.Add(occ);
                }
            }
            return falsePositives;
        }
    }

    public class MistakeCounter {
        private SortedList<string, OccuranceCount> occurances;
        public MistakeCounter() {
            occurances = new SortedList<string, OccuranceCount>();
        }

        public void AddCount(string word, string page) {
            word = word.ToLower();
            if (!occurances.ContainsKey(word))
                occurances.Add(word, new OccuranceCount(word));
            occurances[word].AddPageCount(page);
        }

        public OccuranceCount[] Counts {
            get {
                OccuranceCount[] c = new OccuranceCount[occurances.Values.Count];
                occurances.Values.CopyTo(c, 0);
                return c;
            }
        }
    }

    public class OccuranceCount {
        private string lastPage = string.Empty;
        private string word; 
        private int thisPageCount;
        private int maxPageCount;
        private int totalCount;

        public OccuranceCount(string word) {
            this.word = word;
        }
        
        /// <summary>
        /// Folds the finished page run into the total; TotalCount adds the run still open.
        /// </summary>
        private void ResetPageCount() {
            totalCount += thisPageCount;
            thisPageCount = 0;
        }
        /// <summary>
        /// A page stays current only until a different page arrives, so counts are per run of
        /// consecutive errors: pages a, a, b give MaxPageCount 2 and TotalCount 3, while a, b, a
        /// give 1 and 3.
        /// </summary>
        public void AddPageCount(string page) {
            if (page != lastPage) {
                ResetPageCount();
                lastPage = page;
            }
            thisPageCount++;
            if (thisPageCount > maxPageCount)
                maxPageCount = thisPageCount;                        
        }
        public int MaxPageCount {
            get {return maxPageCount;}
        }
        public int TotalCount {
            get {return totalCount + thisPageCount;}
        }
        
        public string Word {
            get { return word; }
        }
     }
}
