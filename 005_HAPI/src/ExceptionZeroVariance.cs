/*
 * Exception for the zero-variance error. It is built either from the ZeroVariance error code or
 * from an explicit message, and both are passed to the ExceptionIxsazo base.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("5f346014-a1d4-c144-e5e8-4d7b51853e48")]
    public class ExceptionZeroVariance : ExceptionIxsazo
    {
        internal ExceptionZeroVariance() : base(Callbacks.Constants.ErrorCode.ZeroVariance)
        {}

        internal ExceptionZeroVariance(string message) : base(message)
        {}

    } //End of class definition
} //End of namespace definition
