using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// Signals that the variance of the probability distribution is zero.
    /// </summary>
    [GuidAttribute("DB764CFD-3182-4FA4-FD64-E8A97E58F275")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class ExceptionZeroVariance : ExceptionIxsazo
    {
        /// <summary>
        /// Uses a predefined message token, so the default text comes from the shared constants
        /// rather than from this class.
        /// </summary>
        internal ExceptionZeroVariance() : base (Callbacks.Constants.ErrorCode.ZeroVariance)
        {
        }
        /// <summary>
        /// Allows a specific message when the zero-variance condition needs more detail.
        /// </summary>
        internal ExceptionZeroVariance(string message) : base (message)
        {
        }
    }
}
