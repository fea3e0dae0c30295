/*
 * Wraps a single Node as a leaf expression, which reports H_OPERATOR_NODE as its operator. It
 * builds its native counterpart directly from the node's native pointer rather than from
 * sub-expressions.
 */
using Native;

namespace HAPI
{
    /// <summary>
    /// A <c>NodeExpression</c> represents a node.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute(@"12c7f53e-4f29-8f0b-9cf2-d4e3b3008aed"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class NodeExpression
        : Expression
    {
        // Fields
        
        internal Node node = null;


        // Internal constructor for an expression tree.
        
        internal NodeExpression (Node node)
        {
            // The node is checked before it is stored, because ToNative later dereferences it to
            // get its native pointer.
            ExceptionIxsazo.ThrowArgumentIsNull (node);
            this.node = node;
        }


        // Other methods

        public Node GetNode ()
        {
            return node;
        }


        public override Expression.Operator GetOperator ()
        {
            Expression.Operator op = Expression.Operator.H_OPERATOR_NODE;
            return op;
        }


        internal override unsafe void* ToNative ()
        {
            void *
                    expressionPointer =
                            NativeMethods.MakeNodeExpression (node.
                            GetNativePointer ());
            // A null native result is rejected here rather than handed back to the caller of
            // ToNative.
            ExceptionIxsazo.ThrowIfNull (expressionPointer);
            return expressionPointer;
        }
    }
}
