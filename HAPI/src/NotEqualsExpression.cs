/*
 * A two-argument composite expression tagged H_OPERATOR_NOT_EQUALS. The public constructor keeps
 * argument1 before argument2; the internal one accepts an existing list unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("58e9ba06-2960-45f2-492f-aca1da172e71")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NotEqualsExpression : CompositeExpression {
    public NotEqualsExpression(Expression argument1, Expression argument2) : base(new ExpressionList(argument1, argument2)) { }
    internal NotEqualsExpression(ExpressionList el) : base(el) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_NOT_EQUALS;
    }
  }
}
