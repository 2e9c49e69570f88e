/*
 * Keeps static registries of the members the converter has seen (methods, properties,
 * constructors, fields, locals, events and delegate types) and uses them to rewrite C# member
 * usage on a single source line into Java form. Declarations come in through the Register methods,
 * from parsed source or from referenced assembly metadata. The Convert methods then scan a line,
 * match registered names through MemberFinder, and hand each match to the type, property, argument
 * and event converters, passing the line by reference. Registries are keyed by
 * ConversionContext.CurrentClassPath, so they must be filled and read while that context points at
 * the right class. Reset and ClearLocals empty this shared state between runs and members.
 */
using System.Collections.Generic;
using System.Text;

internal static class MemberTracker
{
	/// <summary>
	/// Hands the locals list and the closing block's level to BlockHelper, which decides which
	/// local entries belong to that level.
	/// </summary>
	internal static void CloseScope(int level)
	{
		BlockHelper.CloseScope(level, localVariables);
	}

	/// <summary>
	/// Classifies an expression by trying the cases in a fixed order and stopping at the first
	/// match. Literals and string expressions come first. Bare identifiers are checked as variables
	/// (flagging final locals) and then as known properties. Anything ending in ']' is an element
	/// access. Calls ending in ')' are checked for conversions and then for properties. Each out
	/// flag is set to false first, so every early return leaves the other flags false.
	/// </summary>
	internal static void ClassifyExpression(string line, string expression, out bool isLiteral, out bool isProperty, out bool isIndexedProperty, out bool isConversion, out bool isFinalVariable, out bool isElementAccess)
	{
		isProperty = false;
		isIndexedProperty = false;
		isConversion = false;
		isFinalVariable = false;
		isElementAccess = false;
		// A literal sets only isLiteral, and the method returns before any other flag is examined.
		isLiteral = Literals.IsLiteral(expression) || ExpressionHelper.IsStringExpression(expression);
		if (isLiteral)
			return;

		if (IdentifierHelper.IsIdentifier(expression))
		{
			// A name that is a variable is never reported as a property, even if a property with
			// the same name is registered.
			if (IsVariable(expression))
			{
				// Only the last identifier of a dotted name is checked against final locals.
				if (IsFinalLocal(IdentifierHelper.LastIdentifier(expression)))
					isFinalVariable = true;
				return;
			}
			isProperty = DeclarationParser.IsKnownProperty(expression, out isIndexedProperty);
			return;
		}

		if (StringHelper.EndsWith(expression, ']'))
		{
			isElementAccess = true;
			return;
		}

		if (!StringHelper.EndsWith(expression, ')'))
			return;

		// openIndex is the '(' that matches the final ')', so the callee text excludes the
		// argument list, including any nested parentheses inside it.
		int openIndex = BracketHelper.FindOpening(expression, expression.Length - 1, BracketKind.Round);
		if (openIndex == -1)
			return;

		string callee = expression.Substring(0, openIndex);
		// Either a callee containing "Convert.To" or a registered conversion call marks the
		// expression as a conversion, and no property check follows.
		if (StringHelper.IndexOf(callee, "Convert.To") > -1 || IsConversionCall(expression))
		{
			isConversion = true;
			return;
		}

		isProperty = DeclarationParser.IsKnownProperty(expression, out isIndexedProperty);
		if (!isProperty)
		{
			string methodName = IdentifierHelper.LastIdentifier(callee);
			// When the call is not itself a known property, a method name that begins with the
			// getter prefix is retried as a property. The prefix is removed, the shortened name is
			// substituted into the expression, and that expression is looked up again, so an
			// accessor call maps back to its property entry.
			if (StringHelper.StartsWith(methodName, Keywords.GetterPrefix))
			{
				string propertyName = methodName.Substring(Keywords.GetterPrefix.Length);
				isProperty = DeclarationParser.IsKnownProperty(expression.Replace(methodName, propertyName), out isIndexedProperty);
			}
		}
	}

	/// <summary>
	/// Converts calls to methods, properties and constructors registered for the current class
	/// path. Public and protected constructors are skipped, so from this list only private
	/// constructors are processed here. The abort flag from ConvertMethodCalls stops the scan at
	/// once, leaving the line as far as it had been converted. The refArgumentsConverted flag is
	/// shared across all methods on the line, so the return statement is split at most once, after
	/// every method has been handled.
	/// </summary>
	internal static void ConvertClassMethodCalls(ref string line, StringBuilder output, string baseClassName, string className, bool inSetter, List<string> lines, int lineIndex, ref int insertedLines, bool inStaticContext, Dictionary<string, int> tempVariableCounts, string indent, string currentMember, out bool abort)
	{
		abort = false;
		if (methodsByClass.Count == 0)
			return;

		string classKey = ConversionContext.CurrentClassPath;
		if (!methodsByClass.ContainsKey(classKey))
			return;

		bool refArgumentsConverted = false;
		List<MethodEntry> methods = methodsByClass[classKey];
		for (int index = 0; index < methods.Count; index++)
		{
			MethodEntry method = methods[index];
			if (method.IsConstructor && !method.IsPrivate)
				continue;

			string searchName = TypeRegistry.GetSearchName(line, method, className, baseClassName);
			ConvertMethodCalls(ref line, method, searchName, MethodScope.ClassMethods, Scope.ClassLevel, className, baseClassName, inSetter, inStaticContext, output, lines, lineIndex, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, out abort, false);
			if (abort)
				return;
		}

		// When a ref or out argument on a return line was rewritten, the line is passed to
		// SplitReturnStatement. That call can add lines, so insertedLines travels with it by
		// reference.
		if (refArgumentsConverted && StringHelper.StartsWith(line.TrimStart(), Keywords.Return + " "))
			RefArgumentConverter.SplitReturnStatement(ref line, lines, ref insertedLines, indent);
	}

	/// <summary>
	/// Handles code in a nested class that calls private or protected instance methods of its
	/// enclosing class. The outer key is the current class path with its last segment removed, so
	/// "A.B.C" looks up "A.B". The method only runs when both the class path and the qualified
	/// class name contain a dot.
	/// </summary>
	internal static void ConvertOuterClassInstanceMethodCalls(ref string line, StringBuilder output, string baseClassName, string className, bool inSetter, List<string> lines, int lineIndex, ref int insertedLines, bool inStaticContext, Dictionary<string, int> tempVariableCounts, string indent, string currentMember, out bool abort)
	{
		abort = false;
		if (methodsByClass.Count == 0)
			return;

		string classKey = ConversionContext.CurrentClassPath;
		if (StringHelper.IndexOf(classKey, '.') == -1 || StringHelper.IndexOf(ConversionContext.QualifiedClassName, '.') == -1)
			return;

		classKey = classKey.Substring(0, StringHelper.LastIndexOf(classKey, '.'));
		if (!methodsByClass.ContainsKey(classKey))
			return;

		bool refArgumentsConverted = false;
		List<MethodEntry> methods = methodsByClass[classKey];
		for (int index = 0; index < methods.Count; index++)
		{
			MethodEntry method = methods[index];
			// Only private or protected members pass here. Static members and constructors are
			// left to the static variant and to ConvertGlobalMethodCalls.
			if (!method.IsPrivate && !method.IsProtected)
				continue;
			if (method.IsStatic || method.IsConstructor)
				continue;

			string searchName = TypeRegistry.GetSearchName(line, method, className, baseClassName);
			// Scope.Global is passed instead of ClassLevel, because these methods belong to
			// another class than the one being converted.
			ConvertMethodCalls(ref line, method, searchName, MethodScope.OuterClassInstanceMethods, Scope.Global, className, baseClassName, inSetter, inStaticContext, output, lines, lineIndex, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, out abort, false);
			if (abort)
				return;
		}

		if (refArgumentsConverted && StringHelper.StartsWith(line.TrimStart(), Keywords.Return + " "))
			RefArgumentConverter.SplitReturnStatement(ref line, lines, ref insertedLines, indent);
	}

	/// <summary>
	/// Handles code in a nested class that calls static, non-constructor methods of the enclosing
	/// class. Both the qualified class name and the class path must contain a dot, otherwise the
	/// method returns at once.
	/// </summary>
	internal static void ConvertOuterClassStaticMethodCalls(ref string line, StringBuilder output, string baseClassName, string className, bool inSetter, List<string> lines, int lineIndex, ref int insertedLines, bool inStaticContext, Dictionary<string, int> tempVariableCounts, string indent, string currentMember, out bool abort)
	{
		abort = false;
		if (methodsByClass.Count == 0 || StringHelper.IndexOf(ConversionContext.QualifiedClassName, '.') == -1 || StringHelper.IndexOf(ConversionContext.CurrentClassPath, '.') == -1)
			return;

		string classKey = ConversionContext.CurrentClassPath;
		string outerClassKey = classKey.Substring(0, StringHelper.LastIndexOf(classKey, '.'));
		if (!methodsByClass.ContainsKey(outerClassKey))
			return;

		bool refArgumentsConverted = false;
		// className is replaced by the outer class key for the rest of this method. Inside
		// ConvertMethodCalls, a key such as "A.B" then counts as the method's own class when
		// method.ClassName is "B", through the "." + ClassName suffix test.
		className = outerClassKey;
		List<MethodEntry> methods = methodsByClass[outerClassKey];
		for (int index = 0; index < methods.Count; index++)
		{
			MethodEntry method = methods[index];
			if (!method.IsStatic || method.IsConstructor)
				continue;

			string searchName = TypeRegistry.GetSearchName(line, method, className, baseClassName);
			ConvertMethodCalls(ref line, method, searchName, MethodScope.OuterClassStaticMethods, Scope.ClassLevel, className, baseClassName, inSetter, inStaticContext, output, lines, lineIndex, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, out abort, false);
			if (abort)
				return;
		}

		if (refArgumentsConverted && StringHelper.StartsWith(line.TrimStart(), Keywords.Return + " "))
			RefArgumentConverter.SplitReturnStatement(ref line, lines, ref insertedLines, indent);
	}

