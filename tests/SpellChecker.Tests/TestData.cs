/*
 * Supplies a small affix file and word list, a fresh WordDictionary loaded from temporary files,
 * projects with unique names, and a Check helper. The static constructor sends every project's
 * files to a new temporary folder before any test uses a project.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;
using Quavitix.InSite.SpellChecker.DictionaryLib;
using Quavitix.Lib;
using Xunit;

namespace SpellChecker.Tests
{
    /// <summary>
    /// A tiny affix file and word list, and a project whose files stay in a temporary folder.
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// U and D allow combining with other rules, R and S do not. For example, "untried" is
        /// accepted because "try" carries both D and U, but "uncats" is not because S does not
        /// combine.
        /// </summary>
        public const string Affix =
            "SET UTF-8\n" +
            "PFX U Y 1\n" +
            "PFX U 0 un .\n" +
            "PFX R N 1\n" +
            "PFX R 0 re .\n" +
            "SFX D Y 3\n" +
            "SFX D 0 ed [^y]\n" +
            "SFX D y ied [^aeiou]y\n" +
            "SFX D 0 ed [aeiou]y\n" +
            "SFX S N 1\n" +
            "SFX S 0 s .\n";

        /// <summary>
        /// Load skips the first line, the count. The word list holds accented and apostrophe words
        /// for the escape test.
        /// </summary>
        public const string Words = "9\ntry/DU\nplay/DR\nwalk/D\ncat/SU\ngood\ndon't\ncafé\nAcme\nsat\n";

        static TestData()
        {
            Globals.PROJECT_FILES_DIR = Path.Combine(Path.GetTempPath(), "SpellCheckerTests", Guid.NewGuid().ToString());
        }

        public static string WriteFile(string text)
        {
            string filename = Path.GetTempFileName();
            File.WriteAllText(filename, text, Encoding.UTF8);
            return filename;
        }

        public static WordDictionary Dictionary()
        {
            WordDictionary dictionary = new WordDictionary();
            // Load returning false fails the test at once.
            Assert.True(dictionary.Load(WriteFile(Affix), WriteFile(Words)));
            return dictionary;
        }

        public static InSiteProject Project(string name)
        {
            return new InSiteProject { Name = name + Guid.NewGuid(), DoSpellCheck = true };
        }

        /// <summary>
        /// Checks one page with a new PageChecker and gives each mistake as "word/type".
        /// </summary>
        public static string[] Check(InSiteProject project, string html, string customDictFilename = null,
            string htmlEscapeFilename = null, Encoding enc = null)
        {
            PageChecker checker = new PageChecker(project, Dictionary(), customDictFilename, htmlEscapeFilename, new InSiteOptions());
            return checker.FindMistakes(html, "page", enc ?? Encoding.UTF8).Mistakes
                .Select(m => m.Word + "/" + m.Type).ToArray();
        }
    }
}
