/*
 * Abstract base that is generic over T; deriving classes must pass a ConversionOptions to its
 * internal constructor.
 */
using Microsoft.CSharp;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Lannovio
{
    internal abstract class CSharpVisitor<T>
    {
        internal CSharpVisitor(ConversionOptions classes)
        {

        }
    }
}