	/// <summary>
	/// Converts uses of members listed in the global methodIndex, in four passes. The first is
	/// this(...) constructor chaining and the second is base(...) chaining. The third is each type
	/// named after new, and the fourth is each name that follows a '.' outside string literals.
	/// Each distinct type or member name is processed once per line, since the HashSets skip
	/// repeats. The loops search the line as it changes, so positions stay valid after earlier
	/// rewrites.
	/// </summary>
	internal static void ConvertGlobalMethodCalls(ref string line, StringBuilder output, string baseClassName, string className, bool inSetter, List<string> lines, int lineIndex, ref int insertedLines, bool inStaticContext, Dictionary<string, int> tempVariableCounts, string indent, string currentMember, out bool abort)
	{
		abort = false;
		if (methodIndex.Count == 0)
			return;

		bool refArgumentsConverted = false;

		// this( chaining is handled only when the class name itself does not also appear on the
		// line outside strings. Only constructor entries whose ClassName equals the current class
		// are converted, with "this" as the text to find.
		if (className.Length > 0 && TextSearch.IndexOfKeyword(line, Keywords.This + "(", 0, false, true) > -1 && TextSearch.IndexOfOutsideStrings(line, className, 0, false, true) == -1)
		{
			List<MethodEntry> constructors = methodIndex.Get(className);
			if (constructors != null)
			{
				foreach (MethodEntry constructor in constructors)
				{
					if (constructor.ClassName != className)
						continue;

					ConvertMethodCalls(ref line, constructor, Keywords.This, MethodScope.GlobalMethods, Scope.ClassLevel, className, baseClassName, inSetter, inStaticContext, output, lines, lineIndex, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, out abort, false);
					if (abort)
						return;
				}
			}
		}

		// Handles base( chaining in the same way, using the base class name and constructor
		// entries that belong to that class.
		if (baseClassName.Length > 0 && TextSearch.IndexOfKeyword(line, Keywords.Base + "(", 0, false, true) > -1 && TextSearch.IndexOfOutsideStrings(line, baseClassName, 0, false, true) == -1)
		{
			List<MethodEntry> constructors = methodIndex.Get(baseClassName);
			if (constructors != null)
			{
				foreach (MethodEntry constructor in constructors)
				{
					if (constructor.ClassName != baseClassName)
						continue;

					ConvertMethodCalls(ref line, constructor, Keywords.Base, MethodScope.GlobalMethods, Scope.ClassLevel, className, baseClassName, inSetter, inStaticContext, output, lines, lineIndex, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, out abort, false);
					if (abort)
						return;
				}
			}
		}

		HashSet<string> seenTypes = null;
		int index = -1;
		// Each keyword match of new is followed by a type name, and generic arguments are stripped
		// before the index lookup. Only entries that are constructors and whose qualifier type
		// matches the written type, generics included, are converted.
		while ((index = TextSearch.IndexOfKeyword(line, Keywords.New, index + 1, false, true)) > -1)
		{
			string typeName = IdentifierHelper.ReadTypeName(line.Substring(index + Keywords.New.Length));
			if (typeName.Length == 0)
				continue;

			if (seenTypes == null)
				seenTypes = new HashSet<string>();
			if (!seenTypes.Add(typeName))
				continue;

			List<MethodEntry> constructors = methodIndex.Get(ExpressionHelper.StripTypeArguments(typeName));
			if (constructors == null)
				continue;

			// The flag is cleared for each type, so a split return statement reflects only the ref
			// arguments converted for this constructor group.
			refArgumentsConverted = false;
			foreach (MethodEntry constructor in constructors)
			{
				if (!constructor.IsConstructor || !TypeComparer.IsSameType(typeName, constructor.QualifierType))
					continue;

				ConvertMethodCalls(ref line, constructor, constructor.Name, MethodScope.GlobalMethods, Scope.ClassLevel, className, baseClassName, inSetter, inStaticContext, output, lines, lineIndex, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, out abort, false);
				if (abort)
					return;
			}

			if (refArgumentsConverted && StringHelper.StartsWith(line.TrimStart(), Keywords.Return + " "))
				RefArgumentConverter.SplitReturnStatement(ref line, lines, ref insertedLines, indent);
		}

		HashSet<string> seenNames = null;
		index = -1;
		while ((index = TextSearch.IndexOfOutsideStrings(line, '.', index + 1)) > -1)
		{
			// A '.' that is the last character of the line has no member after it, so the scan
			// ends there.
			if (index == line.Length - 1)
				return;

			string memberName = IdentifierHelper.ReadIdentifier(line.Substring(index + 1));
			if (memberName.Length == 0)
				continue;

			if (seenNames == null)
				seenNames = new HashSet<string>();
			if (!seenNames.Add(memberName))
				continue;

			// Every non-constructor overload indexed under the member name is tried, and each
			// relies on ConvertMethodCalls to match its qualifier type and argument shape.
			List<MethodEntry> methods = methodIndex.Get(memberName);
			if (methods != null)
			{
				refArgumentsConverted = false;
				foreach (MethodEntry method in methods)
				{
					if (method.IsConstructor)
						continue;

					ConvertMethodCalls(ref line, method, method.Name, MethodScope.GlobalMethods, Scope.Global, className, baseClassName, inSetter, inStaticContext, output, lines, lineIndex, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, out abort, false);
					if (abort)
						return;
				}

				if (refArgumentsConverted && StringHelper.StartsWith(line.TrimStart(), Keywords.Return + " "))
					RefArgumentConverter.SplitReturnStatement(ref line, lines, ref insertedLines, indent);
			}

			// Moves the search past the member name just read. The loop's index + 1 then resumes
			// right after it, so for ".Count" the next search starts behind "Count".
			index += memberName.Length - 1;
		}
	}

	/// <summary>
	/// Extension method calls are rewritten by ExtensionMethods using the separate index filled by
	/// RegisterMethod.
	/// </summary>
	internal static void ConvertExtensionMethodCalls(ref string line, string className, bool inStaticContext)
	{
		ExtensionMethods.Convert(ref line, className, inStaticContext, extensionMethodIndex);
	}

	/// <summary>
	/// Rewrites every occurrence of one registered member on the line. It returns early for
	/// indexers, for a searchName that is not on the line outside strings, and for the setter value
	/// name inside setters. Own members are those of the current, outer or base class; other
	/// members are delegate variables or members with a class name. Entries that are neither are
	/// skipped. Each match can have its arguments converted, its return type access rewritten and
	/// its name escaped or renamed. Afterward, property setter calls are adjusted and, for
	/// delegates, .invoke is appended. abort stops all work and skips unmasking.
	/// </summary>
	private static void ConvertMethodCalls(ref string line, MethodEntry method, string searchName, MethodScope methodScope, Scope scope, string className, string baseClassName, bool inSetter, bool inStaticContext, StringBuilder output, List<string> lines, int lineIndex, ref int insertedLines, Dictionary<string, int> tempVariableCounts, ref bool refArgumentsConverted, out bool abort, bool appendInvoke)
	{
		abort = false;
		if (method.IsIndexer)
			return;
		if (TextSearch.IndexOfOutsideStrings(line, searchName, 0, false, true) == -1)
			return;
		if (inSetter && searchName == Keywords.Value)
			return;

		bool isOwnMember = false;
		bool isOtherMember = false;
		if (methodScope == MethodScope.ClassMethods || methodScope == MethodScope.OuterClassStaticMethods)
		{
			// For outer static methods, a className such as "Outer.Inner" also counts as the
			// method's class when it ends with "." plus the method's ClassName. Base class names
			// are matched the same way for any own-member scope.
			bool inClass = className == method.ClassName || (methodScope == MethodScope.OuterClassStaticMethods && StringHelper.EndsWith(className, "." + method.ClassName));
			bool inBaseClass = !inClass && (baseClassName == method.ClassName || StringHelper.EndsWith(baseClassName, "." + method.ClassName));
			if (inClass || inBaseClass)
				isOwnMember = true;
		}
		else if (methodScope == MethodScope.DelegateVariable)
		{
			isOtherMember = true;
		}
		else if (method.ClassName.Length > 0)
		{
			isOtherMember = true;
		}

		if (!isOwnMember && !isOtherMember)
			return;

		int position = -1;
		// For members flagged MasksText, string contents on the line are masked before searching.
		// The finally block undoes the masking unless an abort happened.
		if (method.MasksText)
			ExpressionHelper.MaskStrings(ref line, lines, lineIndex);

		int start, end;
		string qualifier, typeArguments;
		try
		{
			// FindMemberCall resumes from position, so each iteration moves forward through the
			// line, even after rewrites change its length. Own members are always searched at
			// class level, and others use the scope passed in.
			while ((position = MemberFinder.FindMemberCall(line, searchName, isOwnMember ? Scope.ClassLevel : scope, position, method.IsStatic, method.QualifierType, method.QualifierHasGenerics, method.QualifierGenerics, method.IsProperty, out qualifier, out typeArguments, className, out start, out end, method.GenericInfo, false, inStaticContext, CodeOrigin.UserCode)) > -1)
			{
				// A member of another class reached through this cannot be a match here, so that
				// occurrence is skipped and the search continues.
				if (isOtherMember && qualifier == Keywords.This)
					continue;

				// Plain method calls of the current class that have no qualifier can be qualified
				// here. The start, position and end indexes are updated by reference to match the
				// new text.
				if (methodScope == MethodScope.ClassMethods && !method.IsProperty && !method.IsConstructor)
					MemberAccessConverter.QualifyImplicitAccess(ref line, searchName, method.IsStatic, method.QualifierType, ref qualifier, ref start, ref position, ref end);

				// Properties are turned into accessor calls, and compound assignments on them are
				// expanded. Boxed property types get the compound rewrite only when
				// Options.ConvertBoxedAssignments is set.
				if (method.IsProperty && !method.IsIndexer)
				{
					PropertyConverter.ConvertPropertyAccess(ref line, searchName, ref start, ref position, ref end, qualifier, method.ReturnType.IsNullable, lines, ref insertedLines, output, DeclarationHelper.IsAssignmentTarget(line));
					if (!method.ReturnType.IsBoxed || Options.ConvertBoxedAssignments)
						AssignmentConverter.ConvertCompoundAssignment(ref line, searchName, position, method.HasGetterMethod, method.HasSetterMethod, method.ReturnType.IsStruct, ref end);
				}
				else if (method.Parameters != null)
				{
					string calledName;
					// If either the opening or the closing parenthesis of the argument list cannot
					// be found, the whole method stops for this member. Later occurrences on the
					// line are left unchanged.
					int openIndex = ExpressionHelper.FindArgumentListStart(line, position, searchName, out calledName);
					if (openIndex == -1)
						return;

					int closeIndex = BracketHelper.FindClosing(line, openIndex, BracketKind.Round);
					if (closeIndex == -1)
						return;

					string arguments = BracketHelper.GetContents(line, openIndex, closeIndex);
					if (arguments.Length > 0)
					{
						int originalLength = arguments.Length;
						int shift;
						// An empty result means the arguments did not fit the parameter list, for
						// example more arguments than parameters. In that case the line is left as
						// it was for this member.
						string converted = ConvertArguments(ref line, arguments, method.ParameterCount, method.RequiredParameterCount, searchName, out shift, method.Parameters, output, lines, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, qualifier, typeArguments);
						if (converted.Length == 0)
							return;

						// Ref argument conversion can insert text before the call. shift is that
						// length, so both indexes move with it; if 12 characters were inserted,
						// openIndex and position each grow by 12.
						if (shift != 0)
						{
							openIndex += shift;
							position += shift;
						}
						TextSearch.ReplaceAt(ref line, openIndex + 1, originalLength, converted);
						// end tracks the changed argument length. An argument list that grows from
						// 5 to 9 characters pushes end forward by 4.
						end += converted.Length - originalLength;
					}
				}

				// For a property with a getter, the converted text at position starts with the
				// getter prefix plus the name. The remaining steps only apply while the text at
				// position still reads that way.
				string accessName = method.IsProperty && method.HasGetterMethod ? Keywords.GetterPrefix + searchName : searchName;
				if (position < line.Length && StringHelper.StartsWith(line.Substring(position), accessName))
				{
					if (method.ReturnType != null && (method.IsFunction || method.IsProperty && method.HasGetterMethod))
					{
						// For generic function calls without explicit type arguments, the type
						// arguments are inferred from the call's arguments before the return type
						// access is converted.
						if (method.IsFunction && typeArguments.Length == 0 && method.ParameterCount > 0)
							typeArguments = GenericsHelper.InferTypeArguments(line, position, end, method.Parameters);

						int previousStart = start;
						method.ReturnType.ConvertAccess(ref line, qualifier, true, ref start, ref end, typeArguments, method.IsStatic, lines, ref insertedLines, output, out abort);
						if (abort)
							return;

						// ConvertAccess may rewrite text in front of the member and move start.
						// position follows by the same amount, and if the name no longer sits
						// there the renaming step is skipped.
						position += start - previousStart;
						if (position >= line.Length || !StringHelper.StartsWith(line.Substring(position), accessName))
							continue;
					}

					// A name that is a Java keyword is escaped. Otherwise a renamed member gets
					// its new name, except constructors and accessor names.
					if (method.IsReservedWord)
						TextSearch.ReplaceAt(ref line, position, searchName.Length, ReservedWords.Escape(searchName));
					else if (method.IsRenamed && !method.IsConstructor && !AccessorConverter.IsAccessorName(searchName))
						TextSearch.ReplaceAt(ref line, position, searchName.Length, method.NewName);
				}
			}
		}
		finally
		{
			if (method.MasksText && !abort)
				ExpressionHelper.UnmaskStrings(ref line, lines, lineIndex);
		}

		// After the main loop, setter calls produced for properties are adjusted by return type.
		// Numeric properties get compound setter handling, string properties get concatenation
		// handling, and struct properties get ConvertSetterCall with the struct's full name.
		if (method.ReturnType != null && method.IsProperty && method.HasSetterMethod)
		{
			string setterName = Keywords.SetterPrefix + searchName;
			int callStart, callEnd;
			if (method.ReturnType.IsNumeric)
			{
				if (TryFindSetterCall(line, setterName, out callStart, out callEnd))
					AccessorConverter.ConvertCompoundSetter(ref line, setterName, true, ref callStart, ref callEnd);
			}
			else if (method.ReturnType.IsString)
			{
				if (TryFindSetterCall(line, setterName, out callStart, out callEnd))
					AccessorConverter.ConvertConcatenationSetter(ref line, setterName, true, ref callStart, ref callEnd);
			}
			else if (method.ReturnType.IsStruct)
			{
				MemberAccessConverter.ConvertSetterCall(ref line, setterName, method.ReturnType.FullName);
			}
		}

		// For delegate variables, a call written as x.Invoke(...) has ".Invoke" changed to
		// ".invoke". Any other match of the search name gets ".invoke" inserted directly after it.
		if (appendInvoke)
		{
			position = -1;
			while ((position = MemberFinder.FindMemberCall(line, searchName, scope, position, method.IsStatic, method.QualifierType, method.QualifierHasGenerics, method.QualifierGenerics, false, out qualifier, out typeArguments, className, out start, out end, method.GenericInfo, false, inStaticContext, CodeOrigin.UserCode)) > -1)
			{
				if (isOtherMember && qualifier == Keywords.This)
					continue;

				if (StringHelper.EndsWith(searchName, ".Invoke"))
					TextSearch.ReplaceFirst(ref line, ".Invoke", ".invoke", true, false, true);
				else
					line = line.Insert(position + searchName.Length, ".invoke");
			}
		}
	}

