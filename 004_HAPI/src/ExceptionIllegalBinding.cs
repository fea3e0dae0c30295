/*
 * Raised for ErrorCode.ILLEGAL_BINDING, and the parameterless constructor builds its text from the
 * native error name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("d64d656a-c6c6-65b3-c042-adec5d58b98b")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionIllegalBinding : ExceptionIxsazo
    {

        internal ExceptionIllegalBinding () : base(ErrorCode.ILLEGAL_BINDING) {}

        internal ExceptionIllegalBinding (string message) : base (message) {}
    }
}
