/*
 * A composite expression tagged H_OPERATOR_MIN over any number of arguments. The constructor wraps
 * them in a new ExpressionList.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("502ef2bf-f8ca-82f6-6682-ae346e9bb6ee")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class MinExpression : CompositeExpression {
    public MinExpression(ExpressionList arguments) : base(new ExpressionList(arguments)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_MIN;
    }
  }
}
