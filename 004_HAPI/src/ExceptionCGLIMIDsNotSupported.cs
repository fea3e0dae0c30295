/*
 * Typed exception for ErrorCode.CGLIMIDS_NOT_SUPPORTED, exposed to COM through an automatic dual
 * class interface under the fixed Guid.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("7aa87558-f0e2-c2b7-4992-b930a8969b25")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionCGLIMIDsNotSupported : ExceptionIxsazo
    {

        internal ExceptionCGLIMIDsNotSupported () : base(ErrorCode.CGLIMIDS_NOT_SUPPORTED) {}

        internal ExceptionCGLIMIDsNotSupported (string message) : base (message) {}
    }
}
