/*
 * Raised for ErrorCode.INVALID_NAME, and the parameterless constructor takes its message from the
 * native error name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("02294e65-f06d-e38f-c2d7-18f58c5175e9")]
    public class ExceptionInvalidName : ExceptionIxsazo
    {

        internal ExceptionInvalidName () : base(ErrorCode.INVALID_NAME) {}

        internal ExceptionInvalidName (string message) : base (message) {}
    }
}
