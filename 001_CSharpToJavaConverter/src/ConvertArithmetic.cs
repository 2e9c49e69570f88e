internal static partial class ConvertArithmetic
{
    internal const string TempRefPrefix = "tempRef_";

    internal const string ExponentMarker = "e";

    internal const string TempPrivatePrefix = "tempNorvalePrivatePrefix";

    /// <summary>
    /// Holds every operator character in the arithmetic list below, plus '&lt;' and '&gt;', so
    /// comparison and shift characters count as operators here but not there.
    /// </summary>
    private static readonly System.Collections.Generic.List<char> _operatorChars = new System.Collections.Generic.List<char> { '+', '-', '!', '~', '*', '/', '%', '<', '>' };
    private static readonly System.Collections.Generic.List<char> _arithmeticOperatorChars = new System.Collections.Generic.List<char> { '+', '-', '!', '~', '*', '/', '%' };

    /// <summary>
    /// A static list, so its contents are shared by all callers and last across conversions until
    /// ClearAssignmentOperators empties it.
    /// </summary>
    private static System.Collections.Generic.List<string> _assignmentOperators = new System.Collections.Generic.List<string>();

    /// <summary>
    /// Empties the shared assignment-operator list; because the list is static, entries from an
    /// earlier conversion would otherwise remain.
    /// </summary>
    internal static void ClearAssignmentOperators()
    {
        _assignmentOperators.Clear();
    }

    /// <summary>
    /// Character positions are recorded in one of these two static lists, each kept free of
    /// duplicates; ClearOperatorPositions resets both together.
    /// </summary>
    private static System.Collections.Generic.List<int> _numericOperatorPositions = new System.Collections.Generic.List<int>();

    private static System.Collections.Generic.List<int> _nonNumericOperatorPositions = new System.Collections.Generic.List<int>();

    /// <summary>
    /// The Contains check keeps each position at most once, so adding the same position twice
    /// leaves a single entry; each call scans the whole list.
    /// </summary>
    private static void AddNumericOperatorPosition(int position)
    {
        if (!_numericOperatorPositions.Contains(position))
        {
            _numericOperatorPositions.Add(position);
        }
    }

    private static void AddNonNumericOperatorPosition(int position)
    {
        if (!_nonNumericOperatorPositions.Contains(position))
        {
            _nonNumericOperatorPositions.Add(position);
        }
    }

    /// <summary>
    /// Resets both position lists at once so that positions from one piece of code are not mixed
    /// with the next.
    /// </summary>
    internal static void ClearOperatorPositions()
    {
        _numericOperatorPositions.Clear();
        _nonNumericOperatorPositions.Clear();
    }

    /// <summary>
    /// When the check on the name returns true, a KeywordSoChangeName message carrying that name is
    /// passed on; otherwise nothing happens.
    /// </summary>
    internal static void WarnIfKeyword(string name)
    {
        if (_g894.Copyright_LorriVik_g895(name))
        {
            _g996._g1012(_g994.KeywordSoChangeName, name);
        }
    }

    //-------------------------------------------------------------------------------------
    // Add a warning message that there is a potential signed/unsigned integer problem
    // when converting some bit arithmetic.
    //-------------------------------------------------------------------------------------
    internal static void WarnIfUnsignedType(string expression)
    {
        // When this flag is set the method returns at once and no unsigned-type message is
        // produced at all.
        if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
        {
            return;
        }

        //----------------------------------------------------------------------------------------------------
        //- Compare Data type as a unsigned CSharp data type.
        //+
        if (Copyright_LorriVik_g1460._g1503(
        expression, "byte", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "uint", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "ushort", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "ulong", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "Byte", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "UInteger", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "UShort", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "ULong", 0, false, true, false) > -1)
        {
            //----------------------------------------------------------------------------------------------------
            //- Don't add the warning message if data type is Byte.SIZE
            //+
            if (!expression.Contains("Byte.SIZE"))
            {
                // The "Byte.SIZE" test is a plain, case-sensitive substring check on the whole
                // expression, so its presence suppresses the message even when another short
                // unsigned name such as "uint" also matched. The full-name group below is tried
                // only when no short name matched, so such an expression gets no message.
                _g996._g1012(_g994.ConvertingTypeMight);
            }
        }
        else if (Copyright_LorriVik_g1460._g1503(
        expression, "System.Byte", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "System.UInt32", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "System.UInt16", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "System.UInt64", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "UInt32", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "UInt16", 0, false, true, false) > -1 ||
        Copyright_LorriVik_g1460._g1503(
        expression, "UInt64", 0, false, true, false) > -1)
        {
            //----------------------------------------------------------------------------------------------------
            //- Compare Data type as a full name unsigned CSharp data type.
            //+
            _g996._g1012(_g994.ConvertingTypeMight);
        }
    }
    //-------------------------------------------------------------------------------------
    // Turn '>>' into '>>>' when the shifted operand is of an unsigned type.
    //-------------------------------------------------------------------------------------
    internal static void ConvertUnsignedRightShift(ref string code)
    {
        // Starting at -1 makes the first search begin at index 0, because every search starts at
        // position + 1.
        int position = -1;
        while ((position = Copyright_LorriVik_g1460._g1502(
        code, ">>", position + 1, false, true, false)) > -1)
        {
            // When this lookup at the character after the first '>' returns a value above -1, the
            // occurrence is skipped without any change or message.
            if (_g122.Copyright_LorriVik_g140(code, position + 1) > -1)
            {
                continue;
            }
            // The operand at this position is taken with OperatorPrecedence.None and trimmed, and
            // its primitive type decides whether the shift becomes unsigned.
            string operand = _g1341._g1379(
            code, position, OperatorPrecedence.None).Trim();
            switch (_g1543._g1589(operand))
            {
                case PrimitiveType.Byte:
                case PrimitiveType.UnsignedShort:
                case PrimitiveType.UnsignedInt:
                case PrimitiveType.UnsignedLong:
                    // Inserting '>' at the match turns ">>" into ">>>". For "a >> 1", the match is
                    // at 2 and the text becomes "a >>> 1". Moving position to 3 makes the next
                    // search start at 4, past the new operator. Without this step, the search from
                    // 3 would find the same ">>" again and insert another '>'.
                    code = code.Insert(position, ">");
                    position = position + 1;

                    _g996._g1012(_g994.RightShiftReplaced);
                    break;
                default:
                    // Every other result, whether a signed type or no recognised type, leaves the
                    // code unchanged and records one RightShiftNotReplaced message for this
                    // occurrence.
                    _g996._g1012(_g994.RightShiftNotReplaced);
                    break;
            }
        }
    }
    //-------------------------------------------------------------------------------------
    // Find the type of operator passed in if it is anaything but the '='.
    //-------------------------------------------------------------------------------------
    internal static OperatorKind GetOperatorType(string text)
    {
        // The value of App._g36 picks which set of operator spellings is tried first. When neither
        // set matches, control falls through to the tests shared by both.
        if ((int)App._g36 == 0) //- VB.NET 
        {
            // The text is rewritten in place before the Contains tests, so every test below runs
            // on the rewritten text.
            Copyright_LorriVik_g1460._g1494(ref text, Copyright_LorriVik_g1460._g1479(_g1906._g1951), _g1906._g1951, false, false, true);

            // Each test looks for the same marker followed by a space and the operator's spelling;
            // Contains is ordinal and case-sensitive, so "not" would not match " Not".
            if (text.Contains(_g1906._g1951 + " Not"))
            {
                return OperatorKind.OpLogicalNot;
            }
            else if (text.Contains(_g1906._g1951 + " And"))
            {
                return OperatorKind.OpBitwiseAnd;
            }
            else if (text.Contains(_g1906._g1951 + " Or"))
            {
                return OperatorKind.OpBitwiseOr;
            }
            else if (text.Contains(_g1906._g1951 + " Xor"))
            {
                return OperatorKind.OpExclusiveOr;
            }
            else if (text.Contains(_g1906._g1951 + " <>"))
            {
                // " <>" is tested before " =", so an inequality is never taken for an equality.
                return OperatorKind.OpInequality;
            }
            else if (text.Contains(_g1906._g1951 + " =") ||
            text.Contains(_g1906._g1951 + " =="))
            {
                return OperatorKind.OpEquality;
            }
            else if (text.Contains(_g1906._g1951 + " Mod") ||
            text.Contains(_g1906._g1951 + " %"))
            {
                return OperatorKind.OpModulus;
            }
        }
        else
        {
            //--------------------------------------------------
            //- C# CODE
            //+
            if (text.Contains(_g1906._g1951 + " ==")) {
                // Order matters here: " !" is a prefix of " !=", so inequality must be tested
                // first. In the same way, " ++" and " --" are tested well before the shared " +"
                // and " -" tests.
                return OperatorKind.OpEquality;
            } else if (text.Contains(_g1906._g1951 + " !=")) {
                return OperatorKind.OpInequality;
            } else if (text.Contains(_g1906._g1951 + " !")) {
                return OperatorKind.OpLogicalNot;
            } else if (text.Contains(_g1906._g1951 + " ~")) {
                return OperatorKind.OpOnesComplement;
            } else if (text.Contains(_g1906._g1951 + " ++")) {
                return OperatorKind.OpIncrement;
            } else if (text.Contains(_g1906._g1951 + " --")) {
                return OperatorKind.OpDecrement;
            } else if (text.Contains(_g1906._g1951 + " %")) {
                return OperatorKind.OpModulus;
            } else if (text.Contains(_g1906._g1951 + " &")) {
                return OperatorKind.OpBitwiseAnd;
            } else if (text.Contains(_g1906._g1951 + " |")) {
                return OperatorKind.OpBitwiseOr;
            } else if (text.Contains(_g1906._g1951 + " ^")) {
                return OperatorKind.OpExclusiveOr;
            }
        }

        // Both languages reach these tests when nothing above returned. Longer spellings are tried
        // first: " <<" and " <=" before " <", and " >>" and " >=" before " >", since the shorter
        // spelling is a prefix of each.
        if (text.Contains(_g1906._g1951 + " /")) {
            return OperatorKind.OpDivision;
        } else if (text.Contains(_g1906._g1951 + " <<")) {
            return OperatorKind.OpLeftShift;
        } else if (text.Contains(_g1906._g1951 + " <=")) {
            return OperatorKind.OpLessThanOrEqual;
        } else if (text.Contains(_g1906._g1951 + " <")) {
            return OperatorKind.OpLessThan;
        } else if (text.Contains(_g1906._g1951 + " >>")) {
            return OperatorKind.OpRightShift;
        } else if (text.Contains(_g1906._g1951 + " >=")) {
            return OperatorKind.OpGreaterThanOrEqual;
        } else if (text.Contains(_g1906._g1951 + " >")) {
            return OperatorKind.OpGreaterThan;
        } else {
            // For '*', '+' and '-', the marker alone is not enough. The text from the next '(' is
            // read as an argument list and split on ','. The number of parts then separates unary
            // from binary use.
            int multiplyIndex = _g1451._g1458(text, _g1906._g1951 + " *");
            if (multiplyIndex > -1) {
                int multiplyParen = text.IndexOf('(', multiplyIndex);
                string multiplyArgs = _g122._g123(
                text, multiplyParen, _g121.Round).Trim();
                // Only here is the extracted text trimmed before the length test, so an argument
                // list holding only spaces counts as empty for '*' but not for '+' or '-'.
                if (multiplyArgs.Length > 0) {
                    string[] multiplyParts = Copyright_LorriVik_g1460._g1498(multiplyArgs, ',');
                    // Multiplication is reported only with exactly two arguments; any other count
                    // goes on to the '+' and '-' tests.
                    if (multiplyParts.Length == 2) {
                        return OperatorKind.OpMultiply;
                    }
                }
            }

            int plusIndex = _g1451._g1458(text, _g1906._g1951 + " +");
            if (plusIndex > -1) {
                int plusParen = text.IndexOf('(', plusIndex);
                string plusArgs = _g122._g123(
                text, plusParen, _g121.Round);
                if (plusArgs.Length > 0) {
                    string[] plusParts = Copyright_LorriVik_g1460._g1498(plusArgs, ',');
                    // One argument means unary plus and two mean addition. For "(a, b)" the split
                    // gives two parts, so OpAddition is returned.
                    if (plusParts.Length == 1) {
                        return OperatorKind.OpUnaryPlus;
                    } else if (plusParts.Length == 2) {
                        return OperatorKind.OpAddition;
                    }
                }
            }

            int minusIndex = _g1451._g1458(text, _g1906._g1951 + " -");
            if (minusIndex > -1) {
                int minusParen = text.IndexOf('(', minusIndex);
                string minusArgs = _g122._g123(
                text, minusParen, _g121.Round);
                if (minusArgs.Length > 0) {
                    string[] minusParts = Copyright_LorriVik_g1460._g1498(minusArgs, ',');
                    // As with '+', one argument gives unary negation and two give subtraction;
                    // three or more arguments fall through.
                    if (minusParts.Length == 1) {
                        return OperatorKind.OpUnaryNegation;
                    } else if (minusParts.Length == 2) {
                        return OperatorKind.OpSubtraction;
                    }
                }
            }
        }
        // Returned when no spelling matched, or when a '*', '+' or '-' marker was found with an
        // argument count that fits none of its cases.
        return OperatorKind.OpNotConverted;
    }

    /// <summary>
    /// Lowercase type keywords, which include "boolean" alongside names such as "uint" and "ulong".
    /// </summary>
    private static System.Collections.Generic.List<string> _primitiveTypeNames = new System.Collections.Generic.List<string> { "int", "uint", "boolean", "double", "long", "ulong", "short", "ushort", "float", "char", "byte", "sbyte" };

    /// <summary>
    /// Maps three unsigned cast spellings to _g791 values; "(ulong)" has no entry, so it gets no
    /// mapping here.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, _g791> _unsignedCasts = new System.Collections.Generic.Dictionary<string, _g791> { { "(byte)", _g791.UnsignedByte }, { "(ushort)", _g791.UnsignedShort }, { "(uint)", _g791.UnsignedInt } };

    /// <summary>
    /// The cast entries end in ')' and the "new Integer(" style entries end in '(', so each matches
    /// only the opening text of a cast or constructor call.
    /// </summary>
    private static readonly string[] _numericCasts = { "(int)", "(long)", "(short)", "(byte)", "(sbyte)", "(uint)", "(ulong)", "(ushort)", "(float)", "(double)", "(Nullable<int>)", "(Nullable<long>)", "(Nullable<short>)", "(Nullable<byte>)", "(Nullable<sbyte>)", "(Nullable<uint>)", "(Nullable<ulong>)", "(Nullable<ushort>)", "(Nullable<float>)", "(Nullable<double>)", "new Integer(", "new Long(", "new Short(", "new Byte(", "new Float(", "new Double(" };
    //--------------------------------------------------------------
    //- Various operations that can be applied to java structure.
    //+
    private static System.Collections.Generic.List<OperatorOverload> _bigDecimalOperations = new System.Collections.Generic.List<OperatorOverload>
        {
            new OperatorOverload(OperatorKind.OpAddition, "add", false), new OperatorOverload(OperatorKind.OpMultiply, "multiply", false),
            new OperatorOverload(OperatorKind.OpDivision, "divide", false), new OperatorOverload(OperatorKind.OpSubtraction, "subtract", false),
            new OperatorOverload(OperatorKind.OpUnaryNegation, "negate", false) 
        };

    //--------------------------------------------------------------
    //- Various operations that can be applied to java structure.
    //+
    private static System.Collections.Generic.List<OperatorOverload> _bigIntegerOperations = new System.Collections.Generic.List<OperatorOverload>
        {
            new OperatorOverload(OperatorKind.OpAddition, "add", false), new OperatorOverload(OperatorKind.OpMultiply, "multiply", false),
            new OperatorOverload(OperatorKind.OpDivision, "divide", false), new OperatorOverload(OperatorKind.OpSubtraction, "subtract", false),
            new OperatorOverload(OperatorKind.OpUnaryNegation, "negate", false), new OperatorOverload(OperatorKind.OpOnesComplement, "not", false),
            new OperatorOverload(OperatorKind.OpBitwiseAnd, "and", false), new OperatorOverload(OperatorKind.OpBitwiseOr, "or", false),
            new OperatorOverload(OperatorKind.OpExclusiveOr, "xor", false), new OperatorOverload(OperatorKind.OpLeftShift, "shiftLeft", false),
            new OperatorOverload(OperatorKind.OpRightShift, "shiftRight", false), new OperatorOverload(OperatorKind.OpModulus, "mod", false) 
        };

    /// <summary>
    /// Holds five pairs of operator kind and method name: add, multiply, divide, subtract and
    /// negate. Callers receive the static list itself, not a copy, so any change they make is seen
    /// by every later caller.
    /// </summary>
    internal static System.Collections.Generic.List<OperatorOverload> BigDecimalOperations
    {
        get { return _bigDecimalOperations; }
    }

    /// <summary>
    /// Holds twelve pairs, adding bitwise, shift and modulus operations to those of the decimal
    /// list. As with BigDecimalOperations, the shared list itself is returned.
    /// </summary>
    internal static System.Collections.Generic.List<OperatorOverload> BigIntegerOperations
    {
        get { return _bigIntegerOperations; }
    }
}
