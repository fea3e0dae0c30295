/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.UNREADABLE_FILE, and its default
 * message comes from native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("2a81dd0f-9879-1d6f-34cd-043b10182653")]
    public class ExceptionIO : ExceptionIxsazo
    {

        internal ExceptionIO () : base(ErrorCode.UNREADABLE_FILE) {}

        internal ExceptionIO (string message) : base (message) {}
    }
}
