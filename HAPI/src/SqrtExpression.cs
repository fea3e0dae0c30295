/*
 * SqrtExpression is a one-argument composite expression tagged H_OPERATOR_SQRT. The internal
 * constructor takes an already built argument list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("b0659ba6-ba34-2ae4-743e-a400a1f6a0b7")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class SqrtExpression : CompositeExpression {
    internal SqrtExpression(ExpressionList al) : base(al) { }
    public SqrtExpression(Expression argument) : base(new ExpressionList(argument)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_SQRT;
    }
  }
}
