/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.EXPIRED_LICENSE, and its default
 * message joins the native name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("6ab64817-c80b-c1c9-764c-e080371e937a")]
    public class ExceptionExpiredLicense : ExceptionIxsazo
    {

        internal ExceptionExpiredLicense () : base(ErrorCode.EXPIRED_LICENSE) {}

        internal ExceptionExpiredLicense (string message) : base (message) {}
    }
}
