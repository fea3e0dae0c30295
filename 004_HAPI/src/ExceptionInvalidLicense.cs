/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.INVALID_LICENSE, and its default
 * message comes from native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("d8e5ae0d-2eb9-f0b6-4338-6f515e6eeb4b")]
    public class ExceptionInvalidLicense : ExceptionIxsazo
    {

        internal ExceptionInvalidLicense () : base(ErrorCode.INVALID_LICENSE) {}

        internal ExceptionInvalidLicense (string message) : base (message) {}
    }
}
