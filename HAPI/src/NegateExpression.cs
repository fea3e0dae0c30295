/*
 * NegateExpression is a one-argument composite expression tagged H_OPERATOR_NEGATE. The internal
 * constructor takes an already built argument list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("d366c096-7697-75cb-05bb-671e087ffd33")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NegateExpression : CompositeExpression {
    public NegateExpression(Expression argument) : base(new ExpressionList(argument)) { }
    internal NegateExpression(ExpressionList al) : base(al) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_NEGATE;
    }
  }

}
