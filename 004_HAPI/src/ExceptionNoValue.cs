/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.CASE_NO_VALUE, and its default message
 * comes from native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("10c4f707-ae0b-aa53-b4a7-3414308990dd")]
    public class ExceptionNoValue : ExceptionIxsazo
    {

        internal ExceptionNoValue () : base(ErrorCode.CASE_NO_VALUE) {}

        internal ExceptionNoValue (string message) : base (message) {}
    }
}
