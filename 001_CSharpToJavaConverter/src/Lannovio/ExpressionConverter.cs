/*
 * Binds the visitor base's type argument to string and forwards its ConversionOptions to the base
 * constructor; the class itself stays abstract.
 */
using Microsoft.CSharp;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Lannovio
{
    internal abstract class ExpressionConverter : CSharpVisitor<string>
    {
        internal ExpressionConverter(ConversionOptions classes) : base(classes)
        {

        }
    }
}
