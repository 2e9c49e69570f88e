using CSharpToJavaConverter.NorreDex;

namespace CSharpToJavaConverter.NorreDex {
  // brace depth of a type declaration while scanning the source lines
  internal class TypeScope {
    /// <summary>
    /// Reaches zero when the closing brace of the type is read, which pops the scope.
    /// </summary>
    internal int BraceDepth;
    internal TypeScope() {
      BraceDepth = 0;
    }
  }
}
