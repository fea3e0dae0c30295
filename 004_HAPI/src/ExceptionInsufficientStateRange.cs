/*
 * Thrown for ErrorCode.INSUFFICIENT_RANGE, and by default it carries the native error name and
 * description joined by a colon.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("a2ef1fe1-ff14-1f1f-c742-5980ef086d8d")]
    public class ExceptionInsufficientStateRange : ExceptionIxsazo
    {

        internal ExceptionInsufficientStateRange () : base(ErrorCode.INSUFFICIENT_RANGE) {}

        internal ExceptionInsufficientStateRange (string message) : base (message) {}
    }
}
