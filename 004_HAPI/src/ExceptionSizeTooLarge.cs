/*
 * Raised for ErrorCode.SIZE_OVERFLOW, and the string constructor lets callers supply their own
 * text with no native lookup.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("52d7f499-6b84-2300-8c25-3b873effaa82")]
    public class ExceptionSizeTooLarge : ExceptionIxsazo
    {

        internal ExceptionSizeTooLarge () : base(ErrorCode.SIZE_OVERFLOW) {}

        internal ExceptionSizeTooLarge (string message) : base (message) {}
    }
}
