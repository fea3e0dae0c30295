/*
 * Builds a NotifyCallback that sends parse errors to a ParseListener through a
 * ParseErrorForwarder.
 */
namespace HAPI
{
	class ParseErrorCallbackFactory
	{
		public static  Callbacks.NotifyCallback GetParseErrorCallback(ParseListener
            parseListener)
		{
	      ParseErrorForwarder forwarder = new
            ParseErrorForwarder(parseListener);
			return new Callbacks.NotifyCallback(forwarder.ParseError);
		}
	}
}
