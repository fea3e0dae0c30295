/*
 * Thrown for ErrorCode.PEELING, as the ThrowException switch maps it, and it carries that code's
 * native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("5022b3aa-c050-606a-451f-0dde547f5fbe")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionFastRetraction : ExceptionIxsazo
    {

        internal ExceptionFastRetraction () : base(ErrorCode.PEELING) {}

        internal ExceptionFastRetraction (string message) : base (message) {}
    }
}
