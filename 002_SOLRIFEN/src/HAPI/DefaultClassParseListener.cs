/*
 * Reports parse errors on standard error and handles each class insertion by parsing className
 * plus ".net" into the collection.
 */
namespace HAPI
{
    using System;

    public class DefaultClassParseListener : ClassParseListener, ParseListener
{
	public void ParseError(ulong line, string msg)
	{
		Console.Error.WriteLine("Parse error in line " + line + ": " + msg);
	}

	public void InsertClass(string className, ClassCollection cc)
	{
		try
		{
			// Passing this reports nested errors here too, and a failure is printed rather than
			// rethrown.
			cc.ParseClasses(className + ".net", this);
		}
		catch (ExceptionIxsazo e)
		{
			Console.Error.WriteLine("Parsing failed: " + e.Message);
		}
	}
}
}
