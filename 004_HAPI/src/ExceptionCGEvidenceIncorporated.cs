/*
 * ExceptionIxsazo.ThrowException maps ErrorCode.CG_EVIDENCE_INCORPORATED to this class, and a
 * caller-supplied message skips the native name and description lookup.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("76da6400-0fb1-654e-7b15-87dde843dc1c")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionCGEvidenceIncorporated : ExceptionIxsazo
    {

        internal ExceptionCGEvidenceIncorporated () : base(ErrorCode.CG_EVIDENCE_INCORPORATED) {}

        internal ExceptionCGEvidenceIncorporated (string message) : base (message) {}
    }
}
