/*
 * Adapts parse-error callbacks to ParseListener, which takes a signed position.
 */
using HAPI;

namespace HAPI
{
    internal class ParseErrorRelay
    {
        private ParseListener listener;

        public ParseErrorRelay(ParseListener listener)
        {
            this.listener = listener;
        }

        public void ParseError(ulong position, string msg)
        {
            // The unsigned position is cast to long before it is passed to the listener.
            listener.ParseError((long)position, msg);
        }
    }
}
