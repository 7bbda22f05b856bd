/*
 * Tests MisspelledWord as a list-view row: its columns, its link back to itself, saving and
 * loading with the checked state kept, type names both ways, and sorting with
 * MisspelledWordComparer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Quavitix.InSite.SpellChecker;
using Quavitix.Lib;
using Xunit;

namespace SpellChecker.Tests
{
    public class ErrorListTests
    {
        [Fact]
        public void ListViewRowShowsPageWordTypeAndContext()
        {
            // The constructor takes context, word, page and type, in that order.
            MisspelledWord word = new MisspelledWord("a McGood day", "McGood", "index.html", WordErrorType.Mixed_Case);

            QuavitixListViewItem item = word.ToListViewItem();

            // The type column shows the display name, so Mixed_Case appears as "Mixed Case".
            Assert.Equal(new string[] { "index.html", "McGood", "Mixed Case", "a McGood day" },
                item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
            Assert.Same(word, item.QuavitixParent);
        }

        [Fact]
        public void SaveAndLoadKeepEachItemAndItsCheckedState()
        {
            string file = Path.GetTempFileName();
            MisspelledWord checkedWord = new MisspelledWord("the the", "the", "a.html", WordErrorType.Duplicate);
            checkedWord.Checked = true;
            Assert.True(MisspelledWord.Save(file, new QuavitixListViewable[] {
                checkedWord, new MisspelledWord("a tset", "tset", "b.html", WordErrorType.Spelling) }));

            string[] loaded = MisspelledWord.Load(file).Cast<MisspelledWord>()
                .Select(m => m.Checked + " " + m.Page + " " + m.Word + " " + m.Type + " " + m.Context).ToArray();

            // Loading keeps the saved order and each item's Checked value. Type prints as the enum
            // name.
            Assert.Equal(new string[] { "True a.html the Duplicate the the", "False b.html tset Spelling a tset" }, loaded);
        }

        [Fact]
        public void TypeNamesConvertBothWays()
        {
            foreach (WordErrorType type in Enum.GetValues(typeof(WordErrorType)))
            {
                Assert.Equal(type, MisspelledWord.WordErrorEnum(MisspelledWord.WordErrorString(type)));
            }
            // Any name that is not a type's display name maps to Unknown.
            Assert.Equal(WordErrorType.Unknown, MisspelledWord.WordErrorEnum("Other"));
        }

        /// <summary>
        /// Sorts the given array in place and gives each item as page plus word, such as "2a".
        /// </summary>
        private static string[] Sort(MisspelledWordComparer comparer, params MisspelledWord[] words)
        {
            Array.Sort(words, comparer);
            return words.Select(w => w.Page + w.Word).ToArray();
        }

        [Fact]
        public void ComparerSortsByColumnAndDirection()
        {
            MisspelledWord b = new MisspelledWord("", "b", "1", WordErrorType.Spelling),
                a = new MisspelledWord("", "a", "2", WordErrorType.Spelling),
                c = new MisspelledWord("", "c", "1", WordErrorType.Spelling);
            MisspelledWordComparer comparer = new MisspelledWordComparer();
            // Column 1 is the word column, so page numbers play no part in the first two sorts.
            comparer.Column = 1;
            comparer.Ascending = true;

            Assert.Equal(new string[] { "2a", "1b", "1c" }, Sort(comparer, b, a, c));
            comparer.Ascending = false;
            Assert.Equal(new string[] { "1c", "1b", "2a" }, Sort(comparer, b, a, c));
            // ReportMode is expected to give page 1's "b" and "c" before page 2's "a", ascending,
            // even though Ascending is still false.
            comparer.ReportMode = true;
            Assert.Equal(new string[] { "1b", "1c", "2a" }, Sort(comparer, c, a, b));
        }
    }
}
