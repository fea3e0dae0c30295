/*
 * Typed exception for ErrorCode.ROUNDING, and its default message joins that code's native name
 * and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("036c1cb8-21aa-492d-5cf5-b215ced67c3b")]
    public class ExceptionRounding : ExceptionIxsazo
    {

        internal ExceptionRounding () : base(ErrorCode.ROUNDING) {}

        internal ExceptionRounding (string message) : base (message) {}
    }
}
