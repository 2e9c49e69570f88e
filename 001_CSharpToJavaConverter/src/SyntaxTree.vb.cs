internal static partial class JavaOutputWriter {
	/// <summary>
	/// Appends the Java members of a converted enum to builder: a SIZE constant, then, when the
	/// enum has explicit values, a value field, a lazily built value-to-constant map and a
	/// constructor that registers each constant, then getValue and forValue. The three flags on
	/// enumDeclaration choose which Java forms are written.
	/// </summary>
	internal static void AppendEnumMembers(System.Text.StringBuilder builder, string indentSource, EnumDeclaration enumDeclaration)
	{
		string indent = StringUtil.GetIndent(indentSource) + Formatting.Indent;
		// When the text so far ends with the line break, two characters are removed so the members
		// below join the previous output without an extra blank line.
		if (TextCheck.EndsWith(builder.ToString(), StringUtil.NewLine))
		{
			builder.Remove(builder.Length - 2, 2);
		}

		PrimitiveType type;
		// An empty underlying type falls back to int, matching the default for enums that name no
		// base type.
		if (enumDeclaration.UnderlyingType.Length == 0)
		{
			type = PrimitiveType.Int;
		}
		else
		{
			type = TypeMapper.ParsePrimitive(enumDeclaration.UnderlyingType);
		}

		string primitiveName = TypeMapper.GetJavaPrimitive(type);
		string wrapperName = GetJavaWrapperClass(type);
		string valueField;

		// For the unsigned types and SByte the field name is fixed here; every other type builds
		// it from its Java primitive name, so a primitive name "byte" gives "byteValue".
		switch (type)
		{
			case PrimitiveType.UnsignedInt:
				valueField = "intValue";
				break;
			case PrimitiveType.UnsignedLong:
				valueField = "longValue";
				break;
			case PrimitiveType.UnsignedShort:
				valueField = "shortValue";
				break;
			case PrimitiveType.SByte:
				valueField = "byteValue";
				break;
			default:
				valueField = primitiveName + "Value";
				break;
		}

		builder.Append(StringUtil.NewLine);
		// SIZE is copied from the wrapper class, so wrapperName "Integer" emits
		// java.lang.Integer.SIZE; the constant is declared int whatever the underlying type.
		builder.Append(StringUtil.NewLine + indent + "public static final int SIZE = java.lang." + wrapperName + ".SIZE;" + StringUtil.NewLine);
		if (enumDeclaration.HasExplicitValues)
		{
			// Only enums with explicit values need a stored field and a lookup map, because their
			// numbers cannot be recovered from declaration order.
			builder.Append(StringUtil.NewLine + indent + "private " + primitiveName + " " + valueField + ";");
			builder.Append(StringUtil.NewLine + indent + "private static java.util.HashMap<" + wrapperName + ", " + enumDeclaration.Name + "> mappings;");
			builder.Append(StringUtil.NewLine + indent + "private static java.util.HashMap<" + wrapperName + ", " + enumDeclaration.Name + "> getMappings()");
			builder.Append(StringUtil.NewLine + indent + "{");
			// The emitted getMappings checks for null, locks on the enum class and checks again
			// before creating the map, so the map is created once even when several threads ask
			// for it first.
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "if (mappings == null)");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "{");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "synchronized (" + enumDeclaration.Name + ".class)");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "{");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "if (mappings == null)");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "{");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "mappings = new java.util.HashMap<" + wrapperName + ", " + enumDeclaration.Name + ">();");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "}");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "}");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "}");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "return mappings;");
			builder.Append(StringUtil.NewLine + indent + "}");
			builder.Append(StringUtil.NewLine);
			// The emitted constructor stores the value and then registers the new constant in the
			// map under that value.
			builder.Append(StringUtil.NewLine + indent + "private " + enumDeclaration.Name + "(" + primitiveName + " value)");
			builder.Append(StringUtil.NewLine + indent + "{");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + valueField + " = value;");
			// When undefined values are allowed, forValue below also constructs instances under
			// the class lock, so registration here takes the same lock.
			if (enumDeclaration.AllowsUndefinedValues)
			{
				builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "synchronized (" + enumDeclaration.Name + ".class)");
				builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "{");
				builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "getMappings().put(value, this);");
				builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "}");
			}
			else
			{
				builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "getMappings().put(value, this);");
			}

			builder.Append(StringUtil.NewLine + indent + "}");
			builder.Append(StringUtil.NewLine);
		}

		builder.Append(StringUtil.NewLine + indent + "public " + primitiveName + " getValue()");
		builder.Append(StringUtil.NewLine + indent + "{");
		// With implicit values, getValue returns ordinal(): constants numbered 0, 1, 2 in
		// declaration order.
		if (enumDeclaration.HasExplicitValues)
		{
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "return " + valueField + ";");
		}
		else
		{
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "return this.ordinal();");
		}

		builder.Append(StringUtil.NewLine + indent + "}");
		builder.Append(StringUtil.NewLine);
		builder.Append(StringUtil.NewLine + indent + "public static " + enumDeclaration.Name + " forValue(" + primitiveName + " value)");
		builder.Append(StringUtil.NewLine + indent + "{");

		// forValue takes one of three forms: a locked lookup that builds a new instance for an
		// unknown value, a plain map lookup, or indexing values() by the number when values are
		// implicit.
		if (enumDeclaration.AllowsUndefinedValues)
		{
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "synchronized (" + enumDeclaration.Name + ".class)");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "{");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + enumDeclaration.Name + " enumObj = getMappings().get(value);");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "if (enumObj == null)");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "{");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "return new " + enumDeclaration.Name + "(value);");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "}");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "else");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "{");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "return enumObj;");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + Formatting.Indent + "}");
			builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "}");
			// Each branch writes its own closing brace for forValue.
			builder.Append(StringUtil.NewLine + indent + "}");
		}
		else
		{
			if (enumDeclaration.HasExplicitValues)
			{
				builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "return getMappings().get(value);");
			}
			else
			{
				builder.Append(StringUtil.NewLine + indent + Formatting.Indent + "return values()[value];");
			}
			builder.Append(StringUtil.NewLine + indent + "}");
		}


	}

	/// <summary>
	/// Walks the lines strictly between startIndex and endIndex and rewrites catch clauses and
	/// rethrows in place in lines. Catch clauses with no variable get a generated name, and a bare
	/// rethrow is given the name of the innermost enclosing catch variable. Nothing happens when
	/// endIndex is -1.
	/// </summary>
	internal static void ResolveCatchVariables(ref string line, System.Collections.Generic.List<string> lines, int startIndex, int endIndex)
	{
		if (endIndex > -1)
		{
			// Stack of open catch blocks; the top is the innermost and supplies the name used by a
			// bare rethrow.
			System.Collections.Generic.Stack<JavaOutputWriter.CatchScope> scopes = new System.Collections.Generic.Stack<JavaOutputWriter.CatchScope>();
			bool isVB = App.SourceLanguage == CodeLanguage.VBCode;
			int catchCount = 0;
			for (int index = startIndex + 1; index < endIndex; index++)
			{
				string code = lines[index].Trim();
				string comment;
				CommentSplitter.SplitTrailingComment(ref code, out comment);
				// Braces are only counted while inside a catch, and only on lines that are exactly
				// "{" or a closing brace; a closing brace at depth 1 ends the innermost catch,
				// deeper ones unwind one level.
				if (scopes.Count > 0)
				{
					if (code == "{")
					{
						scopes.Peek().BraceDepth++;
						continue;
					}
					if (BlockScanner.IsClosingBrace(code))
					{
						if (scopes.Peek().BraceDepth == 1)
						{
							scopes.Pop();
							continue;
						}
						else
						{
							scopes.Peek().BraceDepth--;
							continue;
						}
					}
				}
				// A line that is only the catch keyword has neither type nor variable; it becomes
				// a catch of java.lang.Exception.
				if (code == Keywords.Catch)
				{
					catchCount++;
					string variableName;


					// catchCount numbers generated names across the whole range: the first is "e",
					// the second "e2", the third "e3". The type-only form below shares the
					// counter, so the names never repeat within one call.
					if (catchCount == 1)
					{
						variableName = "e";
					}
					else
					{
						variableName = "e" + catchCount.ToString();
					}
					scopes.Push(new JavaOutputWriter.CatchScope("java.lang.Exception", variableName));

					if (isVB)
					{
						// The original indentation is kept; the trailing comment removed by
						// SplitTrailingComment is added back below.
						lines[index] = StringUtil.GetIndent(lines[index]) + "Catch " + variableName + " As java.lang.Exception";
					}
					else
					{
						lines[index] = StringUtil.GetIndent(lines[index]) + "catch (java.lang.Exception " + variableName + ")";
					}

					// 'catch', comment here
					if (comment.Length > 0)
					{
						lines[index] += " //" + comment;
					}
				}
				else if (StringUtil.StartsWithWord(code, Keywords.Catch, false, ! isVB))
				{
					// 'catch' with exception declaration
					if (isVB)
					{
						// VB clauses are not rewritten; only their variable and type are read so
						// that a later bare Throw can name them.
						int catchPosition = StringUtil.IndexOfWord(code, Keywords.Catch, 0, false, false, false);
						int asPosition = StringUtil.IndexOfWord(code, "As", catchPosition, false, false, false);
						string name = "";
						string exceptionType = "";
						// Skips the keyword and the single space after it.
						int declarationStart = catchPosition + Keywords.Catch.Length + 1;
						if (asPosition > -1)
						{
							// For "Catch ex As IOException" the words are "ex", "As",
							// "IOException", so index 0 is the name and index 2 the type.
							string[] parts = StringUtil.SplitWords(code.Substring(declarationStart).Trim(), ' ');
							name = parts[0].Trim();
							exceptionType = parts[2].Trim();
						}
						else
						{
							// Without As the whole remainder is the variable name and the type
							// defaults to the qualified Exception type.
							name = code.Substring(declarationStart).Trim();
							exceptionType = StringUtil.QualifyType(Keywords.Exception);
						}
						scopes.Push(new JavaOutputWriter.CatchScope(exceptionType, name));
					}
					else if (TextCheck.EndsWith(code, ')'))
					{
						// The declaration is taken from the bracket pair that closes at the last
						// character of the line.
						int openPosition = BracketScanner.FindOpeningBracket(code, code.Length - 1, BracketKind.Round);
						if (openPosition > - 1)
						{
							string declaration = BracketScanner.GetBracketContents(code, openPosition, BracketKind.Round).Trim();
							string variableName;
							string exceptionType;
							// "IOException ex" holds a space and already names its variable;
							// "IOException" alone gets a generated name and the line is rewritten.
							if (declaration.Contains(" "))
							{
								variableName = DeclarationParser.GetName(declaration);
								exceptionType = DeclarationParser.GetTypePart(declaration);
							}
							else
							{
								variableName = "e";
								exceptionType = declaration;
								catchCount++;
								if(catchCount > 1)
								{
									variableName += catchCount.ToString();
								}
								lines[index] = StringUtil.GetIndent(lines[index]) + "catch (" + exceptionType + " " + variableName + ")";
								// 'catch (Type)', comment here
								if(comment.Length > 0)
								{
									lines[index] += " //" + comment;
								}
							}
							scopes.Push(new JavaOutputWriter.CatchScope(exceptionType, variableName));
						}
					}
				}
				// 'throw'
				else if (StringUtil.StartsWithWord(code, "throw", false, ! isVB))
				{
					// Only the exact text "throw;", or a bare Throw in VB, is rewritten; one outside
					// any catch is left as it was.
					if (code == "throw;" || (isVB && string.Equals(code, "throw", System.StringComparison.OrdinalIgnoreCase)))
					{
						// Traced: inside "catch (IOException ex)", "throw;" becomes "throw ex;"
						// and a VB "Throw" becomes "Throw ex".
						if (scopes.Count > 0)
						{
							string rethrownName = scopes.Peek().VariableName;
							if (isVB)
							{
								lines[index] = lines[index].TrimEnd(new char[0]) + " " + rethrownName;
							}
							else
							{
								// The semicolon is trimmed first and added back after the name.
								lines[index] = lines[index].TrimEnd(new char[0]).TrimEnd(new char[]{';'}) + " " + rethrownName + ";";
							}
							// 'throw;', comment here
							if(comment.Length > 0)
							{
								lines[index] += " //" + comment;
							}
						}
					}
					else
					{
						string thrown = code.Substring("throw ".Length);
						if (TextCheck.StartsWith(thrown, '('))
						{
							DeclarationParser.GetTypePart(thrown.Substring(1));
						}
						else if (StringUtil.StartsWithWord(thrown, Keywords.New + " ", false, ! isVB))
						{
							DeclarationParser.GetTypePart(thrown.Substring("new ".Length));
						}
						else
						{
							DeclarationParser.GetTypePart(thrown);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Splits converted Java text into one .java file per top-level class, interface or enum block.
	/// Each file gets the current package line and non-java imports, then java./javax. imports,
	/// then any lines collected just before the type, then the type's block. Lines outside any type
	/// build up in pending and are appended to the most recently written file at the end. hasError
	/// is set and the method returns at once when a block's end cannot be found; files already
	/// written stay in place.
	/// </summary>
	internal static void SplitClassesIntoFiles(string code, string outputFolder, string baseFolder, System.Collections.Generic.List<string> createdFiles, System.Text.Encoding encoding, out bool hasError)
	{
		hasError = false;

		System.Text.StringBuilder pending = new System.Text.StringBuilder();
		string comment = "";
		string line = "";
		int index = -1;
		System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
		lines.AddRange(StringUtil.SplitLines(code));
		bool insideClass = false; //whether there is an enclosing class
		bool hasPackage = false;
		string packageName = "";
		bool hasImports = false;
		System.Collections.Generic.List<string> headerLines = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> javaImports = new System.Collections.Generic.List<string>();
		string lastFile = "";

		// index starts at -1 and is advanced first on each pass, so setting it to blockEnd below
		// resumes just after the copied block.
		while (index < lines.Count - 1)
		{
			index++;
			line = lines[index].TrimEnd(new char[]{'\r'});
			try
			{

				comment = "";
				// Lines of at most one visible character, comment lines and lines starting with
				// '#' skip all detection and fall through to pending.
				if (line.Trim().Length > 1 && ! TextCheck.StartsWith(line.TrimStart(new char[0]), "//") && ! TextCheck.StartsWith(line.TrimStart(new char[0]), '#')) // skip compiler instructions
				{
					ConversionLog.CurrentLine = line;
					CommentSplitter.SplitTrailingComment(ref line, out comment);

					if (TextCheck.StartsWith(line.TrimStart(new char[0]), "package "))
					{
						// A package line starts a new header: the package replaces earlier header
						// lines and imports are accepted again. javaImports is not cleared here,
						// so java./javax. imports collect across every package in the text.
						insideClass = false;
						headerLines.Clear();
						hasImports = false;
						headerLines.Add(line);
						hasPackage = true; // namespace
						// "package com.example.app;" gives "com.example.app".
						packageName = line.TrimStart(new char[0]).Substring("package ".Length).Trim().TrimEnd(new char[]{';'});
						// pending is discarded here only when it holds nothing but whitespace.
						if (pending.Length > 0 && pending.ToString().Trim().Length == 0)
						{
							pending = new System.Text.StringBuilder();
						}
						continue;
					}
					// Imports are taken into the header only before the first type of the current
					// package; later ones are kept as ordinary lines.
					if (! insideClass && TextCheck.StartsWith(line.TrimStart(new char[0]), "import "))
					{
						if (hasPackage && ! hasImports)
						{
							// Puts one blank line between the package line and the first import.
							headerLines.Add("");
						}
						if (TextCheck.StartsWith(line.TrimStart(new char[0]), "import java.") || TextCheck.StartsWith(line.TrimStart(new char[0]), "import javax."))
						{
							javaImports.Add(line);
						}
						else
						{
							headerLines.Add(line);
						}
						hasImports = true;
						if (pending.Length > 0 && pending.ToString().Trim().Length == 0)
						{
							pending = new System.Text.StringBuilder();
						}
						continue;
					}

					// A cheap substring test comes first; the word checks below then decide the
					// kind, with class tested before interface and enum.
					if (line.Contains(Keywords.Class) || line.Contains(Keywords.Interface) || line.Contains(Keywords.Enum))
					{
						string typeName;
						if (IsClassDeclaration(line))
						{
							typeName = GetClassName(line);
						}
						else if (IsInterfaceDeclaration(line))
						{
							typeName = GetInterfaceName(line);
						}
						else if (IsEnumDeclaration(line))
						{
							typeName = GetEnumName(line);
						}
						else
						{
							typeName = "";
						}

						if (typeName.Length > 0) // 'class is found
						{
							bool opensBlock = BlockScanner.OpensBlock(line, lines, index);
							// With LenientBlockDetection, a declaration that BlockScanner rejects
							// still counts when the line ends with '{'.
							if (! opensBlock && ConversionSettings.LenientBlockDetection)
							{
								opensBlock = TextCheck.EndsWith(line.TrimEnd(new char[0]), '{');
							}
							if (opensBlock)
							{
								int blockEnd = BlockScanner.FindBlockEnd(lines, index);

								if (blockEnd == -1)
								{
									hasError = true;
									return;
								}

								System.Text.StringBuilder fileContent = new System.Text.StringBuilder();

								int headerIndex;
								if (headerLines.Count > 0)
								{
									for (headerIndex = 0; headerIndex < headerLines.Count; headerIndex++)
									{
										if (fileContent.Length == 0)
										{
											fileContent.Append(headerLines[headerIndex]);
										}
										else
										{
											fileContent.Append(StringUtil.NewLine + headerLines[headerIndex]);
										}
									}
								}

								int importIndex;
								if (javaImports.Count > 0)
								{
									for (importIndex = 0; importIndex < javaImports.Count; importIndex++)
									{
										if (fileContent.Length == 0)
										{
											fileContent.Append(javaImports[importIndex]);
										}
										else
										{
											fileContent.Append(StringUtil.NewLine + javaImports[importIndex]);
										}
									}
								}

								// A single line break separates the header and imports from the
								// content that follows.
								if (headerLines.Count > 0 || javaImports.Count > 0)
								{
									fileContent.Append(StringUtil.NewLine);
								}

								insideClass = true;

								// Lines collected just before the type, such as comments, are
								// written ahead of its declaration and then cleared.
								if (pending.Length > 0)// if comments exist
								{
									if (fileContent.Length == 0)
									{
										fileContent.Append(pending.ToString());
									}
									else
									{
										fileContent.Append(StringUtil.NewLine + pending.ToString());
									}
									pending = new System.Text.StringBuilder();
								}

								int lineIndex;
								string classLine;
								// Copies the declaration line through the closing line of its
								// block, both included, with carriage returns removed.
								for (lineIndex = index; lineIndex <= blockEnd; lineIndex++)
								{
									classLine = lines[lineIndex].TrimEnd(new char[]{'\r'});
									if (fileContent.Length == 0)
									{
										fileContent.Append(classLine);
									}
									else
									{
										fileContent.Append(StringUtil.NewLine + classLine);
									}
								}

								string filePath;
								// With package-based folders, package "com.example" and type Foo
								// give baseFolder/com/example/Foo; otherwise the path is
								// outputFolder/Foo.
								if (packageName.Length > 0 && JavaTargetOptions.BaseOutputFolderStructureOnPackageStructureKey)
								{
									string packageFolder = "";
									string[] packageParts = packageName.Split('.');
									int partIndex;
									for (partIndex = 0; partIndex < packageParts.Length; partIndex++)
									{
										packageFolder = packageFolder + packageParts[partIndex] + System.IO.Path.DirectorySeparatorChar;
									}
									filePath = baseFolder + System.IO.Path.DirectorySeparatorChar + packageFolder + typeName;
								}
								else
								{
									filePath = outputFolder + System.IO.Path.DirectorySeparatorChar + typeName;
								}
								bool isUnique = false;
								int suffix = 0;
								// Uniqueness is checked only against createdFiles: a second Foo
								// becomes Foo1.java and a third Foo2.java.
								while (! isUnique)
								{
									string candidate;
									if (suffix == 0)
									{
										candidate = filePath + ".java";
									}
									else
									{
										candidate = filePath + suffix.ToString() + ".java";
									}
									if (createdFiles.Contains(candidate))
									{
										suffix++;
									}
									else
									{
										isUnique = true;
										filePath = candidate;
									}
								}

								// lastFile is the file that receives leftover pending text after
								// the loop.
								lastFile = filePath;
								createdFiles.Add(filePath);
								OutputFiles.Write(lastFile, fileContent.ToString(), encoding);
								index = blockEnd;
								continue;
							}
						}
					}
				}
				// Every line not consumed above, blank ones included, is kept in pending with its
				// trailing comment restored.
				if (pending.Length == 0)
				{
					pending.Append(line);
				}
				else
				{
					pending.Append(StringUtil.NewLine + line);
				}
				if (comment.Length > 0)
				{
					pending.Append(" //" + comment);
					comment = "";
				}
			}
			catch
			{
				ConversionLog.Succeeded = false;
				ConversionLog.AddComment(pending, CommentKind.ToDo, "The following line could not be converted:");
				pending.Append(StringUtil.NewLine + ConversionLog.CurrentLine);
			}
		}

		// Leftover text goes to the last file written; if no file was written it is dropped.
		if (pending.Length > 0 && lastFile.Length > 0)
		{
			OutputFiles.Append(lastFile, StringUtil.NewLine + pending.ToString(), encoding);
		}

	}

	private static bool IsClassDeclaration(string line)
	{
		// True when "class" occurs as a word and is not preceded by ':' as reported by
		// PreviousChar.
		int position = StringUtil.IndexOfWord(line, Keywords.Class, 0, false, true, false);
		if (position > -1)
		{
			if (position == 0 || StringUtil.PreviousChar(line, position - 1) != ':')
			{
				return true;
			}
		}
		return false;
	}

	private static bool IsInterfaceDeclaration(string line)
	{
		// Only checks that the interface keyword occurs as a word.
		if (StringUtil.IndexOfWord(line, Keywords.Interface, 0, false, true, false) > -1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	private static bool IsEnumDeclaration(string line)
	{
		if (StringUtil.IndexOfWord(line, Keywords.Enum, 0, false, true, false) > -1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	private static string GetClassName(string line)
	{
		// Reads the identifier that follows "class "; returns empty when the keyword is not
		// followed by a space.
		if (StringUtil.IndexOfWord(line, Keywords.Class + " ", 0, false, true, false) > -1)
		{
			int start = StringUtil.IndexOfWord(line, Keywords.Class + " ", 0, false, true, false) + Keywords.Class.Length + 1;
			return DeclarationParser.GetLeadingIdentifier(line.Substring(start));
		}
		return "";

	}

	private static string GetInterfaceName(string line)
	{
		if (StringUtil.IndexOfWord(line, Keywords.Interface + " ", 0, false, true, false) > -1)
		{
			int start = StringUtil.IndexOfWord(line, Keywords.Interface + " ", 0, false, true, false) + Keywords.Interface.Length + 1;
			return DeclarationParser.GetLeadingIdentifier(line.Substring(start));
		}
		return "";

	}

	private static string GetEnumName(string line)
	{
		// Text from the first ':' onward, the base type, is cut off; otherwise a trailing '{' is
		// trimmed before DeclarationParser.GetName reads the name.
		int colonPosition = StringUtil.IndexOfChar(line, ':', 0, false);
		if (colonPosition > -1)
		{
			return DeclarationParser.GetName(line.Substring(0,colonPosition));
		}
		else
		{
			return DeclarationParser.GetName(line.TrimEnd(new char[]{'{'}));
		}
	}
}
