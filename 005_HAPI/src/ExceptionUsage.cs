/*
 * Exception raised for usage errors. It is built either from the Usage error code or from a
 * caller-supplied message, and both paths go through the ExceptionIxsazo base.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual),
    Guid("86a4b10c-8b96-fcf9-64b3-a48b6061aff0")]
    public class ExceptionUsage : ExceptionIxsazo
    {
        internal ExceptionUsage() : base(Callbacks.Constants.ErrorCode.Usage)
        {}

        internal ExceptionUsage(string message) : base(message)
        {}

    } //End of class definition
} //End of namespace definition
