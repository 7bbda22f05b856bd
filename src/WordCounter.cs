/*
 * Stores per-page word and phrase counts for a project, one file per page in the project's Words
 * or Phrases folder, named by the MD5 hex of the page URL plus ".iwc". A file holds the page URL
 * on its first line, then one serialized WordCount per line. Each mutating call reads the whole
 * file into a SortedList keyed by lowercased cleaned word, merges counts and location flags, and
 * rewrites the file. Static helpers list, load, delete or clear these files, and WordCount handles
 * the pipe-separated line format.
 */
using System;
using Quavitix.Lib;
using Quavitix.InSite.Lib;
using System.Collections.Specialized;
using System.IO;
using System.Collections;
using System.Text;
using System.Security.Cryptography;

namespace Quavitix.InSite.SpellChecker {
    public class WordCounter {
        private string outputDir;
        private InSiteProject currentProject;
        private string outputFile;
        private string page;
        private int totalCount;
        private int uniqueCount;
        private static string WORD_COUNT_EXTENSION =".iwc";

        /// <summary>
        /// Produces 32 uppercase hex digits from the MD5 of the URL's UTF-8 bytes; it is used as a
        /// file name, so the same URL always maps to the same file.
        /// </summary>
        private static string HashURL(string url) {
            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(url));
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }

        /// <summary>
        /// Deletes only the Words file for the page and ignores any error, such as a missing
        /// folder.
        /// </summary>
        public static void DeleteWordCountPage(string page, InSiteProject p) {
            try {
                string outputDir = Path.Combine(Globals.PROJECT_FILES_DIR, p.Name);
			    outputDir = Path.Combine(outputDir, "Words");
                outputDir = Path.Combine(outputDir, HashURL(page) + WORD_COUNT_EXTENSION);
                File.Delete(outputDir);
            } catch {
            }
        }
        public static WordCount[] LoadPhrases(InSiteProject p, string url) {
            return new WordCounter(p, url, true).GetWords();
        }

         public static WordCount[] LoadWords(InSiteProject p, string url) {
            return new WordCounter(p, url, false).GetWords();
        }

        /// <summary>
        /// Returns the first line, the stored URL, of each file in Words, in Directory.GetFiles
        /// order; any failure, such as a missing folder, returns an empty array instead of partial
        /// results.
        /// </summary>
        public static string[] GetURLs(InSiteProject p) {
            try {
                string outputDir = Path.Combine(Globals.PROJECT_FILES_DIR, p.Name);
                outputDir = Path.Combine(outputDir, "Words");
                
                string[] files = Directory.GetFiles(outputDir);
                string[] urls = new string[files.Length];
                for (int i=0 ; i < files.Length; i++) {
                    StreamReader sr = new StreamReader(files[i], Encoding.UTF8);
                    urls[i] = sr.ReadLine();
                    sr.Close();
                }

                return urls;
            } catch {
                return new string[0];
            }
        }

        /// <summary>
        /// Each folder has its own try, so a failure in Phrases does not stop Words from being
        /// cleared; the folders themselves remain.
        /// </summary>
        public static void ClearWordCountData(InSiteProject p) {
            string outputDir = Path.Combine(Globals.PROJECT_FILES_DIR, p.Name);
            string dir = Path.Combine(outputDir, "Phrases");

            try {
                string[] files = Directory.GetFiles(dir);

                foreach (string file in files) {
                    File.Delete(file);
                }
            }
            catch { }

            try {
                dir = Path.Combine(outputDir, "Words");
                string[] files = Directory.GetFiles(dir);

                foreach (string file in files) {
                    File.Delete(file);
                }
            } catch { }
        }

        /// <summary>
        /// Creates the project folder and the Words or Phrases subfolder as needed; page starts as
        /// url but is replaced by the file's first line whenever ReadValues loads an existing file.
        /// </summary>
        public WordCounter(InSiteProject p, string url, bool isPhrases) {
            page = url;
            currentProject = p;
            if (!Directory.Exists(Globals.PROJECT_FILES_DIR))
                Directory.CreateDirectory(Globals.PROJECT_FILES_DIR);
            outputDir = Path.Combine(Globals.PROJECT_FILES_DIR, p.Name);

            if (!Directory.Exists(outputDir))
                Directory.CreateDirectory(outputDir);

			if(isPhrases)
				outputDir = Path.Combine (outputDir, "Phrases");
			else outputDir = Path.Combine (outputDir, "Words");

            if (!Directory.Exists(outputDir))
                Directory.CreateDirectory(outputDir);

            outputFile = Path.Combine(outputDir, HashURL(url)) + WORD_COUNT_EXTENSION;
        }

