/*
 * Holds the state carried through a conversion pass: stacks of type contexts, blocks and names,
 * plus flag and text fields, each also reachable through ref-returning alias properties. Clone
 * builds a new ConversionState whose three stacks keep their order and whose flag and text fields
 * are copied. TrackPreprocessorState uses it to save and restore state around #if branches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal partial class ConversionState
{

	/// <summary>
	/// Every flag and text field declared here is copied by Clone.
	/// </summary>
	internal bool StateFlag1;
	internal bool StateFlag2;
	internal bool StateFlag3;
	internal bool StateFlag4;
	internal bool StateFlag5;
	internal bool StateFlag6;
	internal bool StateFlag7;
	internal bool StateFlag8;

	internal bool StateFlag9;

	internal Stack<TypeContext> TypeStack = new Stack<TypeContext>();

	internal Stack<BlockInfo> BlockStack = new Stack<BlockInfo>();

	internal string StateText1 = "";
	internal string StateText2 = "";

	internal string StateText3 = "";
	internal string StateText4 = "";

	/// <summary>
	/// Each read builds a new instance. ToArray lists a stack top first, so walking it backwards
	/// pushes the bottom first: with A under B it gives [B, A], A is pushed, then B, and B is on
	/// top again.
	/// </summary>
	internal ConversionState Clone
	{
		get
		{
			ConversionState copy = new ConversionState();
			if (TypeStack.Count > 0)
			{
				TypeContext[] types = TypeStack.ToArray();
				for (int i = types.Length - 1; i >= 0; i--)
				{
					// Each entry is carried into the copy through its z_a489 member.
					copy.TypeStack.Push(types[i].z_a489);
				}
			}
			if (BlockStack.Count > 0)
			{
				BlockInfo[] blocks = BlockStack.ToArray();
				for (int i = blocks.Length - 1; i >= 0; i--)
				{
					copy.BlockStack.Push(blocks[i].z_a489);
				}
			}
			if (NameStack.Count > 0)
			{
				string[] names = NameStack.ToArray();
				for (int i = names.Length - 1; i >= 0; i--)
				{
					copy.NameStack.Push(names[i]);
				}
			}
			copy.StateFlag1 = StateFlag1;
			copy.StateFlag2 = StateFlag2;
			copy.StateText1 = StateText1;
			copy.StateText2 = StateText2;
			copy.StateFlag3 = StateFlag3;
			copy.StateFlag4 = StateFlag4;
			copy.StateFlag5 = StateFlag5;
			copy.StateFlag6 = StateFlag6;
			copy.StateFlag7 = StateFlag7;
			copy.StateFlag8 = StateFlag8;
			copy.StateFlag9 = StateFlag9;
			copy.StateText3 = StateText3;
			copy.StateText4 = StateText4;
			return copy;
		}
	}

	/// <summary>
	/// These three read the innermost entry of TypeStack; an empty stack gives "" or false.
	/// </summary>
	internal string CurrentTypeName
	{
		get
		{
			if (TypeStack.Count > 0)
			{
				return TypeStack.Peek().z_a1075;
			}
			return "";
		}
	}

	internal bool CurrentTypeFlag
	{
		get
		{
			return TypeStack.Count > 0 && TypeStack.Peek().z_a1077;
		}
	}
	internal string CurrentTypeText
	{
		get
		{
			if (TypeStack.Count > 0)
			{
				return TypeStack.Peek().z_a1076;
			}
			return "";
		}
	}

	// The names the converters use for the fields above.
	internal ref Stack<TypeContext> z_a1089 => ref TypeStack;
	/// <summary>
	/// Several names return a ref to the same field; for example, Blocks and z_a1090 both return
	/// BlockStack. Writing through any of them, including assigning a new stack, changes that one
	/// field.
	/// </summary>
	internal ref Stack<BlockInfo> z_a1090 => ref BlockStack;
	internal ref Stack<BlockInfo> Blocks => ref BlockStack;
	internal ref Stack<string> z_a1091 => ref NameStack;
	internal ref Stack<string> Namespaces => ref NameStack;
	internal ref bool z_a1092 => ref StateFlag1;
	internal ref bool PendingBlockEnd => ref StateFlag1;
	internal ref bool z_a1093 => ref StateFlag2;
	internal ref string z_a1094 => ref StateText1;
	internal ref bool z_a1095 => ref StateFlag3;
	internal ref bool IsStaticMethod => ref StateFlag3;
	internal ref string z_a1096 => ref StateText2;
	internal ref string MethodReturnType => ref StateText2;
	internal ref bool z_a1097 => ref StateFlag4;
	internal ref bool InInterface => ref StateFlag4;
	internal ref bool z_a1098 => ref StateFlag5;
	internal ref bool ConsoleInputUsed => ref StateFlag5;
	internal ref bool z_a1099 => ref StateFlag6;
	internal ref bool TypeDeclared => ref StateFlag6;
	internal ref bool z_a1100 => ref StateFlag7;
	internal ref bool InSealedType => ref StateFlag7;
	internal ref bool z_a1101 => ref StateFlag8;
	internal ref bool InEnum => ref StateFlag8;
	internal ref bool z_a1102 => ref StateFlag9;
	internal ref bool EnumHasValues => ref StateFlag9;
	internal ref string z_a1103 => ref StateText3;
	internal ref string EnumName => ref StateText3;
	internal ref string z_a1104 => ref StateText4;
	internal ref string EnumLastValue => ref StateText4;
	/// <summary>
	/// These forward to the current-type getters, so z_a1107, ScopeKind and Options all return the
	/// innermost type name.
	/// </summary>
	internal string z_a1107 => CurrentTypeName;
	internal bool z_a1108 => CurrentTypeFlag;
	internal string ScopeKind => CurrentTypeName;
	internal string Options => CurrentTypeName;
	internal ref string MethodName => ref CurrentMethodName;

	// Used by the conversion of a whole file only.
	internal Stack<CodeObject> ClassStack = new Stack<CodeObject>();
	/// <summary>
	/// Clone copies none of these fields, so a clone starts with them empty, "" or false, and
	/// ReturnConverter null.
	/// </summary>
	internal List<string> UsingImports = new List<string>();
	internal Dictionary<string, string> EnumValues = new Dictionary<string, string>();
	internal string EnumUnderlyingType = "";
	internal bool IsFlagsEnum;
	internal bool InStaticClass;
	internal bool IsInitializeComponent;
	internal bool GenerateExtensionHelpers;
	internal string PendingForEachDeclaration = "";
	internal MethodReturnConverter ReturnConverter;
}
