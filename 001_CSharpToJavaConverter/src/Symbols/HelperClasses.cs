/*
 * Supplies the Java source text for an EventArgs class and a generic EventHandler interface, both
 * declared in the package named by JavaTargetHelperClasses.HelperClassPackageName.
 */
using System;

namespace Symbols
{
    internal static class HelperClasses
    {

        internal static string EventArgsText
        {
            get
            {
                // Lines end in CRLF and members are indented with a tab. The class has a public
                // static Empty field and an empty public constructor.
                return
                    "package " + JavaTargetHelperClasses.HelperClassPackageName + ";" + "\r\n" +
                    "\r\n" +
                    "public class EventArgs" + "\r\n" +
                    "{" + "\r\n" +
                    "\t" + "public static EventArgs Empty;" + "\r\n" +
                    "\r\n" +

                    "\t" + "public EventArgs()" + "\r\n" +
                    "\t" + "{" + "\r\n" +
                    "\t" + "}" + "\r\n" +

                    "}";
            }
        }

        internal static string EventHandlerText
        {
            get
            {
                // The interface bounds T by EventArgs, so the EventArgs text must be written to
                // the same package for it to compile. Its single invoke method lets it serve as a
                // lambda target.
                return
                    "package " + JavaTargetHelperClasses.HelperClassPackageName + ";" + "\r\n" +
                    "\r\n" +

                    "@FunctionalInterface" + "\r\n" +
                    "public interface EventHandler<T extends EventArgs>" + "\r\n" +
                    "{" + "\r\n" +
                    "\t" + "void invoke(Object sender, T e);" + "\r\n" +
                    "}";
            }
        }

    }
}
