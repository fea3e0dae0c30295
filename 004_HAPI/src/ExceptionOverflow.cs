/*
 * The ThrowException switch maps ErrorCode.POTENTIAL_UNDERFLOW_OK to this class, and it carries
 * that code's native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("bd3608a2-9b5f-0188-5065-83d26fa657e1")]
    public class ExceptionOverflow : ExceptionIxsazo
    {

        internal ExceptionOverflow () : base(ErrorCode.POTENTIAL_UNDERFLOW_OK) {}

        internal ExceptionOverflow (string message) : base (message) {}
    }
}
