/*
 * A composite expression tagged H_OPERATOR_QUANTILE. The node is wrapped in a NodeExpression as
 * the first argument, and the probability comes second.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("aa2d8722-a231-0d84-1718-92066bf82bb4")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class QuantileExpression : CompositeExpression {
    public QuantileExpression(Node node, Expression probability) : base(
      new ExpressionList(new NodeExpression(node), probability)) { }
    internal QuantileExpression(ExpressionList al) : base(al) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_QUANTILE;
    }
  }
}
