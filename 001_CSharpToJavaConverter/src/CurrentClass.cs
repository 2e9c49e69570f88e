/// <summary>
/// The type being converted, under the name HelperMethods uses; each member reads the conversion
/// context (ConversionContext, TypeInfo_2), the method type parameters or the attribute option.
/// </summary>
internal static class CurrentClass
{
	internal static string Name => ConversionContext.CurrentTypeName;
	internal static bool IsGeneric => ConversionContext.CurrentTypeParameterCount > 0;
	internal static bool IsInterface => ConversionContext.IsInterfaceName(TypeInfo_2.CurrentType);
	internal static bool IsTypeParameter(string name) => TypeInfo_2.TypeParameters.Contains(name);
	internal static bool PreserveAttributes => ConversionSettings.BypassAttributeConversion;

	/// <summary>
	/// True for a type parameter of the method being converted.
	/// </summary>
	internal static bool IsMethodTypeParameter(string name)
	{
		int typeIndex, typeArgumentIndex;
		MethodTypeParameters.FindIndexes(name, "", out typeIndex, out typeArgumentIndex);
		return typeIndex > -1;
	}
}
