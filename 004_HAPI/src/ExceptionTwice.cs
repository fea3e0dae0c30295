/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.TWICE, and like every subclass it
 * records itself as IxsazoState.CurrentException when it is constructed.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    /// <summary>An exception object for the associated error code.</summary>
    [Guid("24058afb-5f63-01ad-9a4c-90e3dfadbcf9")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionTwice : ExceptionIxsazo
    {

        internal ExceptionTwice () : base(ErrorCode.TWICE) {}

        internal ExceptionTwice (string message) : base (message) {}
    }
}
