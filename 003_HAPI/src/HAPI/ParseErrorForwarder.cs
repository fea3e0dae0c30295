/*
 * Adapts a parse listener to the ParseErrorHandler shape, converting the unsigned error position
 * to long.
 */
namespace HAPI
{
    internal class ParseErrorForwarder
    {
        private ParseListener listener;


        public ParseErrorForwarder (ParseListener parseListener)
        {
            listener = parseListener;
        }

        public void ParseError (ulong position, string msg)
        {
            // Positions above long.MaxValue become negative in an unchecked context.
            listener.ParseError ((long)position, msg);
        }
    }
}
