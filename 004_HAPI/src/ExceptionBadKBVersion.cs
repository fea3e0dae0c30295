/*
 * Raised for ErrorCode.BAD_NET_VERSION, and the parameterless constructor builds its text from the
 * native error name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("b642cea5-c8c0-e82c-dc04-b6781f3d1bb8")]
    public class ExceptionBadKBVersion : ExceptionIxsazo
    {

        internal ExceptionBadKBVersion () : base(ErrorCode.BAD_NET_VERSION) {}

        internal ExceptionBadKBVersion (string message) : base (message) {}
    }
}
