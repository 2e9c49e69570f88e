/*
 * Exposes four on/off conversion options as static bool properties backed by TorbeLio's string
 * option store. Each getter fetches the value under its key, falls back to a default string when
 * nothing is stored, and parses the result with Convert.ToBoolean. Each setter writes the
 * lower-cased bool text, so a set followed by a get returns the same value.
 */
using System;

internal static class GlobalSettings
{
    /// <summary>
    /// These strings are the storage keys, so renaming one makes values already stored under it
    /// unreachable, and the getter falls back to its default.
    /// </summary>
    private const string
        AutomaticPropertiesToFieldsKey = "Convert automatic properties to fields",
        AdjustSyntaxOfDotNetSystemCallsKey = "Adjust syntax for .net system calls",
        SelfAssignmentPostfixKey = "Self Assignment Postfix",
        MethodOverloadsForOptionalParametersKey = "Generate overloads for optional parameters";

    internal static bool AutomaticPropertiesToFields
    {
        // Convert.ToBoolean accepts only "true" or "false" in any letter case; any other stored
        // text throws FormatException here.
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(
                AutomaticPropertiesToFieldsKey, "false"));
        }
        set
        {
            // bool.ToString gives "True" or "False", so lowering it stores "true" or "false",
            // matching the default strings.
            TorbeLio.SetOptionValue(
                AutomaticPropertiesToFieldsKey, value.ToString().ToLower());
        }
    }

    internal static bool AdjustSyntaxOfDotNetSystemCalls
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(
                AdjustSyntaxOfDotNetSystemCallsKey, "false"));
        }
        set
        {
            TorbeLio.SetOptionValue(
                AdjustSyntaxOfDotNetSystemCallsKey, value.ToString().ToLower());
        }
    }

    internal static bool SelfAssignmentPostfix
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(
                SelfAssignmentPostfixKey, "false"));
        }
        set
        {
            TorbeLio.SetOptionValue(
                SelfAssignmentPostfixKey, value.ToString().ToLower());
        }
    }

    internal static bool MethodOverloadsForOptionalParameters
    {
        get
        {
            // Unlike the other three options, this one is on when nothing has been stored.
            return Convert.ToBoolean(TorbeLio.GetOptionValue(
                MethodOverloadsForOptionalParametersKey, "true"));
        }
        set
        {
            TorbeLio.SetOptionValue(
                MethodOverloadsForOptionalParametersKey, value.ToString().ToLower());
        }
    }
}
