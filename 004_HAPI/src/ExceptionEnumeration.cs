/*
 * Raised for ErrorCode.ENUMERATION_OVERFLOW, and by default it carries the native error name and
 * description joined by a colon.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("d96408ea-5c60-9abc-352f-0034dbc6ed38")]
    public class ExceptionEnumeration : ExceptionIxsazo
    {

        internal ExceptionEnumeration () : base(ErrorCode.ENUMERATION_OVERFLOW) {}

        internal ExceptionEnumeration (string message) : base (message) {}
    }
}
