/*
 * ExceptionIxsazo.ThrowException maps ErrorCode.POTENTIAL_UNDERFLOW to this class, and its default
 * message joins that code's native name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("d18a7afb-17bc-524a-084f-137279d250c5")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionInconsistencyOrUnderflow : ExceptionIxsazo
    {

        internal ExceptionInconsistencyOrUnderflow () : base(ErrorCode.POTENTIAL_UNDERFLOW) {}

        internal ExceptionInconsistencyOrUnderflow (string message) : base (message) {}
    }
}
