/*
 * A composite expression tagged H_OPERATOR_MAX over any number of arguments. The constructor wraps
 * them in a new ExpressionList.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("ca170eaa-af3d-3fe8-fd31-49b55aa45072")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class MaxExpression : CompositeExpression {
    public MaxExpression(ExpressionList arguments) : base(new ExpressionList(arguments)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_MAX;
    }
  }
}
