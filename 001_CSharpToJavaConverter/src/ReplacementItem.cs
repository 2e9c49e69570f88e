/// <summary>
/// One member replacement rule of a class: the member it replaces, which uses of it it applies to
/// (instance, static or constructor calls) and what it puts in their place.
/// </summary>
internal partial class ReplacementItem
{
	internal string original;
	internal bool instanceMethodReplacement;
	internal bool staticMethodReplacement;
	internal bool ctorReplacement;
	internal int ctorOverloadArgCount;
	internal string replaceWith;
	internal bool onlyWhenNoItemOfTypeFollows;
	internal bool discardType;
	internal bool discardLeadingArgument;
	internal string prefixString;
	internal int typeArgCount;
	internal bool isError;
	internal string errorMessage;

	internal ReplacementItem(string original, bool instanceMethodReplacement, bool staticMethodReplacement, bool ctorReplacement, int ctorOverloadArgCount, string replaceWith, bool onlyWhenNoItemOfTypeFollows, bool discardType, bool discardLeadingArgument, string prefixString, int typeArgCount, bool isError, string errorMessage)
	{
		this.original = original;
		this.instanceMethodReplacement = instanceMethodReplacement;
		this.staticMethodReplacement = staticMethodReplacement;
		this.ctorReplacement = ctorReplacement;
		this.ctorOverloadArgCount = ctorOverloadArgCount;
		this.replaceWith = replaceWith;
		this.onlyWhenNoItemOfTypeFollows = onlyWhenNoItemOfTypeFollows;
		this.discardType = discardType;
		this.discardLeadingArgument = discardLeadingArgument;
		this.prefixString = prefixString;
		this.typeArgCount = typeArgCount;
		this.isError = isError;
		this.errorMessage = errorMessage;
	}

	internal ReplacementItem Copy
	{
		get
		{
			return (ReplacementItem)MemberwiseClone();
		}
	}

	// Other names the callers use for the fields above (JavaType's MethodJavaNameAndCSharpName):
	// the member, the method flag, the instance flag, the replacement and the argument count.
	internal ref string CSharpName => ref original;
	internal ref bool IsStatic => ref staticMethodReplacement;
	internal ref bool IsUncertain => ref instanceMethodReplacement;
	internal ref string JavaName => ref replaceWith;
	internal ref int ParameterCount => ref ctorOverloadArgCount;
}
