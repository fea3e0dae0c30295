/*
 * Thrown for ErrorCode.TABLE_OVERFLOW, and by default it carries the native error name and
 * description joined by a colon.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("59028825-6b5f-9f13-b5f0-d54dd38d8937")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionTableTooLarge : ExceptionIxsazo
    {

        internal ExceptionTableTooLarge () : base(ErrorCode.TABLE_OVERFLOW) {}

        internal ExceptionTableTooLarge (string message) : base (message) {}
    }
}
