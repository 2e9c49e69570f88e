/*
 * Holds the ten fields of one record. The constructor fills seven of them and leaves _a1426,
 * _a1542 and _a393 at null, so a caller must create the _a1426 list before adding to it.
 */
using System.Collections.Generic;

/// <summary>
/// A record of _a1914, _a462, with the fields its callers read and set.
/// </summary>
internal class _a1540
{
	internal string _typeName;
	internal string SelfReferenceName;
	internal string _constructorName;
	internal string ExtensionInfo;
	internal bool Value4;
	internal int ArgumentCountModifier;
	internal bool _hasOverload;
	internal List<object> _a1426;
	internal string _a1542;
	internal string _a393;

	/// <summary>
	/// The parameters _typeName, _constructorName and _hasOverload share their fields' names, so
	/// the body needs this. for those three.
	/// </summary>
	internal _a1540(string _typeName, string selfReferenceName, string _constructorName, string extensionInfo, bool value4, int argumentCountModifier, bool _hasOverload)
	{
		this._typeName = _typeName;
		SelfReferenceName = selfReferenceName;
		this._constructorName = _constructorName;
		ExtensionInfo = extensionInfo;
		Value4 = value4;
		ArgumentCountModifier = argumentCountModifier;
		this._hasOverload = _hasOverload;
	}
}
