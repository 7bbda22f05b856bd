/*
 * Main checks each HTML page given on the command line against an affix file and word list. It
 * prints every mistake as one row, then the words counted on each page, then the words that
 * SmartSense takes for false alarms. A single WordDictionary and PageChecker serve all pages.
 * Mistakes from every page collect in one list before SmartSense runs, so repeats across pages can
 * count. Exit codes are 2 for too few arguments, 1 when the dictionary files can't be read, and 0
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;
using Quavitix.InSite.SpellChecker.DictionaryLib;

namespace Quavitix.InSite.SpellChecker.Example
{
    /// <summary>
    /// The host's part: checks HTML pages against an affix file and word list.
    /// Usage: mono Example.exe en_US.aff en_US.dic page.html [page.html ...]
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // At least three arguments are needed: the affix file, the word list and one page.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Example.exe file.aff file.dic page.html [page.html ...]");
                return 2;
            }
            InSiteProject project = new InSiteProject();
            project.Name = "Example";
            project.DoSpellCheck = true;
            project.CheckMixedCase = true;
            project.CheckDoubleWords = true;
            project.IgnoreAcronyms = true;
            project.DoWordCount = true;
            project.DoWordDensity = true;
            project.MaxKeyPhraseLength = 3;

            WordDictionary dictionary = new WordDictionary();
            // Load has already printed the exception when it returns false.
            if (!dictionary.Load(args[0], args[1]))
            {
                return 1;
            }
            // The two nulls are the custom dictionary file and the HTML escape file, so only the
            // main dictionary is used.
            PageChecker checker = new PageChecker(project, dictionary, null, null, new InSiteOptions());

            List<MisspelledWord> mistakes = new List<MisspelledWord>();
            for (int i = 2; i < args.Length; i++)
            {
                string html = File.ReadAllText(args[i], Encoding.UTF8);
                // The page's path doubles as its page name in each mistake.
                foreach (MisspelledWord mistake in checker.FindMistakes(html, args[i], Encoding.UTF8).Mistakes)
                {
                    List<string> row = new List<string>();
                    // The ErrorListTests expect the columns in the order page, word, type and
                    // context, for example "index.html | McGood | Mixed Case | a McGood day".
                    foreach (ListViewItem.ListViewSubItem cell in mistake.ToListViewItem().SubItems)
                    {
                        row.Add(cell.Text);
                    }
                    Console.WriteLine(string.Join(" | ", row.ToArray()));
                    mistakes.Add(mistake);
                }
            }
            for (int i = 2; i < args.Length; i++)
            {
                Console.WriteLine("Words on " + args[i] + ":");
                foreach (WordCount count in WordCounter.LoadWords(project, args[i]))
                {
                    Console.WriteLine("  " + count.Word + " " + count.Count + " (" + count.Location + ")");
                }
            }
            Console.WriteLine("Likely false alarms:");
            // A sensitivity of 3 matches SmartSenseTests, where a word missed three times on one
            // page is reported in lower case.
            foreach (OccuranceCount occurance in new SmartSense(mistakes.ToArray(), 3).FindFalsePositives())
            {
                Console.WriteLine("  " + occurance.Word);
            }
            return 0;
        }
    }
}
