
/*
 * Holds one event entry: a type name, the _g1903 expression produced for it, the variable's name
 * and package, and flags for class membership, declaration and invocation. The public constructor
 * fills every field except DeclaringMethodName, which stays empty until it is set directly. Clone
 * makes a field-by-field copy.
 */
namespace CSharpToJavaConverter
{
    #region Event Class

    internal class EventEntry
    {
        internal _g1903 GeneratedExpression;
        internal string Name = "";
        internal string VariableName = "";
        internal string PackageName = "";
        internal bool IsClassMember = false;
        internal bool IsFieldOrVariableDeclaration = false;
        internal bool IsMethodInvocation = false;
        internal string DeclaringMethodName = ""; // declaringMethodName
        /// <summary>
        /// Used only by Clone, which then assigns every field itself.
        /// </summary>
        private EventEntry() { }

        internal EventEntry(string typeName, _g1903 generatedExpr, string variableName, string variableNamespace, bool bIsClassMember,
            bool bIsFieldOrVariableDeclaration, bool bIsMethodInvocation)
        {
            Name = typeName;
            GeneratedExpression = generatedExpr;
            VariableName = variableName;
            PackageName = variableNamespace;
            IsClassMember = bIsClassMember;
            IsFieldOrVariableDeclaration = bIsFieldOrVariableDeclaration;
            IsMethodInvocation = bIsMethodInvocation;
        }

        /// <summary>
        /// Each read builds a new entry, so a caller that needs one copy must keep the returned
        /// object rather than reading Clone again.
        /// </summary>
        internal EventEntry Clone
        {
            get
            {
                EventEntry node = new EventEntry();
                node.Name = this.Name;
                node.GeneratedExpression = this.GeneratedExpression;
                node.VariableName = this.VariableName;
                node.PackageName = this.PackageName;
                node.IsClassMember = this.IsClassMember;
                node.IsFieldOrVariableDeclaration = this.IsFieldOrVariableDeclaration;
                node.IsMethodInvocation = this.IsMethodInvocation;
                node.DeclaringMethodName = this.DeclaringMethodName;
                return node;
            }
        }
    }
    #endregion
}
