/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.CYCLIC_FUNCTIONAL_DEPENDENCE, and its
 * default message joins that code's native name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("310ff025-cef3-4c45-a3ad-2776dd0f0ffc")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionCyclicFunctionalDependency : ExceptionIxsazo
    {

        internal ExceptionCyclicFunctionalDependency () : base(ErrorCode.CYCLIC_FUNCTIONAL_DEPENDENCE) {}

        internal ExceptionCyclicFunctionalDependency (string message) : base (message) {}
    }
}
