/*
 * Rewrites C# API usages in a code string into Java-style text. Enum.GetValues, GetName and Parse
 * become values(), name(), forValue or valueOf calls; GetType, IsSubclassOf and
 * GetCustomAttributes become getClass, isAssignableFrom and getAnnotations forms; single-statement
 * Debug.Assert and Assert.* calls become assert statements; and file members map to Java file
 * method names. Every method edits the code in place through its ref parameter. The scanning loops
 * find a pattern, locate its matching round bracket, split the arguments on top-level commas and
 * replace the span from the match through the closing parenthesis. Each search restarts one
 * character past the previous hit.
 */
#pragma warning disable 1591, 0105, 0169, 0108, 0109, 0162, 0168, 0219, 0414

using System;
using System.Collections.Generic;
using deproj_renritro;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
namespace deproj_renritro.tangible_tagliatelli_cs_0
{
	internal static partial class _g462
	{
		private static void ConvertEnumMethods (ref string code)
		{
			// The qualified form is shortened first, so the loop below only has to search for one
			// spelling.
			_g1363._g1393 (ref code, "System.Enum.GetValues", "Enum.GetValues", true, false, true);
			int valuesPos = - 1;
			// The replaced span runs from valuesPos through closeParen inclusive. For example,
			// valuesPos 10 and closeParen 30 give a length of 21. A call is rewritten only when it
			// has exactly one argument that passes the ".class" check and whose name passes
			// _g709._g713.
			while ((valuesPos = _g1363.Copyright_LorriVik_g1400 (code, "Enum.GetValues(", valuesPos + 1, false, true)) > - 1) {
				int openParen = _g1353._g1361 (code, '(', valuesPos);
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1) {
					string args = _g102._g103 (code, openParen, closeParen).Trim ();
					if (args.Length > 0 && _g1363._g1397 (args, ',').Length == 1 && _g1353._g1358 (args, ".class")) {
						int classIndex = _g1353.Copyright_LorriVik_g1360 (args, ".class");
						// TrimStart with an empty char array strips leading whitespace only.
						string enumName = args.Substring (0, classIndex).TrimStart (new char[0]);
						if (_g709._g713 (enumName)) {
							_g1363._g1391 (ref code, valuesPos, 1 + closeParen - valuesPos, enumName + ".values()");
						}
					}
				}
			}
			
			_g1363._g1393 (ref code, "System.Enum.GetName", "Enum.GetName", true, false, true);
			int namePos = - 1;
			while ((namePos = _g1363.Copyright_LorriVik_g1400 (code, "Enum.GetName(", namePos + 1, false, true)) > - 1) {
				int openParen = _g1353._g1361 (code, '(', namePos);
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1) {
					string args = _g102._g103 (code, openParen, closeParen).Trim ();
					if (args.Length > 0) {
						string[] parts = _g1363._g1397 (args, ',');
						// Exactly two arguments are required, and the first must pass the ".class"
						// check after trailing whitespace is trimmed.
						if (parts.Length == 2 && _g1353._g1358 (parts[0].TrimEnd (new char[0]), ".class")) {
							int classIndex = _g1353.Copyright_LorriVik_g1360 (parts[0], ".class");
							string enumName = parts[0].Substring (0, classIndex).TrimStart (new char[0]);
							if (_g709._g713 (enumName)) {
								string valueType = _g1442._g1198 (parts[1].Trim (), true);
								string replacement;
								// When _g1442._g1198 yields the enum name for the value argument,
								// the value is used directly. Enum.GetName(Color.class, c) becomes
								// "c.name()", while any other value becomes
								// "Color.forValue(v).name()".
								if (valueType == enumName) {
									replacement = parts[1].Trim () + ".name()";
								} else {
									replacement = enumName + ".forValue(" + parts[1].Trim () + ").name()";
								}
								_g1363._g1391 (ref code, namePos, 1 + closeParen - namePos, replacement);
							}
						}
					}
				}
			}
			
