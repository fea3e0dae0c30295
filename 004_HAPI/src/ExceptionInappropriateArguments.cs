/*
 * Typed exception for ErrorCode.INAPPROPRIATE_ARGUMENTS, and a caller-supplied message skips the
 * native name and description lookup entirely.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("217cf33a-2bca-97e7-20bb-b6268c6b5d21")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionInappropriateArguments : ExceptionIxsazo
    {

        internal ExceptionInappropriateArguments () : base(ErrorCode.INAPPROPRIATE_ARGUMENTS) {}

        internal ExceptionInappropriateArguments (string message) : base (message) {}
    }
}
