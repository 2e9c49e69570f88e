/*
 * Declares shared enumerations for lookup passes, scope levels, method origins and code flavors,
 * plus three callback delegate signatures; none of it holds state or logic.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// With no explicit values, members number from 0 in declaration order, so
/// TypesIndexersAndAssemblyBaseClassMembers is 0 and UserBaseClassMembers is 3.
/// </summary>
internal enum LookupPass
{
	TypesIndexersAndAssemblyBaseClassMembers,
	BaseClasses,
	Members,
	UserBaseClassMembers
}
internal enum ScopeLevel
{
	Local,
	ClassLevel,
	Global
}
internal enum MethodOrigin
{
	ClassMethods,
	GlobalMethods,
	OuterClassStaticMethods,
	OuterClassInstanceMethods,
	DelegateVariable
}
internal enum CodeFlavor
{
	CLI,
	Native
}
internal delegate void ActionHandler();
internal delegate void MessageHandler(string message, bool firstFlag, bool secondFlag);
internal delegate bool ConditionHandler();
