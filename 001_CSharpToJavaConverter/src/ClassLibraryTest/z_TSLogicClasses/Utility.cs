/*
 * String helpers that wrap text with a dot or parenthesis, e.g. "Foo" becomes ".Foo", "Foo." or
 * "Foo(".
 */
using System.Windows.Forms;

using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;





namespace ClassLibraryTest.z_TSLogicClasses
{
static class Utility
{
public static string WithLeadingDot(string text)
{return "." + text;}

public static string WithTrailingDot(string text)
{return text + ".";}

public static string WithOpenParen(string text)
{return text + "(";}
}
}
