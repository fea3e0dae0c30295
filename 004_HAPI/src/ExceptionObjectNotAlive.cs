/*
 * Its parameterless constructor uses the fixed ErrorMessages.ObjectNotAliveMessage text instead of
 * a native error lookup, and a custom message is also accepted.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("8179b060-b178-4f54-b4b3-55e69d3ade76")]
    public class ExceptionObjectNotAlive : ExceptionIxsazo
    {

        internal ExceptionObjectNotAlive () : base(ErrorMessages.ObjectNotAliveMessage) {}

        internal ExceptionObjectNotAlive (string message) : base (message) {}
    }
}
