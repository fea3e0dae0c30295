/*
 * A leaf expression that refers to a node rather than to sub-expressions. Its constructor rejects
 * a null node, so CreateHandle can always ask that node for its native handle.
 */
using System;
using System.Runtime.InteropServices;
using RT = BayesNet.Interop.NativeBridge;

namespace HAPI {
  [Guid("f894d345-c5a4-28d7-1285-14f8addd5002")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NodeExpression : Expression {

    internal Node BoundNode = null;

    public NodeExpression(Node node) {
      ExceptionIxsazo.ThrowArgumentIsNull(node);
      BoundNode = node;
    }

    public Node GetNode() {
      return BoundNode;
    }

    public override Operator GetOperator() {
      return Operator.H_OPERATOR_NODE;
    }

    /// <summary>
    /// Each call builds a new native node expression, and a null result becomes an exception.
    /// </summary>
    internal override unsafe void* CreateHandle() {
      void* o = RT.CreateNodeExpression(BoundNode.GetNativeHandle());
      ExceptionIxsazo.ThrowIfNull(o);
      return o;
    }
  }
}
