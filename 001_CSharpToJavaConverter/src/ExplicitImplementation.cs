using System.Collections.Generic;
using System.Text;

/// <summary>
/// A method that implements an interface method explicitly, as in "void IComparer.Compare(". The
/// implementations of one name and one parameter list are kept together under GetKey, so that a
/// class implementing it for several interfaces gets one dispatching method.
/// </summary>
internal class ExplicitImplementation
{
	internal string MethodName;
	internal string InterfaceName;
	internal List<ParameterInfo> Parameters;
	internal bool Handled;

	internal ExplicitImplementation(string methodName, string interfaceName, List<ParameterInfo> parameters)
	{
		MethodName = methodName;
		InterfaceName = interfaceName;
		Parameters = parameters;
	}

	/// <summary>
	/// The method name followed by the type of each parameter.
	/// </summary>
	internal static string GetKey(string methodName, List<ParameterInfo> parameters)
	{
		StringBuilder key = new StringBuilder(methodName);
		if (parameters != null)
		{
			foreach (ParameterInfo parameter in parameters)
			{
				key.Append(',' + parameter.TypeName + parameter.GenericArguments + parameter.ArraySuffix);
			}
		}
		return key.ToString();
	}
}
