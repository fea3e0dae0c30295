/*
 * Typed exception for ErrorCode.FUNCTIONAL_DEPENDENCE, exposed to COM through an automatic dual
 * class interface under the fixed Guid.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("cafc2852-baa4-ddde-16b2-67417aabba60")]
    public class ExceptionFunctionalDependency : ExceptionIxsazo
    {

        internal ExceptionFunctionalDependency () : base(ErrorCode.FUNCTIONAL_DEPENDENCE) {}

        internal ExceptionFunctionalDependency (string message) : base (message) {}
    }
}