			_g1363._g1393 (ref code, "System.Enum.Parse", "Enum.Parse", true, false, true);
			int parsePos = - 1;
			while ((parsePos = _g1363.Copyright_LorriVik_g1400 (code, "Enum.Parse(", parsePos + 1, false, true)) > - 1) {
				int openParen = _g1353._g1361 (code, '(', parsePos);
				// The argument text here is taken from the opening parenthesis and bracket type,
				// not from a computed close index. closeParen is found later, only after the enum
				// name has been resolved.
				string args = _g102._g103 (code, openParen, BracketType.Round).Trim ();
				if (args.Length > 0) {
					string[] parts = _g1363._g1397 (args, ',');
					if (parts.Length == 2 || parts.Length == 3) {
						string typeArg = parts[0].Trim ();
						string enumName;
						// An argument such as "Color.class" loses its last six characters, leaving
						// "Color".
						if (_g1353._g1358 (typeArg, ".class")) {
							enumName = typeArg.Substring (0, typeArg.Length - ".class".Length);
						} else {
							// Without a ".class" argument, the enum name must come from a cast
							// written just before the call, as in "(Color)Enum.Parse(t, s)". When
							// no ')' precedes the call, that occurrence is skipped.
							if (_g1363.Copyright_LorriVik_g1415 (code, parsePos - 1) != ')') {
								continue;
							}
							int castClose = _g1353._g1362 (code, ')', parsePos);
							int castOpen = _g102._g108 (code, castClose, BracketType.Round);
							if (castOpen <= - 1) {
								continue;
							}
							string castType = _g102._g103 (code, castOpen, castClose).Trim ();
							if (!(castType != "Enum") || !(castType != "System.Enum") || !_g1698.Copyright_LorriVik_g60 (castType)) {
								continue;
							}
							enumName = castType;
						}
						string valueArg = parts[1].Trim ();
						int closeParen = _g102._g107 (code, openParen, BracketType.Round);
						if (_g1363.Copyright_LorriVik_g1380 (valueArg) && _g1008._g1012 (valueArg.Substring (1, valueArg.Length - 2))) {
							_g1363._g1391 (ref code, parsePos, 1 + closeParen - parsePos, enumName + ".forValue(" + valueArg.Substring (1, valueArg.Length - 2) + ")");
						} else {
							_g1363._g1391 (ref code, parsePos, 1 + closeParen - parsePos, enumName + ".valueOf(" + valueArg + ")");
						}
						// The cast in front of the call becomes redundant after the rewrite. For
						// example, "(Color)Color.valueOf(s)" loses its "(Color)" prefix. This
						// check runs after the replacement, so the indices used are those of the
						// rewritten code.
						if (_g1353._g1358 (_g1353._g1354 (code.Substring (0, parsePos)), "(" + enumName + ")") || _g1353._g1358 (_g1353._g1354 (code.Substring (0, parsePos)), "(" + enumName + ")(")) {
							int prevCastClose = _g1353._g1362 (code, ')', parsePos - 1);
							int prevCastOpen = _g102._g108 (code, prevCastClose, BracketType.Round);
							if (prevCastOpen > - 1) {
								code = code.Remove (prevCastOpen, 1 + prevCastClose - prevCastOpen);
							}
						}
						// A third argument is dropped from the output, and its loss is recorded as
						// a conversion issue.
						if (parts.Length == 3) {
							_g921._g942 (ConversionIssue.NoIgnoreCaseParameterForEnumValueOf);
						}
					}
				}
			}
		}
	}
}
namespace deproj_renritro.tangible_tagliatelli_cs_0
{
	internal static partial class _g462
	{
		internal static void ConvertTypeMethods (ref string code)
		{
			if (!_g1686.Copyright_LorriVik_g1690 || _g1686._g1691) {
				// The bare "GetType()" form is rewritten before the ".GetType()" member form.
				_g1363._g1393 (ref code, "GetType()", "this.getClass()", true, false, true);
				_g1363._g1392 (ref code, ".GetType()", ".getClass()", true, false, true);
				
				int pos = - 1;
				while ((pos = _g1363._g1399 (code, ".getClass()", pos + 1, false, true)) > - 1) {
					int openParen = _g1353._g1361 (code, '(', pos);
					int closeParen = _g102._g107 (code, openParen, BracketType.Round);
					if (closeParen > - 1) {
						// Each matched ".getClass()" is handed to a JavaType built for
						// System.Type. That type receives the start of the target expression and
						// the index just after the closing parenthesis, so it can rewrite the
						// whole expression; targetStart, afterCall and offset are passed by ref.
						CSharpToJavaConverter.JavaType typeInfo = new CSharpToJavaConverter.JavaType ("System.Type", "", "", false, new GenericTypeIndexes (), false, _g553.None);
						string target = _g1248._g1283 (code, pos, OperatorPrecedence.None);
						if (target.Length > 0) {
							int targetStart = _g1353.Copyright_LorriVik_g1360 (code, target, pos);
							int afterCall = closeParen + 1;
							int offset = 0;
							
							bool changed;
							typeInfo._g1946 (ref code, "", true, ref targetStart, ref afterCall, "", false, null, ref offset, null, out changed);
						}
					}
				}
			}
			
			if (_g1686.Copyright_LorriVik_g1690) {
				return;
			}
			
			_g1363._g1392 (ref code, ".class.Assembly", ".class.getPackage()", true, false, true);
			_g959._g967 (ref code, "<any>", "BaseType", "", "getSuperclass", true);
			_g1363._g1393 (ref code, "java.lang.Class.GetType(", "java.lang.Class.forName(", true, false, true);
			
			int subclassPos = - 1;
			while ((subclassPos = _g1363._g1399 (code, ".IsSubclassOf(", subclassPos + 1, false, true)) > - 1) {
				int openParen = _g1353._g1361 (code, '(', subclassPos);
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1) {
					string baseType = _g102._g103 (code, openParen, closeParen).Trim ();
					string target = _g1248._g1283 (code, subclassPos, OperatorPrecedence.None).Trim ();
					int targetStart = _g1353.Copyright_LorriVik_g1360 (code, target, subclassPos);
					// The receiver and the argument swap places. For example, "a.IsSubclassOf(b)"
					// becomes "b.isAssignableFrom(a)", and the replaced span starts at the
					// receiver rather than at the match.
					_g1363._g1391 (ref code, targetStart, 1 + closeParen - targetStart, baseType + ".isAssignableFrom(" + target + ")");
				}
			}
			
