using System.Runtime.InteropServices;
using BayesNet.Interop;

namespace HAPI
{
    /// <summary>
    /// An operator applied to a list of argument expressions.
    /// </summary>
    [GuidAttribute("9C4E7B21-5D3F-4A86-B1E0-2A7F6C9D3E18")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public abstract class CompositeExpression : Expression
    {
        internal ExpressionList arguments;

        internal CompositeExpression(ExpressionList arguments)
        {
            ExceptionIxsazo.ThrowArgumentIsNull(arguments);
            this.arguments = arguments;
        }

        public ExpressionList GetArguments()
        {
            return arguments;
        }

        /// <summary>
        /// The arguments become native expressions in a null-terminated array, which the engine
        /// takes over in the new composite expression.
        /// </summary>
        internal override unsafe void* CreateHandle()
        {
            void** operands = (void**)NativeBridge.AllocateArray(arguments.Count + 1);
            ExceptionIxsazo.ThrowIfNull(operands);
            for (int i = 0; i < arguments.Count; i++)
            {
                ExceptionIxsazo.ThrowArgumentIsNull(arguments[i]);
                operands[i] = arguments[i].CreateHandle();
            }
            operands[arguments.Count] = null;
            void* pointer = NativeBridge.AssignPropertyKind((Callbacks.Constants.CommandKind)GetOperator(), operands);
            NativeBridge.ReleaseBuffer(operands);
            ExceptionIxsazo.ThrowIfNull(pointer);
            return pointer;
        }
    }
}
