/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.DIVISION_BY_ZERO, and its default
 * message comes from native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("33b9510d-6fcd-2e73-bf00-39658fd9d331")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionDivisionByZero : ExceptionIxsazo
    {

        internal ExceptionDivisionByZero () : base(ErrorCode.DIVISION_BY_ZERO) {}

        internal ExceptionDivisionByZero (string message) : base (message) {}
    }
}
