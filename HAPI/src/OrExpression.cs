/*
 * A composite expression tagged H_OPERATOR_OR over any number of arguments, which the constructor
 * wraps in a new ExpressionList.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("ee02fe47-38ac-7b0b-eb1d-f5eb73091c2a")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class OrExpression : CompositeExpression {
    public OrExpression(ExpressionList arguments) : base(new ExpressionList(arguments)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_OR;
    }
  }
}
