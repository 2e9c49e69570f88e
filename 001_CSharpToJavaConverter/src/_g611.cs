internal static class _g611
{
    /// <summary>
    /// Maps an inferred stream kind to its fully qualified java.io class name, for example
    /// FileOutputStream to "java.io.FileOutputStream"; None and any enum value not listed in the
    /// switch fall through to the empty string.
    /// </summary>
    internal static string _g612(Copyright_LorriVik_g610 fileObjectType)
    {
        if (fileObjectType != Copyright_LorriVik_g610.None)
        {
            switch (fileObjectType)
            {
                case (Copyright_LorriVik_g610.InputStream):
                    return "java.io.InputStream";
                case (Copyright_LorriVik_g610.OutputStream):
                    return "java.io.OutputStream";
                case (Copyright_LorriVik_g610.FileInputStream):
                    return "java.io.FileInputStream";
                case (Copyright_LorriVik_g610.FileOutputStream):
                    return "java.io.FileOutputStream";
                case (Copyright_LorriVik_g610.ByteArrayInputStream):
                    return "java.io.ByteArrayInputStream";
                case (Copyright_LorriVik_g610.ByteArrayOutputStream):
                    return "java.io.ByteArrayOutputStream";
                case (Copyright_LorriVik_g610.FileReader):
                    return "java.io.FileReader";
                case (Copyright_LorriVik_g610.FileWriter):
                    return "java.io.FileWriter";
                case (Copyright_LorriVik_g610.InputStreamReader):
                    return "java.io.InputStreamReader";
                case (Copyright_LorriVik_g610.OutputStreamWriter):
                    return "java.io.OutputStreamWriter";
            }
        }
        // Callers treat an empty result as "no Java type known"; ConvertMemoryStreamConstructors,
        // for instance, leaves the C# type name in place when it gets this value.
        return "";
    }

    /// <summary>
    /// Infers the Java stream kind for variable varName of C# type typeName by scanning lines from
    /// start to the end of the current method. It returns at the first line that shows an opening
    /// call, a read/write member call, FileStream constructor access flags, or use as an argument.
    /// StreamReader and StreamWriter fall back to InputStreamReader and OutputStreamWriter when
    /// nothing decides; the other stream types fall back to None.
    /// </summary>
    internal static Copyright_LorriVik_g610 _g613(string typeName, string varName, System.Collections.Generic.List<string> lines, int start)
    {
        // When the shared static flag is set, no inference is made and every caller sees None.
        if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
        {
            return Copyright_LorriVik_g610.None;
        }
        // The five type flags are tested in sequence and each excludes the earlier ones, so at
        // most one is true; both the qualified and the short spelling are accepted.
        bool isStream = (typeName == "System.IO.Stream" || typeName == "Stream");
        bool isFileStream = (!isStream && (typeName == "System.IO.FileStream" || typeName == "FileStream"));
        bool isMemoryStream = (!isStream && !isFileStream && (typeName == "System.IO.MemoryStream" || typeName == "MemoryStream"));
        bool isStreamWriter = (!isStream && !isFileStream && !isMemoryStream && (typeName == "System.IO.StreamWriter" || typeName == "StreamWriter"));
        bool isStreamReader = (!isStream && !isFileStream && !isMemoryStream && !isStreamWriter && (typeName == "System.IO.StreamReader" || typeName == "StreamReader"));
        // Any other typeName skips the scan entirely and reaches the final return of None.
        if (isStream || isFileStream || isMemoryStream || isStreamWriter || isStreamReader)
        {
            //determine the end of the class method we're in, so that we don't go past it
            int methodEnd = _g322._g332(lines, start);
            // The loop below stops before methodEnd, so with this fallback the scan runs up to but
            // not including the last line of the list.
            if (methodEnd == -1)
            {
                methodEnd = lines.Count - 1; //last line
            }
            //the case for stream can occur when the type name is not used.
            //this determines whether the variable is assigned a type of file input/output stream or some byte array stream
            for (int lineIndex = start; lineIndex < methodEnd; lineIndex++)
            {
                string line = lines[lineIndex].Trim();
                // Blank lines and lines that begin with "//" after trimming are skipped; a
                // trailing comment on a code line is still scanned.
                if (line.Length == 0 || _g1451.Copyright_LorriVik_g1455(line, "//"))
                    continue;
                //look for the variable
                int index = -1;
                // Each match restarts the search one character past the previous match, so every
                // occurrence of the name on the line is examined; the three boolean options are
                // passed through unchanged to the search helper.
                while ((index = Copyright_LorriVik_g1460._g1503(line, varName, index + 1, false, true, false)) > -1)
                {
                    //get the next character after the varName
                    int nextCharIndex = index + varName.Length;
                    // A name that ends the line has no following character to classify, so that
                    // occurrence is ignored.
                    if (nextCharIndex < line.Length)
                    {
                        char nextChar = Copyright_LorriVik_g1460._g1516(line, nextCharIndex);
                        bool isRecordStruct = false;
                        // Outside C#, a declaration written with "As" (a name followed by "As ",
                        // with an '=' later on the line) is routed down the same assignment path
                        // as "name = ..."; the flag only records that this form was seen.
                        if (App._g36 != CodeLanguage.CSharp)
                        {
                            if (nextChar != '=')
                            {
                                int keyWordAs_Index = line.IndexOf('=', nextCharIndex);
                                if (keyWordAs_Index > -1)
                                {
                                    if (Copyright_LorriVik_g1460._g1472(line.Substring(nextCharIndex).TrimStart(), "As ", false, false))
                                        isRecordStruct = true;
                                }
                            }
                        }
                        // Assignment path: the right-hand side is checked for static File opening
                        // calls that reveal whether the variable reads or writes.
                        if (nextChar == '=' || isRecordStruct)
                        {
                            //look at the line to see what it's assigned to
                            string rightPart = line.Substring(nextCharIndex).TrimStart();
                            //must be assignment not comparison if equal sign
                            if (!_g1451.Copyright_LorriVik_g1455(rightPart, "=="))
                            {
                                //look for right constructor/function assignment names
                                //for file input stream
                                if (Copyright_LorriVik_g1460._g1502(rightPart, "File.Open(", 0, false, true, false) > -1 ||
                                    Copyright_LorriVik_g1460._g1502(rightPart, "File.OpenRead(", 0, false, true, false) > -1 ||
                                    Copyright_LorriVik_g1460._g1502(rightPart, "File.OpenText(", 0, false, true, false) > -1
                                    )
                                {
                                    // e.g. "Stream s = File.OpenRead(p)" gives InputStream. A
                                    // StreamWriter opened this way matches none of these branches,
                                    // so the scan continues with the later checks.
                                    if (isStream)
                                        return Copyright_LorriVik_g610.InputStream;
                                    else if (isFileStream)
                                        return Copyright_LorriVik_g610.FileInputStream;
                                    else if (isMemoryStream)
                                        return Copyright_LorriVik_g610.ByteArrayInputStream;
                                    else if (isStreamReader)
                                        return Copyright_LorriVik_g610.FileReader;
                                }
                                //for file output stream
                                else if (Copyright_LorriVik_g1460._g1502(rightPart, "File.Create(", 0, false, true, false) > -1 ||
                                    Copyright_LorriVik_g1460._g1502(rightPart, "File.OpenWrite(", 0, false, true, false) > -1 ||
                                    Copyright_LorriVik_g1460._g1502(rightPart, "File.CreateText(", 0, false, true, false) > -1
                                )
                                {
                                    // e.g. "FileStream fs = File.Create(p)" gives
                                    // FileOutputStream. A StreamReader matches no branch here and
                                    // the scan continues.
                                    if (isStream)
                                        return Copyright_LorriVik_g610.OutputStream;
                                    else if (isFileStream)
                                        return Copyright_LorriVik_g610.FileOutputStream;
                                    else if (isMemoryStream)
                                        return Copyright_LorriVik_g610.ByteArrayOutputStream;
                                    else if (isStreamWriter)
                                        return Copyright_LorriVik_g610.FileWriter;
                                }
                            }
                        }
                        else if (nextChar == '.' && !isStreamReader && !isStreamWriter)
                        {
                            //get the method being called
                            string methodCall = line.Substring(nextCharIndex).TrimStart();
                            //look for methods used with actual input streams.  
                            //Note the StreamReader and subtypes can use Read, but this is the character reading method, not byte.
                            if (_g1451.Copyright_LorriVik_g1455(methodCall, ".Read(") ||
                                _g1451.Copyright_LorriVik_g1455(methodCall, ".BeginRead(") ||
                                _g1451.Copyright_LorriVik_g1455(methodCall, ".EndRead(") ||
                                _g1451.Copyright_LorriVik_g1455(methodCall, ".ReadByte(") ||
                                _g1451.Copyright_LorriVik_g1455(methodCall, ".ReadAsync("))
                            {
                                // Read-style calls decide only the three byte stream kinds; the
                                // enclosing condition already excludes StreamReader and
                                // StreamWriter.
                                if (isStream)
                                    return Copyright_LorriVik_g610.InputStream;
                                else if (isFileStream)
                                    return Copyright_LorriVik_g610.FileInputStream;
                                else if (isMemoryStream)
                                    return Copyright_LorriVik_g610.ByteArrayInputStream;
                            }
                            //look for methods used with actual output streams.
                            //Note the StreamWriter and subtypes can use Write, but this is the character writing method, not byte.
                            else if (_g1451.Copyright_LorriVik_g1455(methodCall, ".Flush(") ||
                                _g1451.Copyright_LorriVik_g1455(methodCall, ".Write(") ||
                                _g1451.Copyright_LorriVik_g1455(methodCall, ".BeginWrite(") ||
                                _g1451.Copyright_LorriVik_g1455(methodCall, ".EndWrite(") ||
                                _g1451.Copyright_LorriVik_g1455(methodCall, ".WriteByte(") ||
                                _g1451.Copyright_LorriVik_g1455(methodCall, ".WriteAsync("))
                            {
                                // Flush and Write-style calls map the same three byte stream kinds
                                // to their output classes, e.g. "ms.WriteByte(b)" on a
                                // MemoryStream gives ByteArrayOutputStream.
                                if (isStream)
                                    return Copyright_LorriVik_g610.OutputStream;
                                else if (isFileStream)
                                    return Copyright_LorriVik_g610.FileOutputStream;
                                else if (isMemoryStream)
                                    return Copyright_LorriVik_g610.ByteArrayOutputStream;
                            }
                        }
                        // Reached only when the checks above did not return. For a FileStream
                        // assigned through a constructor, the FileAccess/FileMode arguments
                        // decide, e.g. "fs = new FileStream(p, FileMode.Open, FileAccess.Read)"
                        // gives FileInputStream.
                        if (isFileStream && nextChar == '=')
                        {
                            //look at the line to see what it's assigned to
                            int conEqualsIndex = line.IndexOf('=', nextCharIndex);
                            // Unlike the earlier rightPart, this one begins after the '=' sign, so
                            // it can be tested against the keyword held in _g1906._g1948 followed
                            // by a space.
                            string rightPart = line.Substring(conEqualsIndex + 1).TrimStart();
                            //assigned to constructor
                            if (Copyright_LorriVik_g1460._g1472(rightPart, _g1906._g1948 + " ", false, true))
                            {
                                string constructorParameters = "";
                                // The first '(' after the variable name is taken as the
                                // constructor's argument list.
                                int conStart = line.IndexOf('(', nextCharIndex);
                                if (conStart > -1)
                                {
                                    // If no matching ')' is found, constructorParameters stays
                                    // empty and GetFileAccess reports neither read nor write.
                                    int conEnd = _g122._g127(line, conStart, _g121.Round);
                                    if (conEnd > -1)
                                        constructorParameters = _g122._g123(line, conStart, conEnd).Trim();
                                }
                                bool isRead, isWrite;
                                //for input stream support, there is at least one parameter and it uses FileAccess.Read or Write, not ReadWrite.
                                //Note we cannot just check for presence of FileAccess.Read because ReadWrite contains Read
                                GetFileAccess(constructorParameters, out isRead, out isWrite);
                                // When neither flag is set (ReadWrite access or no access
                                // argument), the scan goes on to later occurrences and lines.
                                if (isRead)
                                    return Copyright_LorriVik_g610.FileInputStream;
                                else if (isWrite)
                                    return Copyright_LorriVik_g610.FileOutputStream;
                            }
                        }
                        // Handles the variable passed inside round brackets, as the bracket helper
                        // reports for its position; StreamReader and StreamWriter variables are
                        // not classified this way.
                        if (!isStreamReader && !isStreamWriter && _g122.Copyright_LorriVik_g130(line, index, _g121.Round))
                        {
                            // bracketIndex is the round bracket the helper finds for the
                            // variable's position; a result of -1 ends this check for the
                            // occurrence.
                            int bracketIndex = _g122._g124(line, index, _g121.Round);
                            if (bracketIndex > -1)
                            {
                                bool hasReader = false, hasWriter = false;
                                // Text before the bracket ending in "Reader" or "Writer" means the
                                // stream is handed to a reader or writer, e.g. "new
                                // StreamReader(fs)" marks fs as a reader source.
                                string subLine = line.Substring(0, bracketIndex).TrimEnd();
                                if (_g1451._g1456(subLine, "Reader"))
                                    hasReader = true;
                                else if (_g1451._g1456(subLine, "Writer"))
                                    hasWriter = true;
                                else
                                {
                                    // Otherwise the bracketed text itself is searched for ".Read"
                                    // or ".Write", and the first of the two found there decides.
                                    int conEndBracketIndex = _g122._g127(line, bracketIndex, _g121.Round);
                                    if (conEndBracketIndex > -1)
                                    {
                                        string lastParameter = _g122._g123(line, bracketIndex, conEndBracketIndex).Trim();
                                        if (lastParameter.Length > 0)
                                        {
                                            if (Copyright_LorriVik_g1460._g1502(lastParameter, ".Read", 0, false, true, false) > -1)
                                                hasReader = true;
                                            else if (Copyright_LorriVik_g1460._g1502(lastParameter, ".Write", 0, false, true, false) > -1)
                                                hasWriter = true;
                                        }
                                    }
                                }
                                // A stream handed to a reader maps to the input class of its C#
                                // type, e.g. a MemoryStream becomes ByteArrayInputStream.
                                if (hasReader)
                                {
                                    if (isStream)
                                        return Copyright_LorriVik_g610.InputStream;
                                    else if (isFileStream)
                                        return Copyright_LorriVik_g610.FileInputStream;
                                    else if (isMemoryStream)
                                        return Copyright_LorriVik_g610.ByteArrayInputStream;
                                }
                                else if (hasWriter)
                                {
                                    // A stream handed to a writer maps to the matching output
                                    // class in the same way.
                                    if (isStream)
                                        return Copyright_LorriVik_g610.OutputStream;
                                    else if (isFileStream)
                                        return Copyright_LorriVik_g610.FileOutputStream;
                                    else if (isMemoryStream)
                                        return Copyright_LorriVik_g610.ByteArrayOutputStream;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Reached when the scan found nothing decisive or typeName was not a stream type; only the
        // reader and writer types have a default.
        if (isStreamReader)
            return Copyright_LorriVik_g610.InputStreamReader;
        else if (isStreamWriter)
            return Copyright_LorriVik_g610.OutputStreamWriter;
        return Copyright_LorriVik_g610.None;
    }

    /// <summary>
    /// Rewrites one line that uses an input-kind variable whose member access starts at varIndex.
    /// The steps are tried in order and the first one that reports a change ends the method, so the
    /// order decides which mapping wins. The last integer argument of each rename helper call is
    /// passed as given.
    /// </summary>
    internal static void _g614(ref string line, Copyright_LorriVik_g610 fileObjectType, string stringParameterExpressionText, string varName, int stringParameterExpressionStart, int varIndex)
    {
        // Close maps to close for every kind, and the three-argument Read maps to read whatever
        // the kind.
        if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "Close", "close", 0))
            return;
        if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "Read", "read", 3))
            return;
        // A zero-argument Read is renamed only on the character reader kinds.
        if (fileObjectType == Copyright_LorriVik_g610.InputStreamReader || fileObjectType == Copyright_LorriVik_g610.FileReader)
        {
            if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "Read", "read", 0))
                return;
        }
        //won't have same method
        if (fileObjectType != Copyright_LorriVik_g610.InputStreamReader && Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "ReadByte", "read", 0))
            return;
        // The remaining conversions apply only to FileReader variables, and only when varIndex
        // lies within the line so that Substring(varIndex) is valid.
        if (fileObjectType == Copyright_LorriVik_g610.FileReader && varIndex < line.Length)
        {
            // ReadLine is rewritten only when a replacement expression is supplied and the rename
            // succeeds.
            if (stringParameterExpressionText != null && stringParameterExpressionText.Length > 0 && Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "ReadLine", "readLine", 0))
            {
                // After the rename, varName.Length characters at stringParameterExpressionStart
                // are overwritten with the supplied expression text.
                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (stringParameterExpressionStart), varName.Length, (stringParameterExpressionText));
                return;
            }
            // Leading spaces are trimmed so that both "sr = ..." and "sr= ..." spacings reach the
            // prefix checks below.
            string subString = line.Substring(varIndex).TrimStart();
            //just a file
            if (_g1451.Copyright_LorriVik_g1455(subString, "= File.OpenText(") ||
                _g1451.Copyright_LorriVik_g1455(subString, "=File.OpenText(") ||
                _g1451.Copyright_LorriVik_g1455(subString, "= System.IO.File.OpenText(") ||
                _g1451.Copyright_LorriVik_g1455(subString, "=System.IO.File.OpenText("))
            {
                // e.g. "sr = File.OpenText(path);" has the span from '=' up to '(' replaced,
                // giving "sr = new java.io.FileReader(path);". The argument list is kept as it is.
                int firstParenthesisIndex = line.IndexOf('(', varIndex);
                int endParenthesisIndex = _g122._g127(line, firstParenthesisIndex, _g121.Round);
                if (endParenthesisIndex > -1)
                {
                    int equalIndex = line.IndexOf('=', varIndex);
                    // The replaced length runs from the '=' sign up to, but not including, the
                    // first '(', so the qualified System.IO.File spelling is replaced in full as
                    // well.
                    Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (equalIndex), (firstParenthesisIndex - equalIndex), "= new java.io.FileReader");
                }
            }
        }
    }

    /// <summary>
    /// Output-side counterpart of _g614 for a variable whose member access starts at varIndex. Each
    /// step stops at its first reported change, and File.CreateText assignments to FileWriter
    /// variables are turned into FileWriter constructors. Write and WriteLine on writer kinds are
    /// rewritten according to the number and type of their arguments.
    /// </summary>
    internal static void Copyright_LorriVik_g615(ref string line, Copyright_LorriVik_g610 fileObjectType, int stringParameterExpressionStart, int varIndex)
    {
        // Close and Flush are renamed for every output kind before any kind-specific step runs.
        if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "Close", "close", 0))
            return;
        if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "Flush", "flush", 0))
            return;
        // Byte-level Write, WriteByte and ReadByte renames are skipped for OutputStreamWriter.
        if (fileObjectType != Copyright_LorriVik_g610.OutputStreamWriter)
        {
            if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "Write", "write", 3))
                return;
            if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "WriteByte", "write", 1))
                return;
            if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "ReadByte", "read", 0))
                return;
        }
        // Like the FileReader case in _g614: e.g. "w = File.CreateText(p);" becomes "w = new
        // java.io.FileWriter(p);".
        if (fileObjectType == Copyright_LorriVik_g610.FileWriter && varIndex < line.Length)
        {
            //may be just a FileWriter
            string subString = line.Substring(varIndex).TrimStart();
            if (_g1451.Copyright_LorriVik_g1455(subString, "= File.CreateText(") ||
                _g1451.Copyright_LorriVik_g1455(subString, "=File.CreateText(") ||
                _g1451.Copyright_LorriVik_g1455(subString, "= System.IO.File.CreateText(") ||
                _g1451.Copyright_LorriVik_g1455(subString, "=System.IO.File.CreateText("))
            {
                int firstParenthesisIndex = line.IndexOf('(', varIndex);
                int endParenthesisIndex = _g122._g127(line, firstParenthesisIndex, _g121.Round);
                if (endParenthesisIndex > -1)
                {
                    int equalIndex = line.IndexOf('=', varIndex);
                    Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (equalIndex), (firstParenthesisIndex - equalIndex), "= new java.io.FileWriter");
                }
                // The method ends here once the CreateText prefix matched, whether or not the
                // closing parenthesis was found and the replacement made.
                return;
            }
        }
        if (fileObjectType == Copyright_LorriVik_g610.OutputStreamWriter || fileObjectType == Copyright_LorriVik_g610.FileWriter)
        {
            // Writes made through BaseStream on a writer are renamed to write; the WriteByte form
            // is tried before the plain Write form.
            if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "BaseStream.WriteByte", "write", 1))
                return;
            if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref line, varIndex, "BaseStream.Write", "write", 3))
                return;
            // Both flags require ".Write(" or ".WriteLine(" to begin exactly at varIndex, with no
            // space before the dot; WriteLine is tested only when Write did not match.
            bool isWrite = varIndex < line.Length && _g1451.Copyright_LorriVik_g1455(line.Substring(varIndex), ".Write(");
            bool isWriteLine = !isWrite && varIndex < line.Length && _g1451.Copyright_LorriVik_g1455(line.Substring(varIndex), ".WriteLine(");
            if (isWrite || isWriteLine)
            {
                int firstParenthesisIndex = line.IndexOf('(', varIndex);
                // If firstParenthesisIndex or its matching ')' cannot be resolved, the line is
                // left unchanged.
                int endParenthesisIndex = _g122._g127(line, firstParenthesisIndex, _g121.Round);
                if (endParenthesisIndex > -1)
                {
                    // parameters is the text between the two parentheses, split on commas by the
                    // helper below.
                    string parameters = _g122._g123(line, firstParenthesisIndex, endParenthesisIndex).Trim();
                    if (parameters.Length > 0)
                    {
                        string[] parameterArray = Copyright_LorriVik_g1460._g1498(parameters, ',');
                        //only support one of the options with a count
                        if (parameterArray.Length == 3)
                        {
                            if (isWrite)
                                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, varIndex, (".Write".Length), (".write"));
                        }
                        else if (parameterArray.Length == 1)
                        {
                            string parameter = parameterArray[0].Trim();
                            string varName, operatorName, literalSuffix;
                            // The single argument is split into a name, an operator and a literal
                            // suffix; a non-empty operator means an expression, which is left
                            // unchanged.
                            _g1543._g103(parameter, true, out varName, out operatorName, out literalSuffix, false);
                            //not an expression
                            if (operatorName.Length == 0)
                            {
                                // The argument's primitive type decides the conversion below.
                                var argType = _g1543._g1583(varName);
                                // An argument with a literal suffix is converted only when it is a
                                // char, and then only for Write; the WriteLine form is left as it
                                // is.
                                if (literalSuffix.Length > 0)
                                {
                                    //doesn't support appending literal suffix with write method
                                    if (argType == PrimitiveType.Char)
                                    {
                                        if (isWrite)
                                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, varIndex, (".Write".Length), (".write"));
                                    }
                                }
                                else
                                {
                                    // String arguments can be written directly: Write is renamed,
                                    // and WriteLine becomes a write of the argument concatenated
                                    // with System.lineSeparator().
                                    if (argType == PrimitiveType.String)
                                    {
                                        if (isWrite)
                                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, varIndex, (".Write".Length), (".write"));
                                        else if (isWriteLine)
                                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, varIndex, (1 + endParenthesisIndex - varIndex), (".write(" + parameter + " + System.lineSeparator())"));
                                    }
                                    else
                                    {
                                        // Other types are wrapped in String.valueOf, e.g.
                                        // "w.WriteLine(n)" becomes "w.write(String.valueOf(n) +
                                        // System.lineSeparator())". The replaced span runs from
                                        // varIndex through the closing ')'.
                                        if (isWrite)
                                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, varIndex, (1 + endParenthesisIndex - varIndex), (".write(String.valueOf(" + parameter + "))"));
                                        else if (isWriteLine)
                                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, varIndex, (1 + endParenthesisIndex - varIndex), (".write(String.valueOf(" + parameter + ") + System.lineSeparator())"));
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
    /// Reads the intended direction from constructor argument text by plain substring tests. Write
    /// wins when "FileAccess.Write" or "FileMode.Append" appears. Read is set only when write is
    /// not, "FileAccess.Read" appears and "FileAccess.ReadWrite" does not. e.g. "p, FileMode.Open,
    /// FileAccess.ReadWrite" leaves both false, because "FileAccess.ReadWrite" does not contain
    /// "FileAccess.Write".
    /// </summary>
    private static void GetFileAccess(string parameters, out bool isRead, out bool isWrite)
    {
        bool isWriteAccess = ((parameters.Contains("FileAccess.Write")) || (parameters.Contains("FileMode.Append")));
        isWrite = isWriteAccess;
        isRead = (!isWrite && (parameters.Contains("FileAccess.Read")) && !parameters.Contains("FileAccess.ReadWrite"));
    }

    /// <summary>
    /// Raises a note for each of Stream, FileStream and MemoryStream mentioned on the line, since
    /// their Java class depends on how they are used. Each of the three notes is raised at most
    /// once per call.
    /// </summary>
    internal static void _g616(string line)
    {
        if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
            return;
        // The qualified name always triggers the note; the short name triggers it only when both
        // lookups in the else branch agree, and it is not checked when the qualified name was
        // found.
        if (Copyright_LorriVik_g1460._g1503(line, "System.IO.Stream", 0, false, true, false) > -1)
        {
            _g996._g1012(_g994.StreamAmbiguous);
        }
        else if (Copyright_LorriVik_g1460._g1503(line, "Stream", 0, false, true, false) > -1 && _g1543._g1596("Stream", "System.IO.Stream") && !_g2102._g1287("Stream"))
        {
            _g996._g1012(_g994.StreamAmbiguous);
        }

        // Same two-step test for FileStream.
        if (Copyright_LorriVik_g1460._g1503(line, "System.IO.FileStream", 0, false, true, false) > -1)
        {
            _g996._g1012(_g994.FileStreamAmbiguous);
        }
        else if (Copyright_LorriVik_g1460._g1503(line, "FileStream", 0, false, true, false) > -1 && _g1543._g1596("FileStream", "System.IO.FileStream") && !_g2102._g1287("FileStream"))
        {
            _g996._g1012(_g994.FileStreamAmbiguous);
        }

        // Same two-step test for MemoryStream.
        if (Copyright_LorriVik_g1460._g1503(line, "System.IO.MemoryStream", 0, false, true, false) > -1)
        {
            _g996._g1012(_g994.MemoryStreamAmbiguous);
        }
        else if (Copyright_LorriVik_g1460._g1503(line, "MemoryStream", 0, false, true, false) > -1 && _g1543._g1596("MemoryStream", "System.IO.MemoryStream") && !_g2102._g1287("MemoryStream"))
        {
            _g996._g1012(_g994.MemoryStreamAmbiguous);
        }
    }

    /// <summary>
    /// Entry point for rewriting stream constructor calls on one line; each converter edits the
    /// line in place, so each one sees the text left by the converters before it.
    /// </summary>
    internal static void _g617(ref string line)
    {
        //file streams must be first due to dispensing of parentheses
        ConvertFileStreamConstructors(ref line);
        ConvertMemoryStreamConstructors(ref line);
        ConvertStreamReaderConstructors(ref line);
        ConvertStreamWriterConstructors(ref line);
    }

    /// <summary>
    /// Rewrites each "new StreamReader(...)" on the line as a java.io.InputStreamReader
    /// construction. It keeps the first argument and carries over an encoding argument when one can
    /// be converted. A note is raised whenever further arguments are dropped.
    /// </summary>
    private static void ConvertStreamReaderConstructors(ref string line)
    {
        if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
            return;
        //Constructor
        foreach (string varNameType in new System.Collections.Generic.List<string> { "System.IO.StreamReader", "StreamReader" })
        {
            int conIndex = -1;
            // Each search resumes one character past the last match; the qualified spelling is
            // processed before the short one.
            while ((conIndex = Copyright_LorriVik_g1460._g1503(line, "new " + varNameType + "(", conIndex + 1, false, true, false)) > -1)
            {
                int firstParenIndex = line.IndexOf('(', conIndex);
                int endParenIndex = _g122._g127(line, firstParenIndex, _g121.Round);
                if (endParenIndex != -1)
                {
                    // An empty argument list fails the length check below, so "new StreamReader()"
                    // is left unchanged.
                    string parameters = _g122._g123(line, firstParenIndex, _g121.Round).Trim();
                    if (parameters.Length > 0)
                    {
                        string[] parameterArray = Copyright_LorriVik_g1460._g1498(parameters, ',');
                        // With one argument, only the type name is replaced.
                        if (parameterArray.Length > 1)
                        {
                            //check the encoding type
                            string encodingType = parameterArray[1].Trim();
                            // A second argument that names an Encoding is translated by
                            // _g524._g574. If that returns an empty string, the arguments are left
                            // as they are, but the type name is still replaced below.
                            if (encodingType.Contains("Encoding."))
                            {
                                string encodingValue = _g524._g574(encodingType);
                                if (encodingValue.Length > 0)
                                {
                                    string newParameters = parameterArray[0].Trim() + ", " + encodingValue;
                                    Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (firstParenIndex + 1), (endParenIndex - firstParenIndex - 1), (newParameters));
                                    // Any argument after the encoding is dropped, so the note
                                    // reports that the constructor differs.
                                    if (parameterArray.Length > 2)
                                        _g996._g1012(_g994.StreamReaderConstructorNotIdentical);
                                }
                            }
                            else
                            {
                                // A second argument without "Encoding." is dropped, e.g. "new
                                // StreamReader(s, true)" keeps only s, and a note is raised.
                                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (firstParenIndex + 1), (endParenIndex - firstParenIndex - 1), (parameterArray[0].Trim()));
                                _g996._g1012(_g994.StreamReaderConstructorNotIdentical);
                            }
                        }
                        // The type name is searched for from conIndex in the edited line, e.g.
                        // "new StreamReader(s)" becomes "new java.io.InputStreamReader(s)".
                        int varIndex = _g1451._g1458(line, varNameType, conIndex);
                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (varIndex), varNameType.Length, ("java.io.InputStreamReader"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same rewrite for "new StreamWriter(...)" into java.io.OutputStreamWriter. Here the encoding
    /// may sit in either the second or the third argument.
    /// </summary>
    private static void ConvertStreamWriterConstructors(ref string line)
    {
        if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
            return;
        //Constructor
        foreach (string varNameType in new System.Collections.Generic.List<string> { "System.IO.StreamWriter", "StreamWriter" })
        {
            int conIndex = -1;
            while ((conIndex = Copyright_LorriVik_g1460._g1503(line, "new " + varNameType + "(", conIndex + 1, false, true, false)) > -1)
            {
                int firstParenIndex = line.IndexOf('(', conIndex);
                int endParenIndex = _g122._g127(line, firstParenIndex, _g121.Round);
                if (endParenIndex != -1)
                {
                    string parameters = _g122._g123(line, firstParenIndex, _g121.Round).Trim();
                    if (parameters.Length > 0)
                    {
                        string[] parameterArray = Copyright_LorriVik_g1460._g1498(parameters, ',');
                        //check that there is a second parameter and if an encoding value exists
                        if (parameterArray.Length > 1)
                        {
                            string encodingValue = "";
                            string secondParameter = parameterArray[1].Trim();
                            // The second argument is checked for an encoding first; the third is
                            // checked only when the second contains none.
                            if (secondParameter.Contains("Encoding."))
                            {
                                encodingValue = _g524._g574(secondParameter);
                            }
                            else if (parameterArray.Length > 2)
                            {
                                string thirdParameter = parameterArray[2].Trim();
                                if (thirdParameter.Contains("Encoding."))
                                {
                                    encodingValue = _g524._g574(thirdParameter);
                                }
                            }
                            // e.g. "new StreamWriter(p, true, Encoding.UTF8)" keeps p plus the
                            // converted encoding, drops the middle argument, and raises a note
                            // because more than two arguments were given.
                            if (encodingValue.Length > 0)
                            {
                                string newParameters = parameterArray[0].Trim() + ", " + encodingValue;
                                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (firstParenIndex + 1), (endParenIndex - firstParenIndex - 1), (newParameters));
                                if (parameterArray.Length > 2)
                                    _g996._g1012(_g994.StreamWriterConstructorNotIdentical);
                            }
                            else
                            {
                                // With no convertible encoding, every argument after the first is
                                // dropped and a note is raised, e.g. "new StreamWriter(p, true)"
                                // becomes "(p)".
                                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (firstParenIndex + 1), (endParenIndex - firstParenIndex - 1), (parameterArray[0].Trim()));
                                _g996._g1012(_g994.StreamWriterConstructorNotIdentical);
                            }
                        }
                        int varIndex = _g1451._g1458(line, varNameType, conIndex);
                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (varIndex), varNameType.Length, ("java.io.OutputStreamWriter"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces the MemoryStream type name in an assignment "x = new MemoryStream(...)" with the
    /// Java class recorded for x, leaving the arguments as they are. Constructions that are not
    /// assigned are left unchanged.
    /// </summary>
    private static void ConvertMemoryStreamConstructors(ref string line)
    {
        if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
            return;
        //MemoryStream can be separate stream
        foreach (string varNameType in new System.Collections.Generic.List<string> { "System.IO.MemoryStream", "MemoryStream" })
        {
            int conIndex = -1;
            while ((conIndex = Copyright_LorriVik_g1460._g1503(line, "new " + varNameType + "(", conIndex + 1, false, true, false)) > -1)
            {
                //assignment
                if (Copyright_LorriVik_g1460._g1518(line, (conIndex - 1)) == '=')
                {
                    int findIndex = line.LastIndexOf('=', (conIndex - 1));
                    // The variable name is extracted from the text before the last '=' that
                    // precedes the construction.
                    string varName = Copyright_LorriVik_g775._g781(line.Substring(0, findIndex));
                    FieldData t = _g2102._g1331(varName);
                    // The variable's stored stream kind decides the Java class; when no field is
                    // found or its kind is None, the line is left unchanged.
                    if (t != null && t._g2061._g2043 != Copyright_LorriVik_g610.None)
                    {
                        int varIndex = _g1451._g1458(line, varNameType, conIndex);
                        string varType = _g612(t._g2061._g2043);
                        if (varType.Length > 0)
                        {
                            // e.g. with ByteArrayOutputStream recorded for ms, "ms = new
                            // MemoryStream()" becomes "ms = new java.io.ByteArrayOutputStream()".
                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (varIndex), varNameType.Length, (varType));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces each "new FileStream(...)" with a FileInputStream or FileOutputStream construction.
    /// The direction comes from the FileAccess/FileMode arguments, or else from the assigned
    /// variable's stored kind. The whole call, parentheses included, is rewritten.
    /// </summary>
    private static void ConvertFileStreamConstructors(ref string line)
    {
        if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
            return;
        //Constructor
        foreach (string varNameType in new System.Collections.Generic.List<string> { "System.IO.FileStream", "FileStream" })
        {
            int conIndex = -1;
            while ((conIndex = Copyright_LorriVik_g1460._g1503(line, "new " + varNameType + "(", conIndex + 1, false, true, false)) > -1)
            {
                int firstParenIndex = line.IndexOf('(', conIndex);
                int endParenIndex = _g122._g127(line, firstParenIndex, _g121.Round);
                if (endParenIndex != -1)
                {
                    string parameters = _g122._g123(line, firstParenIndex, _g121.Round).Trim();
                    if (parameters.Length > 0)
                    {
                        string[] parameterArray = Copyright_LorriVik_g1460._g1498(parameters, ',');
                        //in case FileAccess isn't given and from variable
                        bool isRead, isWrite;
                        // Direction is first taken from the argument text itself; see
                        // GetFileAccess.
                        GetFileAccess(parameters, out isRead, out isWrite);
                        //try to get a variable
                        if (!isRead && !isWrite && Copyright_LorriVik_g1460._g1518(line, (conIndex - 1)) == '=')
                        {
                            int findIndex = line.LastIndexOf('=', (conIndex - 1));
                            string varName = Copyright_LorriVik_g775._g781(line.Substring(0, findIndex));
                            FieldData t = _g2102._g1331(varName);
                            if (t != null && t._g2061._g2043 != Copyright_LorriVik_g610.None)
                            {
                                if (t._g2061._g2043 == Copyright_LorriVik_g610.FileInputStream)
                                {
                                    isRead = true;
                                }
                                else if (t._g2061._g2043 == Copyright_LorriVik_g610.FileOutputStream)
                                {
                                    isWrite = true;
                                }
                            }
                        }
                        // When neither direction is known, the construction is left unchanged and
                        // the search moves on.
                        if (isRead || isWrite)
                        {
                            // Only the first argument, the file name, is carried into the Java
                            // constructor.
                            string filename = parameterArray[0].Trim();
                            if (isRead)
                            {
                                // Replaces from "new" through the closing ')', e.g. "new
                                // FileStream(p, FileMode.Open, FileAccess.Read)" becomes "new
                                // java.io.FileInputStream(p)".
                                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (conIndex), (1 + endParenIndex - conIndex), ("new java.io.FileInputStream(" + filename + ")"));
                            }
                            else if (isWrite)
                            {
                                // For the output direction, the second argument is taken as the
                                // mode/access text.
                                string access = parameterArray[1].Trim();
                                //2-parameter constructor with Write or Append only for FileOutputStream
                                //3-parameter constructor in Java can support anything, but it's still ambiguous if Append is used
                                //Create mode in C# will delete the file and overwrite it in Java's two parameter constructor
                                //Truncate in C# requires a write only permission, so a different Java constructor implementation could be used
                                if (access.Contains("FileMode.Append"))
                                {
                                    //keep the Append but add the boolean parameter
                                    if (access == "FileMode.Append" || access == "System.IO.FileMode.Append")
                                    {
                                        // A plain Append mode becomes the append flag, e.g. "new
                                        // FileStream(p, FileMode.Append)" becomes "new
                                        // java.io.FileOutputStream(p, true)".
                                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (conIndex), (1 + endParenIndex - conIndex), ("new java.io.FileOutputStream(" + filename + ", true)"));
                                    }
                                    else
                                    {
                                        // An argument that contains Append but is more than the
                                        // bare value is copied through unchanged as the second
                                        // Java argument, with a note raised.
                                        _g996._g1012(_g994.FileModeAmbiguous);
                                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (conIndex), (1 + endParenIndex - conIndex), ("new java.io.FileOutputStream(" + filename + ", " + access + ")"));
                                    }
                                }
                                else if (!access.Contains("FileMode"))
                                {
                                    // A second argument that names no FileMode is likewise copied
                                    // through with a note.
                                    _g996._g1012(_g994.FileModeAmbiguous);
                                    Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (conIndex), (1 + endParenIndex - conIndex), ("new java.io.FileOutputStream(" + filename + ", " + access + ")"));
                                }
                                else //no append
                                {
                                    //delete parameters
                                    Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref line, (conIndex), (1 + endParenIndex - conIndex), ("new java.io.FileOutputStream(" + filename + ")"));
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
