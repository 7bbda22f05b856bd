/*
 * Represents one flagged word with its page, error type and surrounding context, shows it as a
 * four-column list row, and stores lists of them in a pipe-delimited text file. Save writes each
 * record as check mark, page, word, enum name and context, which is the field order Load splits
 * back. The static helpers map the error enum to display text and back. The comparer orders
 * records either by the clicked column or, in report mode, by page and then word.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Quavitix.Lib;
using System.Windows.Forms;

namespace Quavitix.InSite.SpellChecker
{
    public class MisspelledWord : QuavitixListViewable
    {
        private String context;
        private String word;
        private String page;
        private WordErrorType type;

        public MisspelledWord(string context, string word, string page, WordErrorType type)
        {
            this.context = context;
            this.word = word;
            this.page = page;
            this.type = type;
        }

        /// <summary>
        /// Columns go page, word, type, context, matching the comparer's column indexes 0 to 3.
        /// Unknown is shown as "Other", unlike the "Unknown" text from WordErrorString.
        /// </summary>
        public override QuavitixListViewItem ToListViewItem()
        {
            // Stays empty for any value outside the four named members, such as an out-of-range
            // cast integer.
            string typeName = string.Empty;

            switch (type)
            {
                case WordErrorType.Duplicate:
                    {
                        typeName = "Duplicate";
                        break;
                    }
                case WordErrorType.Mixed_Case:
                    {
                        typeName = "Mixed Case";
                        break;
                    }
                case WordErrorType.Spelling:
                    {
                        typeName = "Spelling";
                        break;
                    }
                case WordErrorType.Unknown:
                    {
                        typeName = "Other";
                        break;
                    }
            }
            QuavitixListViewItem item = new QuavitixListViewItem(new string[] { page, word, typeName, context });
            item.QuavitixParent = this;

            return item;
        }

        public string Context
        {
            get { return context; }
        }

        public string Word
        {
            get { return word; }
        }

        public string Page
        {
            get { return page; }
        }

        public WordErrorType Type
        {
            get { return type; }
        }

        public static string WordErrorString(WordErrorType t)
        {
            switch (t)
            {
                case WordErrorType.Duplicate:
                    {
                        return "Duplicate";
                    }
                case WordErrorType.Mixed_Case:
                    {
                        return "Mixed Case";
                    }
                case WordErrorType.Spelling:
                    {
                        return "Spelling";
                    }
                default:
                    {
                        return "Unknown";
                    }
            }
        }

        /// <summary>
        /// Reverses WordErrorString with exact, case-sensitive comparison, so "Spelling" gives
        /// Spelling while "spelling", "Other" or null all give Unknown.
        /// </summary>
        public static WordErrorType WordErrorEnum(string s)
        {
            if (s == WordErrorString(WordErrorType.Duplicate))
            {
                return WordErrorType.Duplicate;
            }

            if (s == WordErrorString(WordErrorType.Mixed_Case))
            {
                return WordErrorType.Mixed_Case;
            }

            if (s == WordErrorString(WordErrorType.Spelling))
            {
                return WordErrorType.Spelling;
            }
            return WordErrorType.Unknown;
        }

        /// <summary>
        /// Reads lines written by Save and splits each on '|'. A non-empty field 0 marks the record
        /// checked; then come page, word, the enum name parsed by Enum.Parse (for example
        /// "Mixed_Case", not "Mixed Case") and context. A line with fewer than five fields or a bad
        /// type name throws and is skipped, and a file that cannot be opened yields an empty list.
        /// </summary>
        public static List<QuavitixListViewable> Load(String filename)
        {
            List<QuavitixListViewable> mw = new List<QuavitixListViewable>();
            try
            {
                StreamReader sr = new StreamReader(File.OpenRead(filename));
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    try
                    {
                        // Fields past the fifth are ignored, so a context holding '|' comes back
                        // only up to that character.
                        String[] items = line.Split(new char[] { '|' });
                        MisspelledWord msword = new MisspelledWord(items[4], items[2], items[1], (WordErrorType)Enum.Parse(typeof(WordErrorType), items[3]));
                        msword.Checked = items[0].Length > 0;
                        mw.Add(msword);
                    }
                    catch (Exception)
                    {
                    }
                }
                sr.Close();
            }
            catch (Exception)
            {
            }
            return mw;
        }

        /// <summary>
        /// Overwrites the file. Every item must be a MisspelledWord or the cast throws; the stream
        /// is closed either way.
        /// </summary>
        public static bool Save(String filename, QuavitixListViewable[] items)
        {
            using (StreamWriter sw = new StreamWriter(File.Open(filename, FileMode.Create)))
            {
                foreach (QuavitixListViewable item in items)
                {
                    MisspelledWord mw = (MisspelledWord)item;
                    if (mw.Checked)
                    {
                        sw.Write("X");
                    }
                    sw.Write('|');
                    sw.Write(mw.Page);
                    sw.Write('|');
                    sw.Write(mw.Word);
                    sw.Write('|');
                    // Writes the enum name, such as Mixed_Case, because Load parses it with
                    // Enum.Parse rather than WordErrorEnum.
                    sw.Write(mw.Type.ToString());
                    sw.Write('|');
                    sw.Write(mw.Context);
                    sw.WriteLine();
                }
            }
            return true;
        }
    }


    /// <summary>
    /// Orders MisspelledWord records for the list view; both arguments must be MisspelledWord or
    /// the casts throw.
    /// </summary>
    public class MisspelledWordComparer : QuavitixListViewItemComparer
    {
        private Boolean isReport = false;

        public Boolean ReportMode
        {
            get { return isReport; }
            set { isReport = value; }
        }

        public override int Compare(object x, object y)
        {
            int i = 0;
            MisspelledWord mw1 = (MisspelledWord)x,
                mw2 = (MisspelledWord)y;

            // Report mode ignores the selected column and the sort direction: it sorts by page
            // first, then word, always ascending.
            if (isReport)
            {
                int m = mw1.Page.CompareTo(mw2.Page);
                if (m == 0)
                {
                    m = mw1.Word.CompareTo(mw2.Word);
                }
                return m;
            }
            // A column outside 0 to 3 leaves i at 0, so every pair compares equal.
            switch (base.column)
            {
                case 0:
                    {
                        i = mw1.Page.CompareTo(mw2.Page);
                        break;
                    }
                case 1:
                    {
                        i = mw1.Word.CompareTo(mw2.Word);
                        break;
                    }
                case 2:
                    {
                        // Compares enum values numerically, giving Spelling, Duplicate, Mixed
                        // Case, Unknown rather than the alphabetical order of the shown text.
                        i = mw1.Type.CompareTo(mw2.Type);
                        break;
                    }
                case 3:
                    {
                        i = mw1.Context.CompareTo(mw2.Context);
                        break;
                    }
            }

            // A descending order returns the negated comparison.
            if (!base.ascending)
            {
                return -i;
            }

            return i;
        }
    }
}
