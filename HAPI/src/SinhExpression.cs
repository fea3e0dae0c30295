/*
 * SinhExpression is a one-argument composite expression tagged H_OPERATOR_SINH. The internal
 * constructor takes an already built argument list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("75b1cd56-b1af-5883-cfaf-fc59c74695dc")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class SinhExpression : CompositeExpression {
    internal SinhExpression(ExpressionList al) : base(al) { }
    public SinhExpression(Expression argument) : base(new ExpressionList(argument)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_SINH;
    }
  }
}
