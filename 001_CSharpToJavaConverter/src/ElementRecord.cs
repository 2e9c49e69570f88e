/*
 * Bundles a source element with its name, kind, text and two string lists, all set by the
 * constructor without checks.
 */
using System.Collections.Generic;

internal class ElementRecord
{
	internal SourceElement Element;
	internal string Name;
	internal string Kind;
	internal string Text;
	internal List<string> Items;
	internal List<string> ExtraItems;

	/// <summary>
	/// Lists are kept by reference, so later changes by the caller show here.
	/// </summary>
	internal ElementRecord(SourceElement element, string name, string kind, string text, List<string> items, List<string> extraItems)
	{
		Element = element;
		Name = name;
		Kind = kind;
		Text = text;
		Items = items;
		ExtraItems = extraItems;
	}
}
