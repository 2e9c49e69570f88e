using System.Collections.Generic;

/// <summary>
/// The local-variable helpers the member tracker (Method_AST) calls under this name; each member
/// calls the block helpers' one (_g336: _g391, _g407, _g344).
/// </summary>
internal static class LocalVariables
{
	internal static void RemoveOutOfScope(int braceLevel, List<FieldData> variables) => _g336._g391(braceLevel, variables);
	internal static void RemoveByName(string name, List<FieldData> variables) => _g336._g407(name, variables);
	internal static void RemoveAttributes(ref string parameter) => _g336._g344(ref parameter);
}