	/// <summary>
	/// Finds the first setter call outside strings and reports the range of the whole call. start
	/// is the beginning of the preceding target expression when the call is a member access,
	/// otherwise the setter name. end is one past the closing parenthesis. Returns false if there
	/// is no call or its parenthesis is unbalanced.
	/// </summary>
	private static bool TryFindSetterCall(string line, string setterName, out int start, out int end)
	{
		start = -1;
		end = -1;
		int nameIndex = TextSearch.IndexOfOutsideStrings(line, setterName + "(", 0, false, true);
		if (nameIndex == -1)
			return false;

		string target = IdentifierHelper.IsMemberAccess(line, nameIndex) ? ExpressionHelper.GetPrecedingExpression(line, nameIndex - 1, ExpressionOptions.None).Trim() : "";
		int openIndex = StringHelper.IndexOf(line, '(', nameIndex);
		int closeIndex = BracketHelper.FindClosing(line, openIndex, BracketKind.Round);
		if (closeIndex == -1)
			return false;

		// start is found by searching backward for the target text from the setter name, so the
		// range covers "target.setter(...)".
		start = target.Length == 0 ? nameIndex : StringHelper.LastIndexOf(line, target, nameIndex);
		end = closeIndex + 1;
		return true;
	}

	/// <summary>
	/// Converts one call's argument list against its parameter entries and returns the rebuilt
	/// text, joined with ", ". Empty arguments for optional parameters take the parameter's default
	/// value text. Ref and out arguments are rewritten through temporaries, and method names passed
	/// to delegate parameters are wrapped in a constructor call. A bare null becomes a typed null
	/// for non-array parameters. An empty string tells the caller the call did not match.
	/// </summary>
	private static string ConvertArguments(ref string line, string arguments, int parameterCount, int requiredParameterCount, string methodName, out int shift, List<ParameterEntry> parameters, StringBuilder output, List<string> lines, ref int insertedLines, Dictionary<string, int> tempVariableCounts, ref bool refArgumentsConverted, string qualifier, string typeArguments)
	{
		shift = 0;
		string[] items = TextSearch.SplitTopLevel(arguments, ',');
		// More top-level arguments than declared parameters means this entry cannot be the called
		// overload, so "" is returned.
		if (items.Length > parameterCount)
			return "";

		// When params arguments are expanded, the argument text changes and must be split again.
		if (ArgumentHelper.ExpandParamsArguments(ref arguments, parameterCount, parameters))
			items = TextSearch.SplitTopLevel(arguments, ',');

		string result = "";
		bool hasOptionalParameters = parameterCount > requiredParameterCount;
		for (int index = 0; index < items.Length; index++)
		{
			items[index] = items[index].Trim();
			if (hasOptionalParameters && items[index].Length == 0)
				items[index] = parameters[index].DefaultValue;

			string original = items[index];
			ParameterEntry parameter = parameters[index];
			string typeName = parameter.TypeName;
			string generics = parameter.GenericArguments;
			string arraySuffix = parameter.ArraySuffix;
			// Type parameters of the parameter's type are replaced by the call's type arguments or
			// the qualifier's generics, so a List<T> parameter called with <int> is handled as a
			// list of int.
			GenericsHelper.SubstituteTypeArguments(false, typeArguments, parameter.TypeInfo, qualifier, ref typeName, ref generics, ref arraySuffix);

			bool handled = false;
			// Arguments already starting with "tempRef_" are taken to be converted already and are
			// not wrapped again. Only arguments that actually carry a ref or out keyword are
			// passed to ConvertRefArgument.
			if ((parameter.IsRef || parameter.IsOut) && !StringHelper.StartsWith(items[index], "tempRef_"))
			{
				handled = true;
				bool stripped = true;
				if (StringHelper.StartsWith(items[index], Keywords.Ref + " "))
					items[index] = items[index].Substring(Keywords.Ref.Length + 1);
				else if (StringHelper.StartsWith(items[index], Keywords.Out + " "))
					items[index] = items[index].Substring(Keywords.Out.Length + 1);
				else
					stripped = false;

				if (stripped)
				{
					string argument = items[index];
					RefArgumentConverter.ConvertRefArgument(ref argument, original, typeName + generics + arraySuffix, ref line, ref shift, output, lines, ref insertedLines, tempVariableCounts, ref refArgumentsConverted);
					items[index] = argument;
				}
			}

			if (!handled && parameter.Delegate != null)
			{
				// A bare identifier or an anonymous delegate passed to a delegate parameter is
				// treated as a method reference. With delegate type Callback and argument OnDone,
				// it becomes "new Callback(OnDone)". It is qualified with the delegate's owner
				// class when that differs from the current class.
				bool isMethodReference = IdentifierHelper.IsIdentifier(items[index]) || TextSearch.StartsWithWord(items[index], "delegate", false, true);
				if (isMethodReference)
				{
					string delegateGenerics = typeArguments.Length > 0 ? typeArguments : generics;
					if (parameter.Delegate.OwnerClass.Length > 0 && parameter.Delegate.OwnerClass != ConversionContext.GetCurrentClassName())
						items[index] = "new " + parameter.Delegate.OwnerClass + "." + typeName + delegateGenerics + "(" + items[index] + ")";
					else
						items[index] = "new " + typeName + delegateGenerics + "(" + items[index] + ")";
				}
			}

			// A literal null gets the parameter's type attached, for non-array parameters only.
			if (items[index] == "null" && arraySuffix.Length == 0)
				items[index] = MemberAccessConverter.TypedNull(typeName, generics, false);

			if (index == items.Length - 1)
				result += items[index];
			else
				result = result + items[index] + ", ";
		}
		return result;
	}

	/// <summary>
	/// Compares a new method with the registered same-name methods of the current class whose
	/// parameter counts can overlap. At each shared position, a ref, out or delegate parameter that
	/// one overload has and the other lacks is cleared on both. For F(ref int a) and F(int a), both
	/// have count 1 and required 1, so position 0 loses IsRef on both. Calls to such overloads then
	/// pass their arguments unchanged. It runs before the new method is added, so it never compares
	/// a method with itself.
	/// </summary>
	private static void ReconcileOverloads(MethodEntry method, Dictionary<string, List<MethodEntry>> methods)
	{
		string classKey = ConversionContext.CurrentClassPath;
		if (method.Parameters == null || method.Parameters.Count == 0 || !methods.ContainsKey(classKey))
			return;

		foreach (MethodEntry other in methods[classKey])
		{
			if (other.Parameters == null || other.Parameters.Count == 0)
				continue;

			// Overlap means the other method accepts at least as many arguments as this one
			// requires, and requires no more than this one does.
			bool overlaps = other.ParameterCount >= method.RequiredParameterCount && other.RequiredParameterCount <= method.RequiredParameterCount;
			if (!overlaps || other.Name != method.Name)
				continue;

			for (int index = 0; index < method.Parameters.Count && index < other.Parameters.Count; index++)
			{
				ParameterEntry own = method.Parameters[index];
				ParameterEntry theirs = other.Parameters[index];
				if (own.IsRef != theirs.IsRef)
				{
					theirs.IsRef = false;
					own.IsRef = false;
				}
				if (own.IsOut != theirs.IsOut)
				{
					theirs.IsOut = false;
					own.IsOut = false;
				}
				if ((own.Delegate == null) != (theirs.Delegate == null) || (own.Delegate != null && !DelegateEntry.AreEquivalent(own.Delegate, theirs.Delegate)))
				{
					theirs.Delegate = null;
					own.Delegate = null;
				}
			}
		}
	}

	internal static void ClearLocals()
	{
		localVariables.Clear();
	}

	/// <summary>
	/// Drops every local whose ScopeEnd is -1. The index steps back after each removal so the
	/// element that moves into the freed slot is still checked.
	/// </summary>
	internal static void RemoveOutOfScopeLocals()
	{
		for (int index = 0; index < localVariables.Count; index++)
		{
			if (localVariables[index].ScopeEnd == -1)
			{
				localVariables.RemoveAt(index);
				index--;
			}
		}
	}

	/// <summary>
	/// Clears all class and global registries. The locals list is not cleared here; ClearLocals
	/// does that.
	/// </summary>
	internal static void Reset()
	{
		eventsByClass.Clear();
		publicEvents.Clear();
		delegateTypes.Clear();
		fieldIndex.Clear();
		fieldsByClass.Clear();
		methodIndex.Clear();
		methodsByClass.Clear();
		extensionMethodIndex.Clear();
	}

