/*
 * Typed exception for ErrorCode.NORMALIZATION, exposed to COM through an automatic dual class
 * interface under the fixed Guid.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("49a24e99-7c1a-b020-479b-84e37f6113c7")]
    public class ExceptionNormalization : ExceptionIxsazo
    {

        internal ExceptionNormalization () : base(ErrorCode.NORMALIZATION) {}

        internal ExceptionNormalization (string message) : base (message) {}
    }
}
