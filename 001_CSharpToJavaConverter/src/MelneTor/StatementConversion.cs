/*
 * Rewrites single lines of C# source text into Java form, often adding new lines to the shared
 * list of lines. Callers pass the current line by ref, together with that list and the current
 * index. Methods that insert lines move the caller's index past what they added. JoinAccessorLines
 * instead overwrites the lines it consumes with "ignore". Constructs that have no Java counterpart
 * are reported through ConversionIssue values, and the line is then either stripped of the
 * construct or left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace MelneTor {
internal static class StatementConversion {
/// <summary>
/// Splits a chained assignment at its last two plain '=' signs. For "a = b = 5;" the current line
/// becomes "b = 5;" and "a = b;" is inserted after it at insertIndex + 1. The result is true only
/// when that insertion happened, so the caller knows insertIndex has moved.
/// </summary>
internal static bool SplitChainedAssignment(ref string line, List<string> lines, int lineIndex, ref int insertIndex, bool skip) {
 // Both skip and the early test on the statement rule out lines where a split is not wanted;
 // without a '=' there is nothing to split.
 if (!skip && line.Contains("=") && !_g294 ._g303 (line, lines, lineIndex)) {
int lastEquals = _g1378 ._g1412 (line, '=', line .Length - 1);
if (lastEquals > -1 && !Copyright_LorriVik_g125 ._g133 (line, lastEquals, _g124 .Curly)) {
char beforeLast = line [lastEquals - 1];
// Rejects a '=' that is the second character of ==, !=, <= or >=, so comparisons are never
// mistaken for assignments.
if (beforeLast != '=' && beforeLast != '!' && beforeLast != '<' && beforeLast != '>') {
int previousEquals = _g1378 ._g1412 (line, '=', lastEquals - 1);
if (previousEquals > -1 && !Copyright_LorriVik_g125 ._g133 (line, previousEquals, _g124 .Curly)) {
char beforePrevious = line [previousEquals - 1];
if (beforePrevious != '=' && beforePrevious != '!' && beforePrevious != '<' && beforePrevious != '>') {
// The text after the last '=' is the assigned value; an empty value stops the split.
string value = Copyright_LorriVik_g1270 ._g1303 (line, lastEquals, OperatorPrecedence .None).Trim();
if (value.Length > 0) {
bool canSplit;
// A value ending in ']' is split only if the name before its index brackets passes either check.
// For "arr[i]" that name is "arr".
if (_g1368 ._g1371 (value, ']')) {
string arrayName;
int indexStart = Copyright_LorriVik_g125 ._g132 (value, value .Length - 1, _g124 .Square);
if (indexStart > -1) arrayName = value .Substring (0, indexStart).TrimEnd (); else arrayName = value;
canSplit = _g1908 ._g102 (arrayName) || _g1908 ._g1239 (arrayName);
}
else {
// Any other value is split only when the helper reports success and the out flag says the value is
// simple; a failed call leaves canSplit false.
_g782 ._g787 (value);
bool isSimple;
if (Copyright_LorriVik_g1650 .Copyright_LorriVik_g1665 (value, out isSimple)) canSplit = isSimple;
else canSplit = false;
}
if (canSplit) {
insertIndex = insertIndex + 1;
// The inserted line keeps everything left of the last '=', so it assigns the middle target to the
// outer one after the value has been stored.
lines.Insert (insertIndex, _g1378 ._g1386 + line .Substring (0, lastEquals).Trim() + ";");
line = _g1378 .Copyright_LorriVik_g1385 (line) + line .Substring (previousEquals + 1).TrimStart();
return true;
}}}}}}}
return false;
}
/// <summary>
/// Gives an element type to an array creation written without one, inserting it right after the
/// keyword text that starts the match.
/// </summary>
internal static void ConvertImplicitlyTypedArrays (ref string line) {
// Removes the space before '[' first, so the loop below needs to look for only one spelling.
_g1378 ._g1407 (ref line, _g1724 .Copyright_LorriVik_g1800  + " [", _g1724 .Copyright_LorriVik_g1800  + "[", true, false, true);
int newPos = -1;
while ((newPos = _g1378 ._g1414 (line, _g1724 .Copyright_LorriVik_g1800  + "[", newPos + 1, false, true)) > -1) {
int closeBracket = Copyright_LorriVik_g125 .Copyright_LorriVik_g130 (line, newPos + _g1724 ._g1766 .Length, _g124 .Square);
// Only a bracket pair that is directly followed by '{' is an initializer that can be typed.
if (closeBracket != -1 && _g1378 ._g1426 (line, closeBracket + 1) == '{') {
int openBrace = _g1378 ._g1413 (line, '{', closeBracket);
int innerBrace = openBrace;
int pos;
// Steps into nested opening braces so the first element comes from the innermost list. For "{ { 1,
// 2 }, { 3 } }" the contents become "1, 2" and the first element is "1".
for (pos = openBrace + 1; pos < line .Length; pos ++) {
if (!Char .IsWhiteSpace (line [pos])) {
if (line [pos] != '{') break;
innerBrace = pos;
}}
string contents = Copyright_LorriVik_g125 ._g126 (line, innerBrace, _g124 .Curly).Trim();
if (contents.Length > 0) {
string[] elements = _g1378 ._g1411 (contents, ',');
string firstElement = elements [0].Trim();
string elementType, typeArguments, arraySuffix;
// When the first element yields no type, a generic method call ending in ">(" just before the
// creation can supply its type argument, but only if the method name passes one of the two checks.
if (!_g1453 ._g116 (firstElement, true, out elementType, out typeArguments, out arraySuffix)) {
if (_g1368 ._g1373 (_g1368 ._g1369 (line.Substring (0, newPos)), ">(")) {
int closeAngle = _g1368 ._g1377 (line, '>', newPos);
int openAngle = Copyright_LorriVik_g125 ._g131 (line, closeAngle, _g124 .Angle);
if (openAngle > -1) {
string methodName = _g782 ._g788 (line.Substring (0, openAngle));
if (_g1514 ._g1533 (methodName) || _g1514 ._g1534 (methodName)) elementType = Copyright_LorriVik_g125 ._g126 (line, openAngle, closeAngle).Trim();
}}
// Falls back to Object when no type was found, so the inserted text is never left without a type.
if (elementType.Length == 0) elementType = "Object";
}
if (elementType.Length > 0) line = line .Insert (newPos + _g1724 ._g1766 .Length, " " + elementType + typeArguments + arraySuffix);
}}}}
/// <summary>
/// Joins a declaration and a one-line accessor block spread over several lines into one line,
/// merging the trailing comment of the last line read into comment. For the lines "int X", "{",
/// "get;", "set;", "}" the line becomes "int X {get;set;}" and the next four lines become "ignore".
/// </summary>
internal static void JoinAccessorLines (ref string line, List<string> lines, int lineIndex, ref string comment) {
// Needs at least three following lines and a line with no '{' or ';', meaning a declaration still
// waiting for its body.
if (lineIndex + 3 < lines .Count && line .Trim().Length > 1 && _g1378 ._g1413 (line, '{', 0) == -1 && _g1378 ._g1413 (line, ';', 0) == -1) {
int bracketPos;
int closeBracketPos;
// After a leading attribute in square brackets, a '(' marks a method rather than a property, so
// the method stops. Without an attribute, any '(' stops it.
if (_g1368 .Copyright_LorriVik_g1370 (line.TrimStart(), '[')) {
bracketPos = _g1368 ._g1376 (line, '[');
closeBracketPos = Copyright_LorriVik_g125 ._g141 (line, bracketPos, _g124 .Square);
if (_g1368 ._g1376 (line, '(', closeBracketPos) > -1) return;
}
else if (_g1368 ._g1376 (line, '(') > -1) return;
// The helper finds the next line to inspect; -1 means there is none, and every such lookup below
// returns on -1.
int nextIndex = Copyright_LorriVik_g1270 ._g1294 (lines, lineIndex + 1);
if (nextIndex == -1) return;
string nextLine = lines [nextIndex].Trim();
string lineComment;
Copyright_LorriVik_g1270 ._g1291 (ref nextLine, out lineComment);
if (nextLine == "{" && nextIndex + 1 < lines .Count) {
string joined = line + " {";
nextIndex = Copyright_LorriVik_g1270 ._g1294 (lines, nextIndex + 1);
if (nextIndex == -1) return;
nextLine = lines [nextIndex].Trim();
Copyright_LorriVik_g1270 ._g1291 (ref nextLine, out lineComment);
// Accessor keywords written with a space before ';' are normalised, so the exact-text test that
// follows matches both spellings.
_g1378 ._g1406 (ref nextLine, _g1724 ._g1752  + " ;", _g1724 ._g1752  + ";", false, false, true);
bool hasGetter = _g1378 ._g1391 (nextLine, _g1724 ._g1752  + ";", false, true);
bool hasSetter;
// Whichever accessor comes first, the other is looked for on the following line, so either order
// is accepted.
if (hasGetter) hasSetter = false;
else {
_g1378 ._g1406 (ref nextLine, _g1724 ._g1782  + " ;", _g1724 ._g1782  + ";", false, false, true);
hasSetter = _g1378 ._g1391 (nextLine, _g1724 ._g1782  + ";", false, true);
}
if (hasGetter || hasSetter) {
if (nextIndex + 1 < lines .Count) {
joined += nextLine;
nextIndex = Copyright_LorriVik_g1270 ._g1294 (lines, nextIndex + 1);
if (nextIndex == -1) return;
nextLine = lines [nextIndex].Trim();
Copyright_LorriVik_g1270 ._g1291 (ref nextLine, out lineComment);
if (hasGetter) {
_g1378 ._g1406 (ref nextLine, _g1724 ._g1782  + " ;", _g1724 ._g1782  + ";", false, false, true);
hasSetter = _g1378 ._g1391 (nextLine, _g1724 ._g1782  + ";", false, true);
}
else if (hasSetter) {
_g1378 ._g1406 (ref nextLine, _g1724 ._g1752  + " ;", _g1724 ._g1752  + ";", false, false, true);
hasGetter = _g1378 ._g1391 (nextLine, _g1724 ._g1752  + ";", false, true);
}
// A second line is consumed only when both accessors are present; otherwise the current nextLine
// must already be the closing brace.
if (hasGetter) {
if (hasSetter) {
joined += nextLine;
nextIndex = Copyright_LorriVik_g1270 ._g1294 (lines, nextIndex + 1);
if (nextIndex == -1) return;
nextLine = lines [nextIndex].Trim();
Copyright_LorriVik_g1270 ._g1291 (ref nextLine, out lineComment);
}}
bool isClosing = nextLine == "}" || nextLine == "};";
// A closing line that carries an initializer after '}' is appended whole, so the initializer
// survives the join.
bool isClosingWithInitializer = !isClosing && _g1368 ._g1372 (_g1368 ._g1369 (nextLine), "}=");
if (isClosing || isClosingWithInitializer) {
if (isClosing) line = joined + "}";
else line = joined + nextLine;
if (lineComment.Length > 0) {
if (comment .Length > 0) comment = comment + " - " + lineComment;
else comment = lineComment;
}
// Marks every consumed line, including blank or skipped ones between them, so later passes do not
// convert them again.
for (int k = lineIndex + 1; k <= nextIndex; k ++) lines [k] = "ignore";
}}}}}}
/// <summary>
/// Removes each checked( and unchecked( wrapper together with its matching ')', reporting each
/// keyword once per line. For "x = checked(a + b);" the result is "x = a + b;".
/// </summary>
internal static void RemoveCheckedAndUnchecked (ref string line, out bool hasUnchecked) {
hasUnchecked = false;
if (_g1378 ._g1414 (line, "checked(", 0, false, true) > -1) {
_g979 ._g999 (ConversionIssue .NoEquivalentToChecked);
int checkedPos = -1;
while ((checkedPos = _g1378 ._g1414 (line, "checked(", checkedPos + 1, false, true)) > -1) {
int openParen = _g1368 ._g1376 (line, '(', checkedPos);
int closeParen = Copyright_LorriVik_g125 .Copyright_LorriVik_g130 (line, openParen , _g124 .Round);
if (closeParen > -1) {
// The closing parenthesis is removed first because it lies to the right, so checkedPos still
// points at the keyword afterwards.
line = line .Remove (closeParen, 1);
line = line .Remove (checkedPos, "checked(" .Length);
}}}
if (_g1378 ._g1414 (line, "unchecked(", 0, false, true) > -1) {
_g979 ._g999 (ConversionIssue .NoEquivalentToUnchecked);
// Tells the caller that unchecked was present, since that wrapped arithmetic loses its marker.
hasUnchecked = true;
int uncheckedPos = -1;
while ((uncheckedPos = _g1378 ._g1414 (line, "unchecked(", uncheckedPos + 1, false, true)) > -1) {
int openParen = _g1368 ._g1376 (line, '(', uncheckedPos);
int closeParen = Copyright_LorriVik_g125 .Copyright_LorriVik_g130 (line, openParen , _g124 .Round);
if (closeParen > -1) {
line = line .Remove (closeParen, 1);
line = line .Remove (uncheckedPos, "unchecked(" .Length);
}}}}
/// <summary>
/// Returns true when the attribute text, after any leading '[' characters, begins with one of five
/// target prefixes. For "[field: NonSerialized]" the result is true.
/// </summary>
internal static bool HasAttributeTarget (string attribute) {
attribute = attribute .TrimStart ('[');
if (_g1378 .Copyright_LorriVik_g1390 (attribute, "property:", true, true) || _g1378 .Copyright_LorriVik_g1390 (attribute, "method:", true, true) || _g1378 .Copyright_LorriVik_g1390 (attribute, "type:", true, true) || _g1378 .Copyright_LorriVik_g1390 (attribute, "field:", true, true) || _g1378 .Copyright_LorriVik_g1390 (attribute, "event:", true, true)) return true;
return false;
}
/// <summary>
/// Keeps preprocessor nesting in step with savedStates. Every #if pushes exactly one entry, and
/// every #endif pops one if any remain. #else and #elif restore state from the top entry without
/// popping it, so each branch starts from the same saved state.
/// </summary>
internal static void TrackPreprocessorDirective (string line, List<string> lines, int lineIndex, Stack<_g1698 > savedStates, ref _g1698 state) {
// The capitalised spellings are accepted only when the shown setting equals zero.
if (_g1368 ._g1372 (line, "#if") || Copyright_LorriVik_g1650 ._g1654 == 0 && _g1368 ._g1372 (line, "#If")) {
if (Copyright_LorriVik_g1270 ._g1293 (lines, lineIndex + 1)) savedStates .Push (state ._g736 );
else savedStates .Push (default (_g1698 ));
}
else if (_g1368 ._g1372 (line, "#else") || _g1368 ._g1372 (line, "#elif") || Copyright_LorriVik_g1650 ._g1654 == 0 && _g1368 ._g1372 (line, "#Else")) {
if (savedStates .Count > 0 && savedStates .Peek ()!= null) state = savedStates .Peek ()._g736 ;
}
else if (_g1368 ._g1372 (line, "#endif") || Copyright_LorriVik_g1650 ._g1654 == 0 && _g1368 ._g1372 (line, "#End If")) {
if (savedStates .Count > 0) savedStates .Pop ();
}}
/// <summary>
/// Drops the first "async " modifier from a declaration and reports it. For "public async Task
/// Run()" the result is "public Task Run()".
/// </summary>
internal static void RemoveAsyncModifier (ref string line) {
int asyncPos = _g1378 ._g1414 (line, "async ", 0, false, true);
if (asyncPos > -1) {
int openParen = _g1368 ._g1376 (line, '(');
if (openParen > -1) {
// An async found after the first '(' or directly followed by '(' is left alone; only a modifier
// before the parameter list is removed.
if (asyncPos > openParen) return;
if (_g1378 ._g1426 (line, asyncPos + "async" .Length) == '(') return;
}
line = line .Remove (asyncPos, "async " .Length);
_g979 ._g999 (ConversionIssue .NoEquivalentToAsync);
}}
/// <summary>
/// Rewrites ++ or -- applied to a property into getter and setter calls. The ref positions of the
/// qualifier and property are kept pointing at the property in the rewritten line for the caller.
/// Increment and decrement are each left alone when an overloaded operator of that kind is listed.
/// </summary>
internal static void ConvertPropertyIncrementDecrement (ref string line, string propertyName, ref int qualifierStart, ref int propertyStart, ref int propertyEnd, string qualifier, List<Copyright_LorriVik_g795 > overloadedOperators, List<string > lines, ref int lineIndex, StringBuilder pendingCode, bool inControlStatement) {
bool convertIncrement = true;
bool convertDecrement = true;
if (overloadedOperators != null) foreach (Copyright_LorriVik_g795 overload in overloadedOperators) {
if (overload ._g796  == _g794 .OpIncrement) convertIncrement = false;
else if (overload ._g796  == _g794 .OpDecrement) convertDecrement = false;
}
string qualifierPrefix;
string indent;
bool isPrefixIncrement = default (bool );
bool isPrefixDecrement = default (bool );
bool postIncrement = default (bool );
bool preIncrement = default (bool );
bool postDecrement = default (bool );
bool preDecrement = default (bool );
bool isIncrement = default (bool );
int operatorPos;
bool inIf = default (bool );
bool inWhile = default (bool );
bool inDoWhile = default (bool );
string getter;
string setter;
string setterCall;
bool needsBraces = default (bool );
int doLineIndex;
int openParen;
string condition;
int conditionPos;
string tempName;
string tempDeclaration;
int newConditionPos;
bool inserted = default (bool );
int lineBreakPos;
string followingStatement;
int oldParenPos = default (int );
int newParenPos;
if (convertIncrement || convertDecrement) {
if (qualifier .Length > 0) qualifierPrefix = qualifier + "."; else qualifierPrefix = "";
indent = _g1378 .Copyright_LorriVik_g1385 (line);
if (convertIncrement) {
// A statement that is only the increment becomes an assignment, such as "P = P + 1;". For the
// prefix form the positions are searched again because the text before them changed length.
if (_g1368 ._g1369 (line)== qualifierPrefix + propertyName + "++;" || _g1368 ._g1369 (line)== "++" + qualifierPrefix + propertyName + ";") {
isPrefixIncrement = _g1368 ._g1372 (line.TrimStart(), "++");
line = indent + qualifierPrefix + propertyName + " = " + qualifierPrefix + propertyName + " + 1;";
if (isPrefixIncrement) {
if (qualifierPrefix.Length > 0) {
qualifierStart = _g1378 ._g1414 (line, qualifierPrefix, 0, false, true);
propertyStart = _g1368 ._g1374 (line, propertyName, qualifierStart + qualifierPrefix .Length);
}
else {
qualifierStart = _g1378 ._g1414 (line, propertyName, 0, false, true);
propertyStart = qualifierStart;
}
propertyEnd = propertyStart + propertyName .Length;
}
return;
}
}
if (convertDecrement) {
if (_g1368 ._g1369 (line)== qualifierPrefix + propertyName + "--;" || _g1368 ._g1369 (line)== "--" + qualifierPrefix + propertyName + ";") {
isPrefixDecrement = _g1368 ._g1372 (line.TrimStart(), "--");
line = indent + qualifierPrefix + propertyName + " = " + qualifierPrefix + propertyName + " - 1;";
if (isPrefixDecrement) {
if (qualifierPrefix.Length > 0) {
qualifierStart = _g1378 ._g1414 (line, qualifierPrefix, 0, false, true);
propertyStart = _g1368 ._g1374 (line, propertyName, qualifierStart + qualifierPrefix .Length);
}
else {
qualifierStart = _g1378 ._g1414 (line, propertyName, 0, false, true);
propertyStart = qualifierStart;
}
propertyEnd = propertyStart + propertyName .Length;
}
return;
}}
postIncrement = false;
preIncrement = false;
postDecrement = false;
preDecrement = false;
isIncrement = false;
operatorPos = -1;
if (convertIncrement && _g1368 ._g1372 (line.Substring (propertyStart + propertyName .Length), "++")) {
operatorPos = propertyStart + propertyName .Length;
postIncrement = true;
isIncrement = true;
}
else if (convertDecrement && _g1368 ._g1372 (line.Substring (propertyStart + propertyName .Length), "--")) {
operatorPos = propertyStart + propertyName .Length;
postDecrement = true;
}
else if (convertIncrement && _g1368 ._g1373 (line.Substring (0, qualifierStart), "++")) {
operatorPos = qualifierStart - "++" .Length;
preIncrement = true;
isIncrement = true;
}
else if (convertDecrement && _g1368 ._g1373 (line.Substring (0, qualifierStart), "--")) {
operatorPos = qualifierStart - "--" .Length;
preDecrement = true;
}
if (postIncrement || postDecrement || preIncrement || preDecrement) {
// More than one ++ or -- on this property in one line is reported and left unchanged, since only
// one temporary and one setter call are produced.
if (_g1378 ._g1424 (line, qualifierPrefix + propertyName + "++", false)+ _g1378 ._g1424 (line, "++" + qualifierPrefix + propertyName, false)+ _g1378 ._g1424 (line, qualifierPrefix + propertyName + "--", false)+ _g1378 ._g1424 (line, "--" + qualifierPrefix + propertyName, false)> 1) {
_g979 ._g999 (ConversionIssue .MultipleUsesOfIncrementOrDecrementOperatorsOnProperties);
return;
}
inIf = _g294 ._g333 (line);
inWhile = !inIf && _g294 ._g334 (line);
inDoWhile = !inIf && !inWhile && _g294 .Copyright_LorriVik_g335 (line);
// Only if, while and do-while conditions are handled among control statements; any other is
// reported and left as is.
if (inControlStatement && !inIf && !inWhile & !inDoWhile) {
_g979 ._g999 (ConversionIssue .IncrementOrDecrementOperatorsOnPropertiesWithinControlStatements);
return;
}
// Removes the two operator characters. For the prefix form the property moves two places left, so
// the positions are shifted by 2.
line = line .Remove (operatorPos, 2);
if (preIncrement || preDecrement) {
propertyStart = propertyStart - 2;
qualifierStart = qualifierStart - 2;
propertyEnd = propertyStart + propertyName .Length;
}
getter = _g1724 ._g1752 ;
setter = _g1724 ._g1782 ;
// Builds the setter call from the updated getter value. For qualifier o, property P and an
// increment, the text reads o.<setter>P(o.<getter>P() + 1); with the keyword constants filled in.
setterCall = _g1378 ._g1386 + qualifierPrefix + setter + propertyName + "(" + qualifierPrefix + getter + propertyName + "() " + (isIncrement ? "+" : "-")+ " 1);";
if (inWhile) _g294 .Copyright_LorriVik_g340 (pendingCode, lines, lineIndex, _g1378 ._g1386 );
needsBraces = false;
doLineIndex = -1;
if (inDoWhile) doLineIndex = _g294 ._g312 (lines, lineIndex, out needsBraces);
// A postfix operator in a condition must see the old value. The condition is therefore saved in a
// boolean temporary, the setter runs, and the statement tests the temporary. Do-while also repeats
// these lines before doLineIndex, wrapped in braces when needsBraces is set.
if (postIncrement || postDecrement) {
if (inIf || inWhile || inDoWhile) {
openParen = _g1368 ._g1376 (line, '(');
condition = Copyright_LorriVik_g125 ._g126 (line, openParen, _g124 .Round).Trim();
conditionPos = _g1368 ._g1374 (line, condition, openParen);
tempName = _g1514 ._g1553 ;
tempDeclaration = tempName + " = " + condition + ";";
if (inDoWhile) {
line = indent + "boolean " + tempDeclaration + _g1378 ._g1383  + setterCall + _g1378 ._g1383  + indent + _g1724 ._g1796  + " (" + tempName + ")";
if (doLineIndex > -1) {
if (needsBraces) {
lines .Insert (doLineIndex, _g1378 ._g1386  + "{");
lines .Insert (doLineIndex + 2, _g1378 ._g1386  + _g1514 ._g1544  + tempDeclaration);
lines .Insert (doLineIndex + 3, _g1514 ._g1544  + setterCall);
lines .Insert (doLineIndex + 4, _g1378 ._g1386  + "}");
}
else {
lines .Insert (doLineIndex, _g1378 ._g1386  + _g1514 ._g1544  + tempDeclaration);
lines .Insert (doLineIndex + 1, _g1514 ._g1544  + setterCall);
}}}
else line = indent + (inWhile ? _g1514 ._g1544 : "")+ "boolean " + tempDeclaration + _g1378 ._g1383  + (inWhile ? _g1514 ._g1544 : "")+ setterCall + _g1378 ._g1383  + indent + (inWhile ? _g1514 ._g1544 : "")+ _g1724 ._g1754  + " (" + tempName + ")";
newConditionPos = _g1368 ._g1374 (line, condition);
// The condition moved inside the rebuilt line, so all three positions are shifted by the same
// distance.
if (newConditionPos != conditionPos) {
propertyStart = propertyStart + (newConditionPos - conditionPos);
qualifierStart = qualifierStart + (newConditionPos - conditionPos);
propertyEnd = propertyStart + propertyName .Length;
return;
}}
else {
// For a plain statement, a postfix setter must run after the statement. It goes before an embedded
// control statement that follows a line break, or else on a new line after this one, advancing
// lineIndex.
inserted = false;
lineBreakPos = _g1368 .Copyright_LorriVik_g1375 (line, _g1378 ._g1383 );
if (lineBreakPos > -1) {
followingStatement = line.Substring (lineBreakPos + _g1378 ._g1383 .Length).TrimStart();
if (_g294 ._g333 (followingStatement)|| _g294 ._g334 (followingStatement)|| _g294 .Copyright_LorriVik_g335 (followingStatement)) {
if (!_g1368 ._g1371 (setterCall, ';')) setterCall = setterCall + ";";
line = line .Insert (lineBreakPos, _g1378 ._g1383  + setterCall);
inserted = true;
}}
if (!inserted) {
lineIndex = lineIndex + 1;
lines .Insert (lineIndex, setterCall);
return;
}}}
else if (preIncrement || preDecrement) {
pendingCode .Append (_g1378 ._g1383  + (inWhile ? _g1514 ._g1544 : "")+ setterCall);
if (inDoWhile) {
if (doLineIndex > -1) {
if (needsBraces) {
lines .Insert (doLineIndex + 1, _g1378 ._g1386  + "}");
lines .Insert (doLineIndex + 1, _g1514 ._g1544  + setterCall);
lines .Insert (doLineIndex, _g1378 ._g1386  + "{");
return;
}
lines .Insert (doLineIndex, _g1514 ._g1544  + setterCall);
return;
}}
else if (inWhile) {
oldParenPos = _g1368 ._g1376 (line, '(');
// In a while loop the keyword is swapped and the line indented further, and the positions follow
// the shift of the first '('.
_g1378 ._g1407 (ref line, _g1724 .Copyright_LorriVik_g1740, _g1724 ._g1754 , false, false, true);
line = indent + _g1514 ._g1544  + line.TrimStart();
newParenPos = _g1368 ._g1376 (line, '(');
if (newParenPos != oldParenPos) {
propertyStart = propertyStart + (newParenPos - oldParenPos);
qualifierStart = qualifierStart + (newParenPos - oldParenPos);
propertyEnd = propertyStart + propertyName .Length;
}}}}}}
/// <summary>
/// Turns object initializers into a constructor call followed by one statement per member. For "var
/// p = new Point { X = 1 };" the line becomes "var p = new Point();" and a line setting X on p is
/// inserted after it.
/// </summary>
internal static void ConvertObjectInitializers (ref string line, List<string > lines, ref int lineIndex, bool skip) {
if (skip) return;
int newPos = -1;
while ((newPos = _g1378 ._g1414 (line, _g1724 ._g1766 , newPos + 1, false, true)) > -1) {
string typeName = "";
string typeArguments = "";
string initializerBody = "";
string constructorArguments = "";
int closeBrace = -1;
string leftSide = line.Substring (0, newPos).Trim();
bool isAssignment;
string assignedVariable;
// A left side ending in '=' with no '(' is a plain assignment, so its variable receives the
// members. Otherwise a temporary is declared.
if (_g1368 ._g1371 (leftSide, '=') && _g1368 ._g1376 (leftSide, '(')== -1) {
assignedVariable = _g782 ._g788 (leftSide.TrimEnd('=', ' '));
isAssignment = assignedVariable .Length > 0;
}
else {
assignedVariable = "";
isAssignment = false;
}
int openBrace = _g1378 ._g1413 (line, '{', newPos);
if (openBrace != -1) {
int typeStart = newPos + _g1724 ._g1766 .Length;
string typeText = line.Substring (typeStart, openBrace - typeStart).Trim();
// Creation without arguments gets "()", so the type and arguments can always be split at the last
// matching '('.
if (_g1368 ._g1371 (typeText, ')')) {
int argumentsStart = Copyright_LorriVik_g125 ._g131 (typeText, typeText .Length - 1, _g124 .Round);
constructorArguments = typeText .Substring (argumentsStart);
}
else {
typeText = typeText + "()";
constructorArguments = "()";
}
int openParen = Copyright_LorriVik_g125 ._g131 (typeText, typeText .Length - 1, _g124 .Round);
// Type arguments such as <int> are kept apart from the type name, so both the declaration and the
// constructor call can use them.
if (_g1368 ._g1371 (typeText.Substring (0, openParen).TrimEnd(), '>')) {
int closeAngle = _g1368 ._g1377 (typeText, '>', openParen);
int openAngle = Copyright_LorriVik_g125 ._g131 (typeText, closeAngle, _g124 .Angle);
if (openAngle > -1) {
typeName = typeText.Substring (0, openAngle).Trim();
typeArguments = typeText.Substring (openAngle, 1 + closeAngle - openAngle);
}}
else typeName = typeText.Substring (0, openParen).Trim();
if (typeName.Length == 0) {
_g979 ._g999 (ConversionIssue .ObjectInitializerHasNoEquivalent);
continue;
}
closeBrace = Copyright_LorriVik_g125 .Copyright_LorriVik_g130 (line, openBrace , _g124 .Curly);
if (closeBrace > -1) {
initializerBody = Copyright_LorriVik_g125 ._g126 (line, openBrace , closeBrace).Trim();
if (initializerBody.Length == 0) continue;
}
else return;
}
bool allAssignments = true;
List<string > assignments = new List<string >();
// Every member must be a simple assignment, with no '=' inside braces and no "=>", or this
// creation is left unchanged.
foreach (string part in _g1378 ._g1411 (initializerBody, ',')) {
string assignment = part.Trim();
int equalsPos = _g1368 ._g1376 (assignment, '=');
if (equalsPos > -1 && !Copyright_LorriVik_g125 ._g133 (assignment, equalsPos, _g124 .Curly) && !assignment.Contains("=>")) assignments .Add (assignment);
else {
allAssignments = false;
break;
}}
if (allAssignments) {
string tempName = "";
string originalLine = line;
int originalNewPos = newPos;
if (isAssignment) line = _g1378 .Copyright_LorriVik_g1385 (line) + leftSide + " new " + typeName + typeArguments + constructorArguments + ";";
else {
tempName = _g1514 ._g1553 ;
line = _g1378 .Copyright_LorriVik_g1385 (line) + typeName + typeArguments + " " + tempName + " = new " + typeName + typeArguments + constructorArguments + ";";
}
// The search resumes from the rewritten creation, so its remains are not matched again.
newPos = _g1378 ._g1414 (line, _g1724 ._g1766 , 0, false, true);
foreach (string assignment in assignments) {
int equalsPos = _g1368 ._g1376 (assignment, '=');
string memberName = assignment.Substring (0, equalsPos).Trim();
// Members that pass one of the three checks are set through a setter call; all others keep their
// field assignment.
if (_g1908 ._g68 (memberName, typeName)|| _g119 .Copyright_LorriVik_g120 ._g68 (memberName, typeName)|| _g119 ._g121 ._g68 (memberName, typeName)) {
string value = assignment.Substring (equalsPos + 1).Trim();
lineIndex = lineIndex + 1;
if (isAssignment) lines .Insert (lineIndex, _g1378 ._g1386  + assignedVariable + "." + _g1724 ._g1782  + memberName + "(" + value + ");");
else lines .Insert (lineIndex, _g1378 ._g1386  + tempName + "." + _g1724 ._g1782  + memberName + "(" + value + ");");
}
else {
lineIndex = lineIndex + 1;
if (isAssignment) lines .Insert (lineIndex, _g1378 ._g1386  + assignedVariable + "." + assignment + ";");
else lines .Insert (lineIndex, _g1378 ._g1386  + tempName + "." + assignment + ";");
}}
if (!isAssignment) {
// For "Use(new Point { X = 1 });" the span from the creation keyword through its closing brace
// becomes the temporary, giving "Use(t);" after the member lines. A line that is then only the
// temporary is not kept.
_g1378 .Copyright_LorriVik_g1405 (ref originalLine, originalNewPos, 1 + closeBrace - originalNewPos, tempName);
if (originalLine.Trim().TrimEnd(';', ' ') != tempName) {
lineIndex = lineIndex + 1;
lines .Insert (lineIndex, _g1378 ._g1386  + originalLine.TrimStart());
}}}}}
}
}
