/*
 * Applies regex rewrite rules from the file named by the first argument to the file named by the
 * second, overwriting it; rules run in order, each on the previous result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Regx
{
    class Program
    {
        static void Main(string[] args)
        {
            var tar = new System.IO.FileInfo(args[1]);
            Console.WriteLine($"Proceed {tar.Name}");
            try
            {
                var rulefile = File.ReadAllLines(args[0]);
                var tarfile = File.ReadAllText(args[1]);
                var rules = new List<List<string>>();
                List<string> thisrule = null;
                foreach (var a in rulefile)
                {
                    // A blank line, or any line equal to the first, opens a new rule block; blank
                    // lines are not stored.
                    if (a == rulefile.First() || a == string.Empty)
                    {
                        thisrule = new List<string>();
                        rules.Add(thisrule);
                    }
                    if (a != string.Empty)
                        thisrule.Add(a);
                }
                rules = rules.Where(a => a.Count >= 1 && a.First() != string.Empty).ToList();
                foreach (var rule in rules)
                {
                    var options = rule.Where(a => a.StartsWith("@")).ToList();
                    // Lines starting with "@" name RegexOptions members, such as "@IgnoreCase",
                    // and are OR-ed together; an unknown name throws.
                    var mode = options.Aggregate(RegexOptions.None, (a, b) => a |= (RegexOptions)Enum.Parse(typeof(RegexOptions), b.Substring(1)));
                    var pattern = rule[options.Count];
                    // Lines after the pattern form the replacement, joined by "\n"; with none,
                    // matches are deleted.
                    var replacement = string.Join("\n", rule.Skip(options.Count + 1));
                    tarfile = Regex.Replace(tarfile, pattern, replacement, mode);
                }
                // Any exception skips this write and leaves the target unchanged.
                File.WriteAllText(args[1], tarfile);
            }
            catch(Exception e)
            {
                Console.Write(e.Message);
            }
        }
    }
}
