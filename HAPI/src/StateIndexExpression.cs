/*
 * A composite expression tagged H_OPERATOR_STATE_INDEX. Its only argument is the discrete node
 * wrapped in a NodeExpression; the internal constructor takes a ready list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("641a50e8-da3a-d063-38a2-fac8384e7e41")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class StateIndexExpression : CompositeExpression {
    public StateIndexExpression(DiscreteNode node) : base(new ExpressionList(new NodeExpression(node))) { }
    internal StateIndexExpression(ExpressionList al) : base(al) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_STATE_INDEX;
    }
  }
}
