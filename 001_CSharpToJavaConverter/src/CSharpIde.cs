using System;
using System.Windows.Forms;
using Microsoft.Win32;

internal static class CSharpIde
{

	/// <summary>One of the application settings properties.</summary>
	private const string SelfAssignmentPostfixKey = "Self Assignment Postfix";

	/// <summary>One of the application settings properties.</summary>
	private const string AdjustSyntaxForNetSystemCallsKey = "Adjust syntax for .net system calls";

	/// <summary>
	/// Defaults to false. CSharpMemberDetails reads it to decide whether System. names use the
	/// _a1352._a1357 lookups.
	/// </summary>
	internal static bool AdjustSyntaxForNetSystemCalls
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetUserValue(AdjustSyntaxForNetSystemCallsKey, "false"));
		}
		set
		{
			TorbeLio.SetUserValue(AdjustSyntaxForNetSystemCallsKey, value.ToString().ToLower());
		}
	}

	/// <summary>Get or set whether self assignment is converted as a postfix operator.</summary>
	///
	/// <returns>True for converting of self assignment as a Postfix operator, false otherwise.</returns>
	internal static bool SelfAssignmentPostfix
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetUserValue(SelfAssignmentPostfixKey, "false"));
		}
		set
		{
			// Stored in lowercase, which Convert.ToBoolean reads back.
			TorbeLio.SetUserValue(SelfAssignmentPostfixKey, value.ToString().ToLower());
		}
	}
}
