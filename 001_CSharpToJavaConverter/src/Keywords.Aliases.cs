/*
 * Adds a goto keyword string and exposes the Null, Super, This and New keyword values through
 * read-only wrapper properties.
 */
using System;
using System.Linq;

internal static partial class Keywords
{
	internal static readonly string Goto = "goto";

	internal static string NullKeyword
	{
		get
		{
			return Null;
		}
	}

	internal static string SuperKeyword
	{
		get
		{
			return Super;
		}
	}

	internal static string ThisKeyword
	{
		get
		{
			return This;
		}
	}

	internal static string NewKeyword
	{
		get
		{
			return New;
		}
	}
}
