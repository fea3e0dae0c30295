/*
 * Typed exception for ErrorCode.INVALID_EXPRESSION, and like every subclass it records itself as
 * IxsazoState.CurrentException when it is constructed.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("834cd6e6-e751-147d-1d9d-a2abbeae4f15")]
    public class ExceptionInvalidExpression : ExceptionIxsazo
    {

        internal ExceptionInvalidExpression () : base(ErrorCode.INVALID_EXPRESSION) {}

        internal ExceptionInvalidExpression (string message) : base (message) {}
    }
}
