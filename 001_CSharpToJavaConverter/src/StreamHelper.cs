#region using
using System;
using System.Collections.Generic;
using System.IO;

#endregion

internal static class StreamHelper
{
    /// <summary>
    /// Returns the fully qualified java.io class for a stream kind. StreamKind.None, and any kind
    /// not listed in the switch, give an empty string, which callers such as
    /// convertMemoryStreamToRawType treat as "leave the type name alone".
    /// </summary>
    internal static string GetJavaTypeName(StreamKind streamKind)
    {
        if (streamKind != StreamKind.None)
        {
            switch (streamKind)
            {
                case StreamKind.InputStream:
                    return "java.io.InputStream";

                case StreamKind.OutputStream:
                    return "java.io.OutputStream";

                case StreamKind.FileInputStream:
                    return "java.io.FileInputStream";

                case StreamKind.FileOutputStream:
                    return "java.io.FileOutputStream";

                case StreamKind.ByteArrayInputStream:
                    return "java.io.ByteArrayInputStream";

                case StreamKind.ByteArrayOutputStream:
                    return "java.io.ByteArrayOutputStream";
            }
        }

        return "";
    }

    /// <summary>
    /// Guesses the Java stream class for a variable of type Stream, FileStream or MemoryStream from
    /// the first usage found between startLine and the end of its method. The first matching clue
    /// on the earliest line decides the result, and later lines are never read. Any other type
    /// name, or no clue at all, gives StreamKind.None.
    /// </summary>
    internal static StreamKind DetermineStreamKind(string typeName, string identifier, List<string> lines, int startLine)
    {
        if (ConverterOptions.SkipStreamConversion)
        {
            return StreamKind.None;
        }

        // Exactly one of these three flags can be true, because each later flag requires the
        // earlier ones to be false. Both the qualified and the bare spelling are accepted; any
        // other type returns None straight away.
        bool identicalStream = typeName == "System.IO.Stream" || typeName == "Stream";
        bool identicalFileStream = !identicalStream && (typeName == "System.IO.FileStream" || typeName == "FileStream");
        bool identicalMemoryStream = !identicalStream && !identicalFileStream && (typeName == "System.IO.MemoryStream" || typeName == "MemoryStream");

        if (identicalStream || identicalFileStream || identicalMemoryStream)
        {
            // If no method end is found, the scan runs toward the last line of the list instead.
            // The loop stops before methodEndLine, so that line itself is never inspected.
            int methodEndLine = MethodBlocks.FindEndOfMethod(lines, startLine);
            if (methodEndLine == -1)
            {
                methodEndLine = lines.Count - 1;
            }

            for (int j = startLine; j < methodEndLine; j++)
            {
                string lineText = lines[j].Trim();
                // Blank lines and whole-line comments are skipped, so a commented-out Read or
                // Write cannot decide the kind.
                if (lineText.Length == 0 || StringHelper.StartsWith(lineText, "//"))
                {
                    continue;
                }

                int index = -1;
                // Visits every whole-word occurrence of the identifier on the line. Each search
                // resumes one character past the previous hit, so two uses on the same line are
                // both checked.
                while ((index = CodeText.IndexOfWord(lineText, identifier, index + 1, false, true)) > -1)
                {
                    int nextIndex = index + identifier.Length;
                    // An occurrence at the very end of the line has nothing after it to classify,
                    // so it is passed over.
                    if (nextIndex < lineText.Length)
                    {
                        char nextChar = CodeText.NextNonSpaceChar(lineText, nextIndex);

                        if (nextChar == '=')
                        {
                            // TrimStart with an empty char array trims white space. The text still
                            // begins with the '=' found after the identifier, which is why "==" is
                            // tested next to drop comparisons.
                            string textAfterEquals = lineText.Substring(nextIndex).TrimStart(new char[] { });
                            if (!StringHelper.StartsWith(textAfterEquals, "=="))
                            {
                                // A plain assignment is classified by the factory call on its
                                // right side. For example, `s = File.OpenRead(path)` on a
                                // FileStream gives FileInputStream, and `s = File.Create(path)`
                                // gives FileOutputStream. The open calls are checked before the
                                // create calls.
                                if (CodeText.IndexOfString(textAfterEquals, "File.Open(", 0, false, true) > -1 || CodeText.IndexOfString(textAfterEquals, "File.OpenRead(", 0, false, true) > -1)
                                {
                                    if (identicalStream)
                                    {
                                        return StreamKind.InputStream;
                                    }
                                    else if (identicalFileStream)
                                    {
                                        return StreamKind.FileInputStream;
                                    }
                                    else if (identicalMemoryStream)
                                    {
                                        return StreamKind.ByteArrayInputStream;
                                    }
                                }
                                else if (CodeText.IndexOfString(textAfterEquals, "File.Create(", 0, false, true) > -1 || CodeText.IndexOfString(textAfterEquals, "File.OpenWrite(", 0, false, true) > -1)
                                {
                                    if (identicalStream)
                                    {
                                        return StreamKind.OutputStream;
                                    }
                                    else if (identicalFileStream)
                                    {
                                        return StreamKind.FileOutputStream;
                                    }
                                    else if (identicalMemoryStream)
                                    {
                                        return StreamKind.ByteArrayOutputStream;
                                    }
                                }
                            }
                        }
                        else if (nextChar == '.')
                        {
                            string textAfterFileName = lineText.Substring(nextIndex).TrimStart(new char[] { });
                            // Member access decides the kind from the method called. For example,
                            // `ms.ReadByte()` on a MemoryStream gives ByteArrayInputStream. The
                            // read list is checked before the write list, so a line with both
                            // kinds of call is classed by whichever occurrence of the identifier
                            // comes first.
                            if (StringHelper.StartsWith(textAfterFileName, ".Read(") || StringHelper.StartsWith(textAfterFileName, ".BeginRead(") || StringHelper.StartsWith(textAfterFileName, ".EndRead(") || StringHelper.StartsWith(textAfterFileName, ".ReadByte(") || StringHelper.StartsWith(textAfterFileName, ".ReadAsync("))
                            {
                                if (identicalStream)
                                {
                                    return StreamKind.InputStream;
                                }
                                else if (identicalFileStream)
                                {
                                    return StreamKind.FileInputStream;
                                }
                                else if (identicalMemoryStream)
                                {
                                    return StreamKind.ByteArrayInputStream;
                                }
                            }
                            // Check for Write methods
                            if (StringHelper.StartsWith(textAfterFileName, ".Flush(") || StringHelper.StartsWith(textAfterFileName, ".Write(") || StringHelper.StartsWith(textAfterFileName, ".BeginWrite(") || StringHelper.StartsWith(textAfterFileName, ".EndWrite(") || StringHelper.StartsWith(textAfterFileName, ".WriteByte(") || StringHelper.StartsWith(textAfterFileName, ".WriteAsync("))
                            {
                                if (identicalStream)
                                {
                                    return StreamKind.OutputStream;
                                }
                                else if (identicalFileStream)
                                {
                                    return StreamKind.FileOutputStream;
                                }
                                else if (identicalMemoryStream)
                                {
                                    return StreamKind.ByteArrayOutputStream;
                                }
                            }
                        }
                        // This runs only for FileStream assignments that the factory check above
                        // did not settle, and only when the assigned expression begins with
                        // ConvertFileCalls.FileClassName followed by a space. The first '(' after
                        // the identifier opens the argument list that GetFileResult inspects.
                        if (identicalFileStream && nextChar == '=')
                        {
                            int equalsIndex = StringHelper.IndexOfOutsideIgnored(lineText, '=', nextIndex);
                            string assignedExpr = lineText.Substring(equalsIndex + 1).TrimStart(new char[] { });
                            if (CodeText.StartsWithWord(assignedExpr, ConvertFileCalls.FileClassName + " ", false, true))
                            {
                                int parenIndex = StringHelper.IndexOfOutsideIgnored(lineText, '(', nextIndex);
                                if (parenIndex > -1)
                                {
                                    int closeParenIndex = ParenParser.FindClosingParen(lineText, parenIndex, ParenParsingStyle.Round);
                                    if (closeParenIndex > -1)
                                    {
                                        string fileCallInparens = ParenParser.GetTextInParens(lineText, parenIndex, closeParenIndex).Trim();
                                        bool foundRead;
                                        bool foundWrite;
                                        // GetFileResult never sets both flags. If it sets neither
                                        // (for example when the arguments mention
                                        // FileAccess.ReadWrite), the loop goes on to the next
                                        // occurrence.
                                        GetFileResult(fileCallInparens, out foundRead, out foundWrite);

                                        if (foundRead)
                                        {
                                            return StreamKind.FileInputStream;
                                        }
                                        if (foundWrite)
                                        {
                                            return StreamKind.FileOutputStream;
                                        }
                                    }
                                }
                            }
                        }
                        // Handles the identifier being passed as an argument. The enclosing call
                        // decides the kind. A call whose text before the '(' ends in "Reader"
                        // means read, for example `new StreamReader(s)`, and one ending in
                        // "Writer" means write.
                        if (ParenParser.IsInsideParens(lineText, index, ParenParsingStyle.Round))
                        {
                            int openParenIndex = ParenParser.FindOpeningParenOfCall(lineText, index, ParenParsingStyle.Round);
                            if (openParenIndex > -1)
                            {
                                bool foundRead = false;
                                bool foundWrite = false;
                                string methodNameBeforeParen = lineText.Substring(0, openParenIndex).TrimEnd(new char[] { });
                                if (StringHelper.EndsWith(methodNameBeforeParen, "Reader"))
                                {
                                    foundRead = true;
                                }
                                else if (StringHelper.EndsWith(methodNameBeforeParen, "Writer"))
                                {
                                    foundWrite = true;
                                }
                                else
                                {
                                    // When the callee name gives no clue, the whole argument text
                                    // of the enclosing call is searched for ".Read" and then
                                    // ".Write". The first one found wins, even if it belongs to a
                                    // different variable in the same call.
                                    int closingParenIndex = ParenParser.FindClosingParen(lineText, openParenIndex, ParenParsingStyle.Round);
                                    if (closingParenIndex > -1)
                                    {
                                        string methodCallInparens = ParenParser.GetTextInParens(lineText, openParenIndex, closingParenIndex).Trim();
                                        if (methodCallInparens.Length > 0)
                                        {
                                            if (CodeText.IndexOfString(methodCallInparens, ".Read", 0, false, true) > -1)
                                            {
                                                foundRead = true;
                                            }
                                            else if (CodeText.IndexOfString(methodCallInparens, ".Write", 0, false, true) > -1)
                                            {
                                                foundWrite = true;
                                            }
                                        }
                                    }
                                }
                                if (foundRead)
                                {
                                    if (identicalStream)
                                    {
                                        return StreamKind.InputStream;
                                    }
                                    else if (identicalFileStream)
                                    {
                                        return StreamKind.FileInputStream;
                                    }
                                    else if (identicalMemoryStream)
                                    {
                                        return StreamKind.ByteArrayInputStream;
                                    }
                                }
                                else if (foundWrite)
                                {
                                    if (identicalStream)
                                    {
                                        return StreamKind.OutputStream;
                                    }
                                    else if (identicalFileStream)
                                    {
                                        return StreamKind.FileOutputStream;
                                    }
                                    else if (identicalMemoryStream)
                                    {
                                        return StreamKind.ByteArrayOutputStream;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return StreamKind.None;
    }

    /// <summary>
    /// Renames one member call on a generic Stream wrapper. Each ConvertMethodName call returns
    /// true when it rewrote the line, so at most one rename happens per call, tried in the order
    /// Close, Read and then ReadByte.
    /// </summary>
    internal static void convertStreamWrapperInstanceMethodName(ref string line, StreamKind streamKind, int identifierStart, int memberStart)
    {
        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "Close", "close", 0))
        {
            return;
        }

        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "Read", "read", 3))
        {
            return;
        }

        MethodNameConverter.ConvertMethodName(ref line, memberStart, "ReadByte", "read", 0);
    }

    /// <summary>
    /// Renames the FileStream members Close, Flush, Write, WriteByte and ReadByte to their Java
    /// counterparts. The first successful ConvertMethodName stops the chain, so a line is rewritten
    /// at most once per call. Write and WriteByte both become `write`, and ReadByte becomes `read`.
    /// </summary>
    internal static void convertFileStreamInstanceMethodName(ref string line, StreamKind streamKind, int identifierStart, int memberStart)
    {
        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "Close", "close", 0))
        {
            return;
        }
        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "Flush", "flush", 0))
        {
            return;
        }

        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "Write", "write", 3))
        {
            return;
        }
        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "WriteByte", "write", 1))
        {
            return;
        }

        MethodNameConverter.ConvertMethodName(ref line, memberStart, "ReadByte", "read", 0);
    }

    /// <summary>
    /// MemoryStream only has Close and the two read members renamed. Write members are left
    /// untouched here.
    /// </summary>
    internal static void convertMemoryStreamInstanceMethodName(ref string line, int identifierStart, int memberStart)
    {
        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "Close", "close", 0))
        {
            return;
        }

        // The no-argument ReadByte is tried first. The three-argument Read is tried only if that
        // one did not match.
        if (!MethodNameConverter.ConvertMethodName(ref line, memberStart, "ReadByte", "read", 0))
        {
            MethodNameConverter.ConvertMethodName(ref line, memberStart, "Read", "read", 3);
        }
    }

    /// <summary>
    /// Renames StreamWriter members. Close, Flush and the BaseStream byte writes are simple renames
    /// tried in order. Write and WriteLine calls are then rewritten according to the argument count
    /// and the argument's C# type, because Java's writer has no WriteLine and only some Write
    /// overloads map directly.
    /// </summary>
    internal static void convertStreamWriterInstanceMethodName(ref string line, int identifierStart, int memberStart)
    {
        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "Close", "close", 0))
        {
            return;
        }
        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "Flush", "flush", 0))
        {
            return;
        }

        // BaseStream.WriteByte is tried before BaseStream.Write, and either one, once converted,
        // ends the method.
        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "BaseStream.WriteByte", "write", 1))
        {
            return;
        }

        if (MethodNameConverter.ConvertMethodName(ref line, memberStart, "BaseStream.Write", "write", 3))
        {
            return;
        }

        // These checks work on the text starting at memberStart, which must sit on the '.' before
        // the member name. The bounds check keeps Substring from being called past the end of the
        // line.
        bool isWrite = memberStart < line.Length && StringHelper.StartsWith(line.Substring(memberStart), ".Write(");
        bool isWriteLine = !isWrite && memberStart < line.Length && StringHelper.StartsWith(line.Substring(memberStart), ".WriteLine(");
        if (isWrite || isWriteLine)
        {
            int openParen = StringHelper.IndexOfOutsideIgnored(line, '(', memberStart);
            // The call's own '(' is found from memberStart, so a parenthesis earlier on the line
            // cannot be mistaken for it. If the closing paren is missing, the line is left
            // unchanged.
            int closeParen = ParenParser.FindClosingParen(line, openParen, ParenParsingStyle.Round);
            if (closeParen > -1)
            {
                string methodCallInparens = ParenParser.GetTextInParens(line, openParen, closeParen).Trim();
                if (methodCallInparens.Length > 0)
                {
                    string[] args = CodeText.SplitArguments(methodCallInparens, ',');
                    // A three-argument Write keeps its arguments and only has its name lowered. A
                    // three-argument WriteLine is left as it is.
                    if (args.Length == 3)
                    {
                        if (isWrite)
                        {
                            CodeText.ReplaceAt(ref line, memberStart, ".Write".Length, ".write");
                            return;
                        }
                    }
                    else if (args.Length == 1)
                    {
                        string arg = args[0].Trim();

                        string varName, indexer, setOrGet;
                        // The single argument is split into a variable name, an indexer and a
                        // set/get part. Only arguments without an indexer are converted, and all
                        // others leave the line unchanged.
                        TypeResolver.SplitArrayNameAndIndexer(arg, true, out varName, out indexer, out setOrGet);
                        if (indexer.Length == 0)
                        {
                            CSharpDataType varDataType = TypeResolver.GetDataType(varName);
                            if (setOrGet.Length > 0)
                            {
                                // When SplitArguments reports a set/get part, only a Char-typed
                                // Write is renamed. Every other combination in this branch leaves
                                // the call as it was.
                                if (varDataType == CSharpDataType.Char)
                                {
                                    if (isWrite)
                                    {
                                        CodeText.ReplaceAt(ref line, memberStart, ".Write".Length, ".write");
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                if (varDataType == CSharpDataType.String)
                                {
                                    if (isWrite)
                                    {
                                        CodeText.ReplaceAt(ref line, memberStart, ".Write".Length, ".write");
                                        return;
                                    }
                                    else if (isWriteLine)
                                    {
                                        // Replaces the whole call, from the '.' through the
                                        // closing ')', with a single write that appends the
                                        // platform line separator. For example,
                                        // `w.WriteLine(name)` with a String name becomes
                                        // `w.write(name + System.lineSeparator())`.
                                        CodeText.ReplaceAt(ref line, memberStart, 1 + closeParen - memberStart, ".write(" + arg + " + System.lineSeparator())");
                                        return;
                                    }
                                }
                                else
                                {
                                    if (isWrite)
                                    {
                                        // Arguments that are not strings are wrapped in
                                        // String.valueOf so that Java's character-based write
                                        // receives text. For example, `w.Write(count)` becomes
                                        // `w.write(String.valueOf(count))`, and WriteLine adds `+
                                        // System.lineSeparator()` inside the call.
                                        CodeText.ReplaceAt(ref line, memberStart, 1 + closeParen - memberStart, ".write(String.valueOf(" + arg + "))");
                                        return;
                                    }
                                    else if (isWriteLine)
                                    {
                                        CodeText.ReplaceAt(ref line, memberStart, 1 + closeParen - memberStart, ".write(String.valueOf(" + arg + ") + System.lineSeparator())");
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Classifies FileStream arguments by plain substring search. Write wins when FileAccess.Write
    /// or FileMode.Append appears. Read is reported only when write was not found, FileAccess.Read
    /// appears and FileAccess.ReadWrite does not. For example, "path, FileMode.Open,
    /// FileAccess.Read" gives read only, "path, FileMode.Append" gives write only, and "path,
    /// FileMode.Open, FileAccess.ReadWrite" gives neither.
    /// </summary>
    private static void GetFileResult(string callArguments, out bool foundRead, out bool foundWrite)
    {
        foundWrite = callArguments.Contains("FileAccess.Write") || callArguments.Contains("FileMode.Append");
        foundRead = !foundWrite && callArguments.Contains("FileAccess.Read") && !callArguments.Contains("FileAccess.ReadWrite");
    }

    /// <summary>
    /// Records one support issue for each of Stream, FileStream and MemoryStream that the source
    /// refers to. A fully qualified mention is flagged on its own. A bare name is flagged only when
    /// TypeResolver says it resolves to the System.IO type and IdentifierRegistry does not report
    /// several types with that name. Each of the three issues is set at most once per call.
    /// </summary>
    internal static void flagAmbiguousStreamTypes(string source)
    {
        if (ConverterOptions.SkipStreamConversion)
        {
            return;
        }

        if (CodeText.IndexOfWord(source, "System.IO.Stream", 0, false, true) > -1)
        {
            commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.StreamAmbiguous);
        }
        else if (CodeText.IndexOfWord(source, "Stream", 0, false, true) > -1 && TypeResolver.IsSameType("Stream", "System.IO.Stream") && !IdentifierRegistry.TypeNameMultipleTypesExist("Stream"))
        {
            commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.StreamAmbiguous);
        }

        if (CodeText.IndexOfWord(source, "System.IO.FileStream", 0, false, true) > -1)
        {
            commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.FileStreamAmbiguous);
        }
        else if (CodeText.IndexOfWord(source, "FileStream", 0, false, true) > -1 && TypeResolver.IsSameType("FileStream", "System.IO.FileStream") && !IdentifierRegistry.TypeNameMultipleTypesExist("FileStream"))
        {
            commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.FileStreamAmbiguous);
        }

        if (CodeText.IndexOfWord(source, "System.IO.MemoryStream", 0, false, true) > -1)
        {
            commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.MemoryStreamAmbiguous);
        }
        else if (CodeText.IndexOfWord(source, "MemoryStream", 0, false, true) > -1 && TypeResolver.IsSameType("MemoryStream", "System.IO.MemoryStream") && !IdentifierRegistry.TypeNameMultipleTypesExist("MemoryStream"))
        {
            commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.MemoryStreamAmbiguous);
        }
    }

    /// <summary>
    /// Rewrites every `new java.io.InputStreamReader(...)` on the line so that it keeps only the
    /// stream argument and, where possible, an encoding. A constructor with one argument is left
    /// alone. A second argument without "Encoding." is dropped along with everything after it, and
    /// the issue is flagged. If a recognised encoding is followed by more arguments, those are
    /// dropped and the issue is flagged too.
    /// </summary>
    internal static void addBufferSizeParamToBufferedStreamReaders(ref string line)
    {
        if (ConverterOptions.SkipStreamConversion)
        {
            return;
        }

        int index = -1;
        while ((index = CodeText.IndexOfWord(line, "new java.io.InputStreamReader(", index + 1, false, true)) > -1)
        {
            int openParen = StringHelper.IndexOfOutsideIgnored(line, '(', index);
            int closeParen = ParenParser.FindClosingParen(line, openParen, ParenParsingStyle.Round);
            if (closeParen != -1)
            {
                string constructorInparens = ParenParser.GetTextInParens(line, openParen, ParenParsingStyle.Round).Trim();
                if (constructorInparens.Length == 0)
                {
                    // An empty argument list has nothing to trim. The search resumes after this
                    // occurrence.
                    continue;
                }

                var args = CodeText.SplitArguments(constructorInparens, ',');
                if (args.Length > 1)
                {
                    string arg1 = args[1].Trim();
                    if (arg1.Contains("Encoding."))
                    {
                        // If EncodingHelper returns an empty name, the constructor is left exactly
                        // as it was and no issue is raised.
                        string encodingNameFromArg1 = EncodingHelper.GetEncodingName(arg1);
                        if (encodingNameFromArg1.Length > 0)
                        {
                            string newConstructorInparens = args[0].Trim() + ", " + encodingNameFromArg1;
                            // Only the text strictly between the parentheses is replaced, so the
                            // opening keyword and the parens keep their positions and the next
                            // search, starting just past index, still works.
                            CodeText.ReplaceAt(ref line, openParen + 1, closeParen - openParen - 1, newConstructorInparens);
                            if (args.Length > 2)
                            {
                                commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.StreamReaderConstructorNotIdentical);
                            }
                        }
                    }
                    else
                    {
                        CodeText.ReplaceAt(ref line, openParen + 1, closeParen - openParen - 1, args[0].Trim());
                        commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.StreamReaderConstructorNotIdentical);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does the same for `new java.io.OutputStreamWriter(...)`, except that the encoding may come
    /// from the third argument when the second does not contain "Encoding.". With no usable
    /// encoding found, the call keeps only its first argument and
    /// StreamWriterConstructorNotIdentical is flagged.
    /// </summary>
    internal static void addBufferSizeParamToBufferedStreamWriters(ref string line)
    {
        if (ConverterOptions.SkipStreamConversion)
        {
            return;
        }

        int index = -1;
        while ((index = CodeText.IndexOfWord(line, "new java.io.OutputStreamWriter(", index + 1, false, true)) > -1)
        {
            int openParen = StringHelper.IndexOfOutsideIgnored(line, '(', index);
            int closeParen = ParenParser.FindClosingParen(line, openParen, ParenParsingStyle.Round);
            if (closeParen != -1)
            {
                string constructorInparens = ParenParser.GetTextInParens(line, openParen, ParenParsingStyle.Round).Trim();
                if (constructorInparens.Length == 0)
                {
                    continue;
                }

                var args = CodeText.SplitArguments(constructorInparens, ',');
                if (args.Length > 1)
                {
                    string encodingNameFromInparens = "";
                    string arg1 = args[1].Trim();
                    if (arg1.Contains("Encoding."))
                    {
                        encodingNameFromInparens = EncodingHelper.GetEncodingName(arg1);
                    }
                    else if (args.Length > 2)
                    {
                        string arg2 = args[2].Trim();
                        if (arg2.Contains("Encoding."))
                        {
                            encodingNameFromInparens = EncodingHelper.GetEncodingName(arg2);
                        }
                    }
                    if (encodingNameFromInparens.Length > 0)
                    {
                        string newConstructorInparens = args[0].Trim() + ", " + encodingNameFromInparens; // Skip rest of full constructor in parens
                        CodeText.ReplaceAt(ref line, openParen + 1, closeParen - openParen - 1, newConstructorInparens);
                        if (args.Length > 2)
                        {
                            commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.StreamWriterConstructorNotIdentical);
                        }
                    }
                    else
                    {
                        CodeText.ReplaceAt(ref line, openParen + 1, closeParen - openParen - 1, args[0].Trim());
                        commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.StreamWriterConstructorNotIdentical);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces the type name in `x = new MemoryStream(...)` with the java.io class matching the
    /// StreamKind recorded for x. For example, if x is recorded as ByteArrayInputStream, `x = new
    /// MemoryStream(data)` becomes `x = new java.io.ByteArrayInputStream(data)`. The arguments are
    /// kept as they are.
    /// </summary>
    internal static void convertMemoryStreamToRawType(ref string line)
    {
        if (ConverterOptions.SkipStreamConversion)
        {
            return;
        }

        List<string> memoryStreamVersions = new List<string>();
        memoryStreamVersions.Add("System.IO.MemoryStream");
        memoryStreamVersions.Add("MemoryStream");

        foreach (string memoryStreamVersion in memoryStreamVersions)
        {
            int index = -1;
            while ((index = CodeText.IndexOfWord(line, "new " + memoryStreamVersion + "(", index + 1, false, true)) > -1)
            {
                // Only a `new` that directly follows an assignment is converted, because the
                // target variable's recorded kind is needed. The identifier is taken as the last
                // one before the nearest '=' outside ignored text.
                if (CodeText.PreviousNonSpaceChar(line, index - 1) == '=')
                {
                    int equalsIndex = StringHelper.LastIndexOfOutsideIgnored(line, '=', index - 1);
                    string stringBeforeEqualSign = IdentifierName.GetLastIdentifier(line.Substring(0, equalsIndex));
                    IdentifierInfo streamInfo = IdentifierRegistry.GetInfoForLocalOrMemberIdentifier(stringBeforeEqualSign);
                    if (streamInfo != null && streamInfo.Declaration.StreamKind != StreamKind.None)
                    {
                        // Only the type name after `new` is replaced, starting from the found
                        // occurrence, so any other mention of the name earlier on the line is left
                        // as it is.
                        int typeNameIndex = StringHelper.IndexOfText(line, memoryStreamVersion, index);

                        string rawTypeName = StreamHelper.GetJavaTypeName(streamInfo.Declaration.StreamKind);
                        if (rawTypeName.Length > 0)
                        {
                            CodeText.ReplaceAt(ref line, typeNameIndex, memoryStreamVersion.Length, rawTypeName);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites `new FileStream(...)` into a java.io FileInputStream or FileOutputStream
    /// constructor. The direction comes from the constructor arguments through GetFileResult or,
    /// failing that, from the StreamKind recorded for the variable being assigned. When neither
    /// gives a direction, the expression is left unchanged.
    /// </summary>
    internal static void convertFileStreamToRawType(ref string line)
    {
        if (ConverterOptions.SkipStreamConversion)
        {
            return;
        }

        List<string> fileStreamVersions = new List<string>();
        fileStreamVersions.Add("System.IO.FileStream");
        fileStreamVersions.Add("FileStream");

        foreach (string fileStreamVersion in fileStreamVersions)
        {
            int index = -1;
            while ((index = CodeText.IndexOfWord(line, "new " + fileStreamVersion + "(", index + 1, false, true)) > -1)
            {
                int openParen = StringHelper.IndexOfOutsideIgnored(line, '(', index);
                int closeParen = ParenParser.FindClosingParen(line, openParen, ParenParsingStyle.Round);
                if (closeParen != -1)
                {
                    string constructorInparens = ParenParser.GetTextInParens(line, openParen, ParenParsingStyle.Round).Trim();
                    if (constructorInparens.Length == 0)
                    {
                        continue;
                    }

                    string[] args = CodeText.SplitArguments(constructorInparens, ',');
                    bool isFileInputStream = false;
                    bool isFileOutputStream = false;
                    // The out order matches GetFileResult's (read, write) parameters. For example,
                    // `new FileStream(path, FileMode.Append)` is classed as output here without
                    // looking at the variable.
                    GetFileResult(constructorInparens, out isFileInputStream, out isFileOutputStream);

                    if (!isFileInputStream && !isFileOutputStream)
                    {
                        if (CodeText.PreviousNonSpaceChar(line, index - 1) == '=')
                        {
                            int equalsIndex = StringHelper.LastIndexOfOutsideIgnored(line, '=', index - 1);
                            string stringBeforeEqualSign = IdentifierName.GetLastIdentifier(line.Substring(0, equalsIndex));
                            IdentifierInfo streamInfo = IdentifierRegistry.GetInfoForLocalOrMemberIdentifier(stringBeforeEqualSign);
                            if (streamInfo != null && streamInfo.Declaration.StreamKind != StreamKind.None)
                            {
                                if (streamInfo.Declaration.StreamKind == StreamKind.FileInputStream)
                                {
                                    isFileInputStream = true;
                                }
                                else if (streamInfo.Declaration.StreamKind == StreamKind.FileOutputStream)
                                {
                                    isFileOutputStream = true;
                                }
                            }
                        }
                    }

                    if (isFileInputStream || isFileOutputStream)
                    {
                        string firstArg = args[0].Trim();
                        if (isFileInputStream)
                        {
                            // The whole expression, from `new` through the closing ')', is
                            // replaced, and only the first argument is kept. For example, `new
                            // FileStream(path, FileMode.Open, FileAccess.Read)` becomes `new
                            // java.io.FileInputStream(path)`.
                            CodeText.ReplaceAt(ref line, index, closeParen + 1 - index, "new java.io.FileInputStream(" + firstArg + ")");
                        }
                        else if (isFileOutputStream)
                        {
                            string secondArg = args[1].Trim();
                            // Java's FileOutputStream can only express appending through its
                            // boolean second parameter. A bare FileMode.Append becomes `true`. Any
                            // other expression that mentions FileMode.Append is passed through
                            // unchanged and flagged, because its value cannot be turned into a
                            // boolean here.
                            if (secondArg.Contains("FileMode.Append"))
                            {
                                if (secondArg == "FileMode.Append" || secondArg == "System.IO.FileMode.Append")
                                {
                                    CodeText.ReplaceAt(ref line, index, closeParen + 1 - index, "new java.io.FileOutputStream(" + firstArg + ", true)");
                                }
                                else
                                {
                                    commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.FileModeAmbiguous);
                                    CodeText.ReplaceAt(ref line, index, closeParen + 1 - index, "new java.io.FileOutputStream(" + firstArg + ", " + secondArg + ")");
                                }
                            }
                            else if (!secondArg.Contains("FileMode"))
                            {
                                // A second argument that names no FileMode, such as a variable, is
                                // passed through as the boolean argument and flagged as ambiguous.
                                commonClassAndMethodNames.setSupportIssue(SpecialOneOffProblems.FileModeAmbiguous);
                                CodeText.ReplaceAt(ref line, index, closeParen + 1 - index, "new java.io.FileOutputStream(" + firstArg + ", " + secondArg + ")");
                            }
                            else
                            {
                                // Any other FileMode, such as FileMode.Create, drops every
                                // argument after the path. For example, `new FileStream(path,
                                // FileMode.Create, FileAccess.Write)` becomes `new
                                // java.io.FileOutputStream(path)`.
                                CodeText.ReplaceAt(ref line, index, closeParen + 1 - index, "new java.io.FileOutputStream(" + firstArg + ")");
                            }
                        }
                    }
                }
            }
        }
    }
}
