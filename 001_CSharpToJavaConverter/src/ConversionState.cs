/*
 * Carries the converter's context while it walks code: flags for the kind of code it is inside,
 * stacks of open blocks, type contexts and names, imports, local names, renames, and the current
 * class, method, property, namespace and return type. Copy starts from MemberwiseClone, which
 * copies flags, strings and references. It then replaces the local names, name stack and rename
 * dictionary, and copies blocks and type contexts one by one, so Imports and AssignmentTarget stay
 * shared with the original.
 */
using System.Collections.Generic;

/**
 * Holds the state of the converter while it works through the code.
 * A copy of the state can be taken with the Copy property.
 */
internal partial class ConversionState
{
	internal TargetType AssignmentTarget;
	internal bool InMethodBody;
	internal bool InPropertyAccessor;
	internal bool InLambda;
	internal bool InStaticContext;
	internal bool InConstructor;
	internal bool InUnsafeBlock;
	internal bool InFixedBlock;
	internal bool InCheckedBlock;
	internal bool InIterator;

	internal ConversionState Copy
	{
		get
		{
			ConversionState copy = (ConversionState)MemberwiseClone();
			copy.LocalNames = CollectionHelper.Copy<string>(LocalNames, null);
			// A null Renames stays null in the copy, as MemberwiseClone carried it over.
			if (Renames != null)
			{
				copy.Renames = new Dictionary<string, string>(Renames);
			}
			copy.CodeBlocks = CollectionHelper.Copy<CodeBlock>(CodeBlocks, block => block.Copy);
			copy.TypeContexts = CollectionHelper.Copy<TypeContext>(TypeContexts, context => context.Copy);
			copy.NameStack = CollectionHelper.Copy<string>(NameStack, null);
			return copy;
		}
	}

	internal string CurrentBlockLabel
	{
		get
		{
			if (CodeBlocks.Count > 0)
			{
				return CodeBlocks.Peek().Label;
			}
			return "";
		}
	}

	internal bool InLoopBlock
	{
		get
		{
			// The count check keeps Peek off an empty stack. Only the innermost block is read, so
			// a switch nested in a loop reports false here.
			return CodeBlocks.Count > 0 && CodeBlocks.Peek().IsLoop;
		}
	}

	internal bool InSwitchBlock
	{
		get
		{
			return CodeBlocks.Count > 0 && CodeBlocks.Peek().IsSwitch;
		}
	}

	internal Stack<CodeBlock> CodeBlocks = new Stack<CodeBlock>();
	internal Stack<TypeContext> TypeContexts = new Stack<TypeContext>();
	internal Stack<string> NameStack = new Stack<string>();
	internal ImportCollection Imports = new ImportCollection();
	internal List<string> LocalNames = new List<string>();
	internal Dictionary<string, string> Renames = new Dictionary<string, string>();
	internal string CurrentClassName = "";
	internal string CurrentMethodName = "";
	internal string CurrentPropertyName = "";
	internal string CurrentNamespace = "";
	internal string ReturnType = "";
	internal string PendingText = "";

	public ConversionState()
	{
	}
}
