/*
 * NotExpression is a one-argument composite expression tagged H_OPERATOR_NOT. The internal
 * constructor takes an already built argument list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("8664ca89-e1b7-b74d-ab52-1a38d7266bb4")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NotExpression : CompositeExpression {

    internal NotExpression(ExpressionList el) : base(el) { }
    public NotExpression(Expression argument) : base(new ExpressionList(argument)) { }

    public override Operator GetOperator() {
      return Operator.H_OPERATOR_NOT;
    }
  }

}