			int attributesPos = - 1;
			while ((attributesPos = _g1363._g1399 (code, ".GetCustomAttributes(", attributesPos + 1, false, true)) > - 1) {
				int openParen = _g1353._g1361 (code, '(', attributesPos);
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1) {
					string argument = _g102._g103 (code, openParen, closeParen).Trim ();
					if (argument.Length > 0 && _g1363._g1397 (argument, ',').Length == 1) {
						// A literal true or false selects getAnnotations or getDeclaredAnnotations
						// directly. Any other single argument becomes a conditional expression
						// that picks one of the two at run time.
						if (argument == "true") {
							_g1363._g1391 (ref code, attributesPos, 1 + closeParen - attributesPos, ".getAnnotations()");
						} else if (argument == "false") {
							_g1363._g1391 (ref code, attributesPos, 1 + closeParen - attributesPos, ".getDeclaredAnnotations()");
						} else {
							string target = _g1248._g1283 (code, attributesPos, OperatorPrecedence.None).Trim ();
							if (target.Length > 0) {
								int targetStart = _g1353.Copyright_LorriVik_g1360 (code, target, attributesPos);
								string replacement = "(" + argument + " ? " + target + ".getAnnotations() : " + target + ".getDeclaredAnnotations())";
								_g1363._g1391 (ref code, targetStart, 1 + closeParen - targetStart, replacement);
							}
						}
					}
				}
			}
		}
		
		private static void ConvertDebugAssert (ref string code)
		{
			_g1363._g1393 (ref code, "System.Diagnostics.Debug.Assert", "Debug.Assert", false, false, true);
			if (_g1353._g1357 (code.TrimStart (new char[0]), "Debug.Assert(")) {
				int openParen = _g1353._g1361 (code, '(');
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				// The statement is converted only when the closing parenthesis is the
				// second-to-last character, so exactly one character, such as the ';', may follow
				// it. For example, "Debug.Assert(x > 0);" has length 20 and its ')' at index 18. A
				// call with a message argument splits into two comma parts and is left unchanged.
				if (closeParen > - 1 && closeParen == code.Length - 2) {
					string condition = _g102._g103 (code, openParen, closeParen).Trim ();
					if (condition.Length > 0 && _g1363._g1397 (condition, ',').Length == 1) {
						code = _g1363.Copyright_LorriVik_g1370 (code) + "assert " + condition + ";";
					}
				}
			}
		}
		
		private static void ConvertUnitTestAsserts (ref string code)
		{
			// Each Assert form below uses the same guard as Debug.Assert: the statement starts
			// with the call and ends one character after its ')'. The checks run in sequence on
			// the possibly rewritten code.
			if (_g1353._g1357 (code.TrimStart (new char[0]), "Assert.AreEqual(")) {
				int openParen = _g1353._g1361 (code, '(');
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1 && closeParen == code.Length - 2) {
					string args = _g102._g103 (code, openParen, closeParen).Trim ();
					if (args.Length > 0) {
						string[] parts = _g1363._g1397 (args, ',');
						// AreEqual and AreNotEqual need exactly two arguments; the remaining forms
						// need exactly one.
						if (parts.Length == 2) {
							code = _g1363.Copyright_LorriVik_g1370 (code) + "assert " + parts[0].Trim () + " == " + parts[1].Trim () + ";";
						}
					}
				}
			}
			
			if (_g1353._g1357 (code.TrimStart (new char[0]), "Assert.AreNotEqual(")) {
				int openParen = _g1353._g1361 (code, '(');
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1 && closeParen == code.Length - 2) {
					string args = _g102._g103 (code, openParen, closeParen).Trim ();
					if (args.Length > 0) {
						string[] parts = _g1363._g1397 (args, ',');
						if (parts.Length == 2) {
							code = _g1363.Copyright_LorriVik_g1370 (code) + "assert " + parts[0].Trim () + " != " + parts[1].Trim () + ";";
						}
					}
				}
			}
			
			if (_g1353._g1357 (code.TrimStart (new char[0]), "Assert.IsTrue(")) {
				int openParen = _g1353._g1361 (code, '(');
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1 && closeParen == code.Length - 2) {
					string args = _g102._g103 (code, openParen, closeParen).Trim ();
					if (args.Length > 0) {
						string[] parts = _g1363._g1397 (args, ',');
						if (parts.Length == 1) {
							code = _g1363.Copyright_LorriVik_g1370 (code) + "assert " + parts[0].Trim () + ";";
						}
					}
				}
			}
			
			if (_g1353._g1357 (code.TrimStart (new char[0]), "Assert.IsFalse(")) {
				int openParen = _g1353._g1361 (code, '(');
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1 && closeParen == code.Length - 2) {
					string args = _g102._g103 (code, openParen, closeParen).Trim ();
					if (args.Length > 0) {
						string[] parts = _g1363._g1397 (args, ',');
						if (parts.Length == 1) {
							// The condition is parenthesised so the negation applies to the whole
							// expression. For example, "Assert.IsFalse(a && b);" yields "assert
							// !(a && b);".
							code = _g1363.Copyright_LorriVik_g1370 (code) + "assert !(" + parts[0].Trim () + ");";
						}
					}
				}
			}
			
			if (_g1353._g1357 (code.TrimStart (new char[0]), "Assert.IsNull(")) {
				int openParen = _g1353._g1361 (code, '(');
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1 && closeParen == code.Length - 2) {
					string args = _g102._g103 (code, openParen, closeParen).Trim ();
					if (args.Length > 0) {
						string[] parts = _g1363._g1397 (args, ',');
						if (parts.Length == 1) {
							code = _g1363.Copyright_LorriVik_g1370 (code) + "assert " + parts[0].Trim () + " == null;";
						}
					}
				}
			}
			
			if (_g1353._g1357 (code.TrimStart (new char[0]), "Assert.IsNotNull(")) {
				int openParen = _g1353._g1361 (code, '(');
				int closeParen = _g102._g107 (code, openParen, BracketType.Round);
				if (closeParen > - 1 && closeParen == code.Length - 2) {
					string args = _g102._g103 (code, openParen, closeParen).Trim ();
					if (args.Length > 0) {
						string[] parts = _g1363._g1397 (args, ',');
						if (parts.Length == 1) {
							code = _g1363.Copyright_LorriVik_g1370 (code) + "assert " + parts[0].Trim () + " != null;";
						}
					}
				}
			}
		}
	}
}
namespace deproj_renritro.tangible_tagliatelli_cs_0
{
	internal static partial class _g462
	{
		internal static void ConvertFileInfoMember (ref string code, string typeName, ref int expressionStart, ref int memberPosition)
		{
			// Candidates are tried in order, and the first one that _g959._g963 reports as applied
			// ends the method. "DirectoryName" is listed before "Directory", and "Parent.FullName"
			// before "Parent".
			if (_g959._g963 (ref code, memberPosition, "MoveTo", "renameTo")) {
				return;
			}
			if (_g959._g963 (ref code, memberPosition, "Name", "getName()")) {
				return;
			}
			if (_g959._g963 (ref code, memberPosition, "FullName", "getPath()")) {
				return;
			}
			if (_g959._g963 (ref code, memberPosition, "DirectoryName", "getParent()")) {
				return;
			}
			if (_g959._g963 (ref code, memberPosition, "Directory", "getParentFile()")) {
				return;
			}
			if (_g959._g963 (ref code, memberPosition, "Parent.FullName", "getParent()")) {
				return;
			}
			if (_g959._g963 (ref code, memberPosition, "Parent", "getParentFile()")) {
				return;
			}
			if (_g959._g963 (ref code, memberPosition, "Exists", "exists()")) {
				return;
			}
			if (_g959._g963 (ref code, memberPosition, "Delete()", "delete()")) {
				return;
			}
			if (_g959._g963 (ref code, memberPosition, "Length", "length()")) {
				return;
			}
			// The length check keeps Substring from running past the end of the code.
			if (memberPosition < code.Length && _g1353._g1357 (code.Substring (memberPosition), ".IsReadOnly")) {
				if (_g959._g963 (ref code, memberPosition, "IsReadOnly = true", "setReadOnly()")) {
					return;
				}
				string leftSide;
				string rightSide;
				if (!_g959.Copyright_LorriVik_g970 (code, "IsReadOnly", expressionStart, out leftSide, out rightSide)) {
					_g959._g963 (ref code, memberPosition, "IsReadOnly", "canWrite()");
					// An existing '!' before the expression is removed rather than doubled. When
					// that '!' sat two characters before the expression, the character now at
					// notPos is removed as well. For example, '!' at 0 with expressionStart 2
					// removes two characters, leaving expressionStart at 0.
					if (expressionStart > 0 && _g1363.Copyright_LorriVik_g1415 (code, expressionStart - 1) == '!') {
						int notPos = _g1353._g1362 (code, '!', expressionStart - 1);
						code = code.Remove (notPos, 1);
						if (notPos == expressionStart - 2) {
							code = code.Remove (notPos, 1);
							expressionStart = expressionStart - 2;
							memberPosition = memberPosition - 2;
							return;
						}
						expressionStart = expressionStart - 1;
						memberPosition = memberPosition - 1;
						return;
					}
					// With no preceding '!', "! " is inserted. Both indices advance by 2 so they
					// still point at the same expression and member for the caller.
					code = code.Insert (expressionStart, "! ");
					expressionStart = expressionStart + 2;
					memberPosition = memberPosition + 2;
				}
			}
		}
	}
}
