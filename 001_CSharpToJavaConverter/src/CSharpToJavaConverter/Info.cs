namespace CSharpToJavaConverter
{
	using System;
	using System.Collections.Generic;

    internal static class Info
    {
        /// <summary>
        /// The dictionary must not already hold any of these keys, because Dictionary.Add throws
        /// ArgumentException on a duplicate. Calling this twice on one dictionary fails, and so
        /// does a helper adding a key that is also added below.
        /// </summary>
        internal static void SetupInfos(Dictionary<InfoInConvertedCode_Type, InfoInConvertedCode> infos)
        {
            // The helpers run before the direct entries, and every key across the helpers and the
            // list below must be distinct.
            LINQ.SetupInfos(infos);
            NamingConventions.SetupInfos(infos);
            EventWireups_Lambdas.SetupInfos(infos);
            Collections.SetupInfos(infos);

            infos.Add(InfoInConvertedCode_Type.NoEquivalentToLINQ, new InfoInConvertedCode("There is no Java equivalent to LINQ queries:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.ConstructorDeclaredOutsideOfType, new InfoInConvertedCode("The following constructor is declared outside of its associated class:", Info_ReplacementFix.Warning, true));
            infos.Add(InfoInConvertedCode_Type.ArgListKeyword, new InfoInConvertedCode("There is no equivalent to the undocumented C# '__arglist' keyword in Java:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.DynamicKeyword, new InfoInConvertedCode("There is no Java equivalent to the C# 'dynamic' keyword:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.OverloadedMethodsCreated, new InfoInConvertedCode("Java does not support optional parameters. Overloaded method(s) are created above:", Info_ReplacementFix.Note, true));
			infos.Add(InfoInConvertedCode_Type.NoEquivalentToOptionalParameters, new InfoInConvertedCode("Java does not support optional parameters:", Info_ReplacementFix.ToDo, true));
			infos.Add(InfoInConvertedCode_Type.NamespaceAliases, new InfoInConvertedCode("There is no Java equivalent to C# namespace aliases:", Info_ReplacementFix.Note, false));
			infos.Add(InfoInConvertedCode_Type.TypeAliases, new InfoInConvertedCode("There is no Java equivalent to C# type aliases:", Info_ReplacementFix.Note, false));
			infos.Add(InfoInConvertedCode_Type.UsingBlock, new InfoInConvertedCode("The following 'using' block is replaced by its Java equivalent:", Info_ReplacementFix.Note, false));
			infos.Add(InfoInConvertedCode_Type.CouldNotResolveNamedParameters, new InfoInConvertedCode("C# to Java Converter could not resolve the named parameters in the following line:", Info_ReplacementFix.ToDo, true));
			infos.Add(InfoInConvertedCode_Type.ObjectInitializerHasNoEquivalent, new InfoInConvertedCode("This type of object initializer has no direct Java equivalent:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.NoEquivalentToFixedBlocks, new InfoInConvertedCode("There is no direct Java equivalent to 'fixed' blocks:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.NoEquivalentToExternAlias, new InfoInConvertedCode("There is no equivalent to 'extern alias' in Java:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.FixedSizeBuffers, new InfoInConvertedCode("Fixed-size buffers aren't available in Java:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.NoEquivalentToSizeOf, new InfoInConvertedCode("There is no Java equivalent to 'sizeof':", Info_ReplacementFix.ToDo, false));
			// The message is specific to a switch on a string member and says the switch was
			// rewritten as if-else.
			infos.Add(InfoInConvertedCode_Type.SwitchConvertedToIfElse, new InfoInConvertedCode("The following 'switch' operated on a string member and was converted to Java 'if-else' logic:", Info_ReplacementFix.Note, false));
			infos.Add(InfoInConvertedCode_Type.EventWireups, new InfoInConvertedCode("Java has no equivalent to C#-style event wireups:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.StackAlloc, new InfoInConvertedCode("There is no equivalent to 'stackalloc' in Java:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.YieldKeyword, new InfoInConvertedCode("Java does not have an equivalent to the C# 'yield' keyword:", Info_ReplacementFix.ToDo, false));
			// Checked and unchecked blocks use separate keys with parallel messages, so each can
			// be looked up on its own.
			infos.Add(InfoInConvertedCode_Type.NoCheckedBlocks, new InfoInConvertedCode("There is no equivalent to an 'checked' block in Java:", Info_ReplacementFix.ToDo, false));
			infos.Add(InfoInConvertedCode_Type.NoUncheckedBlocks, new InfoInConvertedCode("There is no equivalent to an 'unchecked' block in Java:", Info_ReplacementFix.ToDo, false));
		}
    }
}
