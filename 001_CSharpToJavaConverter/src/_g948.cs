/// <summary>
/// The _g706 build's name for the Java 8 options (ctlJava8Options: lambdas, then the
/// @FunctionalInterface annotation); each member reads the existing one.
/// </summary>
internal static class _g948
{
    internal static bool _g953 { get { return Settings.JavaLambdas; } }
    internal static bool _g954 { get { return JavaTargetOptions.FunctionalInterfaceAnnotation; } }
}
