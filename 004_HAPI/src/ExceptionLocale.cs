/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.LOCALE, and its default message comes
 * from native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("3b7a3cd9-d3aa-9326-df6d-86818f4de75f")]
    public class ExceptionLocale : ExceptionIxsazo
    {

        internal ExceptionLocale () : base(ErrorCode.LOCALE) {}

        internal ExceptionLocale (string message) : base (message) {}
    }
}
