using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    /// <summary>
    /// Thrown by ExceptionIxsazo.ThrowArgumentNotAlive when its flag is true, with the fixed
    /// ErrorMessages.ArgumentNotAliveMessage text and no native error lookup.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("0c02e328-48bf-843d-fb69-9030fa5db685")]
    public class ExceptionArgumentNotAlive : ExceptionIxsazo
    {

        internal ExceptionArgumentNotAlive () : base(ErrorMessages.ArgumentNotAliveMessage) {}

        internal ExceptionArgumentNotAlive (string message) : base (message) {}
    }
}
