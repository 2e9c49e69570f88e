using System;

/// <summary>
/// The output file options that the encoding control and the file writers read, which had no
/// holder, stored like the other options; and RegionHandling under the name FileProcessing uses.
/// A missing value gives UTF-8 without a byte-order mark and the override annotations kept.
/// </summary>
static partial class UserSettings
{
	private const string DefaultOutputEncodingKey = "Default Output Encoding";
	private const string IncludeBOMForUTF8OutputKey = "Include BOM for UTF-8 Output";
	private const string OmitOverrideAnnotationKey = "Omit Override Annotation";

	internal static int DefaultOutputEncoding
	{
		get
		{
			return Convert.ToInt32(TorbeLio.GetOptionValue(DefaultOutputEncodingKey, "65001"));
		}

		set
		{
			TorbeLio.SetOptionValue(DefaultOutputEncodingKey, value.ToString());
		}
	}

	internal static bool IncludeBOMForUTF8Output
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetOptionValue(IncludeBOMForUTF8OutputKey, "false"));
		}

		set
		{
			TorbeLio.SetOptionValue(IncludeBOMForUTF8OutputKey, value.ToString().ToLower());
		}
	}

	internal static bool OmitOverrideAnnotation
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetOptionValue(OmitOverrideAnnotationKey, "false"));
		}

		set
		{
			TorbeLio.SetOptionValue(OmitOverrideAnnotationKey, value.ToString().ToLower());
		}
	}

	internal static string RegionHandling => ConversionSettings.RegionHandling;
}
