/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.BAD_NET_FORMAT, and its default message
 * joins that code's native name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("3bfd8063-5b15-d2db-14d5-7ff6a2516468")]
    public class ExceptionBadKBFormat : ExceptionIxsazo
    {

        internal ExceptionBadKBFormat () : base(ErrorCode.BAD_NET_FORMAT) {}

        internal ExceptionBadKBFormat (string message) : base (message) {}
    }
}
