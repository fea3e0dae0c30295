/*
 * Thrown for ErrorCode.CYCLIC_DAG, and the parameterless constructor takes its text from the
 * native library's error name and description.
 */
using System;
using System.Runtime.InteropServices;
namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("63ddd92b-0c34-40a1-1f77-1dd92593cd84")]
    public class ExceptionCyclicNetwork : ExceptionIxsazo
    {

        internal ExceptionCyclicNetwork () : base(ErrorCode.CYCLIC_DAG) {}

        internal ExceptionCyclicNetwork (string message) : base (message) {}
    }
}
