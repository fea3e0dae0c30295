/*
 * Adapts a ParseListener to a NotifyCallback. The factory builds a forwarder around the listener,
 * and the forwarder passes each parse error on with its ulong position cast to long.
 */
namespace HAPI {
  internal class ParseErrorForwarder {

    private ParseListener listener;

    public ParseErrorForwarder(ParseListener parseListener) {
      listener = parseListener;
    }

    public void ParseError(ulong position, string msg) {
      listener.ParseError((long)position, msg);
    }
  }

  internal class ParseErrorCallbackFactory {

    public static Callbacks.NotifyCallback GetParseErrorCallback(ParseListener parseListener) 
    {
      return new Callbacks.NotifyCallback(new ParseErrorForwarder(parseListener).ParseError);
    }
  }
}