	/// <summary>
	/// Parses the parameter list of a declaration into counts and entries. Indexers use the
	/// brackets after "this", and other members use the first parenthesized list. No list, or an
	/// empty one, gives zero counts and a null list. For "void F(int a, string b = "x")", the count
	/// is 2, required is 1, and b's default is the text after the first '='.
	/// </summary>
	private static void ParseParameters(string declaration, bool isIndexer, string typeParameters, out int parameterCount, out int requiredParameterCount, out List<ParameterEntry> parameters)
	{
		parameterCount = 0;
		requiredParameterCount = 0;
		parameters = null;
		string parameterList = "";
		if (isIndexer)
		{
			int index = StringHelper.IndexOf(declaration, "this[");
			if (index > -1)
				parameterList = BracketHelper.GetContents(declaration, index + "this".Length, BracketKind.Square).Trim();
		}
		else
		{
			int index = StringHelper.IndexOf(declaration, '(');
			if (index > -1)
				parameterList = BracketHelper.GetContents(declaration, index, BracketKind.Round).Trim();
		}

		if (parameterList.Length == 0)
			return;

		// __arglist is recorded as a single required parameter of type __arglist, with no default
		// and no delegate.
		if (parameterList == "__arglist")
		{
			parameterCount = 1;
			requiredParameterCount = 1;
			parameters = new List<ParameterEntry>();
			parameters.Add(new ParameterEntry("__arglist", false, false, "", "__arglist", "", "", new GenericTypeInfo(), null));
			return;
		}

		string[] items = TextSearch.SplitTopLevel(parameterList, ',');
		parameterCount = items.Length;
		parameters = new List<ParameterEntry>();
		for (int index = 0; index < items.Length; index++)
		{
			// Attributes in front of a parameter are removed before it is parsed, so they do not
			// end up in the type or name.
			if (StringHelper.StartsWith(items[index].TrimStart(), '['))
				BlockHelper.RemoveAttributes(ref items[index]);

			string modifier, name, typeName, generics, arraySuffix;
			bool isParams, hasDefault;
			DeclarationParser.ParseParameter(items[index], out modifier, out name, out typeName, out arraySuffix, out isParams, out generics, out hasDefault);

			string defaultValue = "";
			if (hasDefault)
			{
				int equalsIndex = StringHelper.IndexOf(items[index], '=');
				defaultValue = items[index].Substring(equalsIndex + 1).Trim();
			}
			else
			{
				requiredParameterCount++;
			}

			bool isRef = false;
			bool isOut = false;
			if (modifier == Keywords.Ref)
				isRef = true;
			else if (modifier == Keywords.Out)
				isOut = true;

			GenericTypeInfo typeInfo = GenericsHelper.CreateTypeInfo(typeParameters, typeName, generics);
			// The delegate lookup uses the type name and its number of generic arguments, so a
			// parameter of type Callback<int> only matches a delegate declared with one type
			// parameter.
			parameters.Add(new ParameterEntry(name, isRef, isOut, defaultValue, typeName, arraySuffix, generics, typeInfo, TypeRegistry.FindDelegate(typeName, GenericsHelper.CountTypeArguments(generics))));
		}
	}

	internal static void ImportTypeMembers(string typeName, string namespaceName, string assemblyName)
	{
		MemberLookup.ImportTypeMembers(typeName, namespaceName, assemblyName, TypeRegistry.TypeDeclarations, fieldsByClass, fieldIndex, methodsByClass, methodIndex, eventsByClass, publicEvents);
	}

	internal static void ImportInheritedMembers(string typeName, string namespaceName, string assemblyName)
	{
		MemberLookup.ImportInheritedMembers(typeName, namespaceName, assemblyName, TypeRegistry.TypeDeclarations, fieldsByClass, fieldIndex, methodsByClass, methodIndex, eventsByClass, publicEvents);
	}

	/// <summary>
	/// Routes a member declaration to the right registration. Convertible operators are recorded on
	/// the current type's declaration, and unconvertible ones are dropped. Interface members and
	/// abstract method headers are registered as bodiless. Inside a class, a member whose name
	/// equals the current class name is registered as a constructor.
	/// </summary>
	internal static void RegisterMethodDeclaration(string line, bool isInterface, string className, List<string> lines, int lineIndex, LineKind lineKind, Dictionary<string, List<TypeDeclaration>> typeDeclarations)
	{
		if (DeclarationHelper.IsOperatorDeclaration(line))
		{
			TypeDeclaration declaration = MemberLookup.GetCurrentType(typeDeclarations);
			if (declaration != null)
			{
				OperatorKind kind = MemberAccessConverter.GetOperator(line);
				if (kind != OperatorKind.OpNotConverted)
				{
					if (declaration.Operators == null)
						declaration.Operators = new List<OperatorEntry>();
					declaration.Operators.Add(new OperatorEntry(kind));
				}
			}
			return;
		}

		string name = DeclarationHelper.GetMemberName(line, false);
		if (name.Length == 0)
			return;

		bool isIndexer = DeclarationHelper.IsIndexer(line);
		if (isInterface)
		{
			// Interface members are registered under the className passed in, while other members
			// use the current class name from the context.
			RegisterMethod(DeclarationHelper.GetAccessModifier(line), name, className, line, false, isIndexer, lines, lineIndex, true);
			return;
		}

		string currentClassName = ConversionContext.GetCurrentClassName();
		if (lineKind == LineKind.AbstractMethodHeader)
		{
			RegisterMethod(DeclarationHelper.GetAccessModifier(line), name, currentClassName, line, false, isIndexer, lines, lineIndex, true);
			return;
		}

		bool isConstructor = ConversionContext.ClassNestingLevel > 0 && name == currentClassName;
		RegisterMethod(DeclarationHelper.GetAccessModifier(line), name, currentClassName, line, isConstructor, isIndexer, lines, lineIndex, false);
	}

	internal static void RegisterInterfaceMember(string line, List<string> lines, int lineIndex)
	{
		string name = DeclarationHelper.GetMemberName(line, false);
		if (name.Length > 0)
			RegisterMethod(DeclarationHelper.GetAccessModifier(line), name, ConversionContext.GetCurrentClassName(), line, false, false, lines, lineIndex, true);
	}

	/// <summary>
	/// Parses a delegate declaration and its parameters. Private delegates are stored per class
	/// path, and the rest under the given class name.
	/// </summary>
	internal static void RegisterDelegate(string declaration, string className, List<string> lines, int lineIndex, Dictionary<string, List<DelegateEntry>> privateDelegates, Dictionary<string, List<DelegateEntry>> delegates)
	{
		DelegateEntry entry;
		AccessorConverter.ParseDelegate(declaration, className, lines, lineIndex, out entry);
		ParseParameters(declaration, false, "", out entry.ParameterCount, out entry.RequiredParameterCount, out entry.Parameters);

		if (DeclarationHelper.GetAccessModifier(declaration) == Keywords.Private)
		{
			string classKey = ConversionContext.CurrentClassPath;
			if (!privateDelegates.ContainsKey(classKey))
				privateDelegates.Add(classKey, new List<DelegateEntry>());
			privateDelegates[classKey].Add(entry);
			return;
		}

		if (!delegates.ContainsKey(className))
			delegates.Add(className, new List<DelegateEntry>());
		delegates[className].Add(entry);
	}

	/// <summary>
	/// Records an event whose handler type is a known delegate, an Action or a Func; events of any
	/// other type are not registered. For Action and Func, a listener signature is built from the
	/// type arguments. Func's last argument is treated as the result, so Func&lt;int, string,
	/// bool&gt; gives "(int t0, string t1)" and arguments "(t0, t1)". A single input is named t, as
	/// Action&lt;int&gt; gives "(int t)" and "(t)".
	/// </summary>
	internal static void RegisterEvent(string declaration, string name, string handlerType, string qualifierType, bool isStatic, bool isPrivate, bool isProtected)
	{
		string baseType, typeArgumentList;
		GenericsHelper.SplitGenericType(handlerType, out baseType, out typeArgumentList);

		string innerArguments;
		int argumentCount;
		if (typeArgumentList.Length > 0)
		{
			innerArguments = BracketHelper.GetContents(typeArgumentList, 0, BracketKind.Angle).Trim();
			argumentCount = GenericsHelper.CountTypeArguments(typeArgumentList);
		}
		else
		{
			innerArguments = "";
			argumentCount = 0;
		}

		EventSignature signature;
		DelegateEntry declaredDelegate = TypeRegistry.FindDelegate(baseType, argumentCount);
		if (declaredDelegate != null)
		{
			signature = new EventSignature(declaredDelegate.TypeParameters, declaredDelegate.ParameterList, declaredDelegate.ArgumentList, declaredDelegate.ReturnsValue);
		}
		else if (baseType == "Action" || baseType == "Func")
		{
			bool isFunc = baseType == "Func";
			string typeParameters, parameterList, argumentList;
			if (innerArguments.Length > 0)
			{
				typeParameters = "<" + innerArguments + ">";
				string[] types = TextSearch.SplitTopLevel(innerArguments, ',');
				parameterList = "(";
				argumentList = "(";
				int inputCount = isFunc ? types.Length - 1 : types.Length;
				// A single input gets the plain name t. Several inputs are numbered from t0, and
				// Func<bool> gives "()" for both the parameters and the arguments.
				if (inputCount == 1)
				{
					parameterList = parameterList + types[0].Trim() + " t";
					argumentList += "t";
				}
				else
				{
					for (int index = 0; index < inputCount; index++)
					{
						if (index > 0)
						{
							parameterList += ", ";
							argumentList += ", ";
						}
						parameterList = parameterList + types[index].Trim() + " t" + index.ToString();
						argumentList = argumentList + "t" + index.ToString();
					}
				}
				parameterList += ")";
				argumentList += ")";
			}
			else
			{
				typeParameters = "";
				parameterList = "";
				argumentList = "";
			}
			signature = new EventSignature(typeParameters, parameterList, argumentList, isFunc);
		}
		else
		{
			return;
		}

		EventEntry entry = new EventEntry(name, signature, handlerType, qualifierType, isStatic, isPrivate, isProtected);
		string classKey = ConversionContext.CurrentClassPath;
		if (!eventsByClass.ContainsKey(classKey))
			eventsByClass.Add(classKey, new List<EventEntry>());
		eventsByClass[classKey].Add(entry);
		// Non-private events also go into publicEvents, so they can be matched from code in other
		// classes.
		if (!isPrivate)
			publicEvents.Add(entry);
	}

	/// <summary>
	/// Tries every event of the current class at class scope, then every public event at global
	/// scope. A public event of the current class is in both lists, so it can be tried twice on the
	/// same line.
	/// </summary>
	internal static void ConvertEventUsage(ref string line, LineKind lineKind, ConversionOptions options, List<string> lines, int lineIndex, string className, StringBuilder output)
	{
		string classKey = ConversionContext.CurrentClassPath;
		if (eventsByClass.ContainsKey(classKey))
		{
			for (int index = 0; index < eventsByClass[classKey].Count; index++)
				ConvertEventStatement(ref line, lineKind, eventsByClass[classKey][index], Scope.ClassLevel, lines, lineIndex, options, className, output);
		}

		for (int index = 0; index < publicEvents.Count; index++)
			ConvertEventStatement(ref line, lineKind, publicEvents[index], Scope.Global, lines, lineIndex, options, className, output);
	}

