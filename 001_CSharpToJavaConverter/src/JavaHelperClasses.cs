/*
 * Keeps a static table that maps each helper class kind to a Java file name and its source text,
 * with a used flag for each kind. Conversion code marks the kinds it needs. AddUsedHelperFiles
 * then appends the marked texts to one string and clears their marks. CreateUsedHelperFiles
 * instead writes each marked kind to its own .java file in a folder and leaves the marks set. The
 * delegate kind has no text of its own; its output comes from every text in
 * ActionAndFuncHelperClasses.classes. The static constructor fills the table, and ResetClassData
 * refills it.
 */
using System;
using System.Collections.Generic;
using System.IO;

static class JavaHelperClasses
{
	/// <summary>
	/// Entries are reference objects, so setting isUsed through the indexer changes the entry
	/// without changing the dictionary itself, which keeps the foreach loops over Keys valid.
	/// </summary>
	static Dictionary<HelperClassTypes, HelperClassData> classes = new Dictionary<HelperClassTypes, HelperClassData>();

	static JavaHelperClasses()
	{
		ResetClassData();
	}

	/// <summary>
	/// Replaces every entry with a new one, so all used marks are dropped as well.
	/// </summary>
	internal static void ResetClassData()
	{
		classes.Clear();

		classes.Add(HelperClassTypes.IntegerLists, new HelperClassData(JavaTargetHelperClasses.IntegerListsClassName + ".java", JavaTargetHelperClasses.IntegerListsText));
		classes.Add(HelperClassTypes.ShortLists, new HelperClassData(JavaTargetHelperClasses.ShortListsClassName + ".java", JavaTargetHelperClasses.ShortListsText));
		classes.Add(HelperClassTypes.ByteLists, new HelperClassData(JavaTargetHelperClasses.ByteListsClassName + ".java", JavaTargetHelperClasses.ByteListsText));
		classes.Add(HelperClassTypes.LongLists, new HelperClassData(JavaTargetHelperClasses.LongListsClassName + ".java", JavaTargetHelperClasses.LongListsText));
		classes.Add(HelperClassTypes.FloatLists, new HelperClassData(JavaTargetHelperClasses.FloatListsClassName + ".java", JavaTargetHelperClasses.FloatListsText));
		classes.Add(HelperClassTypes.DoubleLists, new HelperClassData(JavaTargetHelperClasses.DoubleListsClassName + ".java", JavaTargetHelperClasses.DoubleListsText));
		classes.Add(HelperClassTypes.BooleanLists, new HelperClassData(JavaTargetHelperClasses.BooleanListsClassName + ".java", JavaTargetHelperClasses.BooleanListsText));
		classes.Add(HelperClassTypes.CharacterLists, new HelperClassData(JavaTargetHelperClasses.CharacterListsClassName + ".java", JavaTargetHelperClasses.CharacterListsText));

		// The name and text are empty because output for this kind is drawn from
		// ActionAndFuncHelperClasses.classes instead.
		classes.Add(HelperClassTypes.SystemActionAndFuncDelegates, new HelperClassData("", ""));
		classes.Add(HelperClassTypes.SystemEventHandler, new HelperClassData("EventHandler.java", HelperClasses.EventHandlerText));
		classes.Add(HelperClassTypes.SystemEventArgs, new HelperClassData("EventArgs.java", HelperClasses.EventArgsText));

		classes.Add(HelperClassTypes.RefObject, new HelperClassData(JavaTargetHelperClasses.RefObjectClassName + ".java", JavaTargetHelperClasses.RefObjectText));
		classes.Add(HelperClassTypes.DotNetToJavaDateHelper, new HelperClassData(JavaTargetHelperClasses.DotNetToJavaDateHelperClassName + ".java", JavaTargetHelperClasses.DotNetToJavaDateHelperText));
		classes.Add(HelperClassTypes.DotNetToJavaStringHelper, new HelperClassData(JavaTargetHelperClasses.DotNetToJavaStringHelperClassName + ".java", JavaTargetHelperClasses.DotNetToJavaStringHelperText));
		classes.Add(HelperClassTypes.CSharpToJavaTryParseHelper, new HelperClassData(JavaTargetHelperClasses.CSharpToJavaTryParseHelperClassName + ".java", JavaTargetHelperClasses.CSharpToJavaTryParseHelperText));
		classes.Add(HelperClassTypes.CSharpToJavaEventSimulation, new HelperClassData(JavaTargetHelperClasses.CSharpToJavaEventSimulationClassName + ".java", JavaTargetHelperClasses.CSharpToJavaEventSimulationText));
	}

	/// <summary>
	/// A kind missing from the table is ignored, not an error.
	/// </summary>
	internal static void MarkClassAsUsed(HelperClassTypes theClass)
	{
		if (classes.ContainsKey(theClass))
			classes[theClass].isUsed = true;
	}

