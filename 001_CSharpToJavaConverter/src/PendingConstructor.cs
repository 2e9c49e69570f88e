/*
 * Holds one constructor waiting to be converted: its name, body text, static and chained-call
 * flags, handled state, parameters and statements.
 */
using System;
using System.Collections.Generic;

internal class PendingConstructor
{
	internal string Name;
	internal string Body;
	internal bool IsStatic;
	internal bool HasChainedCall;
	internal bool IsHandled;
	internal List<_g523> Parameters = new List<_g523>();
	internal System.Collections.Generic.List<ElvaLin_g930> Statements = new System.Collections.Generic.List<ElvaLin_g930>();

	internal PendingConstructor(string name, string body, bool isStatic, bool hasChainedCall)
	{
		Name = name;
		Body = body;
		IsStatic = isStatic;
		HasChainedCall = hasChainedCall;
		// Replaces the empty list from the field initializer with the list _g606._g73 builds from
		// the name.
		Parameters = _g606._g73(Name, Name);
	}
	private PendingConstructor() { }

	internal PendingConstructor Copy
	{
		get
		{
			// The private constructor leaves both lists empty. Parameters are copied item by item
			// into the new list, but Statements is the same list object, so a change through
			// either instance shows in both.
			PendingConstructor copy = new PendingConstructor();
			if (Parameters != null && Parameters.Count > 0)
			{
				_g523[] items = new _g523[Parameters.Count];
				Parameters.CopyTo(items, 0);
				copy.Parameters.AddRange(items);
			}
			copy.IsStatic = this.IsStatic;
			copy.Name = this.Name;
			copy.Body = this.Body;
			copy.HasChainedCall = this.HasChainedCall;
			copy.IsHandled = this.IsHandled;
			copy.Statements = this.Statements;
			return copy;
		}
	}
}
