/*
 * Typed exception for ErrorCode.COMPRESSED, and its default message comes from the native
 * library's error name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("9369789b-b50d-d6be-4331-4b5bc250ef01")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionCompressed : ExceptionIxsazo
    {

        internal ExceptionCompressed () : base(ErrorCode.COMPRESSED) {}

        internal ExceptionCompressed (string message) : base (message) {}
    }
}
