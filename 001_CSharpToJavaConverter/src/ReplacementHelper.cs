/// <summary>
/// The name JavaType uses for the member conversions of each library type; each member calls the
/// existing one for that type (in _g462, MemberConversion, MemberConversions, _g524 or _g706).
/// JavaType passes some positions by value where the existing member takes them by reference.
/// </summary>
internal static partial class ReplacementHelper
{
    /// <summary>
    /// Returns the result of _g524._g586 for the Java type name, unchanged.
    /// </summary>
    internal static string GetTypeKey(string javaTypeName) { return _g524._g586(javaTypeName); }
    /// <summary>
    /// The positions are passed by reference, so wherever the callee moves them past rewritten
    /// text, the caller's values move too.
    /// </summary>
    internal static void ReplaceArrayMethodCall(ref string code, string callingCode, int arrayRank, ref int startPosition, ref int endPosition) { _g524._g558(ref code, callingCode, arrayRank, ref startPosition, ref endPosition); }
    /// <summary>
    /// The decimal wrapper and the BigInteger wrapper below take the same parameters and differ
    /// only in the member they call; isDeclaration is passed through as given.
    /// </summary>
    internal static void ReplaceBigDecimalMethodCall(ref string code, string callingCode, bool isDeclaration, ref int startPosition, ref int endPosition) { _g462.ConvertDecimalVariable(ref code, callingCode, isDeclaration, ref startPosition, ref endPosition); }
    internal static void ReplaceBigIntegerMethodCall(ref string code, string callingCode, bool isDeclaration, ref int startPosition, ref int endPosition) { _g462.ConvertBigIntegerVariable(ref code, callingCode, isDeclaration, ref startPosition, ref endPosition); }
    internal static void ReplaceDateMethodCall(ref string code, string callingCode, ref int startPosition, ref int endPosition) { _g706._g751(ref code, callingCode, ref startPosition, ref endPosition); }
    /// <summary>
    /// Only the end position is given; the callee gets no start position and no calling code.
    /// </summary>
    internal static void ReplaceRandomMethodCall(ref string code, int endPosition) { _g462.ConvertRandomMember(ref code, endPosition); }
    /// <summary>
    /// startPosition and endPosition arrive by value and are passed by reference as local copies,
    /// so any change the callee makes to them is dropped when this returns.
    /// </summary>
    internal static void ReplaceListMethodCall(ref string code, string callingCode, string typeArguments, int startPosition, int endPosition) { MemberConversions.ConvertListMember(ref code, callingCode, typeArguments, ref startPosition, ref endPosition); }
    /// <summary>
    /// isConcurrent is passed through as given, so the same callee handles both values.
    /// </summary>
    internal static void ReplaceMapMethodCall(ref string code, string callingCode, bool isConcurrent, string typeArguments, int startPosition, int endPosition) { _g462.ConvertDictionaryMember(ref code, callingCode, isConcurrent, typeArguments, ref startPosition, ref endPosition); }
    internal static void ReplaceCollectionMethodCall(ref string code, string callingCode, string typeArguments, int startPosition, int endPosition) { _g524._g581(ref code, callingCode, typeArguments, ref startPosition, ref endPosition); }
    /// <summary>
    /// Set rules go to a _g524 member here, while the tree set and hash set wrappers below go to
    /// _g462.
    /// </summary>
    internal static void ReplaceSetMethodCall(ref string code, string callingCode, string typeArguments, int startPosition, int endPosition) { _g524.Copyright_LorriVik_g580(ref code, callingCode, typeArguments, ref startPosition, ref endPosition); }
    internal static void ReplaceAbstractListMethodCall(ref string code, string callingCode, string typeArguments, int startPosition, int endPosition) { _g462.ConvertCollectionMember(ref code, callingCode, typeArguments, ref startPosition, ref endPosition); }
    /// <summary>
    /// Here the callee itself takes the positions by value, so nothing is copied for a reference
    /// call.
    /// </summary>
    internal static void ReplaceMapEntryMethodCall(ref string code, string callingCode, int startPosition, int endPosition) { _g462.ConvertKeyValuePairMember(ref code, callingCode, startPosition, endPosition); }
    internal static void ReplaceIteratorMethodCall(ref string code, int endPosition) { _g462.ConvertEnumeratorMember(ref code, endPosition); }
    /// <summary>
    /// The stack wrapper also passes its positions by value all the way through.
    /// </summary>
    internal static void ReplaceStackMethodCall(ref string code, string callingCode, string typeArguments, int startPosition, int endPosition) { _g462.ConvertStackMember(ref code, callingCode, typeArguments, startPosition, endPosition); }
    internal static void ReplaceTreeSetMethodCall(ref string code, string callingCode, string typeArguments, int startPosition, int endPosition) { _g462.ConvertSortedSetMember(ref code, callingCode, typeArguments, ref startPosition, ref endPosition); }
    internal static void ReplaceLinkedListMethodCall(ref string code, string callingCode, string typeArguments, int startPosition, int endPosition) { _g462.ConvertLinkedListOrQueueMember(ref code, callingCode, typeArguments, ref startPosition, ref endPosition); }
    internal static void ReplaceHashSetMethodCall(ref string code, string callingCode, string typeArguments, int startPosition, int endPosition) { _g462.ConvertGeneralMember(ref code, callingCode, typeArguments, ref startPosition, ref endPosition); }
    internal static void ReplaceStringBuilderMethodCall(ref string code, string callingCode, int startPosition, int endPosition) { _g462.ConvertStringBuilderMember(ref code, callingCode, startPosition, endPosition); }
    internal static void ReplaceThreadMethodCall(ref string code, int endPosition) { _g462.ConvertThreadMember(ref code, endPosition); }
    internal static void ReplaceExceptionMethodCall(ref string code, int endPosition) { _g462.ConvertExceptionMember(ref code, endPosition); }
    /// <summary>
    /// The three reflection wrappers take only the end position and forward it to
    /// MemberConversions.
    /// </summary>
    internal static void ReplaceClassMethodCall(ref string code, int endPosition) { MemberConversions.ConvertTypeMember(ref code, endPosition); }
    internal static void ReplaceFieldMethodCall(ref string code, int endPosition) { MemberConversions.ConvertFieldInfoMember(ref code, endPosition); }
    internal static void ReplaceConstructorMethodCall(ref string code, int endPosition) { MemberConversions.ConvertConstructorInfoMember(ref code, endPosition); }
    /// <summary>
    /// The string and BitArray wrappers keep the caller's positions by reference, so moves the
    /// callee makes are seen by the caller.
    /// </summary>
    internal static void ReplaceStringMethodCall(ref string code, string callingCode, ref int startPosition, ref int endPosition) { MemberConversion.ConvertStringMethod(ref code, callingCode, ref startPosition, ref endPosition); }
    internal static void ReplaceBitSetMethodCall(ref string code, string callingCode, ref int startPosition, ref int endPosition) { MemberConversions.ConvertBitArrayMember(ref code, callingCode, ref startPosition, ref endPosition); }
    /// <summary>
    /// File members go to _g706, like Date members above, with the positions by reference.
    /// </summary>
    internal static void ReplaceFileMethodCall(ref string code, string callingCode, ref int startPosition, ref int endPosition) { _g706._g742(ref code, callingCode, ref startPosition, ref endPosition); }

    /// <summary>
    /// A nullable of a primitive type is held as its Java wrapper; one of neither a primitive nor
    /// an enum is a nullable struct.
    /// </summary>
    internal static void ReplaceNullableMethodCall(ref string code, string callingCode, string typeArguments, bool isNullablePrimitive, bool isNullableEnum, ref int startPosition, ref int endPosition)
    {
        // Removes outer whitespace, then every leading '<' and trailing '>': " <int> " gives
        // "int", and "<List<int>>" gives "List<int".
        string underlyingType = typeArguments.Trim().TrimStart('<').TrimEnd('>').Trim();
        // The struct flag is true only when neither flag is set: primitive false and enum false
        // give true, while a nullable enum gives false. The type name passed is "Nullable" joined
        // directly to the untrimmed typeArguments, so "<int>" gives "Nullable<int>".
        MemberConversions.ConvertNullableMember(ref code, callingCode, "Nullable" + typeArguments, isNullablePrimitive, !isNullablePrimitive && !isNullableEnum, underlyingType, ref startPosition, ref endPosition);
    }
}
