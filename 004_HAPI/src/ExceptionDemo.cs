/*
 * Typed exception for ErrorCode.DEMO_VERSION, and a caller-supplied message bypasses the native
 * error text lookup.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("3a7f50be-fc57-5e69-5e87-ca031049bb44")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionDemo : ExceptionIxsazo
    {

        internal ExceptionDemo () : base(ErrorCode.DEMO_VERSION) {}

        internal ExceptionDemo (string message) : base (message) {}
    }
}