        /// <summary>
        /// Adds every run of 1 to maxPhraseLength consecutive words, each counted once at loc,
        /// skipping any run that contains a cleaned word of minLen characters or fewer. Example:
        /// "the big cat" with minLen 2 and maxPhraseLength 2 adds "the", "big", "cat", "the big"
        /// and "big cat"; with minLen 3 nothing is added.
        /// </summary>
        public void AddPhrases(StringCollection words, WordLocation loc, int minLen, int maxPhraseLength) {
            //load what has been written so far...
            SortedList sl = ReadValues();

            for (int phrase_len = 1; phrase_len <= maxPhraseLength; phrase_len++) {
                // Start positions stop where a phrase of this length still fits; if phrase_len
                // exceeds words.Count the loop does not run.
                for (int s = 0; s < words.Count - (phrase_len-1); s++) {
                    bool includePhrase = true;
                    StringBuilder phrase = new StringBuilder();
                    for (int p = 0; p < phrase_len; p++) {
                        string word = Dictionary.CleanWordForUI( words[s + p] );
                        if (word.Length <= minLen) {
                            includePhrase = false;
                            break;
                        }
                        phrase.Append(word + " ");
                    }
                    if (includePhrase) {
                        // remove trailing space
                        phrase.Remove(phrase.Length - 1, 1);
                        AddWord(sl, phrase.ToString(), 1, loc);
                    }
                }
            }
            //write contents
            WriteValues(sl);

        }
        /// <summary>
        /// Cleans and lowercases the key and drops tokens that clean to nothing. Otherwise it
        /// inserts a new WordCount, or adds count to the existing one and ORs in the locations.
        /// </summary>
        private void AddWord(SortedList sl, string word, int count, WordLocation locations) {

            word = Dictionary.CleanWordForUI(word).ToLower();
            if (word != string.Empty) {
                if (sl.IndexOfKey(word) == -1) {
                    sl.Add(word, new WordCount(word, locations, count));
                }
                else {
                    ((WordCount)(sl[word])).Add(count, locations);
                }
            }
        }

        /// <summary>
        /// A missing file yields an empty list and leaves page unchanged; otherwise the first line
        /// replaces page and each later line becomes one entry.
        /// </summary>
        private SortedList ReadValues() {
            SortedList sl = new SortedList();
            if (File.Exists(outputFile)) {
                StreamReader sr = new StreamReader(outputFile, Encoding.UTF8);
                page = sr.ReadLine();
                string str;
                while ((str = sr.ReadLine()) != null) {
                    WordCount wc = WordCount.Deserialize(str);
                    sl.Add(wc.Word, wc);
                }
                sr.Close();
            }
            return sl;
        }

        /// <summary>
        /// Overwrites the file and is the only place that sets uniqueCount and totalCount: entries
        /// cat×2 and dog×1 give 2 unique and 3 total.
        /// </summary>
        private void WriteValues(SortedList sl) {
            uniqueCount = sl.Count;
            totalCount = 0;

            StreamWriter sw = new StreamWriter(outputFile, false, Encoding.UTF8);
            sw.WriteLine(page);
            foreach (WordCount wc in sl.Values) {
                totalCount += wc.Count;
                sw.WriteLine(wc.Serialize());
            }
            sw.Close();
        }

        /// <summary>
        /// word must match a stored key exactly, since it is not cleaned or lowercased here; the
        /// file is rewritten even if nothing was removed.
        /// </summary>
        public void RemoveWord(string word) {
            SortedList sl = ReadValues();
            if (sl.IndexOfKey(word) >=0)
                sl.Remove(word);
            WriteValues(sl);
        }

        public void AddWords(StringCollection words, WordLocation loc) {
            SortedList sl = ReadValues();
            foreach (string word in words) {
                AddWord(sl, word, 1, loc);
            }
            WriteValues(sl);
        }

        /// <summary>
        /// Merges WordCount objects from elsewhere, adding their counts and OR-ing their locations
        /// into this page's entries.
        /// </summary>
        public void AddWords(WordCount[] words) {
            SortedList sl = ReadValues();
            foreach (WordCount word in words) {
                AddWord(sl, word.Word, word.Count, word.Location);
            }
            WriteValues(sl);
        }

