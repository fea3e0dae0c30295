/*
 * The ThrowException switch maps ErrorCode.POTENTIAL_OVERFLOW to this class, and it carries that
 * code's native error name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("de123d77-16b6-830f-df9b-d9cbc59c81e5")]
    public class ExceptionLowDensity : ExceptionIxsazo
    {

        internal ExceptionLowDensity () : base(ErrorCode.POTENTIAL_OVERFLOW) {}

        internal ExceptionLowDensity (string message) : base (message) {}
    }
}
