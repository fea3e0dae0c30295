/*
 * Passes parse-error notifications on to a ParseListener.
 */
namespace HAPI
{
	using System;

      internal class ParseErrorForwarder
      {
         private ParseListener listener;
         public  ParseErrorForwarder( ParseListener
            parseListener)
         {
            this.listener=parseListener;
         }
         public  void ParseError( ulong position, System.String      msg)
         {
            // In an unchecked context, a position above long.MaxValue becomes negative after this
            // cast.
            this.listener.ParseError((long)position,msg);
         }
		}
}
