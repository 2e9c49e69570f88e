using Java_Target;

/// <summary>
/// The generics step the main pass runs on each line before it is classified, under the name it
/// uses; it calls the existing one (TargetSnippets): a primitive type argument becomes its
/// wrapper class, as Java generics take no primitive types.
/// </summary>
internal static partial class GenericsConverter
{
    internal static void Convert(ref string line) { TargetSnippets.ConvertPrimitiveTypeArguments(ref line); }
}
