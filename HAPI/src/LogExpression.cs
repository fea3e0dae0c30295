/*
 * LogExpression is a one-argument composite expression tagged H_OPERATOR_LOG. The internal
 * constructor takes an already built argument list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("51fe313f-768d-7765-606e-af007fee6966")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class LogExpression : CompositeExpression {
    internal LogExpression(ExpressionList al) : base(al) { }
    public LogExpression(Expression argument) : base(new ExpressionList(argument)) { }

    public override Operator GetOperator() {
      return Operator.H_OPERATOR_LOG;
    }
  }
}
