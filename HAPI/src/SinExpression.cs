/*
 * SinExpression is a one-argument composite expression tagged H_OPERATOR_SIN. The internal
 * constructor takes an already built argument list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("7779b9c6-1cb8-b604-c805-6676c588c664")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class SinExpression : CompositeExpression {
    internal SinExpression(ExpressionList al) : base(al) { }
    public SinExpression(Expression argument) : base(new ExpressionList(argument)) { }

    public override Operator GetOperator() {
      return Operator.H_OPERATOR_SIN;
    }
  }

}
