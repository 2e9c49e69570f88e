/*
 * Stores and reads the converter's miscellaneous settings as text under fixed string keys through
 * TorbeLio.GetOptionValue and SetOptionValue. Each boolean property parses the stored text on
 * every read and writes lowercase "true" or "false" back. AddToTopOfFilesOption passes its text
 * through unchanged. No values are cached here, so each get reflects the latest set.
 */
using System;
using System.Windows.Forms;

static partial class Options
{
	/// <summary>
	/// Each getter and setter pair shares one of these keys, so editing a string changes the key
	/// used for both reads and writes of that option.
	/// </summary>
	private const string convertEvents = "Convert events";
	private const string addToTopOfFiles = "Add to top of files";
	private const string javaLambdas = "Java Lambdas";
	private const string syntaxOnlyConversion = "Syntax only conversion";
	private const string syntaxOnlyConvertObject = "Syntax only convert object";
	private const string syntaxOnlyConvertString = "Syntax only convert string";
	private const string convertAutomaticPropertiesToFields = "Convert automatic properties to fields";
	private const string selfAssignmentPostfix = "Self Assignment Postfix";
	private const string automaticOverloadsForOptionalParameters = "Generate overloads for optional parameters";

	internal static bool EventOptionConvertEvents
	{
		get
		{
			// Convert.ToBoolean accepts "true" or "false" in any letter case and throws
			// FormatException on any other text. The setters write lowercase, so a round trip
			// works.
			return Convert.ToBoolean(TorbeLio.GetOptionValue(Options.convertEvents, "true"));
		}
		set
		{
			TorbeLio.SetOptionValue(Options.convertEvents, value.ToString().ToLower());
		}
	}
	internal static string AddToTopOfFilesOption
	{
		get
		{
			// This option is kept as raw text with no boolean conversion.
			return TorbeLio.GetOptionValue(Options.addToTopOfFiles, "");
		}
		set
		{
			TorbeLio.SetOptionValue(Options.addToTopOfFiles, value);
		}
	}
	internal static bool JavaLambdasOption
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetOptionValue(Options.javaLambdas, "true"));
		}
		set
		{
			TorbeLio.SetOptionValue(Options.javaLambdas, value.ToString().ToLower());
		}
	}
	internal static bool SyntaxOnlyConversionOption
	{
		get
		{
			// The second argument of GetOptionValue is passed per option. Here it is "false", as
			// for the string, automatic property and postfix options. The event, lambda, object
			// and overload options pass "true".
			return Convert.ToBoolean(TorbeLio.GetOptionValue(Options.syntaxOnlyConversion, "false"));
		}
		set
		{
			TorbeLio.SetOptionValue(Options.syntaxOnlyConversion, value.ToString().ToLower());
		}
	}
	internal static bool SyntaxOnlyConvertObjectOption
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetOptionValue(Options.syntaxOnlyConvertObject, "true"));
		}
		set
		{
			TorbeLio.SetOptionValue(Options.syntaxOnlyConvertObject, value.ToString().ToLower());
		}
	}
	internal static bool SyntaxOnlyConvertStringOption
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetOptionValue(Options.syntaxOnlyConvertString, "false"));
		}
		set
		{
			TorbeLio.SetOptionValue(Options.syntaxOnlyConvertString, value.ToString().ToLower());
		}
	}
	internal static bool ConvertAutomaticPropertiesToFieldsOption
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetOptionValue(Options.convertAutomaticPropertiesToFields, "false"));
		}
		set
		{
			TorbeLio.SetOptionValue(Options.convertAutomaticPropertiesToFields, value.ToString().ToLower());
		}
	}
	internal static bool SelfAssignmentPostfixOption
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetOptionValue(Options.selfAssignmentPostfix, "false"));
		}
		set
		{
			TorbeLio.SetOptionValue(Options.selfAssignmentPostfix, value.ToString().ToLower());
		}
	}
	internal static bool AutomaticOverloadsForOptionalParametersOption
	{
		get
		{
			// The key text here does not match the property name, so searches on either will not
			// find the other.
			return Convert.ToBoolean(TorbeLio.GetOptionValue(Options.automaticOverloadsForOptionalParameters, "true"));
		}
		set
		{
			TorbeLio.SetOptionValue(Options.automaticOverloadsForOptionalParameters, value.ToString().ToLower());
		}
	}
}
