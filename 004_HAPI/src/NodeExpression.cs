/*
 * Leaf expression that refers to a network node and turns it into a native node expression on
 * demand.
 */
using System;
using System.Runtime.InteropServices;
using HAPI;

namespace HAPI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("8688c6b0-1287-09f1-3095-dbe7acfdb08f")]
    public class NodeExpression : Expression
    {
        internal Node node = null;
        internal NodeExpression(Node node)
        {
            // A null node is rejected here, so later CreateNative calls can dereference it.
            ExceptionIxsazo.ThrowArgumentIsNull(node);
            this.node = node;
        }

        public Node GetNode()
        {
            return node;
        }

        public override Expression.Operator GetOperator()
        {
            return Expression.Operator.H_OPERATOR_NODE;
        }

        /// <summary>
        /// Makes a new native expression on each call from the node's native pointer; a null result
        /// is turned into an exception.
        /// </summary>
        internal override unsafe void* CreateNative()
        {
            void* pointer = NativeApi.MakeNodeExpression(node.GetNativePointer());
            ExceptionIxsazo.ThrowIfNull(pointer);
            return pointer;
        }
    }
}
