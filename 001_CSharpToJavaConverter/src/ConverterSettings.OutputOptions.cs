/*
 * Loads seven conversion options once, in the static constructor, from TorbeLio user values with a
 * default for each, and keeps them in static fields. Each property setter updates its field and
 * writes it back under the same key. Booleans are saved as lowercase "true" or "false" so the
 * constructor can parse them on the next load.
 */
using System;
using System.Collections.Generic;

internal static partial class ConverterSettings
{

	/// <summary>
	/// Changing any key string means values saved under the old key are no longer read and the
	/// default applies.
	/// </summary>
	private const string FilePerTypeKey = "File per Type";

	private const string RegionHandlingKey = "Handling of Region";

	private const string DictionaryToHashtableKey = "Dictionary to Hashtable";

	private const string OmitFinalKey = "Omit Final Keyword on Methods";

	private const string LegacyForEachKey = "Legacy ForEach Conversion";

	private const string BypassAttributeKey = "Bypass Attribute Conversion";

	private const string StringEqualsHelperKey = "Use String Equals Helper Method";

	/// <summary>
	/// The two region-handling values; "comment" is also the default when nothing is stored.
	/// </summary>
	internal const string RegionComment = "comment";

	internal const string RegionRemove = "remove";

	private static bool filePerType;

	private static string regionHandling;

	private static bool dictionaryToHashtable;

	private static bool omitFinal;

	private static bool legacyForEach;

	private static bool bypassAttributes;

	private static bool useStringEqualsHelper;

	/// <summary>
	/// Runs once before the first use of any member. Convert.ToBoolean accepts "true" or "false" in
	/// any case and throws FormatException for other text, which then surfaces as a
	/// TypeInitializationException.
	/// </summary>
	static ConverterSettings()
	{
		ConverterSettings.filePerType = Convert.ToBoolean(TorbeLio.GetUserValue(ConverterSettings.FilePerTypeKey, "true"));
		ConverterSettings.regionHandling = TorbeLio.GetUserValue(ConverterSettings.RegionHandlingKey, ConverterSettings.RegionComment);
		ConverterSettings.dictionaryToHashtable = Convert.ToBoolean(TorbeLio.GetUserValue(ConverterSettings.DictionaryToHashtableKey, "false"));
		ConverterSettings.omitFinal = Convert.ToBoolean(TorbeLio.GetUserValue(ConverterSettings.OmitFinalKey, "false"));
		ConverterSettings.legacyForEach = Convert.ToBoolean(TorbeLio.GetUserValue(ConverterSettings.LegacyForEachKey, "false"));
		ConverterSettings.bypassAttributes = Convert.ToBoolean(TorbeLio.GetUserValue(ConverterSettings.BypassAttributeKey, "false"));
		ConverterSettings.useStringEqualsHelper = Convert.ToBoolean(TorbeLio.GetUserValue(ConverterSettings.StringEqualsHelperKey, "false"));
	}

	/// <summary>
	/// Has no body; calling it makes the runtime run the static constructor if it has not run yet,
	/// which loads all settings.
	/// </summary>
	internal static void Ping()
	{
	}

	internal static bool DictionaryToHashtable
	{
		get
		{
			return ConverterSettings.dictionaryToHashtable;
		}
		// Unlike the other setters, this one also calls z_a265.z_a266 before saving the value.
		set
		{
			ConverterSettings.dictionaryToHashtable = value;
			z_a265.z_a266();
			TorbeLio.SetUserValue(ConverterSettings.DictionaryToHashtableKey, ConverterSettings.dictionaryToHashtable.ToString().ToLower());
		}
	}

	internal static bool BypassAttributeConversion
	{
		get
		{
			return ConverterSettings.bypassAttributes;
		}
		set
		{
			ConverterSettings.bypassAttributes = value;
			TorbeLio.SetUserValue(ConverterSettings.BypassAttributeKey, ConverterSettings.bypassAttributes.ToString().ToLower());
		}
	}

	internal static bool UseStringEqualsHelper
	{
		get
		{
			return ConverterSettings.useStringEqualsHelper;
		}
		set
		{
			ConverterSettings.useStringEqualsHelper = value;
			TorbeLio.SetUserValue(ConverterSettings.StringEqualsHelperKey, ConverterSettings.useStringEqualsHelper.ToString().ToLower());
		}
	}

	internal static bool OmitFinalOnMethods
	{
		get
		{
			return ConverterSettings.omitFinal;
		}
		set
		{
			ConverterSettings.omitFinal = value;
			TorbeLio.SetUserValue(ConverterSettings.OmitFinalKey, ConverterSettings.omitFinal.ToString().ToLower());
		}
	}

	internal static bool LegacyForEachConversion
	{
		get
		{
			return ConverterSettings.legacyForEach;
		}
		set
		{
			ConverterSettings.legacyForEach = value;
			TorbeLio.SetUserValue(ConverterSettings.LegacyForEachKey, ConverterSettings.legacyForEach.ToString().ToLower());
		}
	}

	/// <summary>
	/// The text is stored as given, without lowercasing or checking it against RegionComment or
	/// RegionRemove.
	/// </summary>
	internal static string RegionHandling
	{
		get
		{
			return ConverterSettings.regionHandling;
		}
		set
		{
			ConverterSettings.regionHandling = value;
			TorbeLio.SetUserValue(ConverterSettings.RegionHandlingKey, ConverterSettings.regionHandling);
		}
	}

	internal static bool FilePerType
	{
		get
		{
			return ConverterSettings.filePerType;
		}
		set
		{
			ConverterSettings.filePerType = value;
			TorbeLio.SetUserValue(ConverterSettings.FilePerTypeKey, ConverterSettings.filePerType.ToString().ToLower());
		}
	}
}