        /// <summary>
        /// Reads without writing, so the totals below stay as they were; results are in key order.
        /// </summary>
        public WordCount[] GetWords() {
            SortedList sl = ReadValues();
            WordCount[] words = new WordCount[sl.Values.Count];
            sl.Values.CopyTo(words, 0);
            return words;
        }

        /// <summary>
        /// Stays 0 until this instance has written through WriteValues.
        /// </summary>
        public int GetTotalCount() {
            return totalCount;
        }

        public int GetUniqueCount() {
            return uniqueCount;
        }
    }

    public class WordCount {
        /// <summary>
        /// Serialize tests these masks while Deserialize sets WordLocation members, so each mask
        /// is the matching member's value.
        /// </summary>
        private const int bodyMask = (int)WordLocation.Body;
        private const int titleMask = (int)WordLocation.Title;
        private const int altMask = (int)WordLocation.Alt;
        private const int keywordMask = (int)WordLocation.MetaKeywords;
        private const int descriptionMask = (int)WordLocation.MetaDescription;
        private const int hTagMask = (int)WordLocation.HTag;
        private string word;
        private int count;
        private WordLocation loc;

        /// <summary>
        /// Fields are word, count, then the alt, body, description, title, keywords and heading
        /// flags, each "X" or empty. Title, keywords and heading may be missing, but fewer than
        /// five fields throws. An unparsable count loads as -1.
        /// </summary>
        public static WordCount Deserialize(string s) {
            string[] items = s.Split('|');
            WordLocation loc = WordLocation.None;
            if (items[2] != string.Empty) loc |= WordLocation.Alt;
            if (items[3] != string.Empty) loc |= WordLocation.Body;
            if (items[4] != string.Empty) loc |= WordLocation.MetaDescription;
            if (items.Length > 5 && items[5] != string.Empty) loc |= WordLocation.Title;
            if (items.Length > 6 && items[6] != string.Empty) loc |= WordLocation.MetaKeywords;
            if (items.Length > 7 && items[7] != string.Empty) loc |= WordLocation.HTag;
            int count = -1;

            try {
                count = int.Parse(items[1], System.Globalization.CultureInfo.InvariantCulture);
            } catch (Exception e) {
                Console.WriteLine(e);
            }
            // Undoes the pipe escaping that Serialize applies to the word.
            return new WordCount(items[0].Replace("&pipe;", "|"), loc, count);
        }

        /// <summary>
        /// Escapes pipes in the word, then writes the count and six flags in the order Deserialize
        /// reads them. Example: "a|b" with count 3 at Body and Title gives
        /// "a&amp;pipe;b|3||X||X||".
        /// </summary>
        public string Serialize() {
            StringBuilder s = new StringBuilder();
            s.Append(Word.Replace("|", "&pipe;"));
            s.Append("|");
            s.Append(Count.ToString(System.Globalization.CultureInfo.InvariantCulture));
            s.Append("|");
            if ((((int)Location) & altMask) > 0) s.Append("X");
            s.Append("|");
            if ((((int)Location) & bodyMask) > 0) s.Append("X");
            s.Append("|");
            if ((((int)Location) & descriptionMask) > 0) s.Append("X");
            s.Append("|");
            if ((((int)Location) & titleMask) > 0) s.Append("X");
            s.Append("|");
            if ((((int)Location) & keywordMask) > 0) s.Append("X");
            s.Append("|");
            if ((((int)Location) & hTagMask) > 0) s.Append("X");
            return s.ToString();
        }

        /// <summary>
        /// Starts a word seen once.
        /// </summary>
        public WordCount(string word, WordLocation location) {
            this.word = word;
            this.count = 1;
            this.loc = location;
        }

        public WordCount(string word, WordLocation location, int count) {
            this.word = word;
            this.count = count;
            this.loc = location;
        }

        public void AddOne(WordLocation loc) {
            Add(1, loc);
        }

        /// <summary>
        /// Adds count to the running total and ORs loc into the flags, so locations accumulate and
        /// are never removed.
        /// </summary>
        public void Add(int count, WordLocation loc) {
            this.count += count;
            AddLocation(loc);
        }

        private void AddLocation(WordLocation location) {
            loc |= location;
        }

        public string Word {
            get { return word; }
        }
        public int Count {
            get { return count; }
        }
        public WordLocation Location {
            get { return loc; }
        }
     }
}
