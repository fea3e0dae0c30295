using System;
using System.Runtime.InteropServices;

namespace HAPI
{
	/// <summary>
	/// A simple implementation of the class parse listener interface that reports
	/// errors on the standard error stream.
	/// </summary>
	[Guid("48279cd2-5c96-38b8-77ad-fa6d987aace1"), ClassInterface(ClassInterfaceType.AutoDual)]
	public class DefaultClassParseListener : ClassParseListener, ParseListener
	{
		/// <summary>
		/// Print a message on the standard error stream.
		/// </summary>
		/// <param name="line">
		/// The number of the line where the error occurred.
		/// </param>
		/// <param name="msg">
		/// An error message describing the error at the specified line.
		/// </param>
		public void ParseError(long line, String msg)
		{
			System.Console.Error.WriteLine("Parse error in line " + Convert.ToString(line) + ": " + msg);
		}

		/// <summary>
		/// Parse file "<c>className.net</c>" and print error message if an error occurs.
		/// </summary>
		/// <param name="className">
		/// The class definition file to parse.
		/// </param>
		/// <param name="cc">
		/// The class collection to add the class to.
		/// </param>
		public void InsertClass(String className, ClassCollection cc)
		{
			try
			{
				// The ".net" suffix is appended, so the class name "Foo" is parsed from the file
				// "Foo.net".
				cc.ParseClasses(className + ".net", this);
			}
			catch (ExceptionIxsazo e)
			{
				// The exception is caught and printed, so the caller of InsertClass never sees a
				// parse failure.
				System.Console.Error.WriteLine("Parsing failed: " + e.Message);
			}
		}
	}
}
