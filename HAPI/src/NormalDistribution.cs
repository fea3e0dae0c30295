/*
 * A two-argument composite expression tagged H_OPERATOR_NORMAL. The mean comes first and the
 * variance second; the internal constructor takes a ready list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("d28291ae-173d-089b-8578-6bf2ed7a46a3")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NormalDistribution : CompositeExpression {
    public NormalDistribution(Expression mean, Expression variance) : base(new ExpressionList(mean, variance)) { }
    internal NormalDistribution(ExpressionList al) : base(al) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_NORMAL;
    }
  }
}
