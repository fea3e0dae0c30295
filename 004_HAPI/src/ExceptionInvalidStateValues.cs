/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.INVALID_STATE_VALUES, and its default
 * message joins that code's native name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("3497b6b7-f65f-7fce-2431-2392b63acb70")]
    public class ExceptionInvalidStateValues : ExceptionIxsazo
    {

        internal ExceptionInvalidStateValues () : base(ErrorCode.INVALID_STATE_VALUES) {}

        internal ExceptionInvalidStateValues (string message) : base (message) {}
    }
}
