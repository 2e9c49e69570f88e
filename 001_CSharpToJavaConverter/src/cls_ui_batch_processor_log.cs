using System.Collections.Generic;

static class ConversionMessages
{
	/// <summary>
	/// Dictionary.Add throws on a repeated key, so no kind added here may also be added by the four
	/// calls above. Calling this twice on the same dictionary also throws.
	/// </summary>
	internal static void AddMessageDefinitions(Dictionary<MessageKind, MessageDefinition> definitions)
	{
		TypeConversionMessages.AddMessageDefinitions(definitions);
		StatementConversionMessages.AddMessageDefinitions(definitions);
		ExpressionConversionMessages.AddMessageDefinitions(definitions);
		MemberConversionMessages.AddMessageDefinitions(definitions);

		// The severities separate work left to do, such as LINQ queries with no Java form, from
		// notes about rewrites the converter has already made.
		definitions.Add(MessageKind.NoEquivalentToLINQ, new MessageDefinition("There is no Java equivalent to LINQ queries:", MessageSeverity.ToDo, true, false));

		// This is the only definition here with Warning severity. It is raised when a constructor
		// is found outside its class.
		definitions.Add(MessageKind.ConstructorDeclaredOutsideOfType, new MessageDefinition("The following constructor is declared outside of its associated class:", MessageSeverity.Warning, true, true));

		definitions.Add(MessageKind.ArgListKeyword, new MessageDefinition("There is no equivalent to the undocumented C# '__arglist' keyword in Java:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.DynamicKeyword, new MessageDefinition("There is no Java equivalent to the C# 'dynamic' keyword:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.OverloadedMethodsCreated, new MessageDefinition("Java does not support optional parameters. Overloaded method(s) are created above:", MessageSeverity.Note, true, true));

		definitions.Add(MessageKind.NoEquivalentToOptionalParameters, new MessageDefinition("Java does not support optional parameters:", MessageSeverity.ToDo, true, true));

		definitions.Add(MessageKind.NamespaceAliases, new MessageDefinition("There is no Java equivalent to C# namespace aliases:", MessageSeverity.Note, true, false));

		definitions.Add(MessageKind.TypeAliases, new MessageDefinition("There is no Java equivalent to C# type aliases:", MessageSeverity.Note, true, false));

		definitions.Add(MessageKind.UsingBlock, new MessageDefinition("The following 'using' block is replaced by its Java equivalent:", MessageSeverity.Note, true, false));

		definitions.Add(MessageKind.CouldNotResolveNamedParameters, new MessageDefinition("C# to Java Converter could not resolve the named parameters in the following line:", MessageSeverity.ToDo, true, true));

		definitions.Add(MessageKind.ObjectInitializerHasNoEquivalent, new MessageDefinition("This type of object initializer has no direct Java equivalent:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.NoEquivalentToFixedBlocks, new MessageDefinition("There is no direct Java equivalent to 'fixed' blocks:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.NoEquivalentToExternAlias, new MessageDefinition("There is no equivalent to 'extern alias' in Java:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.FixedSizeBuffers, new MessageDefinition("Fixed-size buffers aren't available in Java:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.NoEquivalentToSizeOf, new MessageDefinition("There is no Java equivalent to 'sizeof':", MessageSeverity.ToDo, true, false));

		// A note for a string switch that the converter has already rewritten as an if-else chain
		// in Java.
		definitions.Add(MessageKind.SwitchConvertedToIfElse, new MessageDefinition("The following 'switch' operated on a string member and was converted to Java 'if-else' logic:", MessageSeverity.Note, true, false));

		definitions.Add(MessageKind.EventWireups, new MessageDefinition("Java has no equivalent to C#-style event wireups:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.StackAlloc, new MessageDefinition("There is no equivalent to 'stackalloc' in Java:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.YieldKeyword, new MessageDefinition("Java does not have an equivalent to the C# 'yield' keyword:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.NoCheckedBlocks, new MessageDefinition("There is no equivalent to an 'checked' block in Java:", MessageSeverity.ToDo, true, false));

		definitions.Add(MessageKind.NoUncheckedBlocks, new MessageDefinition("There is no equivalent to an 'unchecked' block in Java:", MessageSeverity.ToDo, true, false));
	}
}
/// <summary>
/// Records one file's log details: its name, its line count and its list of items.
/// </summary>
internal class LogEntry
{
	internal string FileName;
	internal int LineCount;
	/// <summary>
	/// The list is created with the entry, so Items is never null on a new entry and callers can
	/// add to it at once.
	/// </summary>
	internal List<LogItem> Items = new List<LogItem>();
	internal LogEntry(string fileName, int lineCount)
	{
		FileName = fileName;
		LineCount = lineCount;
	}
}
