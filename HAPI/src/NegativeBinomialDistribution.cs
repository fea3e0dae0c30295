/*
 * A composite expression tagged H_OPERATOR_NEGATIVEBINOMIAL whose argument list holds r and then
 * p, in that order. The internal constructor accepts an existing list unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("6bb01a14-c1f8-a70e-f6cf-46b454311756")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NegativeBinomialDistribution : CompositeExpression {
    internal NegativeBinomialDistribution(ExpressionList al) : base(al) { }
    public NegativeBinomialDistribution(Expression r, Expression p) : base(new ExpressionList(r, p)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_NEGATIVEBINOMIAL;
    }
  }

}
