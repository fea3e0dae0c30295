/*
 * Thrown for ErrorCode.CASE_STATE_OVERFLOW, and by default it carries the native error name and
 * description joined by a colon.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("dc2a3b54-216c-c00b-3c13-cfeee087aa1a")]
    public class ExceptionCaseStateTooLarge : ExceptionIxsazo
    {

        internal ExceptionCaseStateTooLarge () : base(ErrorCode.CASE_STATE_OVERFLOW) {}

        internal ExceptionCaseStateTooLarge (string message) : base (message) {}
    }
}
