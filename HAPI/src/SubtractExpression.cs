/*
 * A two-argument composite expression tagged H_OPERATOR_SUBTRACT. The public constructor keeps
 * argument1 before argument2; the internal one accepts an existing list unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("af447ab1-435a-3ca2-5457-60b3e264d603")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class SubtractExpression : CompositeExpression {
    public SubtractExpression(Expression argument1, Expression argument2) : base(new ExpressionList(argument1, argument2)) { }
    internal SubtractExpression(ExpressionList el) : base(el) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_SUBTRACT;
    }
  }
}
