/*
 * Builds the ParseErrorDelegate handed to parsing code by binding it to a new ParseErrorRelay for
 * the listener.
 */
using HAPI;

namespace HAPI
{
    internal class ParseErrorCallbackFactory
    {
        public static ParseErrorDelegate GetParseErrorCallback(ParseListener parseListener)
        {
            ParseErrorRelay relay = new ParseErrorRelay(parseListener);
            // The delegate's target keeps the relay, and through it the listener, reachable for as
            // long as the delegate lives.
            return new ParseErrorDelegate(relay.ParseError);
        }
    }
}
