/*
 * Fills a caller-supplied dictionary with fifteen fixed notes that the converter can attach to its
 * output, each mapping a CommentNote key to a CommentMessage built from text, a PriorityLevel and
 * two flags. Every entry passes true as its third argument. The fourth argument is true only for
 * the attribute, shadowing, unsigned-type, value-type and namespace notes. The
 * right-shift-not-replaced text is also exposed as a property, so it can be read without the
 * dictionary.
 */
using System.Collections.Generic;
using System.Windows.Forms;

static class CommentMessages
{
	/// <summary>
	/// Dictionary.Add throws ArgumentException for a key already present, so this can fill a given
	/// dictionary only once and fails if the caller already added any of these keys; a null
	/// dictionary throws at the first Add.
	/// </summary>
	internal static void AddToCommentsDictionary(Dictionary<CommentNote, CommentMessage> comments)
	{
		comments.Add(CommentNote.OperatorOverloadNotConverted,
			new CommentMessage($"The following operator overload is not converted by {Application.ProductName}:", PriorityLevel.ToDo, true, false));
		comments.Add(CommentNote.InterfaceMethodsWillNeedAdjustment,
			new CommentMessage("The interface type was changed to the closest equivalent Java type, but the methods implemented will need adjustment:", PriorityLevel.ToDo, true, false));
		comments.Add(CommentNote.PartialMethods,
			new CommentMessage("Java does not support 'partial' methods:", PriorityLevel.ToDo, true, false));
		comments.Add(CommentNote.Attributes,
			new CommentMessage("Java annotations will not correspond to .NET attributes:", PriorityLevel.ToDo, true, true));
		comments.Add(CommentNote.EventCannotBeConvertedToJava,
			new CommentMessage("This event cannot be converted to Java:", PriorityLevel.ToDo, true, false));
		comments.Add(CommentNote.NoEquivalentToShadows,
			new CommentMessage("There is no Java equivalent to C#'s shadowing via the 'new' keyword:", PriorityLevel.Warning, true, true));
		comments.Add(CommentNote.NoGoto, new CommentMessage("There is no 'goto' in Java:", PriorityLevel.ToDo, true, false));
		comments.Add(CommentNote.CallsToPostIncrementAndPostIncrementInControlStatements, 
			new CommentMessage("Calls to post-increment and post-decrement operators in control statements must be converted manually.", PriorityLevel.ToDo, true, false));
		comments.Add(CommentNote.UnsignedTypes,
			new CommentMessage("Unsigned integer types have no direct equivalent in Java:", PriorityLevel.Warning, true, true));
		comments.Add(CommentNote.RightShiftReplaced,
			new CommentMessage("The right shift operator was replaced by Java's logical right shift operator since the left operand was originally of an unsigned type, but you should confirm this replacement:", PriorityLevel.Warning, true, false));
		// Uses the property below rather than a literal, so the dictionary entry and direct
		// readers of RightShiftNotReplaced share one text.
		comments.Add(CommentNote.RightShiftNotReplaced, new CommentMessage(RightShiftNotReplaced, PriorityLevel.Warning, true, false));
		comments.Add(CommentNote.KeywordSoChangeName, new CommentMessage("... is a keyword in Java. Change the name:", PriorityLevel.ToDo, true, false));
		comments.Add(CommentNote.NoPreprocessor, new CommentMessage("There is no preprocessor in Java:", PriorityLevel.ToDo, true, false));
		comments.Add(CommentNote.NoUserDefinedValueTypes, new CommentMessage("Java does not allow user-defined value types. The behavior of this class will differ from the original:", PriorityLevel.Warning, true, true));
		comments.Add(CommentNote.OnlyBeginningOfFileNamespacesCanBeConvertedToPackage,
			new CommentMessage("Only the namespaces at the beginning of the file can be converted to the Java 'package' for this file:", PriorityLevel.ToDo, true, true));
	}

	internal static string RightShiftNotReplaced => "The right shift operator was not replaced by Java's logical right shift operator since the left operand was not confirmed to be of an unsigned type, but you should review whether the logical right shift operator (>>>) is more appropriate:";
}
