/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.EXPRESSION_PARSE, and its default
 * message comes from native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("60762705-2aca-40b8-ff04-d27c9345e2d7")]
    public class ExceptionParse : ExceptionIxsazo
    {

        internal ExceptionParse () : base(ErrorCode.EXPRESSION_PARSE) {}

        internal ExceptionParse (string message) : base (message) {}
    }
}
