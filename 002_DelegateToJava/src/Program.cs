/*
 * Rewrites a C# source file in place using text rules from a rule file, where args[0] is the rule
 * file and args[1] the source. Main finds a region that starts at a HeaderPattern regex match and
 * ends at either a FooterPattern match or a plain closing brace, choosing the end that leaves
 * balanced braces. It replaces that region with the Header rule text, putting the body inside the
 * region's outer braces at "#Content". GetRule extracts a named rule's text from the rule lines,
 * and Replace fills ${n} placeholders with regex capture groups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DelegateToJava
{
    public class Program
    {
        /// <summary>
        /// Sentinel that GetRule returns when a key is absent, so callers can treat Footer and
        /// FooterPattern as optional.
        /// </summary>
        static string NoRule = "NoRule";
        static void Main(string[] args)
        {
            FileInfo file = new FileInfo(args[1]);
            Console.WriteLine($"Proceed {file.Name}");

            var ruleLines = File.ReadAllLines(args[0]);
            var cs = File.ReadAllText(args[1]);
            var headerPattern = GetRule(ruleLines, "HeaderPattern");
            if (headerPattern == NoRule)
            {
                throw new NotSupportedException();
            }
            var headerRegex = new Regex(headerPattern);
            var footerPattern = GetRule(ruleLines, "FooterPattern");
            bool isRegexFooter = footerPattern != NoRule;
            // Without a FooterPattern, every '}' is a footer candidate, and the scan below takes
            // the first one that balances the braces.
            var footerRegex = new Regex(isRegexFooter ? footerPattern : "}");
            // Each pass rewrites only the first header match, so the loop ends once the rewritten
            // text no longer matches the header pattern.
            while (headerRegex.IsMatch(cs))
            {
                Match header = headerRegex.Match(cs);
                var prev = cs.Remove(header.Index);
                string content = null;
                Match footer = null;
                foreach (Match m in footerRegex.Matches(cs))
                {
                    if (m.Index >= header.Index)
                    {
                        // In the "}" case the +1 keeps the closing brace inside content; e.g. a
                        // header ending at 10 and a '}' at 20 gives Substring(10, 11).
                        content = cs.Substring(header.Index + header.Length, m.Index - header.Index - header.Length + (isRegexFooter ? 0 : 1));
                        // Equal counts of '{' and '}' select the footer that closes the header's
                        // own block rather than a nested one.
                        if (content.Count(a => a == '{') == content.Count(a => a == '}'))
                        {
                            footer = m;
                            break;
                        }
                    }
                }

                if (content == null || footer == null)
                {
                    throw new NotSupportedException();
                }

                var j = content.IndexOf('{');
                var k = content.LastIndexOf('}');
                // Skip(1) drops the whole-match group, so capture group 1 fills ${0}.
                var result = prev + GetRule(ruleLines, "Header").Replace(header.Groups.Cast<Group>().Skip(1).Select(a => a.Value)).Replace("#Content", content.Substring(j + 1, k - j - 1));
                if (isRegexFooter)
                {
                    result += GetRule(ruleLines, "Footer").Replace(footer.Groups.Cast<Group>().Skip(1).Select(a => a.Value)) + cs.Substring(footer.Index + footer.Length);
                }
                else
                {
                    var f = GetRule(ruleLines, "Footer");
                    if (f != NoRule)
                    {
                        result += f;
                    }
                    // Here content already includes the closing brace, so the remainder starts
                    // right after it.
                    result += cs.Substring(header.Index + header.Length + content.Length);
                }
                cs = result;
            }
            
            File.WriteAllText(args[1], cs);
        }

        static string GetRule(IEnumerable<string> lines, string key)
        {
            StringBuilder sb = null;
            bool start = false;
            string prevLine = null;
            foreach (string line in lines)
            {
                if (line == "#" + key)
                {
                    sb = new StringBuilder();
                    start = true;
                    continue;
                }

                // A section ends at a '#' line that follows a blank line or starts the file, while
                // a '#' line directly after text stays in the rule.
                if (line.StartsWith("#") && string.IsNullOrEmpty(prevLine) && sb != null)
                {
                    break;
                }

                if (start)
                {
                    sb.AppendLine(line);
                }
                prevLine = line;
            }

            // TrimEnd removes the trailing newline from AppendLine and any blank separator lines.
            return sb != null ? sb.ToString().TrimEnd() : NoRule;
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// Replaces "${0}", "${1}" and so on, in order, with each successive value.
        /// </summary>
        public static string Replace(this string source, IEnumerable<string> values)
        {
            var val = source;
            var index = 0;
            foreach (var v in values)
            {
                val = val.Replace("${" + index + "}", v);
                index++;
            }
            return val;
        }
    }
}
