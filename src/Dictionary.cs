/*
 * Keeps a lowercase word list in a fixed array of hash buckets and answers whether a token is a
 * known word. When the whole token is missing, it splits the token on apostrophes and checks each
 * piece. Every read or write of the table runs under a lock on the instance. Static helpers trim
 * tokens for display, and read, write or extend one-word-per-line list files without touching the
 * in-memory table.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Quavitix.InSite.SpellChecker {
    public class Dictionary {
        /// <summary>
        /// Matches any character that is not a letter or a straight or curly apostrophe; CleanWord
        /// turns each match into a space.
        /// </summary>
        private static readonly Regex REGEX_ONLY_CHARS = new Regex(@"[^\p{L}'’]", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private const int HASH_TABLE_SIZE = 100003;
        /// <summary>
        /// Indexed by Hash, so its length must stay HASH_TABLE_SIZE; a slot stays null until its
        /// first word arrives.
        /// </summary>
        private HashBucket[] wordTable;
        public Dictionary() {
            wordTable = new HashBucket[HASH_TABLE_SIZE];
        }

        public bool Load(string filename) {
            StreamReader sr = null;
            bool errorOccured = false;
            try {
                // Reads the file as Windows-1252 text; any exception is printed and makes the
                // result false, but words added before it stay in the table.
                sr = new StreamReader(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding(1252));

                string line;
                while ((line = sr.ReadLine()) != null) {
                    AddWord(line.Trim());
                }
            } catch (Exception e) {
                Console.WriteLine(e);
                errorOccured = true;
            }
            finally {
                if (sr != null)
                    sr.Close();
            }
            return !errorOccured;
        }
        public bool AddWords(string[] words) {
            foreach (string w in words) {
                AddWord(w.ToLower());
            }
            return true;
        }

        public bool AddWord(string word) {
            lock (this) {
                word = word.ToLower().Trim();
                int bucket = Hash(word);
                if (wordTable[bucket] == null)
                    wordTable[bucket] = new HashBucket();
                wordTable[bucket].Add(word);
                return true;
            }
        }

        public void Clear() {
            lock (this) {
                for (int i = 0; i < HASH_TABLE_SIZE; i++)
                    wordTable[i] = null;
            }
            GC.Collect();
        }

        public bool IsWord(string word) {
            lock (this) {
                // Lookups strip edge punctuation and curly apostrophes, while AddWord only
                // lowercases and trims, so a stored word matches only if it has neither.
                word = CleanWordForUI(word.ToLower());
                int bucket = Hash(word);
                if (wordTable[bucket] != null && wordTable[bucket].Contains(word))
                    return true;
				
				// On a miss, a token with apostrophes counts only if every piece does: "don't"
				// needs both "don" and "t". The recursive call re-enters the lock, which the same
				// thread may do.
				string[] parts = word.Split('\'');
				if (parts.Length > 1) {
					foreach (string part in parts) {
						if (!IsWord(part))
							return false;
					}
					return true;
				} else
					return false;
            }
        }

        private string Normalize(string word) {
            return CleanWord(word.ToLower());
        }

		public static string CleanWord(string word) {
			return REGEX_ONLY_CHARS.Replace(word, " ").Trim();
		}

        public static string CleanWordForUI(string word) {
            return CleanWordForUI(word, true, true);
        }

        public static string CleanWordForUI(string word, bool trimStart, bool trimEnd) {
            int start = 0;
            int end = word.Length;
            // The swap keeps the length, so end, taken before it, still fits. Example: "(don’t)."
            // becomes "don't"; a token with no letter or digit becomes empty.
            word = word.Replace('’','\'');

            if (trimStart) {
                while (start < word.Length && !char.IsLetterOrDigit(word[start]))
                    start++;
            }
            if (trimEnd) {
                while (end > start && !char.IsLetterOrDigit(word[end - 1]))
                    end--;
            }
            return word.Substring(start, end - start);
        }
		private int Hash(string word) {
			int hashValue = 1, pos = 1, length = word.Length;
			foreach (char c in word.ToCharArray()) {
				// The multiplier counts down from the length to 1. For "ab": (1+97·1)·2 = 196,
				// then (196+98·2)·1 = 392. An empty word hashes to 1.
				hashValue = (hashValue + c * pos) * length % HASH_TABLE_SIZE;
				pos++; length--;
			}
			return hashValue;
		}
		public static bool WriteDictionary(string[] words, string filename) {
			// Overwrites the file as UTF-8, one trimmed word per line, skipping blanks; I/O errors
			// propagate, so true is the only value returned.
			using (StreamWriter oFile = new StreamWriter(filename, false, Encoding.UTF8)) {
				foreach (string word in words) {
					string cleanWord = word.Trim();
					if (cleanWord != string.Empty)
						oFile.WriteLine(cleanWord);
				}
			}
			return true;
		}

		public static string[] ReadDictionary(string filename) {
			// Any failure, including a missing file, yields an empty array; lines come back
			// untrimmed.
			try {
			using (StreamReader sr = File.OpenText(filename)) {
			ArrayList words = new ArrayList();
			string str;
			while ((str = sr.ReadLine()) != null)
				words.Add(str);
			return (string[]) words.ToArray(typeof(string));
			}
			}
			catch {
				return new string[0];
			}
		}

		/// <summary>
		/// Appends each new word not already present, ignoring case, and rewrites the file even
		/// when nothing was added; returns the number appended. Words appended earlier in the same
		/// call count as present, so duplicates within newWords are written once.
		/// </summary>
		public static int AddWords(string filename, string[] newWords) {
			ArrayList al = new ArrayList();
			al.AddRange(ReadDictionary(filename));
			int wordCount = 0;
			for (int i = 0; i < newWords.Length; i++) {
				string word = newWords[i];
				bool found = false;
				foreach (string w in al) {
					if (w.ToLower() == word.ToLower()) {
						found = true;
						break;
					}
				}
				if (!found) {
					al.Add(word);
					wordCount++;
				}
			}
			WriteDictionary((string[])al.ToArray(typeof(string)), filename);
			return wordCount;
		}
    }

    /// <summary>
    /// Unordered list of the words sharing one hash slot; Contains compares case-sensitively and
    /// Add keeps duplicates.
    /// </summary>
    public class HashBucket {
		ArrayList contents;
		public HashBucket() {
			contents = new ArrayList();
		}
		public void Add(string word) {
			contents.Add(word);
		}

        public bool Contains(string word) {
            return contents.Contains(word);
        }

        public void Remove(string word) {
            contents.Remove(word);
        }

		public int Size { 
			get {
				return contents.Count;
			}
		}
	}
}
