/// <summary>
/// The sample snippets offered in the Snippet pane's Samples menu. Samples.cs and SampleLoader.cs
/// name the attributes sample differently, so both names stand for the one sample.
/// </summary>
public enum Sample
{
	Attributes,
	AttributesSample = Attributes,
	Collections,
	EventsAndDelegates,
	GenericClasses,
	GenericMethods,
	GenericsMisc,
	Inheritance,
	OperatorOverloading,
	Properties,
	SwitchExpressions,
	TypeComparisonAndCasting,
	UnmanagedDLLAccess,
	VariableDeclarations
}
