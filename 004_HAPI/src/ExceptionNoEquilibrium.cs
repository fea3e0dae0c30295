/*
 * Raised for ErrorCode.NO_EQUILIBRIUM, and by default it carries the native error name and
 * description joined by a colon.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("835faeb1-082b-645e-0c13-d1a15039e361")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionNoEquilibrium : ExceptionIxsazo
    {

        internal ExceptionNoEquilibrium () : base(ErrorCode.NO_EQUILIBRIUM) {}

        internal ExceptionNoEquilibrium (string message) : base (message) {}
    }
}
