using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Quavitix.Crawler {
    /// <summary>
    /// Decodes the HTML escapes in page text: the project's own escapes first, then numeric
    /// references, then the named entities.
    /// </summary>
    public class HTMLEntityProcessor {
        private static Regex NUMERIC_REGEX =
            new Regex("&#(([xX](?<HEX>[0-9a-fA-F]{1,6}))|(?<DEC>[0-9]{1,7}));?", RegexOptions.Compiled);

        private List<KeyValuePair<string, string>> escapes = new List<KeyValuePair<string, string>>();

        public void AddEscape(string escape, string text) {
            escapes.Add(new KeyValuePair<string, string>(escape, text));
        }

        /// <summary>
        /// A numeric reference under 256 is read as a byte of the page's encoding, so "&amp;#146;"
        /// in a windows-1252 page gives '’'.
        /// </summary>
        public string ProcessHTMLEscapes(string text, Encoding enc) {
            foreach (KeyValuePair<string, string> escape in escapes) {
                text = text.Replace(escape.Key, escape.Value);
            }
            text = NUMERIC_REGEX.Replace(text, delegate(Match m) {
                int value = m.Groups["HEX"].Success
                    ? int.Parse(m.Groups["HEX"].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                    : int.Parse(m.Groups["DEC"].Value, CultureInfo.InvariantCulture);
                if (value < 256) {
                    return enc.GetString(new byte[] { (byte)value });
                }
                if (value > 0x10FFFF || (value >= 0xD800 && value <= 0xDFFF)) {
                    return m.Value;
                }
                return Char.ConvertFromUtf32(value);
            });
            return HttpUtility.HtmlDecode(text);
        }
    }
}
