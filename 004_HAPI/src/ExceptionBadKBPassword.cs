/*
 * Typed exception for ErrorCode.BAD_NET_PASSWORD, so callers can catch it apart from the other
 * native failures by type alone.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("59952a45-3b2e-9f34-a8cd-4692a943fa56")]
    public class ExceptionBadKBPassword : ExceptionIxsazo
    {

        internal ExceptionBadKBPassword () : base(ErrorCode.BAD_NET_PASSWORD) {}

        internal ExceptionBadKBPassword (string message) : base (message) {}
    }
}
