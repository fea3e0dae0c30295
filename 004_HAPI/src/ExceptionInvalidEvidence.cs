/*
 * The ThrowException switch maps ErrorCode.INVALID_TABLE to this class, and it carries that code's
 * native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("a92e9081-4225-c635-3a91-5da52a4d6c5b")]
    public class ExceptionInvalidEvidence : ExceptionIxsazo
    {

        internal ExceptionInvalidEvidence () : base(ErrorCode.INVALID_TABLE) {}

        internal ExceptionInvalidEvidence (string message) : base (message) {}
    }
}
