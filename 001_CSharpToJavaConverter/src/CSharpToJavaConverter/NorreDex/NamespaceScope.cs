using CSharpToJavaConverter.NorreDex;

namespace CSharpToJavaConverter.NorreDex {
  // brace depth of a namespace declaration while scanning the source lines
  internal class NamespaceScope {
    /// <summary>
    /// Reaches zero at the namespace's closing brace, which pops the namespace.
    /// </summary>
    internal int BraceDepth;
    public NamespaceScope() {
    }
  }
}
