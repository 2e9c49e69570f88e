/*
 * Keeps a static registry of Java helper classes that converted code may depend on, each entry
 * holding a file name, the class's Java source text and a Used flag. Conversion code marks entries
 * with MarkClassAsUsed. Afterwards the used classes are either appended to one output string by
 * AppendAllClassesUsedText, which clears their flags, or written as separate .java files by
 * WriteAllClasses, which leaves the flags set. The delegate entry carries no text of its own; its
 * output comes from the interfaces in ClassHelpers.DynamicallyGeneratedDelegateInterfaceText. The
 * static constructor loads the registry once, and LoadDictionary or ClearClassesUsed reset it
 * between runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class StaticListHelperMethodsDictionary
{
    /// <summary>
    /// Keyed by the helper-class enum. The values are reference objects, so their Used field can be
    /// changed while the keys are being enumerated without altering the dictionary itself.
    /// </summary>
    private static Dictionary<StaticListHelperMethodsClass, StaticListHelperMethodsStructure> ClassesDictionary;

    static StaticListHelperMethodsDictionary()
    {
        ClassesDictionary = new Dictionary<StaticListHelperMethodsClass, StaticListHelperMethodsStructure>();

        LoadDictionary();
    }

    /// <summary>
    /// Rebuilds every entry from scratch, so calling it again also resets every Used flag to false,
    /// since each new structure starts with Used unset. Most file names are the Java class name
    /// plus ".java"; the delegate entry and the two event entries are the exceptions.
    /// </summary>
    internal static void LoadDictionary()
    {
        ClassesDictionary.Clear();
        ClassesDictionary.Add(StaticListHelperMethodsClass.ListHelper, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.ListHelperClassName + ".java", JavaTargetHelperClasses.ListHelperText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.IntegerLists, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.IntegerListsClassName + ".java", JavaTargetHelperClasses.IntegerListsText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.ShortLists, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.ShortListsClassName + ".java", JavaTargetHelperClasses.ShortListsText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.ByteLists, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.ByteListsClassName + ".java", JavaTargetHelperClasses.ByteListsText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.LongLists, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.LongListsClassName + ".java", JavaTargetHelperClasses.LongListsText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.FloatLists, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.FloatListsClassName + ".java", JavaTargetHelperClasses.FloatListsText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.DoubleLists, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.DoubleListsClassName + ".java", JavaTargetHelperClasses.DoubleListsText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.BooleanLists, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.BooleanListsClassName + ".java", JavaTargetHelperClasses.BooleanListsText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.CharacterLists, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.CharacterListsClassName + ".java", JavaTargetHelperClasses.CharacterListsText));
        // Empty name and text: output for this entry is produced from the generated delegate
        // interfaces instead of from a stored class.
        ClassesDictionary.Add(StaticListHelperMethodsClass.SystemActionAndFuncDelegates, new StaticListHelperMethodsStructure("", ""));
        ClassesDictionary.Add(StaticListHelperMethodsClass.SystemEventHandler, new StaticListHelperMethodsStructure("EventHandler.java", HelperClasses.EventHandlerText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.SystemEventArgs, new StaticListHelperMethodsStructure("EventArgs.java", HelperClasses.EventArgsText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.RefObject, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.RefObjectClassName + ".java", JavaTargetHelperClasses.RefObjectText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.DateHelper, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.DateHelperClassName + ".java", JavaTargetHelperClasses.DateHelperText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.StringHelper, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.StringHelperClassName + ".java", JavaTargetHelperClasses.StringHelperText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.CSharpToJavaTryParseHelper, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.CSharpToJavaTryParseHelperClassName + ".java", JavaTargetHelperClasses.CSharpToJavaTryParseHelperText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.CSharpToJavaEventSimulation, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.CSharpToJavaEventSimulationClassName + ".java", JavaTargetHelperClasses.CSharpToJavaEventSimulationText));
        ClassesDictionary.Add(StaticListHelperMethodsClass.FloatingPointToIntegerHelper, new StaticListHelperMethodsStructure(JavaTargetHelperClasses.FloatingPointToIntegerHelperClassName + ".java", JavaTargetHelperClasses.FloatingPointToIntegerHelperClassText));
    }

    /// <summary>
    /// Keys with no entry are ignored rather than added, so only the classes loaded above can be
    /// marked.
    /// </summary>
    internal static void MarkClassAsUsed(StaticListHelperMethodsClass classType)
    {
        if (ClassesDictionary.ContainsKey(classType))
        {
            ClassesDictionary[classType].Used = true;
        }
    }

    /// <summary>
    /// Returns false for a key without an entry instead of throwing.
    /// </summary>
    internal static bool IsClassUsed(StaticListHelperMethodsClass classType)
    {
        return ClassesDictionary.ContainsKey(classType) && ClassesDictionary[classType].Used;
    }

    internal static void ClearClassesUsed()
    {
        foreach (var key in ClassesDictionary.Keys)
        {
            ClassesDictionary[key].Used = false;
        }
    }

    /// <summary>
    /// For each used entry, appends two newlines and then the class text, then clears the flag. For
    /// the delegate entry, each generated interface text is appended with the same separator.
    /// Because the flags are cleared, a second call appends nothing until classes are marked again.
    /// Example: with ListHelper and RefObject marked, the string grows by two blocks and both flags
    /// end false.
    /// </summary>
    internal static void AppendAllClassesUsedText(ref string csharpResult)
    {
        foreach (var key in ClassesDictionary.Keys)
        {
            if (ClassesDictionary[key].Used)
            {
                if (key == StaticListHelperMethodsClass.SystemActionAndFuncDelegates)
                {
                    foreach (var delegateInterfaceText in ClassHelpers.DynamicallyGeneratedDelegateInterfaceText)
                    {
                        csharpResult += StringHelper.NewLine + StringHelper.NewLine + delegateInterfaceText;
                    }
                }
                else
                {
                    csharpResult += StringHelper.NewLine + StringHelper.NewLine + ClassesDictionary[key].JavaClassText;
                }

                // When the flag is set, every "\r\n" in the whole accumulated string, not just the
                // newly appended text, is turned into "\n". This runs once per used entry.
                if (GeneralUtility.UseEnvironmentNewLineInsteadOfLineFeed)
                {
                    StringHelper.Replace(ref csharpResult, "\r\n", "\n", true, false, true);
                }

                ClassesDictionary[key].Used = false;
            }
        }
    }

    internal static void WriteAllClasses(string javaFilesOutputFolderPath)
    {
        // Removes trailing backslashes, or else trailing forward slashes, so that exactly one
        // separator is added when paths are built below. For example, "out\\" becomes "out", and
        // each file lands at "out" plus the separator plus its name.
        if (StringSearchUtility.EndsWith(javaFilesOutputFolderPath, '\\'))
        {
            javaFilesOutputFolderPath = javaFilesOutputFolderPath.TrimEnd('\\');
        }
        else if (StringSearchUtility.EndsWith(javaFilesOutputFolderPath, '/'))
        {
            javaFilesOutputFolderPath = javaFilesOutputFolderPath.TrimEnd('/');
        }

        foreach (var key in ClassesDictionary.Keys)
        {
            if (ClassesDictionary[key].Used)
            {
                var path = javaFilesOutputFolderPath + Path.DirectorySeparatorChar + ClassesDictionary[key].JavaClassName;
                // Generated delegate texts are written one file each, named after the identifier
                // that follows " interface ". For example, "public interface Action1<T>" gives
                // Action1.java, since GetRightIdentifier stops at '<'. A text without " interface
                // " is written only if it contains "class EventArgs"; other texts are not written.
                if (key == StaticListHelperMethodsClass.SystemActionAndFuncDelegates)
                {
                    foreach (var delegateInterfaceText in ClassHelpers.DynamicallyGeneratedDelegateInterfaceText)
                    {
                        var index = StringSearchUtility.IndexOf(delegateInterfaceText, " interface ");
                        if (index > -1)
                        {
                            var delegateOrEventArgsName = StringUtility.GetRightIdentifier(delegateInterfaceText.Substring(index + " interface ".Length));
                            // An empty name means the text after " interface " did not start with
                            // an identifier character, and nothing is written for it.
                            if (delegateOrEventArgsName.Length > 0)
                            {
                                var delegatePath = javaFilesOutputFolderPath + Path.DirectorySeparatorChar + delegateOrEventArgsName + ".java";
                                // The UTF8Encoding constructor flag decides whether a byte order
                                // mark is written at the start of the file.
                                IOUtility.WriteStringToFile(delegatePath, delegateInterfaceText, new UTF8Encoding(GeneralUtility.Utf8PreambleBoolean));
                            }
                        }
                        else if (StringSearchUtility.IndexOf(delegateInterfaceText, "class EventArgs") > -1)
                        {
                            var eventArgsPath = javaFilesOutputFolderPath + Path.DirectorySeparatorChar + "EventArgs.java";
                            IOUtility.WriteStringToFile(eventArgsPath, delegateInterfaceText, new UTF8Encoding(GeneralUtility.Utf8PreambleBoolean));
                        }
                    }
                    continue;
                }

                // Copied into a local so the newline replacement changes only the text written
                // out, not the stored class text.
                var classText = ClassesDictionary[key].JavaClassText;
                if (GeneralUtility.UseEnvironmentNewLineInsteadOfLineFeed)
                {
                    StringHelper.Replace(ref classText, "\r\n", "\n", true, false, true);
                }

                // Unlike AppendAllClassesUsedText, this leaves the Used flags set, so the same
                // classes are written again on a later call unless ClearClassesUsed runs first.
                IOUtility.WriteStringToFile(path, classText, new UTF8Encoding(GeneralUtility.Utf8PreambleBoolean));
            }
        }
    }

    /// <summary>
    /// Stops at the first used entry and returns false when none is marked.
    /// </summary>
    internal static bool IsAnyClassUsed
    {
        get
        {
            foreach (var key in ClassesDictionary.Keys)
            {
                if (ClassesDictionary[key].Used)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Mutable holder for one helper class. Used starts false and is the only field changed after
    /// construction.
    /// </summary>
    private class StaticListHelperMethodsStructure
    {
        internal bool Used;
        internal string JavaClassName;
        internal string JavaClassText;

        internal StaticListHelperMethodsStructure(string classJavaName, string classText)
        {
            JavaClassName = classJavaName;
            JavaClassText = classText;
        }
    }
}
