/*
 * ExceptionIxsazo.ThrowException throws this for ErrorCode.EXPRESSION_SYNTAX, and its default
 * message comes from native error text.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [Guid("c7f832e9-a7f1-dfd0-64fc-1bd448441ec6")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExceptionSyntax : ExceptionIxsazo
    {

        internal ExceptionSyntax () : base(ErrorCode.EXPRESSION_SYNTAX) {}

        internal ExceptionSyntax (string message) : base (message) {}
    }
}
