/*
 * Tracks the mutable context a conversion pass carries: flags for the kind of member or block that
 * is open, stacks of enclosing type and statement contexts, pending names, current names, and a
 * rename map. Clone makes a snapshot whose stacks keep their order, while the local-name list and
 * rename map stay shared. The Current* properties read the top type context and fall back to "" or
 * false when none is open.
 */
using System.Collections.Generic;

namespace CSharpToJavaConverter
{
	internal class ConverterState
	{
		internal bool InsideMethod;
		internal bool InsideProperty;
		internal bool InsideConstructor;
		internal bool InsideStaticMember;
		internal bool InsideLoop;
		internal bool InsideSwitch;
		internal bool InsideTry;
		internal bool InsideLambda;
		/// <summary>
		/// Has no initializer, so it stays null until something assigns it.
		/// </summary>
		internal List<string> LocalNames;
		internal bool InsideInterface;
		internal bool InsideEnum;
		internal bool InsideStruct;
		internal Stack<TypeContext> TypeContexts = new Stack<TypeContext>();
		internal Stack<StatementContext> StatementContexts = new Stack<StatementContext>();
		internal Stack<string> PendingNames = new Stack<string>();
		internal string CurrentMethodName = "";
		internal string CurrentPropertyName = "";
		internal string CurrentNamespace = "";
		internal string CurrentFileName = "";
		internal Dictionary<string, string> RenamedIdentifiers = new Dictionary<string, string>();

		internal ConverterState()
		{
		}

		/// <summary>
		/// Each stacked context is copied through its own Clone, but LocalNames and
		/// RenamedIdentifiers are copied by reference, so changes to either show up in both states.
		/// </summary>
		internal ConverterState Clone
		{
			get
			{
				ConverterState copy = new ConverterState();

				//stacks enumerate from the top, so push back from the bottom up:
				TypeContext[] typeContexts = TypeContexts.ToArray();
				// With A pushed before B, ToArray gives [B, A], and walking it backwards pushes A
				// then B, so B ends up on top again.
				for (int index = typeContexts.Length - 1; index >= 0; index--)
					copy.TypeContexts.Push(typeContexts[index].Clone);

				StatementContext[] statementContexts = StatementContexts.ToArray();
				for (int index = statementContexts.Length - 1; index >= 0; index--)
					copy.StatementContexts.Push(statementContexts[index].Clone);

				string[] pendingNames = PendingNames.ToArray();
				for (int index = pendingNames.Length - 1; index >= 0; index--)
					copy.PendingNames.Push(pendingNames[index]);

				copy.InsideMethod = InsideMethod;
				copy.InsideProperty = InsideProperty;
				copy.CurrentMethodName = CurrentMethodName;
				copy.CurrentPropertyName = CurrentPropertyName;
				copy.InsideConstructor = InsideConstructor;
				copy.InsideStaticMember = InsideStaticMember;
				copy.InsideLoop = InsideLoop;
				copy.InsideSwitch = InsideSwitch;
				copy.InsideTry = InsideTry;
				copy.InsideLambda = InsideLambda;
				copy.LocalNames = LocalNames;
				copy.InsideInterface = InsideInterface;
				copy.InsideEnum = InsideEnum;
				copy.InsideStruct = InsideStruct;
				copy.CurrentNamespace = CurrentNamespace;
				copy.CurrentFileName = CurrentFileName;
				copy.RenamedIdentifiers = RenamedIdentifiers;
				return copy;
			}
		}

		internal string CurrentTypeName
		{
			get
			{
				// Peek is only called after the count check, so an empty stack returns "" instead
				// of throwing.
				if (TypeContexts.Count > 0)
					return TypeContexts.Peek().Name;
				return "";
			}
		}

		internal bool CurrentTypeFlag
		{
			get
			{
				return TypeContexts.Count > 0 && TypeContexts.Peek().Flag;
			}
		}

		internal string CurrentTypeFullName
		{
			get
			{
				if (TypeContexts.Count > 0)
					return TypeContexts.Peek().FullName;
				return "";
			}
		}
	}
}
