using System.Reflection;

[assembly: AssemblyTitle("C# to Java Converter")]
[assembly: AssemblyProduct("C# to Java Converter")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CSharpToJava.Tests")]
