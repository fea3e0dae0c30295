/*
 * Typed exception for ErrorCode.ERROR, and the parameterless constructor looks up that code's
 * native name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("cc8e0988-08d5-65d7-e8ae-60e9a1eeb259")]
    public class ExceptionError : ExceptionIxsazo
    {

        internal ExceptionError () : base(ErrorCode.ERROR) {}

        internal ExceptionError (string message) : base (message) {}
    }
}
