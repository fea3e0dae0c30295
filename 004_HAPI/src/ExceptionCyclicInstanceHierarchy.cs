/*
 * Typed exception for ErrorCode.CYCLIC_INSTANCE_HIERARCHY, and like every subclass it records
 * itself as IxsazoState.CurrentException when it is constructed.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("da524f71-fadf-84b3-696f-aa791988292c")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionCyclicInstanceHierarchy : ExceptionIxsazo
    {

        internal ExceptionCyclicInstanceHierarchy () : base(ErrorCode.CYCLIC_INSTANCE_HIERARCHY) {}

        internal ExceptionCyclicInstanceHierarchy (string message) : base (message) {}
    }
}
