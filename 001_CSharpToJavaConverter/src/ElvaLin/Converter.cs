/*
 * Holds the mutable state of a C# to Java conversion pass. ConverterState is the hub: it keeps
 * stacks of CSharpContextItem (one per enclosing context, innermost on top) and ItemPair entries,
 * plus the output buffer and text waiting to be emitted. The Current... properties read the top
 * context item and fall back to "" or false when the stack is empty. Each class's Clone starts
 * from MemberwiseClone, which copies fields shallowly, then replaces the collection fields with
 * the result of ElvaLin.CloneHelper.Clone; for the two stacks it also passes item => item.Clone so
 * each element is cloned too.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;

#endregion

namespace ElvaLin
{
    internal class TaggedText
    {
        internal ElvaLin.StateTag StateTag;
        internal string Text;

        /// <summary>
        /// Appends Text only when it is non-empty; Text has no initializer, so it must be assigned
        /// before calling this, or the Length check throws NullReferenceException.
        /// </summary>
        internal void Update(StringBuilder sb)
        {
            if (this.Text.Length > 0)
            {
                sb.Append(this.Text);
            }
        }
    }

    /// <summary>
    /// The three string fields start as "" rather than null, so callers can append to them or test
    /// their Length without a null check.
    /// </summary>
    internal class ItemPair
    {
        internal ElvaLin.StateTag StateTag;
        internal HeaderParseState State;
        internal bool IsParameterizedProperty;
        internal bool IsStaticMember;
        internal string PrecedingKeyword;
        internal string AccessorDeclarations = "";
        internal string OtherTokens = "";
        internal string FormParameterSuffix = "";

        /// <summary>
        /// Items built this way always start in HeaderParseState.HeaderState; use the other
        /// constructor to choose the state.
        /// </summary>
        internal ItemPair(StateTag stateTag, string precedingKeyword)
        {
            this.StateTag = stateTag;
            this.State = HeaderParseState.HeaderState;
            this.PrecedingKeyword = precedingKeyword;
        }

        internal ItemPair(StateTag stateTag, ParserState state, string precedingKeyword)
        {
            this.StateTag = stateTag;
            this.State = state;
            this.PrecedingKeyword = precedingKeyword;
        }

        /// <summary>
        /// Every field is a value type or a string, and strings are immutable, so the shallow
        /// MemberwiseClone is enough to make a copy whose fields can be reassigned without
        /// affecting the original.
        /// </summary>
        internal ItemPair Clone
        {
            get
            {
                ItemPair item = (ItemPair)this.MemberwiseClone();
                return item;
            }
        }
    }

    internal class CSharpContextItem
    {
        internal string CodeElementName;
        internal string ClassName;
        internal bool IsConstructor;
        internal bool IsStatic;
        internal bool ImplementsPresent;
        internal bool IsOverride;
        internal List<string> TypePriorityQualifications;
        internal List<PriorityQualifierItem> PriorityQualifierItems = new List<PriorityQualifierItem>();
        internal List<MethodAmbiguityItem> MethodAmbiguityItems = new List<ElvaLin.MethodAmbiguityItem>();
        internal HashSet<Node> NodesHavingContextType = new HashSet<ElvaLin.Node>();

        /// <summary>
        /// localVariables is enumerated with foreach, so passing null throws; an empty set just
        /// skips the variable loop. typePriorityQualifications is stored as the same reference, not
        /// copied.
        /// </summary>
        internal CSharpContextItem(string namespaceName, string className, int startIndex, bool isConstructor, bool isStatic, bool implementsPresent, List<string> typePriorityQualifications, HashSet<LocalVariable> localVariables)
        {
            this.CodeElementName = namespaceName;
            this.ClassName = className;
            this.IsConstructor = isConstructor;
            this.IsStatic = isStatic;
            this.ImplementsPresent = implementsPresent;
            // The priority qualifier lookup receives CodeElementName, which comes from the
            // namespaceName parameter, and the class name.
            this.PriorityQualifierItems = ElvaLin.PriorityQualifiers.GetPriorityQualifierItems(this.CodeElementName, this.ClassName);
            this.TypePriorityQualifications = typePriorityQualifications;

            HashSet<TypeReference> baseTypes;
            // For each local, context types are registered for its own type name and then for
            // every base type found for its qualified type name; GetBaseTypes may return null,
            // which is treated as no base types.
            foreach (LocalVariable localVariable in localVariables)
            {
                ElvaLin.TypeLookup.AddContextTypes(localVariable.TypeName, localVariable.StartIndex, this.NodesHavingContextType);
                baseTypes = ElvaLin.Globals.CStyle.GetBaseTypes(localVariable.QualifiedTypeName, localVariable.StartIndex);
                if (baseTypes != null)
                {
                    foreach (TypeReference baseType in baseTypes)
                    {
                        ElvaLin.TypeLookup.AddContextTypes(baseType.Name, baseType.StartIndex, this.NodesHavingContextType);
                    }
                }
            }

            // An empty class name skips the base type lookup for the enclosing class; otherwise
            // its base types are looked up at startIndex and added to the same
            // NodesHavingContextType set.
            if (this.ClassName.Length > 0)
            {
                HashSet<TypeReference> classBaseTypes = ElvaLin.Globals.CStyle.GetBaseTypes(this.ClassName, startIndex);
                if (classBaseTypes != null)
                {
                    foreach (TypeReference baseType in classBaseTypes)
                    {
                        ElvaLin.TypeLookup.AddContextTypes(baseType.Name, baseType.StartIndex, this.NodesHavingContextType);
                    }
                }
            }
        }

        internal CSharpContextItem Clone
        {
            get
            {
                // MemberwiseClone alone would leave the clone sharing these four collections with
                // the original, so each is replaced by the CloneHelper result; null is passed as
                // the element clone function for all of them.
                CSharpContextItem item = (CSharpContextItem)this.MemberwiseClone();
                item.PriorityQualifierItems = ElvaLin.CloneHelper.Clone<PriorityQualifierItem>(this.PriorityQualifierItems, null);
                item.MethodAmbiguityItems = ElvaLin.CloneHelper.Clone<MethodAmbiguityItem>(this.MethodAmbiguityItems, null);
                item.TypePriorityQualifications = ElvaLin.CloneHelper.Clone<string>(this.TypePriorityQualifications, null);
                item.NodesHavingContextType = ElvaLin.CloneHelper.Clone<Node>(this.NodesHavingContextType, null);
                return item;
            }
        }
    }

    internal class ConverterState
    {
        internal ConversionOptions ConversionOptions;
        internal bool IsNamespaceDeclared;
        internal bool IsNamespaceContentStarted;
        internal bool IsUsingOrExternPresent;
        internal bool IsPartialClassOrMethodPresent;
        internal bool AttributeToBeProcessed;
        internal bool AwaitStatementPresent;
        internal bool ClassDefinitionLineContinues;
        internal bool EnumProcessed;

        /// <summary>
        /// The top item of each stack is the one in effect; the properties below read
        /// ContextItems.Peek().
        /// </summary>
        internal Stack<CSharpContextItem> ContextItems = new Stack<CSharpContextItem>();
        internal Stack<ItemPair> ItemPairs = new Stack<ItemPair>();
        internal Stack<string> NamespaceClassStack = new Stack<string>();
        internal ElvaLin.CodeBuffer Buffer = new ElvaLin.CodeBuffer();
        internal List<string> SavedAccessorDeclarations = new List<string>();
        internal List<string> DeferredLines = new List<string>();
        internal Dictionary<string, string> Aliases = new Dictionary<string, string>();
        internal string DelayedSection = "";
        internal string PendingModifiers = "";
        internal string PendingAttributes = "";
        internal string PendingComments = "";
        internal string BaseClassCode = "";
        internal string BaseClassInvocation = "";

        internal ConverterState Clone
        {
            get
            {
                // Buffer and ConversionOptions are not replaced after MemberwiseClone, so the
                // clone refers to the same CodeBuffer and options objects as the original.
                ConverterState state = (ConverterState)this.MemberwiseClone();
                state.SavedAccessorDeclarations = ElvaLin.CloneHelper.Clone<string>(this.SavedAccessorDeclarations, null);
                state.DeferredLines = ElvaLin.CloneHelper.Clone<string>(this.DeferredLines, null);
                // When Aliases is null the clone keeps the null copied by MemberwiseClone;
                // otherwise it gets a new dictionary holding the same key/value pairs.
                if (this.Aliases != null)
                {
                    state.Aliases = new Dictionary<string, string>(this.Aliases);
                }
                // Context items and item pairs get item => item.Clone, so each element is cloned
                // through its own Clone property; the string lists and stack use null.
                state.ContextItems = ElvaLin.CloneHelper.Clone<CSharpContextItem>(this.ContextItems, item => item.Clone);
                state.ItemPairs = ElvaLin.CloneHelper.Clone<ItemPair>(this.ItemPairs, item => item.Clone);
                state.NamespaceClassStack = ElvaLin.CloneHelper.Clone<string>(this.NamespaceClassStack, null);
                return state;
            }
        }

        /// <summary>
        /// Example: with no context pushed this returns ""; after pushing one item for namespace
        /// "A" and then another for "B", it returns "B".
        /// </summary>
        internal string CurrentCodeElementName
        {
            get
            {
                if (this.ContextItems.Count > 0)
                    return this.ContextItems.Peek().CodeElementName;
                return "";
            }
        }

        internal bool CurrentImplementsPresent
        {
            get
            {
                return this.ContextItems.Count > 0 && this.ContextItems.Peek().ImplementsPresent;
            }
        }

        internal bool IsInConstructor
        {
            get
            {
                return this.ContextItems.Count > 0 && this.ContextItems.Peek().IsConstructor;
            }
        }

        internal string CurrentClassName
        {
            get
            {
                if (this.ContextItems.Count > 0)
                    return this.ContextItems.Peek().ClassName;
                return "";
            }
        }
    }
}
