/*
 * A one-argument composite expression tagged H_OPERATOR_PROBABILITY. The public constructor wraps
 * the given expression, and the internal one takes a ready list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("0cd05c66-2554-019a-5f58-4949c8036078")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class ProbabilityExpression : CompositeExpression {
    public ProbabilityExpression(Expression expression) : base(new ExpressionList(expression)) { }
    internal ProbabilityExpression(ExpressionList al) : base(al) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_PROBABILITY;
    }
  }
}
