/*
 * Typed exception for ErrorCode.OUT_OF_MEMORY, and the parameterless constructor builds its text
 * from the native error lookup.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("03fff05e-5781-1eca-3f76-9898ae444d31")]
    public class ExceptionMemory : ExceptionIxsazo
    {

        internal ExceptionMemory () : base(ErrorCode.OUT_OF_MEMORY) {}

        internal ExceptionMemory (string message) : base (message) {}
    }
}
