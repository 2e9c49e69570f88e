/*
 * Holds three conversion options as flags loaded once from TorbeLio user values in the static
 * constructor, defaulting to true for braces and false for the other two. Each setter updates the
 * cached flag and writes it back as lowercase "true" or "false", a form Convert.ToBoolean reads.
 */
using System;

internal static class ObjSettings
{
	/// <summary>
	/// Storage keys; the constructor repeats these strings as literals, so both places must change
	/// together.
	/// </summary>
	private const string IncludeBracesKey = "Include Braces on Single Statement Blocks";

	private const string SelfAssignmentPostfixKey = "Self Assignment Postfix";

	private const string AdjustSystemCallsKey = "Adjust syntax for .net system calls";

	private static bool includeBraces;

	private static bool selfAssignmentPostfix;

	private static bool adjustSystemCalls;

	static ObjSettings()
	{
		includeBraces = Convert.ToBoolean(TorbeLio.GetUserValue("Include Braces on Single Statement Blocks", "true"));
		selfAssignmentPostfix = Convert.ToBoolean(TorbeLio.GetUserValue("Self Assignment Postfix", "false"));
		adjustSystemCalls = Convert.ToBoolean(TorbeLio.GetUserValue("Adjust syntax for .net system calls", "false"));
	}

	/// <summary>
	/// Empty on purpose: calling any static member forces the static constructor to run, loading
	/// the settings.
	/// </summary>
	internal static void Ping()
	{
	}

	internal static bool AdjustSystemCalls
	{
		get
		{
			return adjustSystemCalls;
		}
		set
		{
			adjustSystemCalls = value;
			TorbeLio.SetUserValue("Adjust syntax for .net system calls", adjustSystemCalls.ToString().ToLower());
		}
	}

	internal static bool IncludeBraces
	{
		get
		{
			return includeBraces;
		}
		set
		{
			includeBraces = value;
			TorbeLio.SetUserValue("Include Braces on Single Statement Blocks", includeBraces.ToString().ToLower());
		}
	}

	internal static bool SelfAssignmentPostfix
	{
		get
		{
			return selfAssignmentPostfix;
		}
		set
		{
			selfAssignmentPostfix = value;
			TorbeLio.SetUserValue("Self Assignment Postfix", selfAssignmentPostfix.ToString().ToLower());
		}
	}
}
