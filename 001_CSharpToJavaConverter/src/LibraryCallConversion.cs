/*
 * Rewrites C# file-system and Convert library calls inside a source-text string into Java
 * equivalents, working purely on text by finding tokens, matching round brackets, splitting
 * arguments at top-level commas and replacing character ranges. ConvertFileInfoMember converts one
 * member access on a FileInfo or DirectoryInfo value at a caller-supplied index, and moves the
 * caller's ref indices when it inserts or removes text in front of them. ConvertFileSystemCalls
 * handles static System.IO calls one API at a time, first collapsing each fully qualified form to
 * its short form so one search pattern covers both. It sets the imports flag whenever it emits
 * unqualified Files or Paths names. ConvertConvertCalls turns Convert calls into String.valueOf,
 * casts, Java parse methods or calls to a registered helper class, driven by a table of mappings.
 */
using System;
using System.Collections.Generic;

internal static partial class LibraryCallConversion
{
    //in Directory and File functions, replace .IsReadOnly with ! and canWrite() method
    internal static void ConvertFileInfoMember(ref string code, string objectName, ref int expressionStart, ref int memberIndex)
    {
        // Each candidate member is tried in turn and the first successful replacement ends the
        // method, so order matters: the chained Parent.FullName is tried before Parent so that a
        // chained access converts as one unit to getParent().
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "MoveTo", "renameTo"))
        {
            return;
        }
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "Name", "getName()"))
        {
            return;
        }
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "FullName", "getPath()"))
        {
            return;
        }
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "DirectoryName", "getParent()"))
        {
            return;
        }
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "Directory", "getParentFile()")) //"Directory" here is for FileInfo
        {
            return;
        }
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "Parent.FullName", "getParent()")) //DirectoryInfo
        {
            return;
        }
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "Parent", "getParentFile()"))
        {
            return;
        }
        // Properties that Java exposes as methods gain their call parentheses here, for example
        // file.Exists becomes file.exists().
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "Exists", "exists()"))
        {
            return;
        }
        // The C# text includes its empty argument list, so only a parameterless Delete() call is
        // matched.
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "Delete()", "delete()"))
        {
            return;
        }
        if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "Length", "length()")) //FileInfo
        {
            return;
        }

        // memberIndex points at the dot before the member, and the bounds check keeps Substring
        // from throwing when the index is at the end of the code.
        if (memberIndex < code.Length && TokenMatcher.StartsWithToken(code.Substring(memberIndex), ".IsReadOnly"))
        {
            // Only an assignment of the literal true has a direct rewrite, becoming a
            // setReadOnly() call.
            if (CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "IsReadOnly = true", "setReadOnly()"))
            {
                return;
            }
            string assignmentLeft, assignmentRight;
            // Any other assignment to IsReadOnly, such as one assigning false, is left unchanged;
            // only reads are converted below.
            if (CodeReplacement.IsAssignmentTarget(code, "IsReadOnly", expressionStart, out assignmentLeft, out assignmentRight))
            { //check for assignment
                //skip it
            }
            else
            {
                // A read of IsReadOnly becomes canWrite(), which has the opposite meaning, so the
                // expression's negation has to be flipped next: an existing '!' is removed,
                // otherwise one is added.
                CodeReplacement.ReplaceMemberAt(ref code, memberIndex, "IsReadOnly", "canWrite()"); //this covers both FileInfo and DirectoryInfo

                // The expressionStart > 0 guard keeps the lookback from reading before the start
                // of the code when the expression opens the string.
                if (expressionStart > 0 && TextHelper.PreviousNonWhitespaceChar(code, expressionStart - 1) == '!')
                {
                    // LastIndexOf finds the '!' even when whitespace separates it from the
                    // expression, since only the nearest non-whitespace character was checked.
                    int notIndex = code.LastIndexOf('!', expressionStart - 1);
                    code = code.Remove(notIndex, 1);
                    // When exactly one whitespace character sat between '!' and the expression, it
                    // now sits at notIndex and is removed too. For example, "! f.IsReadOnly"
                    // becomes "f.canWrite()" and both indices move back by 2. "!f.IsReadOnly" or
                    // "!  f" only lose the '!' and move back by 1.
                    if (notIndex == expressionStart - 2)
                    {
                        code = code.Remove(notIndex, 1);
                        expressionStart = expressionStart - 2;
                        memberIndex = memberIndex - 2;
                    }
                    else
                    {
                        expressionStart = expressionStart - 1;
                        memberIndex = memberIndex - 1;
                    }
                }
                else
                {
                    // The two inserted characters sit before both ref indices, so each is moved
                    // forward by 2 to keep pointing at the same expression: "f.IsReadOnly" at
                    // index 0 becomes "! f.canWrite()".
                    code = code.Insert(expressionStart, "! ");
                    expressionStart = expressionStart + 2;
                    memberIndex = memberIndex + 2;
                }
            }
        }
    }

    /// <summary>
    /// Runs a fixed sequence of per-API passes over the code. Most passes follow the same pattern:
    /// find the next call and its matching ')', split the trimmed arguments outside brackets, and
    /// replace the whole call only when the argument count fits. Any other overload is left
    /// untouched.
    /// </summary>
    private static void ConvertFileSystemCalls(ref string code, ImportRequirements imports)
    {
        // The qualified System.IO form of each separator is replaced before the short Path form,
        // so the full qualified name is converted as a whole.
        TextHelper.ReplaceToken(ref code, "System.IO.Path.DirectorySeparatorChar", "java.io.File.separatorChar", true, false, true);
        TextHelper.ReplaceToken(ref code, "Path.DirectorySeparatorChar", "java.io.File.separatorChar", true, false, true);
        TextHelper.ReplaceToken(ref code, "System.IO.Path.PathSeparator", "java.io.File.pathSeparatorChar", true, false, true);
        TextHelper.ReplaceToken(ref code, "Path.PathSeparator", "java.io.File.pathSeparatorChar", true, false, true);

        TextHelper.ReplaceToken(ref code, "System.IO.File.Copy", "File.Copy", true, false, true);
        int copyIndex = -1;
        int copyOpen;
        int copyClose;
        string copyArguments;
        string[] copyParts;

        // Each search resumes one character after the previous match, so a call left unconverted
        // because its arguments did not fit is passed over instead of being found again.
        while ((copyIndex = TextHelper.FindToken(code, "File.Copy(", copyIndex + 1, false, true, false)) > -1)
        {
            copyOpen = code.IndexOf('(', copyIndex);
            copyClose = BracketHelper.FindMatchingCloseBracket(code, copyOpen, BracketType.Round);
            // A call without a matching ')' ends this pass entirely, so any later File.Copy calls
            // in the code stay unconverted.
            if (copyClose == -1)
            {
                break;
            }

            copyArguments = BracketHelper.GetBracketContents(code, copyOpen, copyClose).Trim();
            if (copyArguments.Length != 0)
            {
                copyParts = TextHelper.SplitOutsideBrackets(copyArguments, ',');
                // Two arguments, or a literal false third argument, copy without overwriting. A
                // literal true adds REPLACE_EXISTING, so File.Copy(a, b, true) becomes
                // Files.copy(Paths.get(a), Paths.get(b), StandardCopyOption.COPY_ATTRIBUTES,
                // StandardCopyOption.REPLACE_EXISTING). A variable third argument matches neither
                // branch and is left as C#.
                if (copyParts.Length == 2 || (copyParts.Length == 3 && copyParts[2].Trim() == "false"))
                {
                    // The emitted text uses the unqualified names Files, Paths and
                    // StandardCopyOption, so the flag is raised for whatever adds the matching
                    // imports.
                    imports.RequiresNioFile = true;
                    // The length 1 + copyClose - copyIndex spans from the start of "File.Copy"
                    // through its closing ')', so the whole call including its arguments is
                    // replaced.
                    TextHelper.ReplaceRange(ref code, copyIndex, 1 + copyClose - copyIndex, "Files.copy(Paths.get(" + copyParts[0].Trim() + "), Paths.get(" + copyParts[1].Trim() + "), StandardCopyOption.COPY_ATTRIBUTES)");
                }
                else if (copyParts.Length == 3 && copyParts[2].Trim() == "true")
                {
                    imports.RequiresNioFile = true;
                    TextHelper.ReplaceRange(ref code, copyIndex, 1 + copyClose - copyIndex, "Files.copy(Paths.get(" + copyParts[0].Trim() + "), Paths.get(" + copyParts[1].Trim() + "), StandardCopyOption.COPY_ATTRIBUTES, StandardCopyOption.REPLACE_EXISTING)");
                }
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.File.Move", "File.Move", true, false, true);
        int moveIndex = -1;
        int moveOpen;
        int moveClose;
        string moveArguments;
        string[] moveParts;

        // Only the two-argument form is converted; a File.Move call with any other argument count
        // keeps its C# text.
        while ((moveIndex = TextHelper.FindToken(code, "File.Move(", moveIndex + 1, false, true, false)) > -1)
        {
            moveOpen = code.IndexOf('(', moveIndex);
            moveClose = BracketHelper.FindMatchingCloseBracket(code, moveOpen, BracketType.Round);
            if (moveClose == -1)
            {
                break;
            }

            moveArguments = BracketHelper.GetBracketContents(code, moveOpen, moveClose).Trim();
            if (moveArguments.Length != 0)
            {
                moveParts = TextHelper.SplitOutsideBrackets(moveArguments, ',');
                if (moveParts.Length == 2)
                {
                    imports.RequiresNioFile = true;
                    TextHelper.ReplaceRange(ref code, moveIndex, 1 + moveClose - moveIndex, "Files.move(Paths.get(" + moveParts[0].Trim() + "), Paths.get(" + moveParts[1].Trim() + "))");
                }
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.File.Exists", "File.Exists", true, false, true);
        // The single-argument static call is rewritten as an instance call on a java.io.File built
        // from that argument.
        CodeReplacement.ReplaceStaticCallWithInstanceCall(ref code, "File.Exists", "isFile()", "java.io.File", 1); //here isFile() means regular file

        TextHelper.ReplaceToken(ref code, "System.IO.Directory.Exists", "Directory.Exists", true, false, true);
        CodeReplacement.ReplaceStaticCallWithInstanceCall(ref code, "Directory.Exists", "isDirectory()", "java.io.File", 1);

        TextHelper.ReplaceToken(ref code, "System.IO.File.Delete", "File.Delete", true, false, true);
        CodeReplacement.ReplaceStaticCallWithInstanceCall(ref code, "File.Delete", "delete()", "java.io.File", 1);

        TextHelper.ReplaceToken(ref code, "System.IO.Directory.CreateDirectory", "Directory.CreateDirectory", true, false, true);
        // mkdirs() is used because CreateDirectory also creates any missing parent directories.
        CodeReplacement.ReplaceStaticCallWithInstanceCall(ref code, "Directory.CreateDirectory", "mkdirs()", "java.io.File", 1);

        //certainly not a sufficient replacement for Java, but usually works
        TextHelper.ReplaceToken(ref code, "System.IO.Directory.Move", "Directory.Move", true, false, true);
        int directoryMoveIndex = -1;
        int directoryMoveOpen;
        int directoryMoveClose;
        string directoryMoveArguments;
        string[] directoryMoveParts;

        // The emitted renameTo text is fully qualified, so unlike the copy and move passes this
        // pass leaves the import flag alone.
        while ((directoryMoveIndex = TextHelper.FindToken(code, "Directory.Move(", directoryMoveIndex + 1, false, true, false)) > -1)
        {
            directoryMoveOpen = code.IndexOf('(', directoryMoveIndex);
            directoryMoveClose = BracketHelper.FindMatchingCloseBracket(code, directoryMoveOpen, BracketType.Round);
            if (directoryMoveClose == -1)
            {
                break;
            }

            directoryMoveArguments = BracketHelper.GetBracketContents(code, directoryMoveOpen, directoryMoveClose).Trim();
            if (directoryMoveArguments.Length > 0)
            {
                directoryMoveParts = TextHelper.SplitOutsideBrackets(directoryMoveArguments, ',');
                if (directoryMoveParts.Length == 2)
                {
                    TextHelper.ReplaceRange(ref code, directoryMoveIndex, 1 + directoryMoveClose - directoryMoveIndex, "(new java.io.File(" + directoryMoveParts[0].Trim() + ")).renameTo(new java.io.File(" + directoryMoveParts[1].Trim() + "))");
                }
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.Path.IsPathRooted", "Path.IsPathRooted", true, false, true);
        int rootedIndex = -1;
        int rootedOpen;
        int rootedClose;
        string rootedArguments;
        string[] rootedParts;

        while ((rootedIndex = TextHelper.FindToken(code, "Path.IsPathRooted(", rootedIndex + 1, false, true, false)) > -1)
        {
            rootedOpen = code.IndexOf('(', rootedIndex);
            rootedClose = BracketHelper.FindMatchingCloseBracket(code, rootedOpen, BracketType.Round);
            if (rootedClose == -1)
            {
                break;
            }

            rootedArguments = BracketHelper.GetBracketContents(code, rootedOpen, rootedClose).Trim();
            if (rootedArguments.Length > 0)
            {
                rootedParts = TextHelper.SplitOutsideBrackets(rootedArguments, ',');
                // Only a single-argument call is converted; the emitted root check uses the fully
                // qualified Paths class, so no import flag is needed.
                if (rootedParts.Length == 1)
                {
                    TextHelper.ReplaceRange(ref code, rootedIndex, 1 + rootedClose - rootedIndex, "java.nio.file.Paths.get(" + rootedArguments + ").getRoot() != null");
                }
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.Path.Combine", "Path.Combine", true, false, true);
        int combineIndex = -1;
        int combineOpen;
        int combineClose;
        string combineArguments;
        string[] combineParts;
        string combineFirst;

        while ((combineIndex = TextHelper.FindToken(code, "Path.Combine(", combineIndex + 1, false, true, false)) > -1)
        {
            combineOpen = code.IndexOf('(', combineIndex);
            combineClose = BracketHelper.FindMatchingCloseBracket(code, combineOpen, BracketType.Round);
            if (combineClose == -1)
            {
                break;
            }

            combineArguments = BracketHelper.GetBracketContents(code, combineOpen, combineClose).Trim();
            if (combineArguments.Length > 0)
            {
                combineParts = TextHelper.SplitOutsideBrackets(combineArguments, ',');
                // Only two-part combines are converted; three or more arguments stay as
                // Path.Combine.
                if (combineParts.Length == 2)
                {
                    combineFirst = combineParts[0].Trim();
                    // This check must run before the CurrentDirectory replacement further down,
                    // because afterwards the first argument would no longer read as
                    // Environment.CurrentDirectory. For example,
                    // Path.Combine(Environment.CurrentDirectory, "a.txt") becomes
                    // java.nio.file.Paths.get("").toAbsolutePath().resolve("a.txt").toString().
                    if (combineFirst == "Environment.CurrentDirectory" || combineFirst == "System.Environment.CurrentDirectory")
                    {
                        TextHelper.ReplaceRange(ref code, combineIndex, 1 + combineClose - combineIndex, "java.nio.file.Paths.get(\"\").toAbsolutePath().resolve(" + combineParts[1].Trim() + ").toString()");
                    }
                    else
                    {
                        TextHelper.ReplaceRange(ref code, combineIndex, 1 + combineClose - combineIndex, "java.nio.file.Paths.get(" + combineParts[0].Trim() + ").resolve(" + combineParts[1].Trim() + ").toString()");
                    }
                }
            }
        }

        // Remaining reads of the current directory, outside any Combine call, become the absolute
        // path of the empty relative path.
        TextHelper.ReplaceToken(ref code, "System.Environment.CurrentDirectory", "java.nio.file.Paths.get(\"\").toAbsolutePath().toString()", true, false, true);
        TextHelper.ReplaceToken(ref code, "Environment.CurrentDirectory", "java.nio.file.Paths.get(\"\").toAbsolutePath().toString()", true, false, true);

        TextHelper.ReplaceToken(ref code, "System.IO.Path.GetFullPath", "Path.GetFullPath", true, false, true);
        int fullPathIndex = -1;
        int fullPathOpen;
        int fullPathClose;
        string fullPathArgument;

        // The whole trimmed argument text is wrapped without splitting, so any non-empty argument
        // list is converted.
        while ((fullPathIndex = TextHelper.FindToken(code, "Path.GetFullPath(", fullPathIndex + 1, false, true, false)) > -1)
        {
            fullPathOpen = code.IndexOf('(', fullPathIndex);
            fullPathClose = BracketHelper.FindMatchingCloseBracket(code, fullPathOpen, BracketType.Round);
            if (fullPathClose == -1)
            {
                break;
            }

            fullPathArgument = BracketHelper.GetBracketContents(code, fullPathOpen, fullPathClose).Trim();
            if (fullPathArgument.Length > 0)
            {
                // The call is rewritten as a new java.io.File on the argument followed by
                // getAbsolutePath(); empty parentheses leave the call unchanged.
                TextHelper.ReplaceRange(ref code, fullPathIndex, 1 + fullPathClose - fullPathIndex, "(new java.io.File(" + fullPathArgument + ")).getAbsolutePath()");
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.Path.GetFileName", "Path.GetFileName", true, false, true);
        int fileNameIndex = -1;
        int fileNameOpen;
        int fileNameClose;
        string fileNameArgument;

        while ((fileNameIndex = TextHelper.FindToken(code, "Path.GetFileName(", fileNameIndex + 1, false, true, false)) > -1)
        {
            fileNameOpen = code.IndexOf('(', fileNameIndex);
            fileNameClose = BracketHelper.FindMatchingCloseBracket(code, fileNameOpen, BracketType.Round);
            if (fileNameClose == -1)
            {
                break;
            }

            fileNameArgument = BracketHelper.GetBracketContents(code, fileNameOpen, fileNameClose).Trim();
            // The file-name call is rewritten as a new java.io.File on the argument followed by
            // getName(); an empty argument list is left as C#.
            if (fileNameArgument.Length > 0)
            {
                TextHelper.ReplaceRange(ref code, fileNameIndex, 1 + fileNameClose - fileNameIndex, "(new java.io.File(" + fileNameArgument + ")).getName()");
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.Path.GetDirectoryName", "Path.GetDirectoryName", true, false, true);
        int directoryNameIndex = -1;
        int directoryNameOpen;
        int directoryNameClose;
        string directoryNameArgument;

        while ((directoryNameIndex = TextHelper.FindToken(code, "Path.GetDirectoryName(", directoryNameIndex + 1, false, true, false)) > -1)
        {
            directoryNameOpen = code.IndexOf('(', directoryNameIndex);
            directoryNameClose = BracketHelper.FindMatchingCloseBracket(code, directoryNameOpen, BracketType.Round);
            if (directoryNameClose == -1)
            {
                break;
            }

            directoryNameArgument = BracketHelper.GetBracketContents(code, directoryNameOpen, directoryNameClose).Trim();
            if (directoryNameArgument.Length > 0)
            {
                // The directory-name call becomes getParent() on a new java.io.File, which yields
                // the parent path text.
                TextHelper.ReplaceRange(ref code, directoryNameIndex, 1 + directoryNameClose - directoryNameIndex, "(new java.io.File(" + directoryNameArgument + ")).getParent()");
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.Directory.GetParent", "Directory.GetParent", true, false, true);
        int parentIndex = -1;
        int parentOpen;
        int parentClose;

        while ((parentIndex = TextHelper.FindToken(code, "Directory.GetParent(", parentIndex + 1, false, true, false)) > -1)
        {
            parentOpen = code.IndexOf('(', parentIndex);
            parentClose = BracketHelper.FindMatchingCloseBracket(code, parentOpen, BracketType.Round);
            if (parentClose == -1)
            {
                break;
            }

            // GetParent is converted only when directly followed by .FullName; a bare GetParent
            // call is left unchanged.
            if (parentClose + 1 < code.Length && TokenMatcher.StartsWithToken(code.Substring(parentClose + 1), ".FullName"))
            {
                // The later .FullName is replaced first so that parentIndex, which lies before it,
                // still points at "Directory.GetParent" for the second replacement. Together they
                // turn Directory.GetParent(p).FullName into (new java.io.File(p)).getParent().
                TextHelper.ReplaceRange(ref code, parentClose + 1, ".FullName".Length, ").getParent()");
                TextHelper.ReplaceRange(ref code, parentIndex, "Directory.GetParent".Length, "(new java.io.File");
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.Directory.Delete", "Directory.Delete", true, false, true);
        int directoryDeleteIndex = -1;
        int directoryDeleteOpen;
        int directoryDeleteClose;
        string directoryDeleteArguments;
        string[] directoryDeleteParts;

        while ((directoryDeleteIndex = TextHelper.FindToken(code, "Directory.Delete(", directoryDeleteIndex + 1, false, true, false)) > -1)
        {
            directoryDeleteOpen = code.IndexOf('(', directoryDeleteIndex);
            directoryDeleteClose = BracketHelper.FindMatchingCloseBracket(code, directoryDeleteOpen, BracketType.Round);
            if (directoryDeleteClose == -1)
            {
                break;
            }

            directoryDeleteArguments = BracketHelper.GetBracketContents(code, directoryDeleteOpen, directoryDeleteClose).Trim();
            if (directoryDeleteArguments.Length != 0)
            {
                directoryDeleteParts = TextHelper.SplitOutsideBrackets(directoryDeleteArguments, ',');
                // Only the single-argument form is converted; a call carrying a recursive flag
                // keeps its C# text.
                if (directoryDeleteParts.Length == 1)
                {
                    TextHelper.ReplaceRange(ref code, directoryDeleteIndex, 1 + directoryDeleteClose - directoryDeleteIndex, "(new java.io.File(" + directoryDeleteParts[0].Trim() + ")).delete()");
                }
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.Directory.GetFiles", "Directory.GetFiles", true, false, true);
        int getFilesIndex = -1;
        int getFilesOpen;
        int getFilesClose;
        string getFilesArguments;
        string[] getFilesParts;

        while ((getFilesIndex = TextHelper.FindToken(code, "Directory.GetFiles(", getFilesIndex + 1, false, true, false)) > -1)
        {
            getFilesOpen = code.IndexOf('(', getFilesIndex);
            getFilesClose = BracketHelper.FindMatchingCloseBracket(code, getFilesOpen, BracketType.Round);
            if (getFilesClose == -1)
            {
                break;
            }

            getFilesArguments = BracketHelper.GetBracketContents(code, getFilesOpen, getFilesClose).Trim();
            if (getFilesArguments.Length != 0)
            {
                getFilesParts = TextHelper.SplitOutsideBrackets(getFilesArguments, ',');
                // Only the single-argument form is converted; calls that also pass a search
                // pattern or option are left unchanged.
                if (getFilesParts.Length == 1)
                {
                    TextHelper.ReplaceRange(ref code, getFilesIndex, 1 + getFilesClose - getFilesIndex, "(new java.io.File(" + getFilesArguments + ")).list(java.io.File::isFile)");
                }
            }
        }

        TextHelper.ReplaceToken(ref code, "System.IO.Directory.GetDirectories", "Directory.GetDirectories", true, false, true);
        int getDirectoriesIndex = -1;
        int getDirectoriesOpen;
        int getDirectoriesClose;
        string getDirectoriesArguments;
        string[] getDirectoriesParts;

        while ((getDirectoriesIndex = TextHelper.FindToken(code, "Directory.GetDirectories(", getDirectoriesIndex + 1, false, true, false)) > -1)
        {
            getDirectoriesOpen = code.IndexOf('(', getDirectoriesIndex);
            getDirectoriesClose = BracketHelper.FindMatchingCloseBracket(code, getDirectoriesOpen, BracketType.Round);
            if (getDirectoriesClose == -1)
            {
                break;
            }

            getDirectoriesArguments = BracketHelper.GetBracketContents(code, getDirectoriesOpen, getDirectoriesClose).Trim();
            if (getDirectoriesArguments.Length != 0)
            {
                getDirectoriesParts = TextHelper.SplitOutsideBrackets(getDirectoriesArguments, ',');
                // Directories are listed the same way as files above, but with
                // java.io.File::isDirectory as the filter; calls with more than one argument are
                // left unchanged.
                if (getDirectoriesParts.Length == 1)
                {
                    TextHelper.ReplaceRange(ref code, getDirectoriesIndex, 1 + getDirectoriesClose - getDirectoriesIndex, "(new java.io.File(" + getDirectoriesArguments + ")).list(java.io.File::isDirectory)");
                }
            }
        }
    }

    /// <summary>
    /// Converts System.Convert calls in the code in a fixed order. ToString, ToChar, ToDateTime and
    /// ToDecimal are handled by their own rewrites before the table-driven pass, which uses each
    /// mapping's Java parse method, cast type or the floating-point helper class.
    /// </summary>
    internal static void ConvertConvertCalls(ref string code)
    {
        // Every pattern handled here contains a dot, so code without one cannot hold a match and
        // is returned unchanged.
        if (code.IndexOf('.') == -1)
        {
            return;
        }

        // This value is passed as the final flag of most token searches and replacements below; it
        // is false only when the current conversion type is VB code.
        bool includeVbConvert = App.CurrentConversionType != ConversionType.VBCode;

        // The System. prefix is stripped from every mapped method and from the four separately
        // handled methods, so the later searches only need the short Convert.X form. The stripping
        // is skipped entirely when "System." does not occur.
        if (TextHelper.FindToken(code, "System.", 0, false, true, false) > -1)
        {
            foreach (ConvertMapping mapping in Copyright_LorriVik_m20)
            {
                TextHelper.ReplaceToken(ref code, "System." + mapping.SourceMethod, mapping.SourceMethod, true, false, includeVbConvert);
            }

            TextHelper.ReplaceToken(ref code, "System.Convert.ToString", "Convert.ToString", true, false, includeVbConvert);
            TextHelper.ReplaceToken(ref code, "System.Convert.ToChar", "Convert.ToChar", true, false, includeVbConvert);
            TextHelper.ReplaceToken(ref code, "System.Convert.ToDateTime", "Convert.ToDateTime", true, false, includeVbConvert);
            TextHelper.ReplaceToken(ref code, "System.Convert.ToDecimal", "Convert.ToDecimal", true, false, includeVbConvert);
        }

        TextHelper.ReplaceToken(ref code, "Convert.ToString", "String.valueOf", true, false, includeVbConvert);
        CodeReplacement.ReplaceCallWithCast(ref code, "Convert.ToChar", "char"); //use the char cast operator

        int dateOpen, dateClose, callIndex, callOpen, callClose;
        string dateArgument, castExpression, argument;
        string[] arguments;
        NumericLiteralType literalType;
        string helperMethod;

        int dateIndex = -1;
        while ((dateIndex = TextHelper.FindToken(code, "Convert.ToDateTime(", dateIndex + 1, false, true, false)) > -1)
        {
            dateOpen = code.IndexOf('(', dateIndex);
            dateClose = BracketHelper.FindMatchingCloseBracket(code, dateOpen, BracketType.Round);
            // Unlike the file-system loops, a call without a matching ')' is skipped here and the
            // search continues with the next occurrence.
            if (dateClose > -1)
            {
                dateArgument = BracketHelper.GetBracketContents(code, dateOpen, dateClose).Trim();
                // With java.time enabled, a literal argument keeps its parentheses and only the
                // method name changes, so Convert.ToDateTime(s) becomes
                // java.time.LocalDateTime.parse(s). Every other case drops the call and casts the
                // bare argument, for example (java.time.LocalDateTime)x.
                if (LiteralHelper.IsStringLiteral(dateArgument)) //If it was a string literal, use a cast to java.util.Date
                {
                    if (Settings.UseJavaTime)
                    {
                        TextHelper.ReplaceRange(ref code, dateIndex, "Convert.ToDateTime".Length, "java.time.LocalDateTime.parse");
                    }
                    else
                    {
                        TextHelper.ReplaceRange(ref code, dateIndex, 1 + dateClose - dateIndex, "(java.util.Date)" + dateArgument);
                    }
                }
                else
                {
                    if (Settings.UseJavaTime)
                    {
                        TextHelper.ReplaceRange(ref code, dateIndex, 1 + dateClose - dateIndex, "(java.time.LocalDateTime)" + dateArgument);
                    }
                    else
                    {
                        TextHelper.ReplaceRange(ref code, dateIndex, 1 + dateClose - dateIndex, "(java.util.Date)" + dateArgument);
                    }
                }
            }
        }

        CodeReplacement.ReplaceCallWithCast(ref code, "Convert.ToDecimal", "java.math.BigDecimal");

        // The table-driven pass runs only if some short Convert. call survived the earlier
        // rewrites.
        if (TextHelper.FindToken(code, "Convert.", 0, false, includeVbConvert, false) > -1)
        {
            foreach (ConvertMapping mapping in Copyright_LorriVik_m20)
            {
                // The search position is reset for each mapping because every mapping scans the
                // whole code from the start.
                callIndex = -1;
                while ((callIndex = TextHelper.FindToken(code, mapping.SourceMethod + "(", callIndex + 1, false, includeVbConvert, false)) > -1)
                {
                    callOpen = code.IndexOf('(', callIndex);
                    // The argument is read before any check for a matching ')'; that closing
                    // bracket is located only after the literal case below.
                    argument = BracketHelper.GetBracketContents(code, callOpen, BracketType.Round).Trim();

                    if (LiteralHelper.IsStringLiteral(argument)) //string literals, such as "0x10", are parsed
                    {
                        // Only the method name is swapped for the mapping's parse method, so the
                        // original argument list stays in place; the continue resumes the search
                        // after this call.
                        TextHelper.ReplaceRange(ref code, callIndex, mapping.SourceMethod.Length, mapping.JavaParseMethod);
                        continue;
                    }

                    callClose = BracketHelper.FindMatchingCloseBracket(code, callOpen, BracketType.Round);
                    // Reset for each call so that the cast built below never carries over text
                    // from a previous call.
                    castExpression = "";

                    switch (mapping.SourceMethod)
                    {
                        // All integral targets share one path: an explicit base, a floating
                        // literal, or the general cast handled after the switch.
                        case "Convert.ToByte":
                        case "Convert.ToSByte":
                        case "Convert.ToInt16":
                        case "Convert.ToUInt16":
                        case "Convert.ToInt32":
                        case "Convert.ToUInt32":
                        case "Convert.ToInt64":
                        case "Convert.ToUInt64":
                            arguments = TextHelper.SplitOutsideBrackets(argument, ',');
                            // A two-argument call has a numeric base. With a literal base such as
                            // Convert.ToInt32(s, 16), only the name changes to the parse method
                            // and both arguments stay. With a non-literal base the call is left
                            // untouched, and either way the continue skips the cast.
                            if (arguments.Length == 2)
                            {
                                if (LiteralHelper.IsIntegerLiteral(arguments[1]))
                                {
                                    TextHelper.ReplaceRange(ref code, callIndex, mapping.SourceMethod.Length, mapping.JavaParseMethod);
                                }
                                continue;
                            }

                            // A single floating-point or decimal literal is sent to a helper
                            // method instead of a plain cast.
                            literalType = LiteralHelper.GetNumericLiteralType(argument);
                            if (literalType == NumericLiteralType.Double
                                || literalType == NumericLiteralType.Float
                                || literalType == NumericLiteralType.Decimal)
                            {
                                // Registering the helper class makes sure it exists for the
                                // emitted call to reference.
                                HelperClassRegistry.Require(HelperClass.FloatingPointToIntegerHelper);
                                helperMethod = "";
                                // Signed and unsigned targets of the same width share one helper,
                                // and both byte targets use ToSByte.
                                switch (mapping.SourceMethod)
                                {
                                    case "Convert.ToByte":
                                    case "Convert.ToSByte":
                                        helperMethod = "ToSByte";
                                        break;
                                    case "Convert.ToInt16":
                                    case "Convert.ToUInt16":
                                        helperMethod = "ToInt16";
                                        break;
                                    case "Convert.ToInt32":
                                    case "Convert.ToUInt32":
                                        helperMethod = "ToInt32";
                                        break;
                                    case "Convert.ToInt64":
                                    case "Convert.ToUInt64":
                                        helperMethod = "ToInt64";
                                        break;
                                }
                                if (literalType == NumericLiteralType.Decimal)
                                {
                                    // A decimal literal gets .doubleValue() appended, so the
                                    // helper receives it as a double in the same way as the other
                                    // floating literals.
                                    TextHelper.ReplaceRange(ref code, callIndex, 1 + callClose - callIndex, JavaTargetHelperClasses.FloatingPointToIntegerHelperClassName + "." + helperMethod + "(" + argument + ".doubleValue())");
                                }
                                else
                                {
                                    TextHelper.ReplaceRange(ref code, callIndex, 1 + callClose - callIndex, JavaTargetHelperClasses.FloatingPointToIntegerHelperClassName + "." + helperMethod + "(" + argument + ")");
                                }
                                continue;
                            }
                            // Any other single argument leaves the switch and falls through to the
                            // general cast; mappings that are not integral go straight there too.
                            break;
                    }

                    if (castExpression.Length == 0)
                    {
                        // Arguments that need grouping are wrapped so the cast applies to the
                        // whole expression. With a cast type T, Convert.ToInt32(a + b) becomes
                        // (T)(a + b), while a simple argument gives (T)x.
                        if (ExpressionHelper.NeedsParentheses(argument))
                        {
                            castExpression = "(" + mapping.JavaCastType + ")(" + argument + ")";
                        }
                        else
                        {
                            castExpression = "(" + mapping.JavaCastType + ")" + argument;
                        }
                    }

                    // Only the character immediately after the ')' is checked, so
                    // Convert.ToInt32(x).ToString() becomes ((T)x).ToString().
                    if (callClose > -1
                                && (code.Length > callClose + 1
                                        && code[callClose + 1] == '.'))
                    {
                        castExpression = "(" + castExpression + ")"; //keeps a following member access applied to the converted value
                    }

                    // The whole call, from the method name through its ')', is replaced by the
                    // built cast; the search then resumes just after callIndex.
                    TextHelper.ReplaceRange(ref code, callIndex, 1 + callClose - callIndex, castExpression);
                }
            }
        }
    }
}
