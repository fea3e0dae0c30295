/*
 * A composite expression tagged H_OPERATOR_PERT, with arguments in the order min, mode, max. An
 * optional shape is the fourth argument; the internal constructor takes a ready list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("83305740-1abf-41ea-cfb4-16ff4544b388")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class PERTDistribution : CompositeExpression {
    internal PERTDistribution(ExpressionList al) : base(al) { }
    public PERTDistribution(Expression min, Expression mode, Expression max, Expression shape) : base(new ExpressionList(min, mode, max, shape)) { }
    public PERTDistribution(Expression min, Expression mode, Expression max) : base(new ExpressionList(min, mode, max)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_PERT;
    }
  }
}
