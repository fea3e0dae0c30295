/*
 * Typed exception for ErrorCode.INVALID_PROBABILITY_POTENTIAL, and the string constructor lets
 * callers supply their own text with no native lookup.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("db963d43-764c-ed6b-070c-02aee15b1abd")]
    public class ExceptionInvalidProbabilityPotential : ExceptionIxsazo
    {

        internal ExceptionInvalidProbabilityPotential () : base(ErrorCode.INVALID_PROBABILITY_POTENTIAL) {}

        internal ExceptionInvalidProbabilityPotential (string message) : base (message) {}
    }
}
