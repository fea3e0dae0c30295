namespace HAPI
{
	class hhh10960
	{
		/// <summary>
		/// The forwarder object is held only through the delegate target, so the delegate must stay
		/// referenced while native code can call it.
		/// </summary>
		public static  hhh14692.hhh5806 GetParseErrorCallback(ParseListener
            parseListener)
		{
	      ParseErrorForwarder forwarder = new
            ParseErrorForwarder(parseListener);
			hhh14692.hhh5806 cb = new hhh14692.hhh5806(forwarder.ParseError);
			return cb;
		}
	}
}
