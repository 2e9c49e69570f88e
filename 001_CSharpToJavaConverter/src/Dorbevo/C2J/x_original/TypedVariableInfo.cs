namespace Dorbevo.C2J.x_original
{
	internal class TypedVariableInfo
	{
		internal string Name;

		internal int Position;

		internal bool IsObjectType;

		internal string TypeName;

		internal TypedVariableInfo(string name, int position, string typeName)
		{
			Name = name;
			Position = position;
			TypeName = typeName;
			// When _a1352._a1370 is CodeLanguage.Default, both spellings are compared through _a987._a995.
			// Otherwise three exact spellings are accepted, including lowercase "object".
			if (_a1352._a1370 == CodeLanguage.Default)
			{
				IsObjectType = _a987._a995(TypeName, "System.Object") || _a987._a995(TypeName, "Object");
			}
			else
			{
				IsObjectType = TypeName == "System.Object" || TypeName == "Object" || TypeName == "object";
			}
		}
	}
}
