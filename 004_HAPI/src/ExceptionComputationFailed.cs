/*
 * Raised for ErrorCode.COMPUTATION_FAILED, and the string constructor lets callers supply their
 * own text with no native lookup.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("09f72a50-9493-22f0-0a33-30cd4492de46")]
    public class ExceptionComputationFailed : ExceptionIxsazo
    {

        internal ExceptionComputationFailed () : base(ErrorCode.COMPUTATION_FAILED) {}

        internal ExceptionComputationFailed (string message) : base (message) {}
    }
}
