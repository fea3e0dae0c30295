/*
 * Log2Expression is a one-argument composite expression tagged H_OPERATOR_LOG2. The internal
 * constructor takes an already built argument list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("d10b7ce0-420e-f03a-319d-3e9993a630b9")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Log2Expression : CompositeExpression {

    internal Log2Expression(ExpressionList el) : base(el) { }
    public Log2Expression(Expression argument) : base(new ExpressionList(argument)) { }

    public override Operator GetOperator() {
      return Operator.H_OPERATOR_LOG2;
    }
  }

}
