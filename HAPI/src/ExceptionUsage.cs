using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Signals that a function has been called incorrectly, typically with invalid arguments.
    /// </summary>
    [GuidAttribute("57D55A57-74ED-0BAD-B7BB-D90998884F5B")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class ExceptionUsage : ExceptionIxsazo
    {
        /// <summary>
        /// Passes a predefined message token to the base exception instead of free text; used when
        /// no specific message is supplied.
        /// </summary>
        internal ExceptionUsage() : base (Callbacks.Constants.ErrorCode.Usage)
        {
        }
        /// <summary>
        /// Carries a caller-supplied message, for failures where the token text is too general.
        /// </summary>
        internal ExceptionUsage(string message) : base (message)
        {
        }
    }
}
