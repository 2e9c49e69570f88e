using System.Collections.Generic;
using System.Text;

/// <summary>
/// A type declared in a converted file, kept with everything needed to write it to a file of its
/// own: its header lines, its declaration split in parts, its base types, its lines and the
/// namespaces around it. The parts of a partial type are merged into one.
/// </summary>
internal class EmptyConstructorInfo
{
	internal string Declaration;
	internal string TypeParameters;
	internal string Constraints;
	internal List<string> HeaderLines;
	internal string BaseClass;
	internal List<string> BaseTypes = new List<string>();
	internal List<string> Lines;
	internal Stack<string> Namespaces;
	internal TypeKind Kind;
	internal string Directory;
	internal Encoding Encoding;

	internal EmptyConstructorInfo(TypeKind kind, string declaration, string typeParameters, string constraints, List<string> headerLines, string baseClass, string baseTypes, List<string> lines, Stack<string> namespaces, string directory, Encoding encoding)
	{
		Kind = kind;
		Declaration = declaration;
		TypeParameters = typeParameters;
		Constraints = constraints;
		HeaderLines = headerLines;
		BaseClass = baseClass;
		AddBaseTypes(baseTypes);
		Lines = lines;
		Namespaces = namespaces;
		Directory = directory;
		Encoding = encoding;
	}

	/// <summary>
	/// Adds another part of the same partial type: its header lines, base class and base types that
	/// are not there yet, and its lines after those already kept. The declaration of the first part
	/// stays.
	/// </summary>
	internal void AddPart(string declaration, string typeParameters, string constraints, List<string> headerLines, string baseClass, string baseTypes, List<string> lines)
	{
		foreach (string headerLine in headerLines)
		{
			if (!HeaderLines.Contains(headerLine))
			{
				HeaderLines.Add(headerLine);
			}
		}
		if (BaseClass.Length == 0)
		{
			BaseClass = baseClass;
		}
		AddBaseTypes(baseTypes);
		Lines.AddRange(lines);
	}

	private void AddBaseTypes(string baseTypes)
	{
		if (baseTypes.Trim().Length == 0)
		{
			return;
		}
		foreach (string baseType in StringFunctions.SplitOutsideGroupsAndAngles(baseTypes, ','))
		{
			if (!BaseTypes.Contains(baseType.Trim()))
			{
				BaseTypes.Add(baseType.Trim());
			}
		}
	}

	// Other names the callers use for the members above.
	internal ref string _a378 => ref Declaration;
	internal ref string _a379 => ref TypeParameters;
	internal ref string _a380 => ref Constraints;
	internal ref List<string> _a381 => ref HeaderLines;
	internal ref string _a382 => ref BaseClass;
	internal ref List<string> _a383 => ref BaseTypes;
	internal ref List<string> _a384 => ref Lines;
	internal ref Stack<string> _a385 => ref Namespaces;
	internal ref TypeKind _a386 => ref Kind;
	internal ref string _a387 => ref Directory;
	internal ref Encoding _a388 => ref Encoding;
	internal void _a390(string declaration, string typeParameters, string constraints, List<string> headerLines, string baseClass, string baseTypes, List<string> lines) => AddPart(declaration, typeParameters, constraints, headerLines, baseClass, baseTypes, lines);
	internal ref string _g532 => ref Declaration;
	internal ref string _g533 => ref TypeParameters;
	internal ref string _g534 => ref Constraints;
	internal ref List<string> Copyright_LorriVik_g535 => ref HeaderLines;
	// The usings written inside the namespaces: this version keeps the usings among the header
	// lines, written before the namespaces, so there are none.
	internal List<string> _g536 => new List<string>();
	internal ref string _g537 => ref BaseClass;
	internal ref List<string> _g538 => ref BaseTypes;
	internal ref List<string> _g539 => ref Lines;
	internal ref Stack<string> Copyright_LorriVik_g540 => ref Namespaces;
	internal ref TypeKind _g541 => ref Kind;
	internal ref string _g542 => ref Directory;
	internal ref Encoding _g543 => ref Encoding;
	internal void z_a217(string declaration, string typeParameters, string constraints, List<string> headerLines, string baseClass, string baseTypes, List<string> lines) => AddPart(declaration, typeParameters, constraints, headerLines, baseClass, baseTypes, lines);
}
