/*
 * A composite expression tagged H_OPERATOR_NOISYOR over any number of arguments, wrapped in a new
 * ExpressionList.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("8cdf4c55-b879-d553-9551-2711afd1663d")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class NoisyOrDistribution : CompositeExpression {
    public NoisyOrDistribution(ExpressionList arguments) : base(new ExpressionList(arguments)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_NOISYOR;
    }
  }
}
