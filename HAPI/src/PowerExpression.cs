/*
 * A two-argument composite expression tagged H_OPERATOR_POWER. The base comes first and the
 * exponent second; the internal constructor takes a ready list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("06119b1d-6f94-3d65-0f78-1e458c001428")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class PowerExpression : CompositeExpression {
    public PowerExpression(Expression b, Expression exponent) : base(new ExpressionList(b, exponent)) { }
    internal PowerExpression(ExpressionList al) : base(al) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_POWER;
    }
  }
}