	internal static bool IsClassUsed(HelperClassTypes theClass)
	{
		// A kind missing from the table reports false.
		return classes.ContainsKey(theClass) && classes[theClass].isUsed;
	}

    internal static void ResetClassUsageMarkings()
    {
        foreach (HelperClassTypes theClass in classes.Keys)
        {
			classes[theClass].isUsed = false;
        }
    }

	/// <summary>
	/// For each marked kind, appends two line terminators followed by its text. The delegate kind
	/// appends every delegate text in the same way. Each mark is cleared once its text is appended,
	/// so a second call adds nothing until kinds are marked again, and a later
	/// CreateUsedHelperFiles writes no files.
	/// </summary>
	internal static void AddUsedHelperFiles(ref string newFileContents)
	{
		foreach (HelperClassTypes theClass in classes.Keys)
		{
			if (classes[theClass].isUsed)
			{
				if (theClass == HelperClassTypes.SystemActionAndFuncDelegates)
				{
					foreach (string file in ActionAndFuncHelperClasses.classes)
						newFileContents = newFileContents + TextConstants.LineTerminator + TextConstants.LineTerminator + file;
				}
				else
					newFileContents = newFileContents + TextConstants.LineTerminator + TextConstants.LineTerminator + classes[theClass].fileContents;

				classes[theClass].isUsed = false;
			}
		}
	}

	internal static void CreateUsedHelperFiles(string outputFolderPath)
	{
		// TrimEnd removes every trailing instance of the matched separator, so "out//" becomes
		// "out". This means the DirectorySeparatorChar added below is not doubled.
		if (outputFolderPath.EndsWith("\\"))
			outputFolderPath = outputFolderPath.TrimEnd(new char [] { '\\' });
		else if (outputFolderPath.EndsWith("/"))
			outputFolderPath = outputFolderPath.TrimEnd(new char [] { '/' });

		string fileBeingCreated;
		
		int interfaceIndex;
		string typeNameStr;
		string typeNameFilePath;
		
		string eventArgsFilePath;

		// Unlike AddUsedHelperFiles, this loop leaves the marks set.
		foreach (HelperClassTypes theClass in classes.Keys)
		{
			if (classes[theClass].isUsed)
			{
				fileBeingCreated = outputFolderPath + System.IO.Path.DirectorySeparatorChar + classes[theClass].fileName;
				if (theClass == HelperClassTypes.SystemActionAndFuncDelegates)
				{
					foreach (string fileContents in ActionAndFuncHelperClasses.classes)
					{
						// There is no way to get the file name from the class info we have of the files,
						// so we need to get it from the class name specified in their code...

						interfaceIndex = HelperFunctions.IndexOfIgnoreCase(fileContents, " interface ");
						// The file name for a text containing " interface " (matched
						// case-insensitively) comes from the text after it, cut by
						// NamespaceManager.TrimToTypeName. If that gives an empty name, no file is
						// written.
						if (interfaceIndex > -1)
						{
							typeNameStr = fileContents.Substring(interfaceIndex + " interface ".Length);
							typeNameStr = NamespaceManager.TrimToTypeName(typeNameStr);
							if (typeNameStr.Length > 0)
							{
								typeNameFilePath = outputFolderPath + System.IO.Path.DirectorySeparatorChar + typeNameStr + ".java";

								// The flag taken from Settings.FileEncoding decides whether
								// UTF8Encoding emits a byte order mark; the other writes use the
								// same setting.
								FileHelper.WriteTextToFile(typeNameFilePath, fileContents, new System.Text.UTF8Encoding(Settings.FileEncoding));
							}
						}
						else if (HelperFunctions.IndexOfIgnoreCase(fileContents, "class EventArgs") > -1)
						{
							// A text without " interface " but containing "class EventArgs" is
							// written to EventArgs.java. Any other text is not written at all.
							eventArgsFilePath = outputFolderPath + System.IO.Path.DirectorySeparatorChar + "EventArgs.java";
							FileHelper.WriteTextToFile(eventArgsFilePath, fileContents, new System.Text.UTF8Encoding(Settings.FileEncoding));
						}

					}
				}
				else
				{
					string fileContents = classes[theClass].fileContents;

					FileHelper.WriteTextToFile(fileBeingCreated, fileContents, new System.Text.UTF8Encoding(Settings.FileEncoding));
				}
			}
		}
	}

	/// <summary>
	/// One record per kind: isUsed starts false, and the name and text are fixed when the record is
	/// built.
	/// </summary>
	class HelperClassData
	{
		internal HelperClassData(string fileName, string fileContents)
		{
			this.fileName = fileName;
			this.fileContents = fileContents;
		}
		internal bool isUsed;
		internal string fileName;
		internal string fileContents;
	}
}