	/// <summary>
	/// Rewrites one event's uses on a line. Raising the event inside its class becomes a Java loop
	/// over its listeners, written to output. The original line is then replaced with "ignore".
	/// Otherwise each += or -= with a method name, a new Handler(method) expression, a cast-like
	/// "(Type)method" or a block lambda becomes an addListener or removeListener call.
	/// </summary>
	private static void ConvertEventStatement(ref string line, LineKind lineKind, EventEntry eventEntry, Scope scope, List<string> lines, int lineIndex, ConversionOptions options, string className, StringBuilder output)
	{
		int position = -1;
		int start, end;
		string qualifier, typeArguments;

		if (scope == Scope.ClassLevel)
		{
			position = MemberFinder.FindMemberCall(line, eventEntry.Name, scope, position, eventEntry.IsStatic, eventEntry.QualifierType, false, "", false, out qualifier, out typeArguments, className, out start, out end, null, false, false, CodeOrigin.UserCode);
			// Only the first class-level match is checked. For Changed(this, e) the loop calls
			// listener.invoke(this, e) on each entry of Changed.listeners().
			if (position > -1 && line[end - 1] == ')')
			{
				int closeIndex = end - 1;
				int openIndex = BracketHelper.FindOpening(line, closeIndex, BracketKind.Round);
				if (openIndex > -1)
				{
					string arguments = BracketHelper.GetContents(line, openIndex, closeIndex).Trim();
					string indent = TextSearch.GetIndent(line);
					output.Append(TextSearch.NewLine + indent + "for (" + eventEntry.HandlerType + " listener : " + eventEntry.Name + ".listeners())");
					output.Append(TextSearch.NewLine + indent + "{");
					output.Append(TextSearch.NewLine + indent + Literals.IndentUnit + "listener.invoke(" + arguments + ");");
					output.Append(TextSearch.NewLine + indent + "}");
					line = "ignore";
					return;
				}
			}
		}

		position = -1;
		while ((position = MemberFinder.FindMemberAccess(line, eventEntry.Name, scope, position, eventEntry.IsStatic, eventEntry.QualifierType, false, "", out qualifier, className, out start, out end, false, false, CodeOrigin.UserCode)) > -1)
		{
			string rest = line.Substring(end).TrimStart();
			string target = qualifier.Length > 0 ? qualifier + "." : "";

			if (TextSearch.StartsWithWord(rest, "+=", false, true))
			{
				string parameterList = eventEntry.Signature.ParameterList;
				// Generic handler types have their formal type parameters replaced in the
				// parameter list with the actual type arguments. For TypeParameters "<T>" with
				// HandlerType "Handler<int>", "(T t)" becomes "(int t)". Nothing is replaced if
				// the counts differ.
				if (eventEntry.Signature.TypeParameters.Length > 0 && StringHelper.EndsWith(eventEntry.HandlerType, '>'))
				{
					string typeParameters = BracketHelper.GetContents(eventEntry.Signature.TypeParameters, 0, eventEntry.Signature.TypeParameters.Length - 1).Trim();
					int closeAngle = eventEntry.HandlerType.Length - 1;
					int openAngle = BracketHelper.FindOpeningAngle(eventEntry.HandlerType, closeAngle);
					if (openAngle > -1)
					{
						string typeArgumentList = BracketHelper.GetContents(eventEntry.HandlerType, openAngle, closeAngle).Trim();
						string[] actualTypes = TextSearch.SplitTopLevel(typeArgumentList, ',');
						string[] formalTypes = TextSearch.SplitTopLevel(typeParameters, ',');
						if (actualTypes.Length == formalTypes.Length)
						{
							for (int index = 0; index < formalTypes.Length; index++)
								TextSearch.ReplaceWord(ref parameterList, formalTypes[index], actualTypes[index], false, false, true);
						}
					}
				}

				// The handler text is everything after the '=' following the event name, with the
				// trailing ';' removed.
				int valueStart = StringHelper.IndexOf(line, '=', end) + 1;
				string handler = line.Substring(valueStart).Trim().TrimEnd(';');
				if (IdentifierHelper.IsIdentifier(handler))
				{
					line = AddListenerStatement(line, target, eventEntry, handler, parameterList);
				}
				else if (TextSearch.StartsWithWord(handler, Keywords.New, false, true))
				{
					// For "new Handler(OnChanged);", the text inside the final parentheses,
					// OnChanged, is used as the handler name.
					if (StringHelper.EndsWith(line, ");"))
					{
						int closeIndex = line.Length - 2;
						int openIndex = BracketHelper.FindOpening(line, closeIndex, BracketKind.Round);
						if (openIndex > -1)
						{
							string methodName = BracketHelper.GetContents(line, openIndex, closeIndex).Trim();
							line = AddListenerStatement(line, target, eventEntry, methodName, parameterList);
						}
					}
				}
				else if (TextSearch.StartsWithWord(handler, "(", false, true))
				{
					// A lambda whose body is a block on the following lines becomes
					// "Event.addListener((...) =>". The ';' is removed from the block's closing
					// line, and a ");" line is inserted after it. This changes the line count of
					// lines.
					if (StringHelper.EndsWith(line, "=>"))
					{
						int braceLine = ExpressionHelper.NextCodeLine(lines, lineIndex + 1, false);
						if (braceLine > -1 && lines[braceLine].Trim() == "{")
						{
							int endLine = BlockHelper.FindBlockEnd(lines, braceLine);
							if (endLine > -1)
							{
								int openIndex = StringHelper.IndexOf(line, '(', valueStart);
								line = TextSearch.GetIndent(line) + target + eventEntry.Name + ".addListener(" + line.Substring(openIndex);
								lines[endLine] = lines[endLine].TrimEnd().TrimEnd(';');
								lines.Insert(endLine + 1, TextSearch.GetIndent(line) + ");");
							}
						}
					}
					else
					{
						// A parenthesized prefix followed directly by an identifier, such as
						// (EventHandler)OnChanged, uses the identifier as the handler.
						int closeIndex = BracketHelper.FindClosing(handler, 0, BracketKind.Round);
						if (closeIndex > -1 && closeIndex < handler.Length - 1)
						{
							string methodName = handler.Substring(closeIndex + 1);
							if (IdentifierHelper.IsIdentifier(methodName))
								line = AddListenerStatement(line, target, eventEntry, methodName, parameterList);
						}
					}
				}
			}
			else if (TextSearch.StartsWithWord(rest, "-=", false, true))
			{
				int valueStart = StringHelper.IndexOf(line, '=', end) + 1;
				string handler = line.Substring(valueStart).Trim().TrimEnd(';');
				if (IdentifierHelper.IsIdentifier(handler))
				{
					line = RemoveListenerStatement(line, target, eventEntry, handler);
				}
				else if (TextSearch.StartsWithWord(handler, Keywords.New, false, true))
				{
					if (StringHelper.EndsWith(line, ");"))
					{
						int closeIndex = line.Length - 2;
						int openIndex = BracketHelper.FindOpening(line, closeIndex, BracketKind.Round);
						if (openIndex > -1)
						{
							string methodName = BracketHelper.GetContents(line, openIndex, closeIndex).Trim();
							line = RemoveListenerStatement(line, target, eventEntry, methodName);
						}
					}
				}
				else if (TextSearch.StartsWithWord(handler, "(", false, true) && !StringHelper.EndsWith(line, "=>"))
				{
					int closeIndex = BracketHelper.FindClosing(handler, 0, BracketKind.Round);
					if (closeIndex > -1 && closeIndex < handler.Length - 1)
					{
						string methodName = handler.Substring(closeIndex + 1);
						if (IdentifierHelper.IsIdentifier(methodName))
							line = RemoveListenerStatement(line, target, eventEntry, methodName);
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds the Java registration, keyed by the handler's name. With event Changed, handler
	/// OnChanged, parameters "(int t)" and arguments "(t)", it yields
	/// Changed.addListener("OnChanged", (int t) -&gt; OnChanged(t));. Value-returning signatures
	/// wrap the call in "{ return ...; }".
	/// </summary>
	private static string AddListenerStatement(string line, string target, EventEntry eventEntry, string handler, string parameterList)
	{
		return TextSearch.GetIndent(line) + target + eventEntry.Name + ".addListener(\"" + handler + "\", " + parameterList + " -> " + (eventEntry.Signature.ReturnsValue ? "{ return " : "") + handler + eventEntry.Signature.ArgumentList + (eventEntry.Signature.ReturnsValue ? "; }" : "") + ");";
	}

	/// <summary>
	/// Removal uses the same name key that AddListenerStatement registers under.
	/// </summary>
	private static string RemoveListenerStatement(string line, string target, EventEntry eventEntry, string handler)
	{
		return TextSearch.GetIndent(line) + target + eventEntry.Name + ".removeListener(\"" + handler + "\");";
	}

	/// <summary>
	/// Records a delegate type declaration as an interface type declaration and in the type catalog
	/// under the current namespace. Non-private delegate types are also indexed by simple name,
	/// with their generic arity counted when the type is generic.
	/// </summary>
	internal static void RegisterDelegateType(string declaration, string name, string fullName, bool isGeneric, Dictionary<string, List<TypeDeclaration>> typeDeclarations, List<string> typeParameters)
	{
		if (DeclarationHelper.GetAccessModifier(declaration) != Keywords.Private)
		{
			DelegateTypeEntry entry = new DelegateTypeEntry(name, fullName, isGeneric ? typeParameters.Count : 0);
			if (!delegateTypes.ContainsKey(name))
				delegateTypes.Add(name, new List<DelegateTypeEntry>());
			delegateTypes[name].Add(entry);
		}

		if (!typeDeclarations.ContainsKey(name))
			typeDeclarations.Add(name, new List<TypeDeclaration>());

		TypeDeclaration typeDeclaration = new TypeDeclaration(name, fullName, TypeKind.InterfaceType, typeParameters);
		typeDeclarations[name].Add(typeDeclaration);
		TypeCatalog.Register(ConversionContext.CurrentNamespace, name, "");
	}

	/// <summary>
	/// Records a field or a local. Names that are Java keywords, other than this and base, are
	/// marked for escaping. Names of more than one character may be marked as renamed. Fields are
	/// kept per class path, and only non-private, non-protected fields go into fieldIndex. An empty
	/// name is ignored.
	/// </summary>
	internal static void RegisterVariable(string name, string className, bool isField, string accessModifier, string genericArguments, bool isStatic, string arraySuffix, bool isFinal, bool isProtected, string typeName, bool isReadOnly, int arrayRank, bool isBoxed)
	{
		if (name.Length == 0)
			return;

		bool isPrivate = accessModifier == Keywords.Private;
		bool isReservedWord = JavaKeywords.IsKeyword(name) && name != Keywords.This && name != Keywords.Base;
		bool isRenamed = false;
		string newName = "";
		if (name.Length > 1)
		{
			isRenamed = RenamedMembers.IsRenamed(name);
			if (isRenamed)
				newName = RenamedMembers.GetNewName(name);
		}

		VariableEntry variable = new VariableEntry(name, className, isPrivate, typeName, genericArguments, arraySuffix, isStatic, isFinal, isProtected, isReadOnly, arrayRank, isBoxed, isReservedWord, isRenamed, newName, false);
		if (isField)
		{
			string classKey = ConversionContext.CurrentClassPath;
			if (!fieldsByClass.ContainsKey(classKey))
				fieldsByClass.Add(classKey, new List<VariableEntry>());
			fieldsByClass[classKey].Add(variable);
			if (!isPrivate && !isProtected)
				fieldIndex.Add(variable, name);
		}
		else
		{
			// Declaring a local whose name is already registered removes the earlier entry first,
			// so lookups find only the newest declaration.
			if (IsLocalVariable(name))
				BlockHelper.RemoveVariable(name, localVariables);
			localVariables.Add(variable);
		}
	}

	/// <summary>
	/// Registers a name that refers to a type as a static, read-only entry of that type in
	/// fieldIndex, so dotted accesses through it can be resolved.
	/// </summary>
	internal static void RegisterTypeReference(string name, string typeName)
	{
		if (name.Length == 0)
			return;

		VariableEntry variable = new VariableEntry(name, typeName, false, typeName, "", "", true, false, false, true, 0, false, false, false, "", true);
		fieldIndex.Add(variable, name);
	}

	/// <summary>
	/// Builds a MethodEntry from a declaration. A member is a function when it is not a
	/// constructor, has no void or event keyword, and has a parameter list; without a list it is a
	/// property. Bodiless members read their accessors from a trailing "{ ... }" in the
	/// declaration, and properties with bodies scan the following lines. Static methods whose list
	/// starts with "this " are stored as extension methods. Other members go into the per-class
	/// list, and non-private, non-protected ones into methodIndex.
	/// </summary>
	private static void RegisterMethod(string accessModifier, string name, string className, string declaration, bool isConstructor, bool isIndexer, List<string> lines, int lineIndex, bool isBodiless)
	{
		if (name.Length == 0)
			return;

		bool isPrivate = accessModifier == Keywords.Private;
		bool isStatic = DeclarationParser.IsStaticDeclaration(declaration);
		bool isProtected = !isPrivate && accessModifier == "protected";
		bool isFunction = false;
		bool isProperty = false;
		if (!isConstructor && TextSearch.IndexOfKeyword(declaration, Keywords.Void, 0, false, true) == -1 && TextSearch.IndexOfKeyword(declaration, Keywords.Event, 0, false, true) == -1)
		{
			if (DeclarationHelper.IndexOfParameterList(declaration) > -1)
				isFunction = true;
			else
				isProperty = true;
		}

		// Properties are never marked as reserved words, and properties and constructors are never
		// renamed.
		bool isReservedWord = !isProperty && JavaKeywords.IsKeyword(name);
		bool isRenamed = false;
		string newName = "";
		if (name.Length > 1 && !isProperty && !isConstructor)
		{
			isRenamed = RenamedMembers.IsRenamed(name);
			if (isRenamed)
				newName = RenamedMembers.GetNewName(name);
		}

		string returnType = DeclarationHelper.GetReturnType(declaration);
		string typeName, generics, arraySuffix;
		ExpressionHelper.SplitTypeName(returnType, out typeName, out generics, out arraySuffix);

		string typeParameters = "";
		if (!isProperty)
		{
			int openIndex = StringHelper.IndexOf(declaration, '(');
			// Method type parameters are taken only when the character before '(' is '>'. For "T
			// Get<T>(int i)", typeParameters becomes "<T>".
			if (openIndex > -1 && TextSearch.PreviousNonSpaceChar(declaration, openIndex - 1) == '>')
			{
				int closeAngle = StringHelper.LastIndexOf(declaration, '>', openIndex - 1);
				int openAngle = BracketHelper.FindOpeningAngle(declaration, closeAngle);
				if (openAngle > -1)
					typeParameters = declaration.Substring(openAngle, 1 + closeAngle - openAngle);
			}
		}

		GenericTypeInfo typeInfo = GenericsHelper.CreateTypeInfo(typeParameters, typeName, generics);
		TypeEntry returnTypeEntry = isFunction || isProperty ? new TypeEntry(typeName, ConversionContext.CurrentNamespace, generics, arraySuffix, false, typeInfo, false) : null;

		bool isReadOnly = false;
		bool isWriteOnly = false;
		if (isBodiless)
		{
			int openBrace = BracketHelper.FindOpening(declaration, declaration.Length - 1, BracketKind.Curly);
			if (openBrace > -1)
			{
				int closeBrace = BracketHelper.FindClosing(declaration, openBrace, BracketKind.Curly);
				string accessors = declaration.Substring(openBrace, 1 + closeBrace - openBrace);
				DeclarationHelper.ParseAccessors(accessors, out isReadOnly, out isWriteOnly);
			}
		}
		else if (isProperty)
		{
			bool hasGetter, hasSetter;
			int getterLine, setterLine;
			DeclarationHelper.FindAccessors(lines, lineIndex, out hasGetter, out hasSetter, out getterLine, out setterLine);
			// A property without a getter is write-only, and one without a setter is read-only.
			if (!hasGetter)
				isWriteOnly = true;
			if (!hasSetter)
				isReadOnly = true;
		}

		int parameterCount = 0;
		int requiredParameterCount = 0;
		List<ParameterEntry> parameters = null;
		if (declaration.Length > 0)
			ParseParameters(declaration, isIndexer, typeParameters, out parameterCount, out requiredParameterCount, out parameters);

		MethodEntry method = new MethodEntry(name, className, isIndexer, returnTypeEntry, isPrivate, isProtected, isProperty, isFunction, isConstructor, isStatic, isReadOnly, isWriteOnly, parameterCount, requiredParameterCount, parameters, isReservedWord, isRenamed, newName);
		// Overloads are reconciled before the new entry is stored.
		ReconcileOverloads(method, methodsByClass);

		bool isExtensionMethod = isStatic && TextSearch.IndexOfKeyword(declaration, "(" + Keywords.This + " ", 0, false, true) > -1;
		if (isExtensionMethod)
		{
			// The extension entry drops the first (this) parameter and counts, and uses that
			// parameter's type as the qualifier. A call like list.Sum() can then be matched as if
			// Sum were a member of the list's type.
			List<ParameterEntry> remainingParameters = new List<ParameterEntry>();
			remainingParameters.AddRange(parameters);
			remainingParameters.RemoveAt(0);
			MethodEntry extension = new MethodEntry(name, parameters[0].TypeName, isIndexer, returnTypeEntry, isPrivate, isProtected, isProperty, isFunction, false, false, isReadOnly, isWriteOnly, parameterCount - 1, requiredParameterCount - 1, remainingParameters, isReservedWord, isRenamed, newName);
			extension.OriginalQualifierType = extension.QualifierType;
			extension.QualifierType = parameters[0].TypeName;
			extension.GenericInfo.ArraySuffix = parameters[0].ArraySuffix;
			extension.QualifierHasGenerics = parameters[0].GenericArguments.Length > 0;
			extensionMethodIndex.Add(extension, name);
		}
		else
		{
			string classKey = ConversionContext.CurrentClassPath;
			if (!methodsByClass.ContainsKey(classKey))
				methodsByClass.Add(classKey, new List<MethodEntry>());
			methodsByClass[classKey].Add(method);
		}

		// This test applies to extension methods too, so public extension methods are also in
		// methodIndex.
		if (!isPrivate && !method.IsProtected)
			methodIndex.Add(method, name);
	}

	/// <summary>
	/// Converts accesses to fields of the current class path. Fields whose name is absent from the
	/// line outside strings are skipped, as is a field named like the setter value inside setters.
	/// An abort from any field stops the scan.
	/// </summary>
	internal static void ConvertClassFieldAccess(ref string line, bool inSetter, string className, StringBuilder output, List<string> lines, int lineIndex, ref int insertedLines, bool inStaticContext, out bool abort, Dictionary<string, int> tempVariableCounts, string indent)
	{
		abort = false;
		if (fieldsByClass.Count == 0)
			return;

		string classKey = ConversionContext.CurrentClassPath;
		if (!fieldsByClass.ContainsKey(classKey))
			return;

		List<VariableEntry> fields = fieldsByClass[classKey];
		for (int index = 0; index < fields.Count; index++)
		{
			VariableEntry field = fields[index];
			if (TextSearch.IndexOfOutsideStrings(line, field.Name, 0, false, true) == -1)
				continue;
			if (inSetter && field.Name == Keywords.Value)
				continue;

			ConvertVariableAccess(ref line, field, Scope.ClassLevel, output, lines, lineIndex, ref insertedLines, className, inStaticContext, out abort, tempVariableCounts, indent);
			if (abort)
				return;
		}
	}

	/// <summary>
	/// Converts private and protected instance fields of the enclosing class when the current class
	/// is nested, with the outer key found as in the method variant. These are searched with global
	/// scope.
	/// </summary>
	internal static void ConvertOuterClassInstanceFieldAccess(ref string line, bool inSetter, string className, StringBuilder output, List<string> lines, int lineIndex, ref int insertedLines, bool inStaticContext, out bool abort, Dictionary<string, int> tempVariableCounts, string indent)
	{
		abort = false;
		if (fieldsByClass.Count == 0)
			return;

		string classKey = ConversionContext.CurrentClassPath;
		if (!classKey.Contains(".") || !ConversionContext.QualifiedClassName.Contains("."))
			return;

		classKey = classKey.Substring(0, StringHelper.LastIndexOf(classKey, '.'));
		if (!fieldsByClass.ContainsKey(classKey))
			return;

		List<VariableEntry> fields = fieldsByClass[classKey];
		for (int index = 0; index < fields.Count; index++)
		{
			VariableEntry field = fields[index];
			if (!field.IsPrivate && !field.IsProtected)
				continue;
			if (field.IsStatic || TextSearch.IndexOfOutsideStrings(line, field.Name, 0, false, true) == -1)
				continue;
			if (inSetter && field.Name == Keywords.Value)
				continue;

			ConvertVariableAccess(ref line, field, Scope.Global, output, lines, lineIndex, ref insertedLines, className, inStaticContext, out abort, tempVariableCounts, indent);
			if (abort)
				return;
		}
	}

	/// <summary>
	/// Converts static fields of the enclosing class when the current class is nested, searched at
	/// class scope.
	/// </summary>
	internal static void ConvertOuterClassStaticFieldAccess(ref string line, bool inSetter, string className, StringBuilder output, List<string> lines, int lineIndex, ref int insertedLines, bool inStaticContext, out bool abort, Dictionary<string, int> tempVariableCounts, string indent)
	{
		abort = false;
		if (fieldsByClass.Count == 0 || !ConversionContext.QualifiedClassName.Contains(".") || !ConversionContext.CurrentClassPath.Contains("."))
			return;

		string classKey = ConversionContext.CurrentClassPath;
		string outerClassKey = classKey.Substring(0, StringHelper.LastIndexOf(classKey, '.'));
		if (!fieldsByClass.ContainsKey(outerClassKey))
			return;

		List<VariableEntry> fields = fieldsByClass[outerClassKey];
		for (int index = 0; index < fields.Count; index++)
		{
			VariableEntry field = fields[index];
			if (!field.IsStatic || TextSearch.IndexOfOutsideStrings(line, field.Name, 0, false, true) == -1)
				continue;
			if (inSetter && field.Name == Keywords.Value)
				continue;

			ConvertVariableAccess(ref line, field, Scope.ClassLevel, output, lines, lineIndex, ref insertedLines, className, inStaticContext, out abort, tempVariableCounts, indent);
			if (abort)
				return;
		}
	}

	/// <summary>
	/// Tries every registered local that appears on the line outside strings, at local scope.
	/// </summary>
	internal static void ConvertLocalVariableAccess(ref string line, bool inSetter, string className, StringBuilder output, List<string> lines, int lineIndex, ref int insertedLines, bool inStaticContext, out bool abort, Dictionary<string, int> tempVariableCounts, string indent)
	{
		abort = false;
		for (int index = 0; index < localVariables.Count; index++)
		{
			if (TextSearch.IndexOfOutsideStrings(line, localVariables[index].Name, 0, false, true) == -1)
				continue;

			ConvertVariableAccess(ref line, localVariables[index], Scope.Local, output, lines, lineIndex, ref insertedLines, className, inStaticContext, out abort, tempVariableCounts, indent);
			if (abort)
				return;
		}
	}

	/// <summary>
	/// Converts public fields and type references from fieldIndex, found as names after a '.'
	/// outside strings. Each distinct name is handled once per line, the same way
	/// ConvertGlobalMethodCalls handles member names.
	/// </summary>
	internal static void ConvertGlobalFieldAccess(ref string line, bool inSetter, string className, StringBuilder output, List<string> lines, int lineIndex, ref int insertedLines, bool inStaticContext, out bool abort, Dictionary<string, int> tempVariableCounts, string indent)
	{
		abort = false;
		if (fieldIndex.Count == 0)
			return;

		HashSet<string> seenNames = null;
		int index = -1;
		while ((index = TextSearch.IndexOfOutsideStrings(line, '.', index + 1)) > -1)
		{
			if (index == line.Length - 1)
				return;

			string memberName = IdentifierHelper.ReadIdentifier(line.Substring(index + 1));
			if (memberName.Length == 0)
				continue;

			if (seenNames == null)
				seenNames = new HashSet<string>();
			if (!seenNames.Add(memberName))
				continue;

			if (inSetter && memberName == Keywords.Value)
				continue;

			List<VariableEntry> fields = fieldIndex.Get(memberName);
			if (fields != null)
			{
				foreach (VariableEntry field in fields)
				{
					ConvertVariableAccess(ref line, field, Scope.Global, output, lines, lineIndex, ref insertedLines, className, inStaticContext, out abort, tempVariableCounts, indent);
					if (abort)
						return;
				}
			}

			index += memberName.Length - 1;
		}
	}

	/// <summary>
	/// Converts each access of one variable through its type's ConvertAccess and then escapes or
	/// renames the name where it still stands. For delegate variables, calls made through Invoke
	/// and calls on the bare name are then converted as method calls with .invoke appended. The
	/// Invoke form is handled first.
	/// </summary>
	private static void ConvertVariableAccess(ref string line, VariableEntry variable, Scope scope, StringBuilder output, List<string> lines, int lineIndex, ref int insertedLines, string className, bool inStaticContext, out bool abort, Dictionary<string, int> tempVariableCounts, string indent)
	{
		abort = false;
		int position = -1;
		int start, end;
		string qualifier;
		while ((position = MemberFinder.FindMemberAccess(line, variable.Name, scope, position, variable.IsStatic, variable.QualifierType, variable.QualifierHasGenerics, variable.QualifierGenerics, out qualifier, className, out start, out end, false, inStaticContext, CodeOrigin.UserCode)) > -1)
		{
			int previousStart = start;
			variable.Type.ConvertAccess(ref line, qualifier, false, ref start, ref end, "", variable.IsStatic, lines, ref insertedLines, output, out abort);
			if (abort)
				return;

			// ConvertAccess may rewrite text in front of the name and move start, so position
			// moves by the same amount before the name is checked.
			position += start - previousStart;
			if (position < line.Length && StringHelper.StartsWith(line.Substring(position), variable.Name))
			{
				if (variable.IsReservedWord)
					TextSearch.ReplaceAt(ref line, position, variable.Name.Length, ReservedWords.Escape(variable.Name));
				else if (variable.IsRenamed)
					TextSearch.ReplaceAt(ref line, position, variable.Name.Length, variable.NewName);
			}
		}

		if (variable.DelegateMethod != null)
		{
			bool refArgumentsConverted = false;
			ConvertMethodCalls(ref line, variable.DelegateMethod, variable.Name + ".Invoke", MethodScope.DelegateVariable, scope, className, "", false, inStaticContext, output, lines, lineIndex, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, out abort, true);
			if (abort)
				return;

			ConvertMethodCalls(ref line, variable.DelegateMethod, variable.Name, MethodScope.DelegateVariable, scope, className, "", false, inStaticContext, output, lines, lineIndex, ref insertedLines, tempVariableCounts, ref refArgumentsConverted, out abort, true);
			if (abort)
				return;

			if (refArgumentsConverted && StringHelper.StartsWith(line.TrimStart(), Keywords.Return + " "))
				RefArgumentConverter.SplitReturnStatement(ref line, lines, ref insertedLines, indent);
		}
	}

	internal static bool IsDelegateType(string name)
	{
		return DeclarationHelper.IsDelegateType(name, delegateTypes);
	}

	/// <summary>
	/// Looks up class or struct declarations under the name with generic arguments removed. A match
	/// is either the exact name or the same type given the namespace and imports. isKnownType
	/// reports whether a declaration matched, and the returned list can still be null when that
	/// type has no operators.
	/// </summary>
	internal static List<OperatorEntry> GetOperators(string typeName, string namespaceName, out bool isKnownType)
	{
		Dictionary<string, List<TypeDeclaration>> declarations = TypeRegistry.TypeDeclarations;
		if (declarations != null)
		{
			string key = ExpressionHelper.StripTypeArguments(typeName);
			if (declarations.ContainsKey(key))
			{
				foreach (TypeDeclaration declaration in declarations[key])
				{
					if (declaration.Kind != TypeKind.ClassType && declaration.Kind != TypeKind.StructType)
						continue;

					if (typeName == declaration.Name || TypeComparer.IsSameType(typeName, declaration.Name, namespaceName, TypeCatalog.Imports))
					{
						isKnownType = true;
						return declaration.Operators;
					}
				}
			}
		}

		isKnownType = false;
		return null;
	}

	/// <summary>
	/// Resolves a member's type. When it is a generic type parameter with a known type argument in
	/// the current context, the argument is used and the type is no longer boxed. When it is a type
	/// parameter without an argument, the return type name is used with no generics or array
	/// suffix. Otherwise the return type's own parts are used.
	/// </summary>
	private static void ResolveMemberType(MemberMetadata member, ref bool isBoxed, out string typeName, out string generics, out string arraySuffix)
	{
		if (member.TypeInfo.TypeParameterPosition > -1)
		{
			string typeArgument = ConversionContext.GetTypeArgument(member.TypeInfo.TypeParameterPosition);
			if (typeArgument.Length > 0)
			{
				ExpressionHelper.SplitTypeName(typeArgument, out typeName, out generics, out arraySuffix);
				isBoxed = false;
				return;
			}

			typeName = member.ReturnType.TypeName;
			generics = "";
			arraySuffix = "";
			return;
		}

		typeName = member.ReturnType.TypeName;
		generics = member.ReturnType.GenericArguments;
		arraySuffix = member.ReturnType.ArraySuffix;
	}

	/// <summary>
	/// Registers a method read from assembly metadata under the current class path. Non-public
	/// members are flagged both private and protected. The required count equals the parameter
	/// count, so no optional parameters are assumed. Parameters are copied and generic parameter
	/// types are replaced by the current type arguments. Static members are also added to the
	/// class's static import list when one exists.
	/// </summary>
	internal static void RegisterReferencedMethod(MemberMetadata member, string className, bool isBoxed)
	{
		bool hasReturnType = member.ReturnType != null && member.ReturnType.FullName.Length > 0;

		string typeName, generics, arraySuffix;
		if (hasReturnType)
		{
			ResolveMemberType(member, ref isBoxed, out typeName, out generics, out arraySuffix);
		}
		else
		{
			typeName = "";
			generics = "";
			arraySuffix = "";
		}

		TypeEntry returnType = null;
		if (hasReturnType)
		{
			int firstIndex, secondIndex;
			ConversionContext.GetTypeParameterIndexes(typeName, generics, out firstIndex, out secondIndex);
			GenericTypeInfo typeInfo = new GenericTypeInfo(-1, -1, firstIndex, secondIndex);
			returnType = new TypeEntry(typeName, ConversionContext.CurrentNamespace, generics, arraySuffix, member.ReturnType.IsValueType, typeInfo, isBoxed);
		}

		List<ParameterEntry> parameters = null;
		if (member.Parameters != null)
		{
			parameters = new List<ParameterEntry>();
			foreach (ParameterEntry parameter in member.Parameters)
			{
				ParameterEntry copy = parameter.Copy;
				if (copy.TypeInfo.TypeParameterPosition > -1)
				{
					string typeArgument = ConversionContext.GetTypeArgument(copy.TypeInfo.TypeParameterPosition);
					if (typeArgument.Length > 0)
						copy.SetType(typeArgument);
				}
				parameters.Add(copy);
			}
		}

		MethodEntry method = new MethodEntry(member.Name, className, false, returnType, member.IsNonPublic, member.IsNonPublic, false, hasReturnType, false, member.IsStatic, false, false, member.ParameterCount, member.ParameterCount, parameters, false, false, "");

		string classKey = ConversionContext.CurrentClassPath;
		if (!methodsByClass.ContainsKey(classKey))
			methodsByClass.Add(classKey, new List<MethodEntry>());
		methodsByClass[classKey].Add(method);

		// Protected and hidden members stay out of methodIndex, so only the per-class list can
		// match them.
		if (!method.IsProtected && !ExtensionMethods.IsHidden(member.MetadataName))
			methodIndex.Add(method, member.Name);

		List<StaticMemberEntry> staticMembers;
		if (member.IsStatic && !ExtensionMethods.IsHidden(member.MetadataName) && StaticImports.TryGetMembers(className, out staticMembers))
			staticMembers.Add(new StaticMemberEntry(member.Name, false, false, hasReturnType, member.ParameterCount > 0, member.ParameterCount, member.ParameterCount, false, member.ReturnType != null && member.ReturnType.IsArray));
	}

	internal static void RegisterReferencedProperty(MemberMetadata member, string className, bool isBoxed)
	{
		string typeName, generics, arraySuffix;
		ResolveMemberType(member, ref isBoxed, out typeName, out generics, out arraySuffix);

		int firstIndex, secondIndex;
		ConversionContext.GetTypeParameterIndexes(typeName, generics, out firstIndex, out secondIndex);
		GenericTypeInfo typeInfo = new GenericTypeInfo(-1, -1, firstIndex, secondIndex);
		TypeEntry returnType = new TypeEntry(typeName, ConversionContext.CurrentNamespace, generics, arraySuffix, member.ReturnType.IsValueType, typeInfo, isBoxed);
		// A referenced property is read-only when its metadata says it cannot be written. It never
		// has parameters.
		MethodEntry property = new MethodEntry(member.Name, className, false, returnType, member.IsNonPublic, member.IsNonPublic, true, false, false, member.IsStatic, !member.CanWrite, false, 0, 0, null, false, false, "");

		string classKey = ConversionContext.CurrentClassPath;
		if (!methodsByClass.ContainsKey(classKey))
			methodsByClass.Add(classKey, new List<MethodEntry>());
		methodsByClass[classKey].Add(property);

		if (!property.IsProtected && !ExtensionMethods.IsHidden(member.MetadataName))
			methodIndex.Add(property, property.Name);

		List<StaticMemberEntry> staticMembers;
		if (member.IsStatic && !ExtensionMethods.IsHidden(member.MetadataName) && StaticImports.TryGetMembers(className, out staticMembers))
			staticMembers.Add(new StaticMemberEntry(member.Name, false, true, false, false, 0, 0, false, member.ReturnType.IsArray));
	}

	internal static void RegisterReferencedField(MemberMetadata member, string className, bool isBoxed)
	{
		string typeName, generics, arraySuffix;
		ResolveMemberType(member, ref isBoxed, out typeName, out generics, out arraySuffix);

		// Non-public metadata fields are registered as protected, which keeps them out of
		// fieldIndex; public ones become public fields.
		RegisterVariable(member.Name, className, true, member.IsNonPublic ? "protected" : "public", generics, member.IsStatic, arraySuffix, false, member.IsNonPublic, typeName, false, 0, isBoxed);

		List<StaticMemberEntry> staticMembers;
		if (member.IsStatic && StaticImports.TryGetMembers(className, out staticMembers))
			staticMembers.Add(new StaticMemberEntry(member.Name, true, false, false, false, 0, 0, false, member.ReturnType.IsArray));
	}

	internal static void RegisterReferencedType(ReferencedType type, string className)
	{
	}

	/// <summary>
	/// Returns the fields registered for the current class path, or null when that class has none.
	/// </summary>
	internal static List<VariableEntry> CurrentClassFields
	{
		get
		{
			if (fieldsByClass.Count > 0)
			{
				string classKey = ConversionContext.CurrentClassPath;
				if (fieldsByClass.ContainsKey(classKey))
					return fieldsByClass[classKey];
			}
			return null;
		}
	}

	/// <summary>
	/// Checks methodIndex first, then the current class's members, for a property with this name
	/// whose class matches the given type after generic arguments are removed from both.
	/// </summary>
	internal static bool IsPropertyOfType(string name, string typeName)
	{
		if (!IdentifierHelper.IsIdentifier(name))
			return false;

		string simpleTypeName = ExpressionHelper.StripTypeArguments(typeName);
		List<MethodEntry> candidates = methodIndex.Get(name);
		if (candidates != null)
		{
			foreach (MethodEntry candidate in candidates)
			{
				if (candidate.IsProperty && simpleTypeName == ExpressionHelper.StripTypeArguments(candidate.ClassName))
					return true;
			}
		}

		if (methodsByClass.Count > 0)
		{
			string classKey = ConversionContext.CurrentClassPath;
			if (methodsByClass.ContainsKey(classKey))
			{
				List<MethodEntry> methods = methodsByClass[classKey];
				for (int index = 0; index < methods.Count; index++)
				{
					if (methods[index].IsProperty && simpleTypeName == ExpressionHelper.StripTypeArguments(methods[index].ClassName) && methods[index].Name == name)
						return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The lookups from here on forward to MemberLookup or TypeRegistry and pass the registries
	/// each one needs.
	/// </summary>
	internal static bool IsMethodName(string name)
	{
		return MemberLookup.IsMethodName(name, methodsByClass);
	}

	internal static bool IsProperty(string name)
	{
		return MemberLookup.IsProperty(name, methodsByClass, methodIndex);
	}

	internal static bool HasIndexer(string name)
	{
		return MemberLookup.HasIndexer(name, methodsByClass);
	}

	internal static bool IsProperty(string name, out bool hasSetterMethod)
	{
		return MemberLookup.IsProperty(name, methodsByClass, methodIndex, out hasSetterMethod);
	}

	internal static bool IsProperty(string name, out bool hasSetterMethod, out string propertyType)
	{
		return MemberLookup.IsProperty(name, methodsByClass, methodIndex, out hasSetterMethod, out propertyType);
	}

	private static bool IsConversionCall(string expression)
	{
		return MemberLookup.IsConversionCall(expression, methodsByClass, methodIndex);
	}

	internal static bool IsStaticMethod(string name)
	{
		return MemberLookup.IsStaticMethod(name, methodsByClass, methodIndex);
	}

	internal static bool IsInstanceMethod(string name)
	{
		return MemberLookup.IsInstanceMethod(name, methodsByClass, methodIndex);
	}

	internal static string GetMethodReturnType(string name)
	{
		return MemberLookup.GetMethodReturnType(name, methodsByClass, methodIndex);
	}

	internal static string GetPropertyType(string name)
	{
		return MemberLookup.GetPropertyType(name, methodsByClass, methodIndex);
	}

	internal static bool IsMember(string name)
	{
		return MemberLookup.IsMember(name, methodsByClass, methodIndex, localVariables, fieldsByClass, fieldIndex);
	}

	internal static bool TryGetMethodType(string name, out string typeName, out string genericArguments, out string arraySuffix)
	{
		return MemberLookup.TryGetMethodType(name, out typeName, out genericArguments, out arraySuffix, methodsByClass, methodIndex);
	}

	internal static bool TryGetVariableType(string name, out string typeName, out string genericArguments, out string arraySuffix)
	{
		return MemberLookup.TryGetVariableType(name, out typeName, out genericArguments, out arraySuffix, localVariables, fieldsByClass, fieldIndex);
	}

	internal static VariableEntry FindVariable(string name)
	{
		return MemberLookup.FindVariable(name, localVariables, fieldsByClass, fieldIndex);
	}

	internal static string GetMemberType(string name, int typeParameterPosition)
	{
		return MemberLookup.GetMemberType(name, localVariables, fieldsByClass, fieldIndex, methodsByClass, methodIndex, typeParameterPosition);
	}

	internal static string GetMemberElementType(string name, int typeParameterPosition)
	{
		return MemberLookup.GetMemberElementType(name, localVariables, fieldsByClass, fieldIndex, methodsByClass, methodIndex, typeParameterPosition);
	}

	internal static bool IsKnownName(string name)
	{
		return MemberLookup.IsKnownName(name, localVariables, fieldsByClass, fieldIndex, TypeRegistry.ImportedTypes, TypeRegistry.ImportedNamespaces);
	}

	internal static bool IsLocalDelegate(string name)
	{
		return TypeRegistry.IsLocalDelegate(name, localVariables);
	}

	internal static void CollectLocals(string name, List<VariableEntry> result)
	{
		TypeRegistry.CollectLocals(name, localVariables, result);
	}

	internal static bool IsLocalVariable(string name)
	{
		return MemberLookup.IsLocalVariable(name, localVariables);
	}

	/// <summary>
	/// Only locals marked final count, and a name that is not a plain identifier returns false.
	/// </summary>
	internal static bool IsFinalLocal(string name)
	{
		if (localVariables.Count > 0 && IdentifierHelper.IsIdentifier(name))
		{
			for (int index = 0; index < localVariables.Count; index++)
			{
				if (localVariables[index].Name == name && localVariables[index].IsFinal)
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Looks only at the current class path's fields for a private or protected one with this name.
	/// </summary>
	internal static bool IsNonPublicField(string name)
	{
		if (fieldsByClass.Count > 0 && IdentifierHelper.IsIdentifier(name))
		{
			string classKey = ConversionContext.CurrentClassPath;
			if (fieldsByClass.ContainsKey(classKey))
			{
				List<VariableEntry> fields = fieldsByClass[classKey];
				for (int index = 0; index < fields.Count; index++)
				{
					if ((fields[index].IsPrivate || fields[index].IsProtected) && fields[index].Name == name)
						return true;
				}
			}
		}
		return false;
	}

	internal static string GetVariableTypeName(string name)
	{
		return MemberLookup.GetVariableTypeName(name, localVariables, fieldsByClass, fieldIndex);
	}

	internal static bool IsDelegateVariable(string name)
	{
		return MemberLookup.IsDelegateVariable(name, localVariables, fieldsByClass, fieldIndex);
	}

	internal static bool IsVariable(string name)
	{
		return MemberLookup.IsVariable(name, localVariables, fieldsByClass, fieldIndex);
	}

	internal static bool IsField(string name)
	{
		return MemberLookup.IsField(name, fieldsByClass);
	}

	internal static bool IsField(string name, out bool isStatic)
	{
		return MemberLookup.IsField(name, out isStatic, fieldsByClass);
	}

	internal static bool IsDefined(string name)
	{
		return MemberLookup.IsDefined(name, methodsByClass, methodIndex, localVariables, fieldsByClass, fieldIndex, TypeRegistry.ImportedTypes, TypeRegistry.ImportedNamespaces);
	}

	internal static bool IsTypeName(string name, int typeArgumentCount, bool includeImports, string namespaceName, bool strict)
	{
		return TypeRegistry.IsTypeName(name, typeArgumentCount, includeImports, namespaceName, strict);
	}

	internal static bool IsKnownType(string name)
	{
		return TypeRegistry.IsKnownType(name);
	}

	internal static bool IsKnownType(string name, int typeArgumentCount)
	{
		return TypeRegistry.IsKnownType(name, typeArgumentCount);
	}

	internal static bool IsKnownType(string name, out TypeDeclaration declaration)
	{
		return TypeRegistry.IsKnownType(name, out declaration);
	}

	internal static bool IsKnownType(string name, int typeArgumentCount, out TypeDeclaration declaration)
	{
		return TypeRegistry.IsKnownType(name, typeArgumentCount, out declaration);
	}

	internal static TypeLookupResult LookupType(string name, int typeArgumentCount)
	{
		return TypeRegistry.LookupType(name, typeArgumentCount);
	}

	internal static TypeDeclaration ResolveType(string name, int typeArgumentCount, out string qualifiedName, string namespaceName, List<List<string>> usingGroups)
	{
		return TypeRegistry.ResolveType(name, typeArgumentCount, out qualifiedName, namespaceName, usingGroups);
	}

	/// <summary>
	/// Returns the registered members of an interface, stored under the declaration's name. It
	/// returns null when the name is not a known interface or nothing is stored for it.
	/// </summary>
	internal static List<MethodEntry> GetInterfaceMethods(string name, int typeArgumentCount)
	{
		TypeDeclaration declaration;
		if (IsKnownType(name, typeArgumentCount, out declaration) && declaration.Kind == TypeKind.InterfaceType && methodsByClass.ContainsKey(declaration.Name))
			return methodsByClass[declaration.Name];
		return null;
	}

	/// <summary>
	/// Non-private delegate types, indexed by simple name; the same name can map to entries of
	/// different generic arity.
	/// </summary>
	private static Dictionary<string, List<DelegateTypeEntry>> delegateTypes = new Dictionary<string, List<DelegateTypeEntry>>();
	/// <summary>
	/// Events registered per class path, as given by ConversionContext.CurrentClassPath.
	/// </summary>
	private static Dictionary<string, List<EventEntry>> eventsByClass = new Dictionary<string, List<EventEntry>>();
	/// <summary>
	/// Non-private events from every class, searched from any class at global scope.
	/// </summary>
	private static List<EventEntry> publicEvents = new List<EventEntry>();
	/// <summary>
	/// Locals of the member being converted, in declaration order. Scope handling removes them
	/// through CloseScope, RemoveOutOfScopeLocals and ClearLocals, and Reset does not touch them.
	/// </summary>
	private static List<VariableEntry> localVariables = new List<VariableEntry>();
	/// <summary>
	/// Fields per class path. Nested classes use dotted keys, which the outer-class methods shorten
	/// by one segment.
	/// </summary>
	private static Dictionary<string, List<VariableEntry>> fieldsByClass = new Dictionary<string, List<VariableEntry>>();
	/// <summary>
	/// Public fields and type references from all classes, looked up by name.
	/// </summary>
	private static NameIndex<VariableEntry> fieldIndex = new NameIndex<VariableEntry>();
	/// <summary>
	/// Methods, properties, constructors and indexers per class path, including private ones and
	/// referenced metadata members. Extension methods are not stored here.
	/// </summary>
	private static Dictionary<string, List<MethodEntry>> methodsByClass = new Dictionary<string, List<MethodEntry>>();
	/// <summary>
	/// Non-private, non-protected members from all classes, looked up by name, for calls through
	/// other classes and for constructor calls.
	/// </summary>
	private static NameIndex<MethodEntry> methodIndex = new NameIndex<MethodEntry>();
	/// <summary>
	/// Extension methods by name, each with its first parameter's type as the qualifier type.
	/// </summary>
	private static NameIndex<MethodEntry> extensionMethodIndex = new NameIndex<MethodEntry>();
}
