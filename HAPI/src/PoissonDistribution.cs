/*
 * A one-argument composite expression tagged H_OPERATOR_POISSON, built from lambda. The internal
 * constructor wraps a given list in a new ExpressionList.
 */
using System;
using System.Runtime.InteropServices;


namespace HAPI {
  [Guid("75a76f40-59c7-afcd-7220-e9b9da66a25b")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class PoissonDistribution : CompositeExpression {
    internal PoissonDistribution(ExpressionList arguments) : base(new ExpressionList(arguments)) { }
    public PoissonDistribution(Expression lambda) : base(new ExpressionList(lambda)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_POISSON;
    }
  }
}
