/*
 * Finds spelling problems in one HTML page and feeds the same words to single-word and phrase
 * counters. The constructor takes the main dictionary, loads the custom dictionary only when spell
 * checking is on, fills the entity processor from an escape file and clears the project's word
 * count data. FindMistakes removes elements with excluded CSS classes and flattens line breaks. It
 * then adds any words the page lists in its insite_words meta tag to the custom dictionary. After
 * that it handles ALT and TITLE attributes, the meta description and keywords, the title and
 * finally the tag-stripped body. Each text is split by InSiteSplit, checked through ExtractErrors
 * and IsMisspelledWord, and passed to the WordCounter instances according to the project's
 * switches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Collections;
using System.Web;

using Quavitix.Crawler;
using Quavitix.InSite.SpellChecker.DictionaryLib;
using Quavitix.InSite.Lib;

namespace Quavitix.InSite.SpellChecker
{
    public class PageChecker
    {
        /// <summary>
        /// Drops inline formatting tags without leaving a space, so "&lt;b&gt;W&lt;/b&gt;ord"
        /// becomes the single word "Word". CleanPage runs it before HTML_CLEAN_REGEX, which
        /// replaces the remaining tags with a space.
        /// </summary>
        private static Regex NON_SPACE_HTML_CLEAN_REGEX =
            new Regex("</?(b|i|u|q|tt|(font|span|small|big|strong).*?)>",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// Matches any tag lazily while stepping over single- or double-quoted attribute values, so
        /// a '&gt;' inside quotes does not end the tag.
        /// </summary>
        private static Regex HTML_CLEAN_REGEX =
            new Regex("<([^\"']|(\"[^\"]*?\")|('[^']*?'))*?>",
            RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        private static Regex COMMENT_CLEAN_REGEX =
            new Regex("<!--.*?-->",
            RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// Captures a quoted ALT or TITLE attribute value in the ALTTEXT group, whichever quote
        /// style surrounds it.
        /// </summary>
        private static Regex AltAttribRegex =
            new Regex("<[^>]*?(ALT|TITLE)=((\"(?<ALTTEXT>.*?)\")|('(?<ALTTEXT>.*?)'))",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// The _Pre patterns find a whole meta tag by its name, quoted or not. The matching _Post
        /// pattern is then run only on that tag's text to pull out its content value.
        /// </summary>
        private static Regex MetaDescRegex_Pre =
            new Regex("<meta[^>]*?name=((\"description\")|('description')|(description)).*?>",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        private static Regex MetaKeyWRegex_Pre =
            new Regex("<meta[^>]*?name=((\"keywords\")|('keywords')|(keywords)).*?>",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        private static Regex MetaDescRegex_Post =
            new Regex("<[^>]*content=((\"(?<METADESCTEXT>[^\"]*)\")|('(?<METADESCTEXT>.*)'))[^>]*>",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        private static Regex MetaKeyWRegex_Post =
            new Regex("<[^>]*content=((\"(?<METAKEYWTEXT>[^\"]*)\")|('(?<METAKEYWTEXT>.*)'))[^>]*>",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// Only matches when name comes immediately before content with one space between and both
        /// values use the same quote style.
        /// </summary>
        private static Regex MetaCustomWordsRegex =
            new Regex("<meta[^>]*?((name=\"insite_words\" content=\"(?<METACUSTOM>.*?)\")|(name='insite_words' content='(?<METACUSTOM>.*?)')).*?>",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        private static Regex TitleTagRegex =
            new Regex("<title[^>]*?>(?<TITLETAG>.*?)</title>",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        /// <summary>
        /// Separators are whitespace, en and em dashes, the ellipsis character, hyphen, slash and
        /// three dots. InSiteSplit keeps the separator's first character at the end of the piece
        /// before it.
        /// </summary>
        private static Regex SPLIT_REGEX =
            new Regex("\\s|\\n|\\r|\\u2013|\\u2014|\\u2026|-|/|\\.\\.\\.|…",
            RegexOptions.Compiled);

        private static Regex NBSP_REGEX = new Regex("&nbsp;?",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Unanchored, so a word that only contains an address among other characters also matches.
        /// </summary>
        private static Regex EMAIL_REGEX =
            new Regex("\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*",
            RegexOptions.Compiled);

        /// <summary>
        /// Anchored: the whole word must be dot-separated parts such as "readme.txt"; a word with
        /// no dot, like "readme", never matches.
        /// </summary>
        private static Regex FILENAME_REGEX =
            new Regex("^([^\\.]+[\\.][^\\.]+)+$",
            RegexOptions.Compiled);

        private static Regex WORD_W_NUMBERS_REGEX =
            new Regex("^.*[0-9]+.*$",
            RegexOptions.Compiled);

        private const string ALT_TEXT = "ALTTEXT";
        private const string META_DESC_TEXT = "METADESCTEXT";
        private const string META_KEYW_TEXT = "METAKEYWTEXT";
        private const string META_CUSTOM_TEXT = "METACUSTOM";
        private const string TITLE_TAG_TEXT = "TITLETAG";

        private const string NEWLINE = "\n";
        private const string CR = "\r";
        private const string TAB = "\t";
        private const string SPACE = " ";

        private const string SCRIPT_START = "<script";
        private const string SCRIPT_END = "</script>";
        private const string HEAD_START = "<head";
        private const string HEAD_END = "</head>";
        private const string ALT_END = "/>";
        private const string STYLE_START = "<style";
        private const string STYLE_END = "</style>";
        private const string COMMENT_START = "<!--";
        private const string COMMENT_END = "-->";
        /// <summary>
        /// Context takes up to this many pieces before the flagged one and this many minus one
        /// after it.
        /// </summary>
        private const int CONTEXT_LEN = 5;

        private InSiteOptions inSiteOptions;

        private WordDictionary dict;
        private Dictionary customDict;
        private InSiteProject currentProject;

        private HTMLEntityProcessor entityProcessor;

        char[] ESCAPE_FILE_DELIMITER = new char[] { '=' };
        char[] SENTENCE_PUNCT = new char[] { '.', '!', '?' };
        char[] CUSTOM_SEPERATORS = new char[] { ',' };

        public PageChecker(InSiteProject proj, WordDictionary mainDictionary, String customDictFilename, String htmlEscapeFilename, InSiteOptions spellOptions)
        {
            entityProcessor = new HTMLEntityProcessor();

            currentProject = proj;

            dict = mainDictionary;

            customDict = new Dictionary();

            // The custom dictionary stays empty when spell checking is off or no file name is
            // given.
            if (customDictFilename != null && customDictFilename != String.Empty && currentProject.DoSpellCheck)
            {
                customDict.Load(customDictFilename);
            }
            inSiteOptions = spellOptions;

            // Each line of the escape file is "escape=text".
            if (htmlEscapeFilename != null && htmlEscapeFilename != String.Empty)
            {
                foreach (string line in Dictionary.ReadDictionary(htmlEscapeFilename))
                {
                    // A split count of 2 means only the first '=' separates escape from text, so
                    // the text itself may contain '='.
                    string[] escape = line.Split(ESCAPE_FILE_DELIMITER, 2);
                    if (escape.Length == 2)
                    {
                        entityProcessor.AddEscape(escape[0], escape[1]);
                    }
                }
            }

            WordCounter.ClearWordCountData(currentProject);
        }

        public void AddWordsToCustomDictionary(string[] words)
        {
            customDict.AddWords(words);
        }

        /// <summary>
        /// True when every character is a digit or the current culture's decimal or group
        /// separator. With en-US settings "1,234.5" and even "1.2.3" pass; an empty string also
        /// gives true, which IsMisspelledWord rules out first.
        /// </summary>
        private bool IsNumber(string word)
        {
            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;

            foreach (char c in word)
            {
                if (!char.IsDigit(c) &&
                    c.ToString() != nfi.NumberDecimalSeparator &&
                    c.ToString() != nfi.NumberGroupSeparator)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Skips index 0 so a leading capital is allowed, takes the case of the next letter as the
        /// norm and reports any later letter of the other case. "HeLLo" and "iPhone" are mixed,
        /// "Hello" and "HELLO" are not, and one-character words never are.
        /// </summary>
        private bool IsMixed(string word)
        {
            if (currentProject.CheckMixedCase && word.Length > 1)
            {
                int start = 1;

                while (start < word.Length && !Char.IsLetter(word[start]))
                {
                    start++;
                }

                if (start >= word.Length)
                {
                    return false;
                }

                bool firstUpper = Char.IsUpper(word[start]);

                for (int i = start + 1; i < word.Length; i++)
                {
                    if (char.IsLetter(word[i]) && Char.IsUpper(word[i]) != firstUpper)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The previous piece is trimmed before cleaning. A match ignores case, so "the The" is a
        /// Duplicate unless the custom dictionary accepts the word followed by a space and itself.
        /// </summary>
        private bool IsDouble(string word, string before)
        {
            word = Dictionary.CleanWordForUI(word, false, true);
            before = Dictionary.CleanWordForUI(before.Trim(), true, false);

            if (currentProject.CheckDoubleWords && //checkDoubledwords option?
                word.Length > 0 && before.Length > 0 && //words on both sides?
                 String.Compare(word, before, true) == 0 && //words are the same (case insensitive)?
                !customDict.IsWord(word + " " + word)) //word pairs already in the dictionary?
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any word with no lowercase character counts when the option is on, so besides "NASA" a
        /// word of only digits or punctuation is also treated as an acronym.
        /// </summary>
        private bool IsAcronym(string word)
        {
            if (currentProject.IgnoreAcronyms)
            {
                foreach (char c in word)
                {
                    if (Char.IsLower(c))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A capitalized word is taken as a name only after a piece that does not end in '.', '!'
        /// or '?'. With no previous piece it is not, so a sentence's first word is still checked:
        /// "met John" skips John, "left. John" does not.
        /// </summary>
        private bool IsProperName(string word, string before)
        {
            if (currentProject.IgnoreProperNames && before.Length > 0)
            {
                foreach (char c in SENTENCE_PUNCT)
                {
                    if (c == before[before.Length - 1])
                    {
                        return false;
                    }
                }
                if (word.Length > 0 && Char.IsUpper(word[0]))
                {
                    return true;
                }
            }
            return false;
        }


        private bool IsEmail(string word)
        {
            if (currentProject.IgnoreEmailAddresses && EMAIL_REGEX.IsMatch(word))
            {
                return true;
            }
            return false;
        }

        private bool IsFilename(string word)
        {
            if (currentProject.IgnoreFilenames && FILENAME_REGEX.IsMatch(word))
            {
                return true;
            }
            return false;
        }

        private bool IsWordWithNumbers(string word)
        {
            if (currentProject.SpellCheckIgnoreWordsWithNumbers && WORD_W_NUMBERS_REGEX.IsMatch(word))
            {
                return true;
            }
            return false;
        }

        public PageCheckerResult FindMistakes(string pagebody, string page, Encoding enc)
        {
            // Each excluded class name is pasted into the pattern as regex text, and an element
            // runs only to the first closing tag of its own name.
            foreach (string c in currentProject.ExcludedCSSClasses)
            {
                Regex re = new Regex("<(?<tag>\\w+)[^>]*?class=[^>]*?" + c + ".*?>(?<text>.*?)</\\k<tag>>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);

                StringBuilder sb = new StringBuilder(pagebody);
                int i = 0;
                foreach (Match m in re.Matches(pagebody))
                {
                    // Match indexes refer to the unmodified string, so i counts characters already
                    // removed. Matches at 10 (length 5) and 30 (length 8) are removed at 10 and
                    // then at 25.
                    sb.Remove(m.Index - i, m.Length);
                    i += m.Length;
                }
                pagebody = sb.ToString();
            }

            PageCheckerResult pcr = new PageCheckerResult(currentProject.MaxKeyPhraseLength);
            WordCounter wcSingle = new WordCounter(currentProject, page, false);
            WordCounter wcMulti = new WordCounter(currentProject, page, true);

            // Newlines become spaces before any pattern runs. Without Multiline, the following "^"
            // tab pattern can then only remove a tab at the very start of the page.
            pagebody = pagebody.Replace(NEWLINE, SPACE).Replace(CR, String.Empty);
            pagebody = Regex.Replace(pagebody, "^" + TAB, String.Empty);

            if (currentProject.DoSpellCheck)
            {
                // Page-listed words go into the custom dictionary before any text is checked, so
                // they already apply to this page's attributes, meta text and body.
                foreach (Match m in MetaCustomWordsRegex.Matches(pagebody))
                {
                    string[] cWords = m.Groups[META_CUSTOM_TEXT].Value.Split(CUSTOM_SEPERATORS);
                    customDict.AddWords(cWords);
                }
            }

            MatchCollection mc = AltAttribRegex.Matches(pagebody);

            // ALT and TITLE text is spell checked even when SpellCheckIgnoreMetaSpellCheck is set,
            // which only affects the two meta tags below. This text is counted only with
            // WordCountIncludeMeta.
            foreach (Match m in mc)
            {
                StringCollection words = InSiteSplit(entityProcessor.ProcessHTMLEscapes(m.Groups[ALT_TEXT].Value, enc));

                if (currentProject.DoSpellCheck)
                {
                    pcr.AddMistakes(ExtractErrors(words, page, "ALT Attribute: "));
                }
                if (currentProject.WordCountIncludeMeta && currentProject.DoWordCount)
                {
                    wcSingle.AddWords(ProcessWordsForCounting(words), WordLocation.Alt);
                }
                if (currentProject.DoWordDensity)
                {
                    wcMulti.AddPhrases(words, WordLocation.Alt, currentProject.MinDensityWordLen, currentProject.MaxKeyPhraseLength);
                }
            }

            mc = MetaDescRegex_Pre.Matches(pagebody);
            foreach (Match m in mc)
            {
                Match mPost = MetaDescRegex_Post.Match(m.Value);
                if (mPost != null)
                {
                    // A tag without a matching content attribute gives an empty group value, so no
                    // words are produced for it.
                    StringCollection words = InSiteSplit(entityProcessor.ProcessHTMLEscapes(mPost.Groups[META_DESC_TEXT].Value, enc));

                    if (currentProject.DoSpellCheck && !currentProject.SpellCheckIgnoreMetaSpellCheck)
                    {
                        pcr.AddMistakes(ExtractErrors(words, page, "META Description: "));
                    }
                    if (currentProject.WordCountIncludeMeta && currentProject.DoWordCount)
                    {
                        wcSingle.AddWords(ProcessWordsForCounting(words), WordLocation.MetaDescription);
                    }
                    if (currentProject.DoWordDensity)
                    {
                        wcMulti.AddPhrases(words, WordLocation.MetaDescription, currentProject.MinDensityWordLen, currentProject.MaxKeyPhraseLength);
                    }
                }
            }

            mc = MetaKeyWRegex_Pre.Matches(pagebody);
            foreach (Match m in mc)
            {
                Match mPost = MetaKeyWRegex_Post.Match(m.Value);
                if (mPost != null)
                {
                    StringCollection words = InSiteSplit(entityProcessor.ProcessHTMLEscapes(mPost.Groups[META_KEYW_TEXT].Value, enc));

                    if (currentProject.DoSpellCheck && !currentProject.SpellCheckIgnoreMetaSpellCheck)
                    {
                        pcr.AddMistakes(ExtractErrors(words, page, "META Keywords: "));
                    }
                    if (currentProject.WordCountIncludeMeta && currentProject.DoWordCount)
                    {
                        wcSingle.AddWords(ProcessWordsForCounting(words), WordLocation.MetaKeywords);
                    }
                    if (currentProject.DoWordDensity)
                    {
                        wcMulti.AddPhrases(words, WordLocation.MetaKeywords, currentProject.MinDensityWordLen, currentProject.MaxKeyPhraseLength);
                    }
                }
            }

            mc = TitleTagRegex.Matches(pagebody);
            foreach (Match m in mc)
            {
                StringCollection words = InSiteSplit(entityProcessor.ProcessHTMLEscapes(m.Groups[TITLE_TAG_TEXT].Value, enc));

                if (currentProject.DoSpellCheck)
                {
                    pcr.AddMistakes(ExtractErrors(words, page, "Page Title: "));
                }
                if (currentProject.WordCountIncludeMeta && currentProject.DoWordCount)
                {
                    wcSingle.AddWords(ProcessWordsForCounting(words), WordLocation.Title);
                }
                if (currentProject.DoWordDensity)
                {
                    wcMulti.AddPhrases(words, WordLocation.Title, currentProject.MinDensityWordLen, currentProject.MaxKeyPhraseLength);
                }
            }

            // CleanPage removes the head section, where the title and meta tags normally sit, and
            // turns attribute-bearing tags into spaces, so text handled above is not checked or
            // counted again as body. Body words are counted whether or not WordCountIncludeMeta is
            // set.
            pagebody = CleanPage(pagebody, enc);
            StringCollection docWords = InSiteSplit(pagebody);

            if (currentProject.DoSpellCheck)
            {
                pcr.AddMistakes(ExtractErrors(docWords, page, String.Empty));
            }
            if (currentProject.DoWordCount)
            {
                wcSingle.AddWords(ProcessWordsForCounting(docWords), WordLocation.Body);
            }
            if (currentProject.DoWordDensity)
            {
                wcMulti.AddPhrases(docWords, WordLocation.Body, currentProject.MinDensityWordLen, currentProject.MaxKeyPhraseLength);
            }

            return pcr;
        }

        /// <summary>
        /// Cuts after the first character of each separator match and keeps that character on the
        /// piece: "red-hot car" gives "red-", "hot " and "car". A piece that is a lone tab is
        /// dropped, and an empty string yields no pieces.
        /// </summary>
        private StringCollection InSiteSplit(string splitMe)
        {
            StringCollection toReturn = new StringCollection();

            int lastIndex = 0;
            foreach (Match m in SPLIT_REGEX.Matches(splitMe))
            {
                string s = splitMe.Substring(lastIndex, m.Index - lastIndex + 1);
                if (s != "\t")
                {
                    toReturn.Add(s);
                }
                lastIndex = m.Index + 1;
            }
            if (lastIndex != splitMe.Length)
            {
                toReturn.Add(splitMe.Substring(lastIndex));
            }
            return toReturn;
        }

        /// <summary>
        /// Cleans each piece and keeps it only if longer than WordCountThreshold. Pieces with
        /// letters and digits need WordCountIncludeMixed, digit-only pieces need
        /// WordCountIncludeNumbers, and pieces with no digit are always kept. With threshold 2,
        /// "abc" is kept, while "a1b" is dropped unless mixed words are included.
        /// </summary>
        private StringCollection ProcessWordsForCounting(StringCollection words)
        {
            StringCollection toReturn = new StringCollection();
            foreach (string s in words)
            {
                string s2 = Dictionary.CleanWordForUI(s);

                bool containsLetter = false;
                bool containsNumber = false;

                foreach (char c in s2)
                {
                    if (char.IsNumber(c))
                    {
                        containsNumber = true;
                    }
                    else if (char.IsLetter(c))
                    {
                        containsLetter = true;
                    }
                    // Both flags are set, so later characters cannot change the outcome.
                    if (containsNumber && containsLetter)
                    {
                        break;
                    }
                }

                if (s2.Length > (int)currentProject.WordCountThreshold)
                {
                    if (currentProject.WordCountIncludeMixed && containsLetter && containsNumber)
                    {
                        toReturn.Add(s2);
                    }
                    else if (currentProject.WordCountIncludeNumbers && !containsLetter && containsNumber)
                    {
                        toReturn.Add(s2);
                    }
                    else if (!containsNumber)
                    {
                        toReturn.Add(s2);
                    }
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Returns one MisspelledWord per flagged piece, in text order, with contextPrefix naming
        /// where on the page the text came from.
        /// </summary>
        private MisspelledWord[] ExtractErrors(StringCollection words, string page, string contextPrefix)
        {
            string lastWord = String.Empty;
            ArrayList mw = new ArrayList();

            for (int i = 0; i < words.Count; i++)
            {
                WordErrorType type = WordErrorType.Spelling;
                String cleanWord = Dictionary.CleanWordForUI(words[i]);

                // lastWord holds the previous piece without its separator, so its sentence
                // punctuation is the last character that IsProperName sees.
                if (IsMisspelledWord(cleanWord, lastWord, out type))
                {
                    // For i = 7 among 20 pieces, pieces 2 to 11 are joined; near the ends the
                    // window is cut to the available pieces. Pieces keep their separators, so
                    // plain concatenation rebuilds the spacing.
                    int ctxStart = i < CONTEXT_LEN ? 0 : i - CONTEXT_LEN;
                    int ctxEnd = i + CONTEXT_LEN > words.Count ? words.Count : i + CONTEXT_LEN;

                    StringBuilder context = new StringBuilder();
                    for (int j = ctxStart; j < ctxEnd; j++)
                    {
                        context.Append(words[j]);
                    }


                    MisspelledWord toAdd = new MisspelledWord(contextPrefix +
                        context.ToString().Trim(), cleanWord, page, type);

                    mw.Add(toAdd);
                }
                // Updated for every piece, flagged or not, so the next piece is compared with its
                // true predecessor.
                lastWord = words[i].Trim();
            }
            return (MisspelledWord[])mw.ToArray(typeof(MisspelledWord));
        }

        /// <summary>
        /// The order of checks decides the result. A repeat is reported as Duplicate even for
        /// custom words, and custom words pass before the mixed-case test. A mixed-case word is
        /// flagged before the main dictionary is consulted. Names, acronyms, addresses, file names
        /// and words with digits are only excused after both dictionary lookups fail. wet stays
        /// Unknown whenever false is returned.
        /// </summary>
        private bool IsMisspelledWord(String word, String previousWord, out WordErrorType wet)
        {
            wet = WordErrorType.Unknown;

            if (word == String.Empty)
            {
                return false;
            }

            if (IsNumber(word))
            {
                return false;
            }

            if (IsDouble(word, previousWord))
            {
                wet = WordErrorType.Duplicate;
                return true;
            }

            if (customDict.IsWord(word))
            {
                return false;
            }

            if (IsMixed(word))
            {
                wet = WordErrorType.Mixed_Case;
                return true;
            }

            // Trying the lowercase form lets a capitalized sentence start such as "The" match a
            // lowercase entry.
            if (dict.Contains(word) || dict.Contains(word.ToLower()))
            {
                return false;
            }

            if (IsProperName(word, previousWord))
            {
                return false;
            }

            if (IsAcronym(word))
            {
                return false;
            }

            if (IsEmail(word))
            {
                return false;
            }

            if (IsFilename(word))
            {
                return false;
            }

            if (IsWordWithNumbers(word))
            {
                return false;
            }

            wet = WordErrorType.Spelling;
            return true;
        }

        /// <summary>
        /// Comments go first so markup inside them is neither checked nor able to start a cut
        /// section. Head, script and style are removed with their contents, and nonbreaking spaces
        /// become spaces before tags are stripped. The escape file's entries are then decoded ahead
        /// of the standard HTML entity decoding.
        /// </summary>
        private string CleanPage(string pagebody, Encoding enc)
        {
            pagebody = COMMENT_CLEAN_REGEX.Replace(pagebody, String.Empty);
            pagebody = CutSection(pagebody, HEAD_START, HEAD_END);
            pagebody = CutSection(pagebody, SCRIPT_START, SCRIPT_END);
            pagebody = CutSection(pagebody, STYLE_START, STYLE_END);
            pagebody = NBSP_REGEX.Replace(pagebody, SPACE);
            pagebody = NON_SPACE_HTML_CLEAN_REGEX.Replace(pagebody, String.Empty);
            pagebody = HTML_CLEAN_REGEX.Replace(pagebody, SPACE);

            pagebody = entityProcessor.ProcessHTMLEscapes(pagebody, enc);
            pagebody = HttpUtility.HtmlDecode(pagebody);

            return pagebody;
        }

        private string CutSection(string pagebody, string beginTag, string endTag)
        {
            // The match is lazy and uses Multiline rather than Singleline, so '.' would not cross
            // a newline. FindMistakes has already turned newlines into spaces, so sections
            // spanning several source lines are still removed.
            return Regex.Replace(pagebody, beginTag + ".*?" + endTag, String.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
        }
    }
}
