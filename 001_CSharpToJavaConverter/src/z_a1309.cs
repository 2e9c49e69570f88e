/// <summary>
/// Keeps static registries of declared types, interfaces, indexers, delegates, variables (local,
/// per class and global) and members (per class and global), and rewrites lines of code against
/// them. The scan z_a1347 fills these stores, and z_a1349, z_a1370 and z_a1371 add to them. Small
/// predicates resolve a name through z_a218.z_a255 or z_a218.z_a256, or through Method_AST. z_a1342
/// and z_a1350 to z_a1353 walk one scope's entries and rewrite each occurrence in a line, using
/// ConvertMethodReferences, ConvertMethodCall, ConvertArguments and z_a1359. Per-class stores are
/// keyed by z_a577.z_a591, so z_a577's current scope decides which class list a call reads or
/// writes.
/// </summary>
internal static class z_a1309 {
    /// <summary>
    /// Forwards to z_a114.z_a126 with only the per-class member store, so globalMethods plays no
    /// part in this answer.
    /// </summary>
    internal static bool z_a126(string name) {
        return z_a114.z_a126(name, classMethods);
    }
    /// <summary>
    /// Resolves the name against classMethods and globalMethods through z_a218.z_a255. The result
    /// is true only when a member is found and its z_a458 flag is set; an unknown name gives false.
    /// </summary>
    internal static bool z_a77(string name) {
        MemberDeclaration method = z_a218.z_a255(name, classMethods, globalMethods);
        return method != null && method.z_a458;
    }
    /// <summary>
    /// Same lookup as the overload above, and it also reports the member's z_a1287 flag. On a miss
    /// both the result and hasSetter are false, so a caller may read hasSetter without testing the
    /// result first.
    /// </summary>
    internal static bool z_a77(string name, out bool hasSetter) {
        MemberDeclaration method = z_a218.z_a255(name, classMethods, globalMethods);
        if (method != null) {
            hasSetter = method.z_a1287;
            return method.z_a458;
        }
        hasSetter = false;
        return false;
    }
    /// <summary>
    /// Adds the member's type name, taken from z_a1207 of its z_a878 type info. On a miss typeName
    /// is the empty string, never null, and both flags are false.
    /// </summary>
    internal static bool z_a77(string name, out bool hasSetter, out string typeName) {
        MemberDeclaration method = z_a218.z_a255(name, classMethods, globalMethods);
        if (method != null) {
            hasSetter = method.z_a1287;
            typeName = method.z_a878.z_a1207;
            return method.z_a458;
        }
        hasSetter = false;
        typeName = "";
        return false;
    }
    /// <summary>
    /// Answers whether a z_a458 member named exactly name belongs to ownerType. The owner is
    /// compared by the last segment that z_a649.z_a739 gives for ownerType and for the member's
    /// z_a1075. Names that z_a779.z_a827 rejects are always false. globalMethods is searched first,
    /// then only the current class's list.
    /// </summary>
    internal static bool z_a886(string name, string ownerType) {
        if (z_a779.z_a827(name)) {
            string ownerName = z_a649.z_a739(ownerType);
            for (int i = 0; i < globalMethods.Count; i++) {
                if (globalMethods[i].z_a458 && ownerName == z_a649.z_a739(globalMethods[i].z_a1075) && globalMethods[i].z_a1282 == name) {
                    return true;
                }
            }
            // The Count test means z_a577.z_a591 is only read when at least one class has members
            // registered.
            if (classMethods.Count > 0) {
                string classKey = z_a577.z_a591;
                if (classMethods.ContainsKey(classKey)) {
                    System.Collections.Generic.List<MemberDeclaration> methods = classMethods[classKey];
                    for (int i = 0; i < methods.Count; i++) {
                        if (methods[i].z_a458 && ownerName == z_a649.z_a739(methods[i].z_a1075) && methods[i].z_a1282 == name) {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// True for any member that resolves, whatever its z_a456 or z_a458 flags are.
    /// </summary>
    internal static bool z_a1317(string name) {
        MemberDeclaration method = z_a218.z_a255(name, classMethods, globalMethods);
        if (method != null) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Used by z_a1341 to decide that a callee text is a method call. It is true only for a
    /// resolved member with z_a456 set.
    /// </summary>
    private static bool IsMethod(string name) {
        MemberDeclaration method = z_a218.z_a255(name, classMethods, globalMethods);
        return method != null && method.z_a456;
    }
    /// <summary>
    /// True for a resolved member that has neither z_a456 nor z_a458. AddMethod produces such
    /// members when the declaration contains z_a1125.z_a1196 or z_a1125.z_a1171.
    /// </summary>
    internal static bool z_a1318(string name) {
        MemberDeclaration method = z_a218.z_a255(name, classMethods, globalMethods);
        return method != null && (!method.z_a456 && !method.z_a458);
    }
    /// <summary>
    /// Removes only the first local with a matching z_a200 and then stops. z_a1349 calls it before
    /// adding a local of the same name, so the newer declaration takes its place at the end of the
    /// list.
    /// </summary>
    private static void RemoveLocalVariable(string name) {
        for (int i = 0; i < localVariables.Count; i++) {
            if (localVariables[i].z_a200 == name) {
                localVariables.RemoveAt(i);
                return;
            }
        }
    }
    /// <summary>
    /// Passes the depth and the live locals list to z_a145.z_a189, which receives the list itself
    /// and can change it.
    /// </summary>
    internal static void z_a1319(int depth) {
        z_a145.z_a189(depth, localVariables);
    }
    /// <summary>
    /// Thin forwarders that hand one store to the matching z_a114 helper: globals here, locals in
    /// the next one.
    /// </summary>
    internal static bool z_a127(string name, string typeName) {
        return z_a114.z_a127(name, typeName, globalVariables);
    }
    internal static bool z_a128(string name) {
        return z_a114.z_a128(name, localVariables);
    }
    /// <summary>
    /// True when a local named exactly name has its z_a1267 flag set. Any entry with that name can
    /// satisfy the test, not only the first. Names that z_a779.z_a827 rejects are false before the
    /// list is read.
    /// </summary>
    internal static bool z_a1322(string name) {
        if (z_a779.z_a827(name)) {
            for (int i = 0; i < localVariables.Count; i++) {
                if (localVariables[i].z_a200 == name && localVariables[i].z_a1267) {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Searches only the current class's variables and needs z_a1265 or z_a1266 before it compares
    /// the name. A matching field with neither flag does not count.
    /// </summary>
    internal static bool z_a1323(string name) {
        if (z_a779.z_a827(name) && classVariables.Count > 0) {
            string classKey = z_a577.z_a591;
            if (classVariables.ContainsKey(classKey)) {
                System.Collections.Generic.List<VariableDeclaration> variables = classVariables[classKey];
                for (int i = 0; i < variables.Count; i++) {
                    if (variables[i].z_a1265 || variables[i].z_a1266) {
                        if (variables[i].z_a200 == name) {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Forwards to z_a114.z_a129 with the locals only.
    /// </summary>
    internal static string z_a129(string name) {
        return z_a114.z_a129(name, localVariables);
    }
    /// <summary>
    /// Returns z_a206 from the type info of the variable found across the local, class and global
    /// stores. The result is "" when nothing resolves.
    /// </summary>
    internal static string z_a1325(string name) {
        VariableDeclaration variable = z_a218.z_a256(name, localVariables, classVariables, globalVariables);
        if (variable != null) {
            return variable.z_a1269.z_a206;
        }
        return "";
    }
    internal static bool z_a1326(string name) {
        // The live driver registers locals, parameters and fields in Method_AST.
        FieldData variable = Method_AST.FindVariable(name);
        return variable != null && variable.Type.IsNumeric;
    }
    /// <summary>
    /// Resolves across all three variable stores inside z_a218.z_a260.
    /// </summary>
    internal static string z_a1327(string name) {
        return z_a218.z_a260(name, localVariables, classVariables, globalVariables);
    }
    /// <summary>
    /// z_a779.z_a861 edits name by ref and reports whether it stripped a suffix; the lookup uses
    /// the edited name. For a stripped or ']'-ended name the element type is wanted: z_a1207 is
    /// returned when z_a1213 is set. Otherwise, for z_a1223 types with a non-empty z_a206,
    /// z_a779.z_a853's result is cut at its first '&lt;'. If z_a853 yields "List&lt;int&gt;", the
    /// result is "List".
    /// </summary>
    internal static string z_a1328(string name) {
        bool hadSuffix = z_a779.z_a861(ref name);
        VariableDeclaration variable = z_a218.z_a256(name, localVariables, classVariables, globalVariables);
        if (variable != null) {
            if (hadSuffix || name.EndsWith("]")) {
                if (variable.z_a1269.z_a1213) {
                    return variable.z_a1269.z_a1207;
                }
                if (variable.z_a1269.z_a1223 && variable.z_a1269.z_a206.Length > 0) {
                    string elementType = z_a779.z_a853(variable.z_a1269.z_a206);
                    if (elementType.Length > 0) {
                        int genericIndex = elementType.IndexOf('<');
                        if (genericIndex > -1) {
                            return elementType.Substring(0, genericIndex).Trim();
                        }
                        return elementType;
                    }
                }
            }
            // Reached for plain names and whenever the element-type routes above give nothing; it
            // falls back to the declared type name.
            return variable.z_a1269.z_a1207;
        }
        return "";
    }
    internal static string z_a130(string name, string typeName) {
        return z_a114.z_a130(name, typeName, classVariables, globalVariables);
    }
    /// <summary>
    /// Strips a suffix with z_a779.z_a861 like z_a1328 does. It then tests z_a1225 on the type of
    /// the variable that resolves.
    /// </summary>
    internal static bool z_a1330(string name) {
        z_a779.z_a861(ref name);
        VariableDeclaration variable = z_a218.z_a256(name, localVariables, classVariables, globalVariables);
        if (variable != null && variable.z_a1269.z_a1225) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Member counterpart of z_a1330. z_a878 is tested for null before its z_a1225 flag is read.
    /// </summary>
    internal static bool z_a1331(string name) {
        z_a779.z_a861(ref name);
        MemberDeclaration method = z_a218.z_a255(name, classMethods, globalMethods);
        if (method != null && method.z_a878 != null && method.z_a878.z_a1225) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// True when the resolved variable's type has z_a1223. The name is used as given, with no
    /// suffix stripping.
    /// </summary>
    internal static bool z_a1332(string name) {
        VariableDeclaration variable = z_a218.z_a256(name, localVariables, classVariables, globalVariables);
        return variable != null && variable.z_a1269.z_a1223;
    }
    /// <summary>
    /// True for any variable found in the local, class or global stores.
    /// </summary>
    internal static bool z_a1333(string name) {
        VariableDeclaration variable = z_a218.z_a256(name, localVariables, classVariables, globalVariables);
        if (variable != null) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns the stored list for the current class key itself, not a copy, so adding to or
    /// removing from it changes the registry. It returns null when that class has no variables.
    /// </summary>
    internal static System.Collections.Generic.List<VariableDeclaration> z_a1334 {
        get {
            if (classVariables.Count > 0) {
                string classKey = z_a577.z_a591;
                if (classVariables.ContainsKey(classKey)) {
                    return classVariables[classKey];
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Plain name match within the current class's variables, whatever their flags are. Names that
    /// z_a779.z_a827 rejects are false.
    /// </summary>
    internal static bool z_a131(string name) {
        if (z_a779.z_a827(name) && classVariables.Count > 0) {
            string classKey = z_a577.z_a591;
            if (classVariables.ContainsKey(classKey)) {
                System.Collections.Generic.List<VariableDeclaration> variables = classVariables[classKey];
                for (int i = 0; i < variables.Count; i++) {
                    if (variables[i].z_a200 == name) {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Overload that leaves the search, and the meaning of flag, to z_a114.z_a131 over the class
    /// stores.
    /// </summary>
    internal static bool z_a131(string name, out bool flag) {
        return z_a114.z_a131(name, out flag, classVariables);
    }
    internal static bool z_a1337(string name) {
        // Only locals and class fields are searched, in Method_AST, where the live driver
        // registers them.
        FieldData variable = Method_AST.IsLocalVariable(name) || Method_AST.IsClassField(name) ? Method_AST.FindVariable(name) : null;
        return variable != null && variable.Type.IsEnum;
    }
    /// <summary>
    /// Looks in the current class's fields first, then in the locals. A match needs both z_a1227 on
    /// the variable's type and an exact name.
    /// </summary>
    internal static bool z_a1338(string name) {
        if (z_a779.z_a827(name)) {
            if (classVariables.Count > 0) {
                string classKey = z_a577.z_a591;
                if (classVariables.ContainsKey(classKey)) {
                    System.Collections.Generic.List<VariableDeclaration> variables = classVariables[classKey];
                    for (int i = 0; i < variables.Count; i++) {
                        if (variables[i].z_a1269.z_a1227 && variables[i].z_a200 == name) {
                            return true;
                        }
                    }
                }
            }
            for (int i = 0; i < localVariables.Count; i++) {
                if (localVariables[i].z_a1269.z_a1227 && localVariables[i].z_a200 == name) {
                    return true;
                }
            }
        }
        return false;
    }
    internal static bool z_a898(string name, out bool isProperty) {
        // The live driver registers methods and properties in Method_AST.
        MethodData method = Method_AST.FindMethod(name);
        // A hit needs a non-null ReturnType that is an enum. isProperty carries
        // MethodData.IsProperty only on a hit and is false otherwise.
        if (method != null && method.ReturnType != null && method.ReturnType.IsEnum) {
            isProperty = method.IsProperty;
            return true;
        }
        isProperty = false;
        return false;
    }
    /// <summary>
    /// Same shape as z_a898, but it tests for a numeric return type instead of an enum.
    /// </summary>
    internal static bool z_a1340(string name, out bool isProperty) {
        MethodData method = Method_AST.FindMethod(name);
        if (method != null && method.ReturnType != null && method.ReturnType.IsNumeric) {
            isProperty = method.IsProperty;
            return true;
        }
        isProperty = false;
        return false;
    }
    /// <summary>
    /// Rewrites every occurrence of one registered member in line. It first settles the name to
    /// look for and whether the member belongs to the current or outer class (ownClass) or is a
    /// qualified global (qualified); members that are neither are left alone. Each match found by
    /// z_a464.z_a465 goes to ConvertMethodCall. Setter calls then get their own pass. Finally, for
    /// methods and getter-backed properties, each reference is handed to the return type's z_a1256.
    /// </summary>
    private static void ConvertMethodReferences(ref string line, MemberDeclaration method, MethodTarget kind, VariableScope scope, string className, string outerClassName, string currentMethod, bool skipSpecial, bool strictMatch, System.Collections.Generic.List<string> handledCalls, System.Text.StringBuilder notes, System.Collections.Generic.List<string> insertedLines, ref int insertIndex, System.Collections.Generic.Dictionary<string, int> tempNameCounts, string indent, bool isStatement, bool inExpression, ref bool usedTempRef, ref bool declaredTemp, ref bool changed) {
        // When scanning the enclosing class, only members with z_a874 take part.
        if (kind == MethodTarget.OuterClassStaticMethods && !method.z_a874) {
            return;
        }
        string name = method.z_a1282;
        // For z_a457 members named after their own owning class (current or outer), when that
        // class name does not occur in line, the search name becomes the z_a1125.z_a1189 or
        // z_a1125.z_a1187 token, and that form is the one matched below.
        if (method.z_a457) {
            if (name == className && z_a649.z_a701(line, className, 0, false, true) == -1 && method.z_a1075 == className) {
                name = z_a1125.z_a1189;
            } else if (name == outerClassName && z_a649.z_a701(line, outerClassName, 0, false, true) == -1 && method.z_a1075 == outerClassName) {
                name = z_a1125.z_a1187;
            }
        }
        // Quick presence test on the possibly swapped name, which skips the costly scan when the
        // line cannot contain it.
        if (z_a649.z_a701(line, name, 0, false, true) == -1) {
            return;
        }
        // With skipSpecial set, a member named z_a1125.z_a1194 is never rewritten.
        if (skipSpecial && name == z_a1125.z_a1194) {
            return;
        }
        bool ownClass = false;
        bool qualified = false;
        // ownClass is set when the owner z_a1075 equals className, or equals outerClassName, or is
        // its last dotted segment. With owner "Inner" and outerClassName "A.Inner", the
        // EndsWith(".Inner") test matches. For global scans, any member with a non-empty owner is
        // treated as qualified.
        if (kind == MethodTarget.ClassMethods || kind == MethodTarget.OuterClassStaticMethods) {
            bool sameClass = className == method.z_a1075;
            bool outerClass;
            if (sameClass) {
                outerClass = false;
            } else {
                outerClass = outerClassName == method.z_a1075 || outerClassName.EndsWith("." + method.z_a1075);
            }
            if (sameClass || outerClass) {
                ownClass = true;
            }
        } else if (method.z_a1075.Length > 0) {
            qualified = true;
        }
        if (ownClass || qualified) {
            bool found = false;
            System.Collections.Generic.List<string> newCalls;
            // newCalls gathers the lowered prefix+name forms seen in this scan. They join
            // handledCalls only after the loop, so repeats on this line still convert, while later
            // members sharing handledCalls skip calls already converted.
            if (qualified) {
                newCalls = new System.Collections.Generic.List<string>();
            } else {
                newCalls = null;
            }
            z_a779.z_a852(ref line, name);
            int position = -1;
            int start;
            int end;
            string prefix;
            // z_a464.z_a465 returns the next match after position (-1 means from the start), or -1
            // when there are no more, and fills prefix, start and end. Own-class and z_a457
            // members are searched at class level whatever the caller's scope. position goes back
            // in on each pass, and ConvertMethodCall may move it by ref after editing.
            while ((position = z_a464.z_a465(line, name, ownClass || method.z_a457 ? VariableScope.ClassLevel : scope, position, method.z_a874, method.z_a1262, method.z_a458, out prefix, className, currentMethod, z_a1038.z_a1051, out start, out end, method.z_a480, false, strictMatch, CodeOrigin.UserCode)) > -1) {
                if (qualified) {
                    // For qualified members, a prefix that is the z_a1125.z_a1189 token (trailing
                    // dots trimmed) is skipped. So is a call whose lowered text is already in
                    // handledCalls; the comparison ignores case because both sides are lowered.
                    if (prefix.TrimEnd('.') == z_a1125.z_a1189) {
                        continue;
                    }
                    string call = prefix + method.z_a1282;
                    if (handledCalls.Contains(call.ToLower())) {
                        continue;
                    }
                    if (!handledCalls.Contains(call.ToLower()) && !newCalls.Contains(call.ToLower())) {
                        newCalls.Add(call.ToLower());
                    }
                }
                // The isOwnClass argument is true for own-class members and also for any z_a457
                // member.
                ConvertMethodCall(ref line, ref position, name, method, ownClass || method.z_a457, notes, insertedLines, ref insertIndex, tempNameCounts, indent, isStatement, inExpression, ref usedTempRef, ref declaredTemp);
                found = true;
            }
            if (found) {
                if (qualified && newCalls.Count > 0) {
                    handledCalls.AddRange(newCalls);
                }
            }
            // Setter pass for z_a458 members with z_a1287, looking for calls of z_a1184+name. The
            // branch depends on the member's type info: z_a1231 triggers a span rewrite, and
            // z_a1227 triggers the literal-zero rewrite.
            if (method.z_a458 && method.z_a1287) {
                string setterName = z_a1125.z_a1184 + name;
                if (method.z_a878.z_a1231) {
                    int callIndex = z_a649.z_a701(line, setterName + "(", 0, false, true);
                    if (callIndex > -1) {
                        string qualifier;
                        // When the setter call is qualified, z_a649.z_a678 reads the qualifier
                        // ending just before the dot. LastIndexOf then searches backward from
                        // callIndex to find where the qualifier starts, so the span covers
                        // "qualifier.setter(...)".
                        if (z_a649.z_a673(line, callIndex)) {
                            qualifier = z_a649.z_a678(line, callIndex - 1, false).Trim();
                        } else {
                            qualifier = "";
                        }
                        int openIndex = line.IndexOf('(', callIndex);
                        int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
                        // The span from fromIndex to one past the matching ')' is handed to
                        // z_a265.z_a283 by ref. Nothing is rewritten if no matching parenthesis is
                        // found.
                        if (closeIndex > -1) {
                            int fromIndex;
                            if (qualifier.Length == 0) {
                                fromIndex = callIndex;
                            } else {
                                fromIndex = line.LastIndexOf(qualifier, callIndex);
                            }
                            int toIndex = closeIndex + 1;
                            z_a265.z_a283(ref line, setterName, true, ref fromIndex, ref toIndex);
                        }
                    }
                } else if (method.z_a878.z_a1227) {
                    // The test ignores trailing ';' and all spaces. With setter written S and
                    // z_a1207 "Color", "S(0);" becomes "S(Color.forValue(0));", because
                    // LastIndexOf('0') cuts just before the zero and "));" is always appended.
                    if (line.TrimEnd(';').Replace(" ", "").EndsWith(setterName + "(0)") && method.z_a878.z_a1207.Length > 0) {
                        int zeroIndex = line.LastIndexOf('0');
                        line = line.Substring(0, zeroIndex) + method.z_a878.z_a1207 + ".forValue(0));";
                    }
                }
            }
            // C# binds && tighter than ||, so this runs for z_a456 members, or for z_a458 members
            // with z_a1288. For the latter the getter-prefixed name z_a1154+name is searched,
            // since earlier passes may already have produced that form.
            if (method.z_a456 || method.z_a458 && method.z_a1288) {
                string searchName;
                if (method.z_a1288) {
                    searchName = z_a1125.z_a1154 + name;
                } else {
                    searchName = name;
                }
                position = -1;
                // The options pass the member's flags and its counts z_a460 and z_a1296 to the
                // scanner; z_a460 > 0 is also passed as a flag.
                CommentMessageWithNodeInfo options = new CommentMessageWithNodeInfo(method.z_a456 || method.z_a458, method.z_a457, false, (method.z_a460 > 0), method.z_a460, method.z_a1296);
                while ((position = z_a464.z_a465(line, searchName, ownClass ? VariableScope.ClassLevel : scope, position, method.z_a874, method.z_a1262, false, out prefix, className, currentMethod, z_a1038.z_a1051, out start, out end, options, false, strictMatch, CodeOrigin.UserCode)) > -1) {
                    // z_a1256 may rewrite the reference and move start. position is shifted by the
                    // same amount so that the next search resumes relative to the edited text.
                    string reference = line.Substring(start, end - start);
                    int oldStart = start;
                    method.z_a878.z_a1256(ref line, reference, true, ref start, ref end, method.z_a874, notes, ref changed);
                    position += start - oldStart;
                }
            }
        }
    }
    /// <summary>
    /// Rewrites one occurrence at position and returns as soon as a route has edited the line. A
    /// method call whose result is dereferenced may be wrapped by z_a1359. A property without
    /// z_a1289 goes through z_a392.z_a406, then wrapping, then rewriting an assignment into a
    /// setter call or a read into a getter call. Any other member has its argument list rebuilt by
    /// ConvertArguments.
    /// </summary>
    private static void ConvertMethodCall(ref string line, ref int position, string name, MemberDeclaration method, bool isOwnClass, System.Text.StringBuilder notes, System.Collections.Generic.List<string> insertedLines, ref int insertIndex, System.Collections.Generic.Dictionary<string, int> tempNameCounts, string indent, bool isStatement, bool inExpression, ref bool usedTempRef, ref bool declaredTemp) {
        // The qualifier is the last segment of the text before the dot that precedes position.
        bool isQualified = z_a649.z_a673(line, position);
        string qualifier;
        if (isQualified) {
            qualifier = z_a649.z_a739(line.Substring(0, position - 1));
            z_a649.z_a714(line, qualifier + ".", position);
        } else {
            qualifier = "";
        }
        // The '(' must directly follow the name, and the return type must have z_a1220. z_a1359 is
        // only tried when the matching ')' is immediately followed by '.', as in "f(x).Length". If
        // it does not replace anything, the later routes still run with the position it adjusted.
        if (method.z_a456 && position + name.Length < line.Length && line[position + name.Length] == '(' && method.z_a878.z_a1220) {
            int openIndex = position + name.Length;
            if (openIndex > -1) {
                int closeIndex = z_a649.z_a710(line, openIndex, BracketType.Round);
                if (closeIndex > -1 && line.Length > closeIndex + 1 && line[closeIndex + 1] == '.') {
                    bool replaced;
                    z_a1359(ref line, name, ref position, method.z_a878.z_a1219, method.z_a878.z_a1221, out replaced, openIndex, closeIndex);
                    if (replaced) {
                        return;
                    }
                }
            }
        }
        if (method.z_a458 && !method.z_a1289) {
            bool handled;
            // z_a392.z_a406 gets the first chance at a property occurrence. If it reports the
            // occurrence handled, nothing else touches it.
            z_a392.z_a406(ref line, name, ref position, method.z_a878.z_a1222, isQualified, insertedLines, ref insertIndex, notes, z_a65.z_a94(line), out handled);
            if (handled) {
                return;
            }
            bool replaced;
            // A bare property followed by '.' uses z_a1359 with -1 bracket indexes, so the member
            // name is read straight after "name.".
            if (method.z_a878.z_a1220 && line.Length > position + name.Length && line[position + name.Length] == '.') {
                z_a1359(ref line, name, ref position, method.z_a878.z_a1219, method.z_a878.z_a1221, out replaced, -1, -1);
                if (replaced) {
                    return;
                }
            }
            string assignedValue;
            string assignmentOperator;
            // z_a546.z_a553 detects an assignment to the name and returns its operator and value.
            // When the member has a setter and z_a649.z_a726 is false for curly brackets at
            // position, z_a546.z_a552 rewrites the assignment into a call of z_a1184+name.
            if (z_a546.z_a553(line, name, position, out assignedValue, out assignmentOperator)) {
                if (method.z_a1287 && !z_a649.z_a726(line, position, BracketType.Curly)) {
                    z_a546.z_a552(ref line, name, position, assignmentOperator, assignedValue, z_a1125.z_a1184 + name);
                    name = z_a1125.z_a1184 + name;
                    return;
                }
            } else if (method.z_a1288 && !z_a649.z_a659(name, z_a1125.z_a1154, false, true)) {
                bool skip;
                if (method.z_a878.z_a1227) {
                    skip = !z_a392.z_a438(line, name, position);
                } else {
                    skip = false;
                }
                if (!skip) {
                    string getterName = z_a1125.z_a1154 + name;
                    z_a649.z_a689(ref line, position, name.Length, getterName + "()");
                    name = getterName;
                    return;
                }
            }
        } else {
            // The first '(' at or after position must sit exactly after the name; otherwise,
            // including when there is no '(' at all (-1), this occurrence is not treated as a
            // call.
            int openIndex = line.IndexOf("(", position);
            if (openIndex != position + name.Length) {
                return;
            }
            // An empty argument list needs no conversion.
            string arguments = z_a649.z_a742(line, openIndex, BracketType.Round);
            if (arguments.Length > 0) {
                int argumentsLength = arguments.Length;
                int shift;
                // ConvertArguments can insert text earlier in line through z_a937.z_a939 and
                // reports the length change in shift. openIndex and position move by that shift so
                // the replaced span still lines up. An empty result leaves the call untouched.
                string converted = ConvertArguments(ref line, arguments, method.z_a460, method.z_a1296, name, out shift, method.z_a1297, notes, z_a649.z_a663(line), insertedLines, ref insertIndex, tempNameCounts, indent, isStatement, inExpression, ref usedTempRef, ref declaredTemp);
                if (converted.Length == 0) {
                    return;
                }
                if (shift != 0) {
                    openIndex += shift;
                    position = position + shift;
                }
                // Replaces exactly the original argument text after '(' with the converted list.
                z_a649.z_a689(ref line, openIndex + 1, argumentsLength, converted);
            }
        }
    }
    /// <summary>
    /// Builds replacement text for an argument list. Values are split on ',' and may be rewritten
    /// by z_a949.z_a973, in which case they are split again. Each value is trimmed, and an empty
    /// slot takes its parameter default when any parameter is optional. z_a1180/z_a1172 keywords
    /// are stripped for flagged parameters and the argument rewritten. A bare null for a parameter
    /// without an array suffix is replaced. The values are then joined with ", ".
    /// </summary>
    private static string ConvertArguments(ref string line, string arguments, int parameterCount, int requiredCount, string name, out int shift, z_a1272[] parameters, System.Text.StringBuilder notes, string leadingSpace, System.Collections.Generic.List<string> insertedLines, ref int insertIndex, System.Collections.Generic.Dictionary<string, int> tempNameCounts, string indent, bool isStatement, bool inExpression, ref bool usedTempRef, ref bool declaredTemp) {
        shift = 0;
        string[] values = z_a649.z_a699(arguments, ',');
        // More values than declared parameters returns "", and the caller then leaves the call
        // unchanged. This test also keeps parameters[i] within range in the loop.
        if (values.Length > parameterCount) {
            return "";
        }
        System.Collections.Generic.List<int> reorderedIndexes;
        if (z_a949.z_a973(ref arguments, parameterCount, parameters, out reorderedIndexes)) {
            values = z_a649.z_a699(arguments, ',');
        }
        string result = "";
        // hasOptional is true when any parameter has a default. With parameterCount 3 and
        // requiredCount 1, an empty value at index 1 becomes parameters[1].z_a1275, the default
        // text that z_a1346 captured after '='.
        bool hasOptional = parameterCount > requiredCount;
        for (int i = 0; i < values.Length; i++) {
            values[i] = values[i].Trim();
            if (hasOptional && values[i].Length == 0) {
                values[i] = parameters[i].z_a1275;
            }
            string original = values[i];
            // Only parameters flagged z_a1273 or z_a1274 are considered. Values that already begin
            // with "tempRef_" are not stripped again.
            if (parameters[i].z_a1273 || parameters[i].z_a1274) {
                if (!values[i].StartsWith("tempRef_")) {
                    bool stripped = true;
                    if (values[i].StartsWith(z_a1125.z_a1180 + " ")) {
                        values[i] = values[i].Substring(z_a1125.z_a1180.Length + 1);
                    } else if (values[i].StartsWith(z_a1125.z_a1172 + " ")) {
                        values[i] = values[i].Substring(z_a1125.z_a1172.Length + 1);
                    } else {
                        stripped = false;
                    }
                    // Only after a keyword was stripped does z_a937.z_a939 get the bare argument,
                    // the original text and the full parameter type, built as type name + generic
                    // suffix + array suffix. It may edit line, shift, insertedLines and the temp
                    // counters.
                    if (stripped) {
                        string argument = values[i];
                        z_a937.z_a939(ref argument, original, parameters[i].z_a1277 + parameters[i].z_a1280 + parameters[i].z_a1279, ref line, ref shift, notes, insertedLines, ref insertIndex, tempNameCounts, indent, isStatement, inExpression, ref usedTempRef, ref declaredTemp);
                        values[i] = argument;
                    }
                }
            }
            // A literal null passed to a parameter without an array suffix (z_a1279 empty) is
            // replaced by the text that z_a392.z_a436 builds from the parameter's type name and
            // generic suffix.
            if (values[i] == "null" && parameters[i].z_a1279.Length == 0) {
                values[i] = z_a392.z_a436(parameters[i].z_a1277, parameters[i].z_a1280, false);
            }
            // Joins with ", " and no trailing separator: the values "a" and "b" give "a, b".
            if (i == values.Length - 1) {
                result += values[i];
            } else {
                result = result + values[i] + ", ";
            }
        }
        return result;
    }
    /// <summary>
    /// Classifies a value's text. Every output starts false, and each route sets one group and
    /// returns. Literals come first. A simple name that resolves as a variable only reports a
    /// flagged local. A simple name that does not resolve is asked whether it names a type. A text
    /// ending in ']' is indexed. A text ending in ')' is examined as a call.
    /// </summary>
    internal static void z_a1341(string expression, string value, out bool isLiteral, out bool isKnownType, out bool isStaticType, out bool isMethodCall, out bool isLocalFlagged, out bool isIndexed) {
        isLiteral = false;
        isKnownType = false;
        isStaticType = false;
        isMethodCall = false;
        isLocalFlagged = false;
        isIndexed = false;
        isLiteral = z_a779.z_a845(value, z_a989.z_a1032) || z_a779.z_a787(value);
        if (isLiteral) {
            return;
        }
        if (z_a779.z_a827(value)) {
            string name = z_a649.z_a739(value);
            // The variable lookup receives the whole value, while the flag check uses the last
            // segment from z_a649.z_a739.
            if (z_a1333(value)) {
                if (z_a1322(name)) {
                    isLocalFlagged = true;
                    return;
                }
            } else {
                isKnownType = z_a989.z_a1028(name, value, out isStaticType);
                return;
            }
        } else {
            if (value.EndsWith("]", System.StringComparison.Ordinal)) {
                isIndexed = true;
                return;
            }
            // The matching '(' of the final ')' separates the callee: "Foo(a)" gives "Foo". A
            // callee containing "Convert.To", or a resolved z_a456 member, is a method call.
            // Otherwise the last segment may name a known type. If not, a name starting with
            // z_a1154 is retried without it; with the prefix written G, "obj.Gx" is retried as
            // "obj.x".
            if (value.EndsWith(")", System.StringComparison.Ordinal)) {
                int openIndex = z_a649.z_a711(value, value.Length - 1, BracketType.Round);
                if (openIndex > -1) {
                    string callee = value.Substring(0, openIndex);
                    if (callee.IndexOf("Convert.To") > -1) {
                        isMethodCall = true;
                        return;
                    }
                    if (IsMethod(callee)) {
                        isMethodCall = true;
                        return;
                    }
                    string calleeName = z_a649.z_a739(callee);
                    isKnownType = z_a989.z_a1028(calleeName, callee, out isStaticType);
                    if (isKnownType == false && calleeName.StartsWith(z_a1125.z_a1154, System.StringComparison.Ordinal)) {
                        string propertyName = calleeName.Substring(z_a1125.z_a1154.Length);
                        isKnownType = z_a989.z_a1028(propertyName, callee.Replace(calleeName, propertyName), out isStaticType);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Entry point for member rewriting on one line. kind chooses the current class's list, the
    /// enclosing class's list, or globalMethods; if no list applies, nothing happens. Each member
    /// is then passed to ConvertMethodReferences. usedTempRef is reset to false first and is set
    /// only through those calls.
    /// </summary>
    internal static void z_a1342(MethodTarget kind, ref string line, System.Text.StringBuilder notes, string outerClassName, string className, bool skipSpecial, System.Collections.Generic.List<string> insertedLines, ref int insertIndex, bool strictMatch, System.Collections.Generic.List<string> handledCalls, System.Collections.Generic.Dictionary<string, int> tempNameCounts, string indent, bool isStatement, bool inExpression, out bool usedTempRef, string tempContext, ref bool changed, string currentMethod, string context) {
        usedTempRef = false;
        bool declaredTemp = false;
        VariableScope scope = VariableScope.Global;
        System.Collections.Generic.List<MemberDeclaration> methods = null;
        if (kind == MethodTarget.ClassMethods) {
            if (classMethods.Count > 0) {
                string classKey = z_a577.z_a591;
                if (classMethods.ContainsKey(classKey)) {
                    methods = classMethods[classKey];
                    scope = VariableScope.ClassLevel;
                }
            }
        } else if (kind == MethodTarget.OuterClassStaticMethods) {
            // Runs only when z_a577.z_a587 contains a dot. The outer key is the current key
            // without its last segment, so "Outer.Inner" gives "Outer". className is replaced by
            // that key, so ownership tests below compare against the outer class.
            if (classMethods.Count > 0 && z_a577.z_a587.Contains(".")) {
                string classKey = z_a577.z_a591;
                int dotIndex = classKey.LastIndexOf('.');
                string outerKey = classKey.Substring(0, dotIndex);
                if (classMethods.ContainsKey(outerKey)) {
                    methods = classMethods[outerKey];
                    scope = VariableScope.ClassLevel;
                    className = outerKey;
                }
            }
        } else if (kind == MethodTarget.GlobalMethods) {
            methods = globalMethods;
            scope = VariableScope.Global;
        }
        if (methods == null) {
            return;
        }
        // Members are applied in store order. Each one sees the line as already rewritten by the
        // earlier ones, and handledCalls grows across all of them.
        for (int i = 0; i < methods.Count; i++) {
            ConvertMethodReferences(ref line, methods[i], kind, scope, className, outerClassName, currentMethod, skipSpecial, strictMatch, handledCalls, notes, insertedLines, ref insertIndex, tempNameCounts, indent, isStatement, inExpression, ref usedTempRef, ref declaredTemp, ref changed);
        }
        // When a temporary was declared during this pass and the line starts with the
        // z_a1125.z_a1182 token followed by a space, z_a937.z_a940 completes the line with
        // tempContext.
        if (declaredTemp && line.TrimStart().StartsWith(z_a1125.z_a1182 + " ")) {
            z_a937.z_a940(ref line, insertedLines, ref insertIndex, tempContext);
        }
    }
    /// <summary>
    /// Clears only the locals, plus whatever z_a779.z_a858 resets. The type, class and global
    /// stores are kept.
    /// </summary>
    internal static void z_a1343() {
        localVariables.Clear();
        z_a779.z_a858();
    }
    /// <summary>
    /// Empties every registry except localVariables, which only z_a1343 clears.
    /// </summary>
    internal static void z_a118() {
        declaredTypes.Clear();
        interfaces.Clear();
        indexers.Clear();
        globalVariables.Clear();
        classVariables.Clear();
        delegates.Clear();
        classDelegates.Clear();
        globalMethods.Clear();
        classMethods.Clear();
    }
    /// <summary>
    /// True when any declared type key matches name under z_a592.z_a594, evaluated in the current
    /// namespace z_a577.z_a590 with z_a1038.z_a1051.
    /// </summary>
    internal static bool z_a1345(string name) {
        foreach (string typeKey in declaredTypes.Keys) {
            if (z_a592.z_a594(name, typeKey, z_a577.z_a590, z_a1038.z_a1051)) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Registers one member parsed from its declaration. If z_a649.z_a702 finds neither z_a1196 nor
    /// z_a1171, a declaration ending in ')' is a method and anything else a property; otherwise
    /// both flags stay false. The return type comes from z_a65.z_a103 and z_a779.z_a854. The entry
    /// goes under the current key z_a577.z_a591, while className is only stored inside it.
    /// </summary>
    private static void AddMethod(string access, string name, string namespaceName, string className, string declaration, bool isConstructor, string baseClass, bool isIndexer, System.Collections.Generic.List<string> lines, int lineIndex, bool isHeaderOnly) {
        bool isPrivate = access == z_a1125.z_a1176;
        bool hasModifier = z_a989.z_a1023(declaration);
        bool isProtected = access == "protected";
        bool isMethod = false;
        bool isProperty = false;
        if (z_a649.z_a702(declaration, z_a1125.z_a1196, 0, false, true) == -1 && z_a649.z_a702(declaration, z_a1125.z_a1171, 0, false, true) == -1) {
            if (declaration.EndsWith(")")) {
                isMethod = true;
                isProperty = false;
            } else {
                isMethod = false;
                isProperty = true;
            }
        } else {
            isMethod = false;
            isProperty = false;
        }
        string header = z_a65.z_a103(declaration);
        string baseType;
        string typeArguments;
        string suffix;
        z_a779.z_a854(header, out baseType, out typeArguments, out suffix);
        z_a937.z_a941(ref typeArguments);
        string convertedArguments = typeArguments;
        TypeInfo returnType = null;
        // Only methods and properties get a parsed TypeInfo. Other members get a default TypeInfo,
        // not null.
        if (isMethod || isProperty) {
            returnType = new TypeInfo(baseType, namespaceName, convertedArguments, suffix, false);
        } else {
            returnType = new TypeInfo();
        }
        bool hasSetter = false;
        bool hasGetter = false;
        if (isHeaderOnly) {
            // z_a649.z_a711 from the last character finds the '{' matching a final '}'. For "int X
            // { get; set; }", z_a65.z_a104 reads "{ get; set; }".
            int blockIndex = z_a649.z_a711(declaration, declaration.Length - 1, BracketType.Curly);
            if (blockIndex > -1) {
                string accessorBlock = declaration.Substring(blockIndex);
                z_a65.z_a104(accessorBlock, out hasSetter, out hasGetter);
            }
        } else if (isProperty) {
            bool isWriteOnly;
            bool isReadOnly;
            int getterLine;
            int setterLine;
            z_a65.z_a100(lines, lineIndex, out isWriteOnly, out isReadOnly, out getterLine, out setterLine);
            if (!isWriteOnly) {
                hasGetter = true;
            }
            if (!isReadOnly) {
                hasSetter = true;
            }
        }
        MemberDeclaration method = new MemberDeclaration(name, className, namespaceName, isIndexer, returnType, isPrivate, isProtected, isProperty, isMethod, isConstructor, hasModifier, hasSetter, hasGetter, declaration);
        string classKey = z_a577.z_a591;
        if (!classMethods.ContainsKey(classKey)) {
            classMethods.Add(classKey, new System.Collections.Generic.List<MemberDeclaration>());
        }
        classMethods[classKey].Add(method);
        // Private members and those with z_a1266 stay in their class list only; all others are
        // also added to globalMethods.
        if (!isPrivate && !method.z_a1266) {
            globalMethods.Add(method);
        }
    }
    /// <summary>
    /// Fills the parameter outputs from declaration's first parenthesised list; with no '(' or an
    /// empty list they stay as passed. requiredCount is incremented, not reset, so callers pass its
    /// starting value. "__arglist" becomes one required parameter. Otherwise, when z_a649.z_a675
    /// accepts the list with ',', each part may lose leading attributes and is parsed by
    /// z_a989.z_a1021.
    /// </summary>
    internal static void z_a1346(string declaration, bool option, ref int parameterCount, ref int requiredCount, ref z_a1272[] parameters) {
        int openIndex = declaration.IndexOf("(");
        if (openIndex > -1) {
            string parameterList = z_a649.z_a742(declaration, openIndex, BracketType.Round).Trim();
            if (parameterList == "__arglist") {
                parameterCount = 1;
                requiredCount = 1;
                parameters = new z_a1272[1];
                parameters[0] = new z_a1272();
                parameters[0].z_a1279 = "";
                parameters[0].z_a1280 = "";
                parameters[0].z_a1276 = "__arglist";
                parameters[0].z_a1277 = "__arglist";
                return;
            }
            if (parameterList.Length > 0 && z_a649.z_a675(parameterList, ",")) {
                string[] parts = z_a649.z_a700(parameterList, ',');
                parameterCount = parts.Length;
                parameters = new z_a1272[parameterCount];
                for (int i = 0; i < parts.Length; i++) {
                    parameters[i] = new z_a1272();
                    string attributes = "";
                    bool attributeFlag;
                    bool otherAttributeFlag;
                    if (parts[i].Trim().StartsWith("[")) {
                        z_a937.z_a944(ref parts[i], out attributes, out attributeFlag, out otherAttributeFlag);
                    }
                    string modifier;
                    string parameterName;
                    string typeName;
                    string arraySuffix;
                    string genericSuffix;
                    bool flag;
                    bool hasDefault;
                    z_a989.z_a1021(parts[i], out modifier, out parameterName, out typeName, out arraySuffix, out flag, out genericSuffix, out hasDefault);
                    // A default is the trimmed text after the first '='. If z_a989.z_a1021 reports
                    // one for "int b = 2", z_a1275 becomes "2" and requiredCount is not
                    // incremented for that part.
                    if (hasDefault) {
                        int equalsIndex = parts[i].IndexOf("=");
                        parameters[i].z_a1275 = parts[i].Substring(equalsIndex + 1).Trim();
                    } else {
                        requiredCount = requiredCount + 1;
                    }
                    parameters[i].z_a1276 = parameterName;
                    parameters[i].z_a1277 = typeName;
                    parameters[i].z_a1278 = z_a392.z_a420(typeName);
                    parameters[i].z_a1279 = arraySuffix;
                    parameters[i].z_a1280 = genericSuffix;
                    // Modifier z_a1180 sets z_a1273 and z_a1172 sets z_a1274. ConvertArguments
                    // later strips the same keywords from arguments passed to these parameters.
                    if (modifier == z_a1125.z_a1180) {
                        parameters[i].z_a1273 = true;
                    } else if (modifier == z_a1125.z_a1172) {
                        parameters[i].z_a1274 = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// One scan over the source lines that tracks brace depth for types, namespaces, methods and
    /// interfaces. The Types pass records types, delegates, indexers and events; Members records
    /// members, operators and file-level declarations; BaseClassMembers copies inherited members.
    /// Bodies of methods and enums are skipped by depth counting. Each line runs inside a try whose
    /// catch is empty, so an exception ends work on that line only and the scan goes on.
    /// </summary>
    internal static void z_a1347(System.Collections.Generic.List<string> lines, RegexContextType pass, bool startInsideMethod) {
        string logPath = "";
        // When z_a48.z_a52 is set, each raw line goes to z_a329.z_a346 with a log path next to the
        // executable that names the pass, and that file is deleted after the scan.
        if (z_a48.z_a52) {
            logPath = System.Windows.Forms.Application.ExecutablePath + " AcquireMembersPass (" + pass.ToString() + ").txt";
        }
        // z_a577.z_a578 and z_a513.z_a520 stay true for the whole scan and are set back to false
        // after the loop.
        z_a577.z_a579();
        z_a577.z_a578 = true;
        System.Collections.Generic.Stack<z_a135> typeStack = new System.Collections.Generic.Stack<z_a135>();
        System.Collections.Generic.Stack<z_a142> namespaceStack = new System.Collections.Generic.Stack<z_a142>();
        int interfaceDepth = 0;
        // With startInsideMethod the scan starts at method depth 1, so lines are skipped until a
        // closing brace brings the depth back to 0.
        int methodDepth = startInsideMethod ? 1 : 0;
        int lineCount = lines.Count;
        int structCount = 0;
        System.Collections.Generic.Dictionary<string, string> baseClasses = new System.Collections.Generic.Dictionary<string, string>();
        string baseClass = "";
        bool inMethod = startInsideMethod;
        bool inInterface = false;
        string interfaceName = "";
        bool inEnum = false;
        z_a513.z_a520 = true;
        z_a1038.z_a1045();
        for (int i = 0; i < lineCount; i++) {
            // In the Members pass z_a513.z_a522 runs before each line, and z_a513.z_a531 is later
            // given the line text.
            if (pass == RegexContextType.Members) {
                z_a513.z_a522();
            }
            try {
                string line = lines[i];
                // Entries holding the literal text "ignore" are skipped before any trimming.
                if (line == "ignore") {
                    continue;
                }
                line = line.TrimEnd('\r');
                if (z_a48.z_a52) {
                    z_a329.z_a346(logPath, line);
                }
                // Trailing ';' and spaces are cut, so "int x;" is classified as "int x".
                line = line.TrimEnd(';', ' ');
                if (line.Trim().Length == 0 || line.Trim().StartsWith(z_a989.z_a992)) {
                    continue;
                }
                if (pass == RegexContextType.Members) {
                    z_a513.z_a531 = line;
                }
                string comment;
                // z_a779.z_a828 detaches a comment from the line by ref before classification.
                z_a779.z_a828(ref line, out comment);
                string trimmed = line.Trim();
                // Leading attributes are removed. A line that held only attributes is skipped, as
                // is any line starting with '#'.
                if (trimmed.StartsWith("[")) {
                    string attributes;
                    bool attributeFlag;
                    bool otherAttributeFlag;
                    z_a937.z_a944(ref line, out attributes, out attributeFlag, out otherAttributeFlag);
                    trimmed = line.Trim();
                    if (trimmed.Length == 0) {
                        continue;
                    }
                } else if (trimmed.StartsWith("#")) {
                    continue;
                }
                // Only a line that is exactly "{" opens a level. It increments every active
                // counter: the innermost type, the method, the interface and the innermost
                // namespace.
                if (trimmed == "{") {
                    if (typeStack.Count > 0) {
                        typeStack.Peek().z_a137++;
                    }
                    if (inMethod) {
                        methodDepth += 1;
                    }
                    if (inInterface) {
                        interfaceDepth += 1;
                    }
                    if (namespaceStack.Count > 0) {
                        namespaceStack.Peek().z_a143++;
                    }
                } else if (z_a145.z_a154(trimmed)) {
                    if (inEnum) {
                        inEnum = false;
                    }
                    // When the innermost type's count reaches zero, its entry in baseClasses is
                    // removed and both the stack and z_a577's scope are popped. baseClass is then
                    // restored from the enclosing type if that type recorded one; otherwise it
                    // keeps its last value.
                    if (typeStack.Count > 0) {
                        typeStack.Peek().z_a137--;
                        if (typeStack.Peek().z_a137 == 0) {
                            string closedType = z_a577.z_a586;
                            if (baseClasses.ContainsKey(closedType)) {
                                baseClasses.Remove(closedType);
                            }
                            typeStack.Pop();
                            z_a577.z_a582();
                            if (z_a577.z_a580 > 0) {
                                string enclosingType = z_a577.z_a586;
                                if (baseClasses.ContainsKey(enclosingType)) {
                                    baseClass = baseClasses[enclosingType];
                                }
                            }
                        }
                    }
                    // Leaving method mode at depth zero makes the lines that follow count as
                    // declarations again.
                    if (inMethod) {
                        methodDepth -= 1;
                        if (methodDepth == 0) {
                            inMethod = false;
                        }
                    }
                    // Interfaces do not push onto typeStack, so the scope entered by z_a581 at the
                    // interface header is left here, on the brace that closes the interface.
                    if (inInterface) {
                        interfaceDepth -= 1;
                        if (interfaceDepth == 0) {
                            inInterface = false;
                            interfaceName = "";
                            z_a577.z_a582();
                        }
                    }
                    // A namespace is left and its counter popped only when its own depth reaches
                    // zero, and only while z_a577.z_a583 reports an open namespace.
                    if (z_a577.z_a583 > 0) {
                        namespaceStack.Peek().z_a143--;
                        if (namespaceStack.Peek().z_a143 == 0) {
                            z_a577.z_a585();
                            namespaceStack.Pop();
                        }
                    }
                } else {
                    // z_a569.z_a571 may rewrite the line, with the full list and index available,
                    // before classification. It runs even for enum and method lines, which are
                    // skipped right after.
                    z_a569.z_a571(ref line, lines, i);
                    if (inEnum) {
                        continue;
                    }
                    if (inMethod) {
                        continue;
                    }
                    string modifier = z_a65.z_a81(line);
                    // A line beginning with the z_a1125.z_a1135 token gets z_a1125.z_a1176
                    // inserted before that token, and modifier becomes z_a1176, so later checks
                    // treat the declaration at that access level.
                    if (z_a649.z_a659(trimmed, z_a1125.z_a1135, true, true)) {
                        z_a649.z_a690(ref line, z_a1125.z_a1135, z_a1125.z_a1176 + " " + z_a1125.z_a1135, false, false, true);
                        modifier = z_a1125.z_a1176;
                    }
                    LineKind lineType;
                    // Inside an interface, any line that z_a65.z_a75 rejects is taken as a member
                    // header. Elsewhere z_a65.z_a69 classifies the line, given whether it
                    // continues on the next line and the current type name.
                    if (inInterface) {
                        if (!z_a65.z_a75(line)) {
                            lineType = LineKind.MethodHeader;
                        } else {
                            lineType = LineKind.Other;
                        }
                    } else {
                        bool continuesOnNextLine = z_a145.z_a152(line, lines, i);
                        lineType = z_a65.z_a69(line, continuesOnNextLine, z_a577.z_a586);
                    }
                    switch (lineType) {
                    case LineKind.ShortHandProperty:
                        // Short-hand properties are registered in the Members pass as header-only,
                        // so their accessors are read from the line's own braces.
                        if (pass == RegexContextType.Members) {
                            string name = z_a65.z_a106(line, z_a145.z_a184);
                            if (name.Length > 0) {
                                string className = z_a577.z_a586;
                                string namespaceName = z_a577.z_a590;
                                AddMethod(modifier, name, namespaceName, className, line, false, baseClass, false, lines, i, true);
                            }
                        }
                        break;
                    case LineKind.DelegateDeclaration:
                        // The delegate signature is the text after the z_a1138 keyword, passed
                        // through z_a649.z_a736. z_a1176 delegates go into the current class's
                        // map, where Dictionary.Add throws on a repeated name and the outer catch
                        // keeps the first. Others go into delegates, where the first wins and
                        // OwnerClass records the current type.
                        if (pass == RegexContextType.Types) {
                            string delegateName = z_a65.z_a90(line);
                            if (delegateName.Length > 0) {
                                DelegateInfo info = new DelegateInfo();
                                int keywordIndex = z_a649.z_a702(line, z_a1125.z_a1138, 0, false, true);
                                string signature = z_a649.z_a736(line.Substring(keywordIndex + z_a1125.z_a1138.Length));
                                info.Signature = signature;
                                if (modifier == z_a1125.z_a1176) {
                                    string classKey = z_a577.z_a591;
                                    if (!classDelegates.ContainsKey(classKey)) {
                                        classDelegates.Add(classKey, new System.Collections.Generic.Dictionary<string, DelegateInfo>());
                                    }
                                    classDelegates[classKey].Add(delegateName, info);
                                } else {
                                    info.OwnerClass = z_a577.z_a586;
                                    if (!delegates.ContainsKey(delegateName)) {
                                        delegates.Add(delegateName, info);
                                    }
                                }
                            }
                        }
                        break;
                    case LineKind.AbstractMethodHeader:
                    case LineKind.MethodHeader:
                        // Non-abstract headers outside interfaces enter method mode so that their
                        // bodies are skipped; abstract and interface headers do not.
                        if (!inInterface && lineType != LineKind.AbstractMethodHeader) {
                            inMethod = true;
                        }
                        if (pass != RegexContextType.BaseClassMembers) {
                            // Operator lines found by z_a65.z_a80 only matter in the Members pass,
                            // for types already in declaredTypes. Each kind other than
                            // OpNotConverted is added to the type's z_a1305 list, which is created
                            // the first time it is needed and later returned by z_a1368.
                            if (z_a65.z_a80(line)) {
                                if (pass == RegexContextType.Members && declaredTypes.ContainsKey(z_a577.z_a591)) {
                                    OperatorKind operatorKind = z_a392.z_a402(line);
                                    if (operatorKind != OperatorKind.OpNotConverted) {
                                        if (declaredTypes[z_a577.z_a591].z_a1305 == null) {
                                            declaredTypes[z_a577.z_a591].z_a1305 = new System.Collections.Generic.List<OperatorOverload>();
                                        }
                                        declaredTypes[z_a577.z_a591].z_a1305.Add(new OperatorOverload(operatorKind));
                                    }
                                }
                            } else {
                                bool isIndexer = z_a65.z_a78(line);
                                string name = z_a65.z_a106(line, z_a145.z_a184);
                                // In the Types pass, non-z_a1176 indexers with at most two index
                                // parameters are recorded under the interface name or the current
                                // type. The index list "int r, int c" gives indexCount 2, while
                                // three parameters are not recorded.
                                if (pass == RegexContextType.Types) {
                                    if (modifier != z_a1125.z_a1176) {
                                        if (isIndexer) {
                                            if (name == z_a1125.z_a1189) {
                                                name = z_a649.z_a672(z_a1125.z_a1164);
                                            }
                                            int bracketIndex = line.IndexOf("[");
                                            string indexParameters = z_a649.z_a742(line, bracketIndex, BracketType.Square);
                                            int indexCount = z_a649.z_a699(indexParameters, ',').Length;
                                            if (indexCount <= 2) {
                                                if (interfaceName.Length > 0) {
                                                    AddIndexer(interfaceName, indexCount, name);
                                                } else if (z_a577.z_a580 > 0) {
                                                    AddIndexer(z_a577.z_a586, indexCount, name);
                                                }
                                            }
                                        }
                                    }
                                } else if (pass == RegexContextType.Members && name.Length > 0) {
                                    string namespaceName = z_a577.z_a590;
                                    if (inInterface) {
                                        AddMethod(modifier, name, namespaceName, interfaceName, line, false, baseClass, isIndexer, lines, i, true);
                                    } else {
                                        string className = z_a577.z_a586;
                                        if (lineType == LineKind.AbstractMethodHeader) {
                                            AddMethod(modifier, name, namespaceName, className, line, false, baseClass, isIndexer, lines, i, true);
                                        } else {
                                            bool isConstructor = z_a577.z_a580 > 0 && name == className;
                                            AddMethod(modifier, name, namespaceName, className, line, isConstructor, baseClass, isIndexer, lines, i, false);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // The type stack is pushed even when no name is found, but scope is entered
                    // only for a named class. z_a577.z_a581 runs before z_a591 is read, so the
                    // Types-pass key below includes this class.
                    case LineKind.ClassHeader:
                        string declaredClass = z_a65.z_a84(line);
                        typeStack.Push(new z_a135(declaredClass));
                        baseClass = z_a65.z_a111(line);
                        if (declaredClass.Length > 0) {
                            z_a577.z_a581(declaredClass);
                            if (baseClass.Length > 0) {
                                if (!baseClasses.ContainsKey(declaredClass)) {
                                    baseClasses.Add(declaredClass, baseClass);
                                }
                                string baseName = z_a649.z_a739(baseClass);
                                // In the BaseClassMembers pass, inherited members are copied by
                                // z_a218.z_a243 unless the base's last segment equals the class
                                // name. In the Types pass, both z_a989.z_a994 and z_a989.z_a993
                                // are told of the base. Exceptions from either are ignored.
                                if (pass == RegexContextType.BaseClassMembers) {
                                    if (declaredClass != baseName) {
                                        try {
                                            z_a218.z_a243(declaredClass, z_a577.z_a590, baseClass, baseName, declaredTypes, globalVariables, classVariables, globalMethods, classMethods);
                                        } catch {
                                        }
                                    }
                                } else if (pass == RegexContextType.Types) {
                                    try {
                                        z_a989.z_a994.z_a897(baseClass, baseName, declaredClass, z_a577.z_a590);
                                        z_a989.z_a993.z_a897(baseClass, baseName, declaredClass, z_a577.z_a590);
                                    } catch {
                                    }
                                }
                            }
                            // Types pass: a ClassType entry is created under the scope key if none
                            // exists. z_a1304 is set when z_a1125.z_a1175 occurs in the header,
                            // and z_a1306 records the base when one is present.
                            if (pass == RegexContextType.Types) {
                                string classKey = z_a577.z_a591;
                                if (!declaredTypes.ContainsKey(classKey)) {
                                    declaredTypes.Add(classKey, new z_a1302(declaredClass, TypeKind.ClassType));
                                }
                                if (z_a649.z_a702(line, z_a1125.z_a1175, 0, false, true) > -1) {
                                    declaredTypes[classKey].z_a1304 = true;
                                }
                                if (baseClass.Length > 0) {
                                    declaredTypes[classKey].z_a1306 = new z_a773(z_a649.z_a739(baseClass), baseClass, z_a577.z_a590, z_a1038.z_a1052);
                                }
                            } else if (pass == RegexContextType.Members && z_a577.z_a583 > 0) {
                                string currentNamespace = z_a577.z_a590;
                                z_a1038.z_a1047(currentNamespace, declaredClass, "");
                            }
                        }
                        break;
                    case LineKind.StructureHeader:
                        string structName = z_a65.z_a85(line);
                        typeStack.Push(new z_a135(structName));
                        if (structName.Length > 0) {
                            if (pass == RegexContextType.Types) {
                                // Types pass: a struct header without z_a1176, where z_a65.z_a92
                                // also accepts the line, goes to z_a114.z_a123; every other struct
                                // goes to z_a114.z_a124.
                                if (z_a649.z_a702(line, z_a1125.z_a1176, 0) == -1 && (typeStack.Count == 0 || z_a65.z_a92(line))) {
                                    z_a114.z_a123(structName);
                                } else {
                                    z_a114.z_a124(structName);
                                }
                                // Unlike a class, a struct's key is built before its scope is
                                // entered, as the current key plus "." plus the name: current key
                                // "A" and struct "S" give "A.S".
                                string classKey = z_a577.z_a591;
                                string structKey = (classKey.Length > 0 ? classKey + "." : "") + structName;
                                if (!declaredTypes.ContainsKey(structKey)) {
                                    declaredTypes.Add(structKey, new z_a1302(structName, TypeKind.StructType));
                                }
                                if (z_a649.z_a702(line, z_a1125.z_a1175, 0, false, true) > -1) {
                                    declaredTypes[structKey].z_a1304 = true;
                                }
                            } else if (pass == RegexContextType.Members && z_a577.z_a583 > 0) {
                                string currentNamespace = z_a577.z_a590;
                                z_a1038.z_a1047(currentNamespace, structName, "");
                            }
                            z_a577.z_a581(structName);
                            structCount++;
                        }
                        break;
                    // Interfaces set a single inInterface flag and a single interfaceName, and
                    // push no type stack entry. In the Types pass, non-z_a1176 interfaces go into
                    // interfaces and all of them into declaredTypes, under the current key plus
                    // "." plus the name.
                    case LineKind.InterfaceHeader:
                        inInterface = true;
                        interfaceName = z_a65.z_a86(line);
                        if (interfaceName.Length > 0) {
                            if (pass == RegexContextType.Types) {
                                string classKey = z_a577.z_a591;
                                string interfaceKey = (classKey.Length > 0 ? classKey + "." : "") + interfaceName;
                                if (modifier != z_a1125.z_a1176) {
                                    if (!interfaces.ContainsKey(interfaceKey)) {
                                        interfaces.Add(interfaceKey, interfaceName);
                                    }
                                }
                                if (!declaredTypes.ContainsKey(interfaceKey)) {
                                    declaredTypes.Add(interfaceKey, new z_a1302(interfaceName, TypeKind.InterfaceType));
                                }
                                if (z_a649.z_a702(line, z_a1125.z_a1175, 0, false, true) > -1) {
                                    declaredTypes[interfaceKey].z_a1304 = true;
                                }
                            }
                            z_a577.z_a581(interfaceName);
                            // The base list from z_a65.z_a110 is split on ','. Each non-empty
                            // entry goes to z_a218.z_a243 in the BaseClassMembers pass, unless it
                            // names the interface itself, or to z_a989.z_a993 in the Types pass.
                            if (pass == RegexContextType.BaseClassMembers || pass == RegexContextType.Types) {
                                string declaredName;
                                string typeParameters;
                                string baseList;
                                string constraints;
                                z_a65.z_a110(line, out declaredName, out typeParameters, out baseList, out constraints);
                                if (baseList.Length > 0) {
                                    string[] baseInterfaces = z_a649.z_a700(baseList, ',');
                                    for (int j = 0; j < baseInterfaces.Length; j++) {
                                        string baseInterface = baseInterfaces[j].Trim();
                                        if (baseInterface.Length > 0) {
                                            string baseName = z_a649.z_a739(baseInterface);
                                            if (pass == RegexContextType.BaseClassMembers) {
                                                if (interfaceName != baseName) {
                                                    try {
                                                        z_a218.z_a243(interfaceName, z_a577.z_a590, baseInterface, baseName, declaredTypes, globalVariables, classVariables, globalMethods, classMethods);
                                                    } catch {
                                                    }
                                                }
                                            } else if (pass == RegexContextType.Types) {
                                                try {
                                                    z_a989.z_a993.z_a897(baseInterface, baseName, interfaceName, z_a577.z_a590);
                                                } catch {
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case LineKind.EnumHeader:
                        // inEnum makes every following non-brace line skipped until the next
                        // closing brace clears it.
                        inEnum = true;
                        if (pass == RegexContextType.Types) {
                            string enumName = z_a65.z_a89(line);
                            if (enumName.Length > 0) {
                                if (z_a649.z_a702(line, z_a1125.z_a1176, 0) == -1 && (typeStack.Count == 0 || z_a65.z_a92(line))) {
                                    z_a114.z_a119(enumName);
                                } else {
                                    z_a114.z_a120(enumName);
                                }
                            }
                        }
                        break;
                    case LineKind.EventDeclaration:
                    case LineKind.ExplicitEventHeader:
                        // Explicit event headers enter method mode so their accessor bodies are
                        // skipped. In the Types pass every event is registered as a member
                        // variable with isEvent true. Its owner is the interface or the current
                        // type, and it is static when z_a1125.z_a1185 occurs in the line.
                        if (lineType == LineKind.ExplicitEventHeader) {
                            inMethod = true;
                        }
                        if (pass == RegexContextType.Types) {
                            string ownerName;
                            if (interfaceName.Length > 0) {
                                ownerName = interfaceName;
                            } else {
                                ownerName = z_a577.z_a586;
                            }
                            string eventName;
                            string eventType;
                            z_a989.z_a1027(line, out eventName, out eventType);
                            z_a1349(eventName, z_a577.z_a590, ownerName, true, z_a989.z_a1025(modifier), "", z_a649.z_a702(line, z_a1125.z_a1185, 0, false, true) > -1, "", false, false, eventType, false, true, 0);
                        }
                        break;
                    case LineKind.FileLevelDeclaration:
                        if (pass == RegexContextType.Members) {
                            z_a949.z_a967(ref line, true, z_a577.z_a590, z_a577.z_a586, true, false, lines, i, 0);
                        }
                        break;
                    case LineKind.NamespaceStatement:
                        // The namespace's counter starts at 0 and is only raised by the "{" line
                        // that follows.
                        string newNamespace = z_a65.z_a105(line);
                        z_a577.z_a584(newNamespace);
                        namespaceStack.Push(new z_a142());
                        break;
                    case LineKind.UsingStatement:
                        string usingTarget;
                        string usingAlias;
                        z_a949.z_a956(ref line, out usingTarget, out usingAlias);
                        // Only using directives without an alias are passed to z_a1038.z_a1050.
                        if (usingAlias.Length == 0) {
                            z_a1038.z_a1050(usingTarget);
                        }
                        break;
                    }
                }
            } catch {
            }
        }
        z_a513.z_a520 = false;
        if (z_a48.z_a52) {
            System.IO.File.Delete(logPath);
        }
        z_a577.z_a578 = false;
    }
    /// <summary>
    /// True only when the key exists and z_a1304 was set for it.
    /// </summary>
    internal static bool z_a1348(string typeKey) {
        return declaredTypes.ContainsKey(typeKey) && declaredTypes[typeKey].z_a1304;
    }
    /// <summary>
    /// Registers a variable. Non-members are locals, and a local with a name already present
    /// replaces the earlier one. Private or protected members go only to the current class's list.
    /// Other members go to globalVariables and also to the current class's list, so class-level
    /// lookups see them too. Class lists are keyed by z_a577.z_a591, not by className.
    /// </summary>
    internal static void z_a1349(string name, string namespaceName, string className, bool isMember, string access, string typeArguments, bool isStatic, string arraySuffix, bool isReadOnly, bool isProtected, string typeName, bool isConstant, bool isEvent, int depth) {
        bool isPrivate = access == z_a1125.z_a1176;
        VariableDeclaration variable = new VariableDeclaration(name, namespaceName, className, isPrivate, typeName, typeArguments, arraySuffix, isStatic, isReadOnly, isProtected, isConstant, isEvent, depth);
        VariableScope scope;
        if (isMember) {
            if (isPrivate || isProtected) {
                scope = VariableScope.ClassLevel;
            } else {
                scope = VariableScope.Global;
            }
        } else {
            scope = VariableScope.Local;
        }
        string classKey;
        switch (scope) {
        case VariableScope.Local:
            if (z_a128(name)) {
                RemoveLocalVariable(name);
            }
            localVariables.Add(variable);
            break;
        case VariableScope.ClassLevel:
            classKey = z_a577.z_a591;
            if (!classVariables.ContainsKey(classKey)) {
                classVariables.Add(classKey, new System.Collections.Generic.List<VariableDeclaration>());
            }
            classVariables[classKey].Add(variable);
            break;
        case VariableScope.Global:
            globalVariables.Add(variable);
            classKey = z_a577.z_a591;
            if (!classVariables.ContainsKey(classKey)) {
                classVariables.Add(classKey, new System.Collections.Generic.List<VariableDeclaration>());
            }
            classVariables[classKey].Add(variable);
            break;
        }
    }
    /// <summary>
    /// Rewrites references to the current class's fields. A cheap text search with z_a649.z_a701
    /// comes before the full conversion, and with skipSpecial set the z_a1125.z_a1194 name is
    /// excluded.
    /// </summary>
    internal static void z_a1350(ref string line, bool skipSpecial, string className, string currentMethod, System.Text.StringBuilder notes, System.Collections.Generic.List<string> insertedLines, ref int insertIndex, ref bool changed, bool strictMatch) {
        if (classVariables.Count > 0) {
            string classKey = z_a577.z_a591;
            if (classVariables.ContainsKey(classKey)) {
                System.Collections.Generic.List<VariableDeclaration> variables = classVariables[classKey];
                for (int i = 0; i < variables.Count; i++) {
                    if (z_a649.z_a701(line, variables[i].z_a200, 0) != -1) {
                        if (!skipSpecial || !(variables[i].z_a200 == z_a1125.z_a1194)) {
                            ConvertVariableReferences(ref line, variables[i], VariableScope.ClassLevel, notes, insertedLines, ref insertIndex, className, currentMethod, ref changed, strictMatch);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same for the enclosing class, keyed by the current key without its last segment, and only
    /// for fields with z_a874.
    /// </summary>
    internal static void z_a1351(ref string line, bool skipSpecial, string className, string currentMethod, System.Text.StringBuilder notes, System.Collections.Generic.List<string> insertedLines, ref int insertIndex, ref bool changed, bool strictMatch) {
        if (classVariables.Count > 0 && z_a577.z_a587.Contains(".")) {
            string classKey = z_a577.z_a591;
            int dotIndex = classKey.LastIndexOf('.');
            string outerKey = classKey.Substring(0, dotIndex);
            if (classVariables.ContainsKey(outerKey)) {
                System.Collections.Generic.List<VariableDeclaration> variables = classVariables[outerKey];
                for (int i = 0; i < variables.Count; i++) {
                    if (variables[i].z_a874 && z_a649.z_a701(line, variables[i].z_a200, 0) != -1) {
                        if (!skipSpecial || !(variables[i].z_a200 == z_a1125.z_a1194)) {
                            ConvertVariableReferences(ref line, variables[i], VariableScope.ClassLevel, notes, insertedLines, ref insertIndex, className, currentMethod, ref changed, strictMatch);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Locals are converted at Local scope; skipSpecial does not filter anything here.
    /// </summary>
    internal static void z_a1352(ref string line, bool skipSpecial, string className, string currentMethod, System.Text.StringBuilder notes, System.Collections.Generic.List<string> insertedLines, ref int insertIndex, ref bool changed, bool strictMatch) {
        for (int i = 0; i < localVariables.Count; i++) {
            if (z_a649.z_a701(line, localVariables[i].z_a200, 0) != -1) {
                ConvertVariableReferences(ref line, localVariables[i], VariableScope.Local, notes, insertedLines, ref insertIndex, className, currentMethod, ref changed, strictMatch);
            }
        }
    }
    /// <summary>
    /// Globals are converted at Global scope, with the same z_a1194 exclusion as the class passes.
    /// </summary>
    internal static void z_a1353(ref string line, bool skipSpecial, string className, string currentMethod, System.Text.StringBuilder notes, System.Collections.Generic.List<string> insertedLines, ref int insertIndex, ref bool changed, bool strictMatch) {
        for (int i = 0; i < globalVariables.Count; i++) {
            if (z_a649.z_a701(line, globalVariables[i].z_a200, 0) != -1) {
                if (!skipSpecial || !(globalVariables[i].z_a200 == z_a1125.z_a1194)) {
                    ConvertVariableReferences(ref line, globalVariables[i], VariableScope.Global, notes, insertedLines, ref insertIndex, className, currentMethod, ref changed, strictMatch);
                }
            }
        }
    }
    /// <summary>
    /// Loops over matches from z_a464.z_a466 and hands prefix+name to the variable type's z_a1256.
    /// position is shifted by the change in start so the next search stays aligned with the edited
    /// line.
    /// </summary>
    private static void ConvertVariableReferences(ref string line, VariableDeclaration variable, VariableScope scope, System.Text.StringBuilder notes, System.Collections.Generic.List<string> insertedLines, ref int insertIndex, string className, string currentMethod, ref bool changed, bool strictMatch) {
        string name = variable.z_a200;
        int position = -1;
        int start;
        int end;
        string prefix;
        while ((position = z_a464.z_a466(line, name, scope, position, variable.z_a874, variable.z_a1262, out prefix, className, currentMethod, z_a1038.z_a1051, out start, out end, false, strictMatch, CodeOrigin.UserCode)) > -1) {
            string reference = prefix + name;
            int oldStart = start;
            variable.z_a1269.z_a1256(ref line, reference, false, ref start, ref end, variable.z_a874, notes, ref changed);
            position += start - oldStart;
        }
    }
    /// <summary>
    /// True when a member resolves and its type info has z_a1248.
    /// </summary>
    internal static bool z_a1354(string name) {
        MemberDeclaration method = z_a218.z_a255(name, classMethods, globalMethods);
        return method != null && method.z_a878.z_a1248;
    }
    internal static string z_a1355(string name) {
        return z_a218.z_a259(name, classMethods, globalMethods);
    }
    /// <summary>
    /// Returns z_a1254 of the resolved member's type info, or "" when none resolves.
    /// </summary>
    internal static string z_a1356(string name) {
        MemberDeclaration method = z_a218.z_a255(name, classMethods, globalMethods);
        if (method != null) {
            return method.z_a878.z_a1254;
        }
        return "";
    }
    /// <summary>
    /// Forwarders that resolve three strings for a member (first) or a variable (second) across the
    /// matching stores.
    /// </summary>
    internal static bool z_a257(string name, out string first, out string second, out string third) {
        return z_a218.z_a257(name, out first, out second, out third, classMethods, globalMethods);
    }
    internal static bool z_a258(string name, out string first, out string second, out string third) {
        return z_a218.z_a258(name, out first, out second, out third, localVariables, classVariables, globalVariables);
    }
    /// <summary>
    /// Handles a member accessed on name's value, as in "n.M" or "n(a).M". A member accepted by
    /// z_a265.z_a312 is a wrapper member: the expression is wrapped as "(new W(...))" and replaced
    /// stays false. A member accepted by z_a265.z_a313 for memberOwner is mapped: the whole
    /// expression becomes wrapperType and replaced is true.
    /// </summary>
    internal static void z_a1359(ref string line, string name, ref int position, string memberOwner, string wrapperType, out bool replaced, int openIndex, int closeIndex) {
        replaced = false;
        string memberName;
        string callArguments;
        if (openIndex > -1 && closeIndex > -1) {
            // With bracket indexes the member name starts two characters after ')', which skips
            // the ").". Without them it starts just after "name.".
            memberName = z_a649.z_a735(line.Substring(closeIndex + 2));
            callArguments = line.Substring(openIndex, 1 + closeIndex - openIndex);
        } else {
            memberName = z_a649.z_a735(line.Substring(position + name.Length + 1));
            callArguments = "";
        }
        bool isWrapperMember = z_a265.z_a312(memberName);
        bool isMappedMember = !isWrapperMember && z_a265.z_a313(memberName, memberOwner);
        int memberIndex;
        int memberOpenIndex;
        string formatArguments;
        // A wrapper ToString whose argument text is accepted by z_a265.z_a308 is left unchanged.
        if (isWrapperMember && memberName == "ToString") {
            memberIndex = line.IndexOf(memberName + "(", position + name.Length + 1);
            if (memberIndex > -1) {
                memberOpenIndex = line.IndexOf('(', memberIndex);
                formatArguments = z_a649.z_a742(line, memberOpenIndex, BracketType.Round).Trim();
                if (z_a265.z_a308(formatArguments)) {
                    return;
                }
            }
        }
        bool isQualified = z_a649.z_a673(line, position);
        if (isQualified) {
            string qualifier = z_a649.z_a678(line, position - 1, false);
            // The qualified form rewrites from the start of the qualifier. Afterwards position
            // lands on name again: old position is start + qualifier length + 1, plus "(new
            // ".Length + W.Length + 1, which is exactly where name sits inside "(new W(q.name".
            if (isWrapperMember) {
                if (callArguments.Length > 0) {
                    z_a649.z_a689(ref line, position - qualifier.Length - 1, qualifier.Length + 1 + name.Length + callArguments.Length, "(new " + wrapperType + "(" + qualifier + "." + name + callArguments + "))");
                } else {
                    z_a649.z_a689(ref line, position - qualifier.Length - 1, qualifier.Length + 1 + name.Length, "(new " + wrapperType + "(" + qualifier + "." + name + "))");
                }
                position = position + ("(new ".Length + wrapperType.Length + "(".Length);
                return;
            } else if (isMappedMember) {
                if (callArguments.Length > 0) {
                    z_a649.z_a689(ref line, position - qualifier.Length - 1, qualifier.Length + 1 + name.Length + callArguments.Length, wrapperType);
                } else {
                    z_a649.z_a689(ref line, position - qualifier.Length - 1, qualifier.Length + 1 + name.Length, wrapperType);
                }
                replaced = true;
                return;
            }
        } else if (isWrapperMember) {
            // Unqualified form: with W as wrapperType, "n.Foo" becomes "(new W(n)).Foo", and
            // position moves from 0 to 7, the index of 'n'.
            if (callArguments.Length > 0) {
                z_a649.z_a689(ref line, position, name.Length + callArguments.Length, "(new " + wrapperType + "(" + name + callArguments + "))");
            } else {
                z_a649.z_a689(ref line, position, name.Length, "(new " + wrapperType + "(" + name + "))");
            }
            position = position + ("(new ".Length + wrapperType.Length + "(".Length);
            return;
        } else if (isMappedMember) {
            if (callArguments.Length > 0) {
                z_a649.z_a689(ref line, position, name.Length + callArguments.Length, wrapperType);
            } else {
                z_a649.z_a689(ref line, position, name.Length, wrapperType);
            }
            replaced = true;
        }
    }
    /// <summary>
    /// Forwarders that pass the locals list to the matching z_a114 helpers.
    /// </summary>
    internal static bool z_a133(string name) {
        return z_a114.z_a133(name, localVariables);
    }
    internal static void z_a134(string name, System.Collections.Generic.List<VariableDeclaration> variables) {
        z_a114.z_a134(name, localVariables, variables);
    }
    /// <summary>
    /// A delegate declared in the current class, keyed by z_a577.z_a591, takes precedence over a
    /// global one of the same name. The result is "" when neither exists.
    /// </summary>
    internal static string z_a1362(string name) {
        if (classDelegates.Count > 0) {
            string classKey = z_a577.z_a591;
            if (classDelegates.ContainsKey(classKey) && classDelegates[classKey].ContainsKey(name)) {
                return classDelegates[classKey][name].Signature;
            }
        }
        if (delegates.ContainsKey(name)) {
            return delegates[name].Signature;
        }
        return "";
    }
    /// <summary>
    /// Same two-level lookup as z_a1362, returning only whether a delegate exists.
    /// </summary>
    internal static bool z_a1363(string name) {
        if (classDelegates.Count > 0) {
            string classKey = z_a577.z_a591;
            if (classDelegates.ContainsKey(classKey) && classDelegates[classKey].ContainsKey(name)) {
                return true;
            }
        }
        if (delegates.ContainsKey(name)) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Queries use the last segment from z_a649.z_a739, while AddIndexer stores under the interface
    /// name or z_a577.z_a586.
    /// </summary>
    internal static bool z_a890(string typeName) {
        string shortName = z_a649.z_a739(typeName);
        return indexers.ContainsKey(shortName);
    }
    private static void AddIndexer(string typeName, int indexCount, string name) {
        if (!indexers.ContainsKey(typeName)) {
            indexers.Add(typeName, new System.Collections.Generic.List<IndexerInfo>());
        }
        indexers[typeName].Add(new IndexerInfo(name, indexCount, false));
    }
    /// <summary>
    /// Returns the stored list itself when present. Otherwise it returns a new empty list, so
    /// callers can iterate without a null check.
    /// </summary>
    internal static System.Collections.Generic.List<IndexerInfo> z_a891(string typeName) {
        string shortName = z_a649.z_a739(typeName);
        if (indexers.ContainsKey(shortName)) {
            return indexers[shortName];
        }
        return new System.Collections.Generic.List<IndexerInfo>();
    }
    /// <summary>
    /// Matches a key equal to name or ending in "." + name: "B" matches "A.B" but not "AB".
    /// </summary>
    internal static bool z_a893(string name) {
        foreach (string interfaceKey in interfaces.Keys) {
            if (interfaceKey == name || interfaceKey.EndsWith("." + name)) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same suffix rule as z_a893, applied to declared type keys.
    /// </summary>
    internal static bool z_a1367(string name) {
        foreach (string typeKey in declaredTypes.Keys) {
            if (typeKey == name || typeKey.EndsWith("." + name)) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Only class and struct entries are considered, and the first key accepted by z_a592.z_a594
    /// wins. found can be true while the returned list is null, when no operator was recorded for
    /// that type.
    /// </summary>
    internal static System.Collections.Generic.List<OperatorOverload> z_a1368(string name, string namespaceName, out bool found) {
        if (declaredTypes != null) {
            foreach (string typeKey in declaredTypes.Keys) {
                if (declaredTypes[typeKey].z_a1307 == TypeKind.ClassType || declaredTypes[typeKey].z_a1307 == TypeKind.StructType) {
                    if (z_a592.z_a594(name, typeKey, namespaceName, z_a1038.z_a1051)) {
                        found = true;
                        return declaredTypes[typeKey].z_a1305;
                    }
                }
            }
        }
        found = false;
        return null;
    }
    internal static bool z_a132(string name) {
        return z_a114.z_a132(name, localVariables, classVariables);
    }
    /// <summary>
    /// Registers a member known from elsewhere. By argument position, this matches AddMethod's
    /// isProperty true and isMethod false, with z_a873 in both access slots and a setter when
    /// z_a877 is false. Entries whose z_a875 is the Form or Control class stay out of
    /// globalMethods.
    /// </summary>
    internal static void z_a1370(MemberData member, string className, string namespaceName) {
        MemberDeclaration method = new MemberDeclaration(member.z_a200, className, namespaceName, false, member.z_a878, member.z_a873, member.z_a873, true, false, false, member.z_a874, member.z_a877 == false, false, "");
        string classKey = z_a577.z_a591;
        if (!classMethods.ContainsKey(classKey)) {
            classMethods.Add(classKey, new System.Collections.Generic.List<MemberDeclaration>());
        }
        classMethods[classKey].Add(method);
        if (!method.z_a1266 && member.z_a875 != "System.Windows.Forms.Form" && member.z_a875 != "System.Windows.Forms.Control") {
            globalMethods.Add(method);
        }
    }
    /// <summary>
    /// Registers the member as a field through z_a1349, with "protected" when z_a873 is set, else
    /// "public". z_a873 fields therefore land only in the class list, and the others in both the
    /// class list and globalVariables.
    /// </summary>
    internal static void z_a1371(MemberData member, string className, string namespaceName) {
        z_a1349(member.z_a200, namespaceName, className, true, member.z_a873 ? "protected" : "public", member.z_a878.z_a1212, member.z_a874, member.z_a878.z_a1214, false, member.z_a873, member.z_a878.z_a1208, false, false, 0);
    }
    /// <summary>
    /// True when a type matching name in the current namespace has a base record whose z_a774 or
    /// z_a775 equals baseName.
    /// </summary>
    internal static bool z_a1372(string name, string baseName) {
        foreach (string typeKey in declaredTypes.Keys) {
            if (z_a592.z_a594(name, typeKey, z_a577.z_a590, z_a1038.z_a1051) && declaredTypes[typeKey].z_a1306 != null) {
                if (declaredTypes[typeKey].z_a1306.z_a774 == baseName || declaredTypes[typeKey].z_a1306.z_a775 == baseName) {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Filled in the Types pass. Class entries use the scope key after entering the class; struct
    /// and interface entries use the current key plus "." plus the name.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, z_a1302> declaredTypes = new System.Collections.Generic.Dictionary<string, z_a1302>();
    /// <summary>
    /// Scope key to simple name, for interfaces declared without z_a1176.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, string> interfaces = new System.Collections.Generic.Dictionary<string, string>();
    /// <summary>
    /// Indexers by owner name, each recorded with its name and an index count of one or two.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IndexerInfo>> indexers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IndexerInfo>>();
    /// <summary>
    /// Delegates not declared z_a1176, with the first declaration of a name kept.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, DelegateInfo> delegates = new System.Collections.Generic.Dictionary<string, DelegateInfo>();
    /// <summary>
    /// z_a1176 delegates, grouped by class key, then by name.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, DelegateInfo>> classDelegates = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, DelegateInfo>>();
    /// <summary>
    /// Member variables that are neither private nor protected, plus external members registered as
    /// "public".
    /// </summary>
    private static System.Collections.Generic.List<VariableDeclaration> globalVariables = new System.Collections.Generic.List<VariableDeclaration>();
    /// <summary>
    /// Variables of the current method scope. They are removed by z_a1343 but not by z_a118.
    /// </summary>
    private static System.Collections.Generic.List<VariableDeclaration> localVariables = new System.Collections.Generic.List<VariableDeclaration>();
    /// <summary>
    /// Per class key. Holds private, protected and also public member variables.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<VariableDeclaration>> classVariables = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<VariableDeclaration>>();
    /// <summary>
    /// Members that are neither private nor z_a1266, in registration order; ConvertMethodReferences
    /// applies them in this order.
    /// </summary>
    private static System.Collections.Generic.List<MemberDeclaration> globalMethods = new System.Collections.Generic.List<MemberDeclaration>();
    /// <summary>
    /// All members, per class key, including private ones.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberDeclaration>> classMethods = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberDeclaration>>();
    /// <summary>
    /// OwnerClass is set only for delegates stored in the global map.
    /// </summary>
    private class DelegateInfo {
        internal string OwnerClass;
        internal string Signature;
    }
}
