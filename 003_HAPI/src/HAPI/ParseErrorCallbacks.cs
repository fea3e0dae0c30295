/*
 * Builds a ParseErrorHandler for a parse listener by binding the ParseError method of a fresh
 * ParseErrorForwarder, which the delegate keeps reachable.
 */
using Core;

namespace HAPI
{
    internal class ParseErrorCallbacks
    {
        public static ParseErrorHandler GetParseErrorCallback (ParseListener parseListener)
        {
            ParseErrorHandler callback = null;
            ParseErrorForwarder
                    forwarder =
                            new
                            ParseErrorForwarder (parseListener);
            callback =
                    forwarder.
                    ParseError;
            return callback;
        }
    }
}
