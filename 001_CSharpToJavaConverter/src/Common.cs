/// <summary>
/// The generic type name helpers that the member replacements use to match a class name with its
/// type arguments against the rules; the same logic as the other type-replacement version
/// (TangibleTypeConversion) holds, which is left out of the build.
/// </summary>
internal static class Common
{
	/// <summary>
	/// Accepts "&lt;A, B&gt;" or "(Of A, B)" and returns the split arguments. Returns null for an
	/// empty string or any other form.
	/// </summary>
	internal static string[] GetTypesFromCommaDelimitedString(string typeArguments)
	{
		if (typeArguments.Length == 0)
		{
			return null;
		}

		if (StringFunctions.StartsWith(typeArguments, '<') && StringFunctions.EndsWith(typeArguments, '>'))
		{
			string parameters = typeArguments.Substring(1, typeArguments.Length - 2).Trim();
			return StringFunctions.SplitOutsideGroups(parameters, ',');
		}

		if (StringFunctions.StartsWith(typeArguments, "(Of ") && StringFunctions.EndsWith(typeArguments, ')'))
		{
			// The length skips "(Of " at the front and ")" at the end. For "(Of T)", that is
			// Substring(4, 1), which gives "T".
			string parameters = typeArguments.Substring("(Of ".Length, typeArguments.Length - (1 + "(Of ".Length)).Trim();
			return StringFunctions.SplitOutsideGroups(parameters, ',');
		}

		return null;
	}

	/// <summary>
	/// Splits "Name&lt;A, B&gt;" or "Name(Of A, B)" into the class name, the bracketed part and the
	/// trimmed arguments. When the brackets are empty, the whole text is kept as the name and there
	/// are no arguments; without brackets the arguments are null.
	/// </summary>
	internal static void GetGenericClass(string fullName, out string className, out string typeParameters, out string[] typeArguments)
	{
		className = "";
		typeParameters = "";
		typeArguments = null;

		int index = StringFunctions.IndexOf(fullName, '<');
		if (index > -1)
		{
			className = fullName.Substring(0, index).TrimEnd();
			typeParameters = fullName.Substring(index);
			string parameters = StringFunctions.GetBracketContents(fullName, index, BracketType.Angle).Trim();
			if (parameters.Length > 0)
			{
				typeArguments = StringFunctions.SplitOutsideGroups(parameters, ',');
			}
			else
			{
				className = fullName;
				typeParameters = "";
			}
		}
		else
		{
			index = StringFunctions.IndexOf(fullName, "(Of ");
			if (index > -1)
			{
				className = fullName.Substring(0, index).TrimEnd();
				typeParameters = fullName.Substring(index);
				string parameters = StringFunctions.GetBracketContents(fullName, index, BracketType.Round).Trim();
				// The round-bracket contents still begin with "Of ", which is removed before
				// splitting.
				parameters = parameters.Substring("Of ".Length).Trim();
				if (parameters.Length > 0)
				{
					typeArguments = StringFunctions.SplitOutsideGroups(parameters, ',');
				}
				else
				{
					className = fullName;
					typeParameters = "";
				}
			}
			else
			{
				className = fullName;
			}
		}

		if (typeArguments != null)
		{
			for (int x = 0; x < typeArguments.Length; x++)
			{
				typeArguments[x] = typeArguments[x].Trim();
			}
		}
	}
}
