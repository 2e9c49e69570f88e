/*
 * Splits one block of converted code into separate output files, one per top-level type
 * declaration. WriteSeparateFiles walks the lines once and collects package and import lines as a
 * header, which is copied into every type file until the next package line. Other loose lines are
 * buffered and prepended to the next type's file. For each confirmed type start it finds the
 * closing line through _g422, writes the header, the buffer and the body to a path built from the
 * package or target folder, and then skips past the body. The caller's writtenFiles list keeps the
 * names unique, and lines still buffered at the end are appended to the last file written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;

namespace CSharpToJavaConverter
{
    /// <summary>This class writes converted code to separate files, one file for each top-level type.</summary>
    internal static class OutputFileWriter
    {
        /// <summary>This property returns a relative path to the top level folder for the helper classes.</summary>
        public static string HelperClassFolder
        {
            get
            {
                // When this option is on, the dotted package name becomes nested folders. For
                // "a.b" the result is "a", separator, "b", separator, so it always ends in a
                // separator. Otherwise the dotted name is returned unchanged.
                if (Options._g1520.Copyright_LorriVik_g1536)
                {
                    string folder = "";
                    string[] parts = AppCore.HelperClassPackageName.Split('.');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        folder = folder + parts[i] + Path.DirectorySeparatorChar;
                    }
                    return folder;
                }
                return AppCore.HelperClassPackageName;
            }
        }

        /// <summary>This method writes a file of new code for each type, making sure no file name is used twice.</summary>
        public static bool WriteSeparateFiles(string code, string targetFolder, string packageRootFolder, List<string> writtenFiles, Encoding encoding)
        {
            // Holds lines that belong to no type yet, such as comments, short lines and stray
            // code. They are flushed into the next type's file, or appended to the last file after
            // the loop.
            StringBuilder pendingLines = new StringBuilder();
            string trailingComment = "";

            string line = "";

            // Starts at -1 because the loop increments before it reads. Setting lineIndex to a
            // type's end line later makes the next pass resume right after that body.
            int lineIndex = -1;
            List<string> lines = _g2208._g2223(code);

            bool typeWritten = false;

            bool hasPackage = false;
            string packageName = "";
            bool hasImports = false;
            // headerLines holds the package line and the non-java imports and is reset at each
            // package line. javaImports is never cleared during a call, so the java.* imports
            // gathered so far go into every later file.
            List<string> headerLines = new List<string>();
            List<string> javaImports = new List<string>();
            // Set as soon as any line contains a type keyword, even if no file is written for it.
            // It becomes the method's result.
            bool foundType = false;
            string lastFile = "";
            while (lineIndex < lines.Count - 1)
            {
                // When AppCore._g32 is set, the method stops and returns false, and files already
                // written stay in place.
                if (AppCore._g32)
                    return false;

                lineIndex += 1;
                line = lines[lineIndex];
                try
                {

                    trailingComment = "";
                    ReadOnlySpan<char> trimmed = line.AsSpan();
                    trimmed = trimmed.Trim();

                    // Only lines with at least two non-blank characters that start with neither
                    // the _g333 marker nor '#' are examined as code. Every other line goes
                    // straight to pendingLines below.
                    if (trimmed.Length > 1 && !_g2208._g2224(line, 0, Copyright_LorriVik_g331._g333, true, true) && !_g2208._g2224(line, 0, '#', true))
                    {
                        // Splits off any trailing comment so the keyword tests see code only; the
                        // comment is re-attached when the line is buffered. The line is also saved
                        // in _g387._g389, where the catch block can still reach it.
                        Copyright_LorriVik_g331._g340(ref line, ref trailingComment);
                        _g387._g389 = line;

                        if (_g2208._g2224(line, 0, "package ", true, true))
                        {
                            // A package line starts a new header: earlier non-java imports are
                            // dropped, and the next import gets a blank line after it. For
                            // "package com.example;" the name becomes "com.example".
                            // Whitespace-only buffered text is discarded.
                            typeWritten = false;
                            headerLines.Clear();
                            hasImports = false;
                            headerLines.Add(line);
                            hasPackage = true;
                            packageName = line.TrimStart().Substring("package ".Length).Trim().TrimEnd(';');
                            if ((pendingLines.Length > 0) && string.IsNullOrWhiteSpace(pendingLines.ToString()))
                            {
                                pendingLines = new StringBuilder();
                            }
                            continue;
                        }
                        // Imports count as header only before the first type after the last
                        // package line; later ones are buffered like other loose lines. java.*
                        // imports are kept apart and written after the other header lines.
                        if ((!typeWritten) && _g2208._g2224(line, 0, "import ", true, true))
                        {
                            if (hasPackage && (hasImports == false))
                            {
                                headerLines.Add("");
                            }
                            if (_g2208._g2224(line, 0, "import java.", true, true))
                            {
                                javaImports.Add(line);
                            }
                            else
                            {
                                headerLines.Add(line);
                            }
                            hasImports = true;
                            if ((pendingLines.Length > 0) && string.IsNullOrWhiteSpace(pendingLines.ToString()))
                            {
                                pendingLines = new StringBuilder();
                            }
                            continue;
                        }

                        // This is a plain substring test, so a line that merely mentions "class "
                        // also enters here. Such a line still needs a non-empty name and a
                        // confirmed type start; otherwise it falls through to pendingLines.
                        if ((line.Contains("class ") || line.Contains("interface ") || line.Contains("enum ")))
                        {
                            foundType = true;

                            string typeName;
                            if (IsClassDeclaration(line))
                            {
                                typeName = GetClassName(line);
                            }
                            else if (IsInterfaceDeclaration(line))
                            {
                                typeName = GetInterfaceName(line);
                            }
                            else if (IsEnumDeclaration(line))
                            {
                                typeName = GetEnumName(line);
                            }
                            else
                            {
                                typeName = "";
                            }

                            if (typeName.Length > 0)
                            {
                                bool isTypeStart = _g422._g427(line, lines, lineIndex);
                                // With this option on, a declaration line ending in '{' is also
                                // accepted as a type start when _g422._g427 rejects it.
                                if ((!isTypeStart) && Options.Copyright_LorriVik_g1056._g1062)
                                {
                                    isTypeStart = _g2208._g2225(line, line.Length - 1, '{', true);
                                }

                                if (isTypeStart)
                                {
                                    int typeEnd = _g422._g428(lines, lineIndex);
                                    // If a type's end cannot be found, the whole call returns
                                    // false, and files written earlier in the call remain.
                                    if (typeEnd == -1)
                                    {
                                        return false;
                                    }

                                    StringBuilder fileText = new StringBuilder();

                                    // The file is assembled as the header lines, the java imports,
                                    // a line break, the buffered lines, and then the declaration
                                    // through typeEnd inclusive, all joined with CRLF.
                                    if (headerLines.Count > 0)
                                    {
                                        for (int i = 0; i < headerLines.Count; i++)
                                        {
                                            if (fileText.Length == 0)
                                            {
                                                fileText.Append(headerLines[i]);
                                            }
                                            else
                                            {
                                                fileText.Append("\r\n" + headerLines[i]);
                                            }
                                        }
                                    }
                                    if (javaImports.Count > 0)
                                    {
                                        for (int i = 0; i < javaImports.Count; i++)
                                        {
                                            if (fileText.Length == 0)
                                            {
                                                fileText.Append(javaImports[i]);
                                            }
                                            else
                                            {
                                                fileText.Append("\r\n" + javaImports[i]);
                                            }
                                        }
                                    }
                                    if ((headerLines.Count > 0) || (javaImports.Count > 0))
                                    {
                                        fileText.Append("\r\n");
                                    }

                                    typeWritten = true;
                                    if (pendingLines.Length > 0)
                                    {
                                        if (fileText.Length == 0)
                                        {
                                            fileText.Append(pendingLines.ToString());
                                        }
                                        else
                                        {
                                            fileText.Append("\r\n" + pendingLines.ToString());
                                        }
                                        pendingLines = new StringBuilder();
                                    }

                                    for (int i = lineIndex; i <= typeEnd; i++)
                                    {
                                        string typeLine = lines[i];
                                        if (fileText.Length == 0)
                                        {
                                            fileText.Append(typeLine);
                                        }
                                        else
                                        {
                                            fileText.Append("\r\n" + typeLine);
                                        }
                                    }

                                    // Adds a final CRLF whenever _g730._g739 returns false for the
                                    // text and "\r\n".
                                    if (!_g730._g739(fileText.ToString(), "\r\n"))
                                    {
                                        fileText.Append("\r\n");
                                    }

                                    string filePath;

                                    // For example, package "com.example", type Foo and the option
                                    // on give packageRootFolder, then com, example, then Foo,
                                    // joined by the platform separator. Without a package, or with
                                    // the option off, the file goes directly into targetFolder.
                                    if (packageName.Length > 0 && Options._g1520.Copyright_LorriVik_g1536)
                                    {
                                        string packageFolder = "";
                                        string[] packageParts = packageName.Split('.');
                                        for (int i = 0; i < packageParts.Length; i++)
                                        {
                                            packageFolder = packageFolder + packageParts[i] + Path.DirectorySeparatorChar;
                                        }
                                        filePath = packageRootFolder + Path.DirectorySeparatorChar + packageFolder + typeName;
                                    }
                                    else
                                    {
                                        filePath = targetFolder + Path.DirectorySeparatorChar + typeName;
                                    }

                                    // Uniqueness is checked only against writtenFiles. Foo
                                    // followed by _g42._g72 is tried first, then Foo1, Foo2 and so
                                    // on with the same ending.
                                    bool isUnique = false;
                                    int suffix = 0;
                                    while (!isUnique)
                                    {
                                        if (AppCore._g32)
                                            return false;

                                        string candidate;
                                        if (suffix == 0)
                                        {
                                            candidate = filePath + _g42._g72;
                                        }
                                        else
                                        {
                                            candidate = filePath + suffix.ToString() + _g42._g72;
                                        }

                                        if (writtenFiles.Contains(candidate))
                                        {
                                            suffix += 1;
                                        }
                                        else
                                        {
                                            isUnique = true;
                                            filePath = candidate;
                                        }
                                    }

                                    lastFile = filePath;
                                    // The path is recorded before writing and removed again if
                                    // _g3019._g3029 throws. A failed write therefore leaves
                                    // writtenFiles as it was and makes the call return false.
                                    writtenFiles.Add(filePath);
                                    try
                                    {
                                        _g3019._g3029(lastFile, fileText.ToString(), encoding);
                                    }
                                    catch
                                    {
                                        writtenFiles.Remove(filePath);
                                        return false;
                                    }

                                    // Jumps to the type's last line; the loop's increment then
                                    // moves to the line after it.
                                    lineIndex = typeEnd;
                                    continue;
                                }
                            }
                        }
                    }
                    // Reached for every line not consumed above, including keyword lines that were
                    // not confirmed as type starts.
                    if (pendingLines.Length == 0)
                    {
                        pendingLines.Append(line);
                    }
                    else
                    {
                        pendingLines.Append("\r\n" + line);
                    }

                    // Restores the comment split off earlier, joined to the line by a space and
                    // the _g333 marker.
                    if (trailingComment.Length > 0)
                    {
                        pendingLines.Append(" " + Copyright_LorriVik_g331._g333 + trailingComment);
                        trailingComment = "";
                    }
                }
                catch
                {
                    // On an exception while a line is processed, the buffer goes to _g1661._g1684
                    // with _g382._g383, and the saved line is appended, so the loop carries on
                    // with the next line.
                    Copyright_LorriVik_g1661._g1684(pendingLines, _g382._g383);
                    pendingLines.Append("\r\n" + _g387._g389);
                }
            }

            // Buffered lines left after the last type are appended to the last file, wrapped in
            // CRLFs. If no file was written, they are dropped.
            if ((pendingLines.Length > 0) && lastFile.Length > 0)
            {
                string remainingText = "\r\n" + pendingLines.ToString();

                remainingText += "\r\n";
                _g3019._g3030(lastFile, remainingText, encoding);
            }

            return foundType;
        }

        private static bool IsClassDeclaration(string line)
        {
            int index = _g2208._g2250(line, "class ", 0, true);
            if (index > -1)
            {
                // A "class " match counts unless the character just before it is ':'; a match at
                // index 0 always counts.
                if (index == 0 || _g2208._g2265(line, index - 1) != ':')
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsInterfaceDeclaration(string line)
        {
            if (_g2208._g2250(line, "interface ", 0, true) > -1)
            {
                return true;
            }
            return false;
        }

        private static bool IsEnumDeclaration(string line)
        {
            if (_g2208._g2250(line, "enum ", 0, true) > -1)
            {
                return true;
            }
            return false;
        }

        private static string GetClassName(string line)
        {
            if (_g2208._g2250(line, "class ", 0, true) > -1)
            {
                // Reading starts just past "class " and its space. For "public class Foo {", the
                // match is at 7 and reading starts at 13, the 'F'.
                int start = _g2208._g2250(line, "class ", 0, true) + "class".Length + 1;
                return _g1387.Copyright_LorriVik_g1396(line, start);
            }
            return "";
        }

        private static string GetInterfaceName(string line)
        {
            if (_g2208._g2250(line, "interface ", 0, true) > -1)
            {
                // Uses the same scheme as GetClassName, skipping "interface" and the space after
                // it.
                int start = _g2208._g2250(line, "interface ", 0, true) + "interface".Length + 1;
                return _g1387.Copyright_LorriVik_g1396(line, start);
            }
            return "";
        }

        private static string GetEnumName(string line)
        {
            // If the line has a ':', the position just before it is passed to _g1387._g1393.
            // Otherwise trailing '{' characters are trimmed and -1 is passed.
            int colon = _g2208._g2247(line, ':', 0);
            if (colon > -1)
            {
                return _g1387._g1393(line, colon - 1);
            }
            return _g1387._g1393(line.TrimEnd('{'), -1);
        }
    }
}
