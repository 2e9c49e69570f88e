using System.Collections.Generic;

/// <summary>
/// The name the helper class record uses for the delegate interfaces DelegateConverter generates;
/// it calls the existing one.
/// </summary>
internal static class ClassHelpers
{
    internal static IEnumerable<string> DynamicallyGeneratedDelegateInterfaceText { get { return DelegateConverter.DelegateInterfaces; } }
}
