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
        /// takes over in the new composite expression; on failure the ones made so far are
        /// deleted.
        /// </summary>
        internal override unsafe void* CreateHandle()
        {
            void** operands = (void**)NativeBridge.AllocateArray(arguments.Count + 1);
            ExceptionIxsazo.ThrowIfNull(operands);
            int made = 0;
            try
            {
                for (; made < arguments.Count; made++)
                {
                    ExceptionIxsazo.ThrowArgumentIsNull(arguments[made]);
                    operands[made] = arguments[made].CreateHandle();
                }
                operands[arguments.Count] = null;
                void* pointer = NativeBridge.CreateCompositeExpression((Callbacks.Constants.OperatorKind)GetOperator(), operands);
                ExceptionIxsazo.ThrowIfNull(pointer);
                made = 0;
                return pointer;
            }
            finally
            {
                for (int i = 0; i < made; i++)
                {
                    NativeBridge.DeleteExpression(operands[i]);
                }
                NativeBridge.ReleaseBuffer(operands);
            }
        }
    }
}
