/*
 * Thrown for ErrorCode.NOT_COMPILED, and the parameterless constructor takes its text from the
 * native error name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("74c9bb6d-f61c-7f18-146f-35e0eeec5c6a")]
    public class ExceptionNotCompiled : ExceptionIxsazo
    {

        internal ExceptionNotCompiled () : base(ErrorCode.NOT_COMPILED) {}

        internal ExceptionNotCompiled (string message) : base (message) {}
    }
}
