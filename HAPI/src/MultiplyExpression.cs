/*
 * A two-argument composite expression tagged H_OPERATOR_MULTIPLY. The public constructor keeps
 * argument1 before argument2; the internal one accepts an existing list unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("820f0947-b86d-ad47-df57-49cdd3ff9160")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class MultiplyExpression : CompositeExpression {
    public MultiplyExpression(Expression argument1, Expression argument2) : base(new ExpressionList(argument1, argument2)) { }
    internal MultiplyExpression(ExpressionList al) : base(al) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_MULTIPLY;
    }
  }
}
