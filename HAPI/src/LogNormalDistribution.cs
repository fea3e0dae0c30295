/*
 * A composite expression tagged H_OPERATOR_LOGNORMAL, built from a mean and a variance, with an
 * optional location as the third argument. The list order follows the constructor parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("a8c6ffd8-7285-80b2-8a56-ef9c2c20181b")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class LogNormalDistribution : CompositeExpression {
    internal LogNormalDistribution(ExpressionList al) : base(al) { }
    public LogNormalDistribution(Expression mean, Expression variance) : base(new ExpressionList(mean, variance)) { }
    public LogNormalDistribution(Expression mean, Expression variance, Expression location) : base(new ExpressionList(mean, variance, location)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_LOGNORMAL;
    }
  }

}
