/*
 * A two-argument composite expression tagged H_OPERATOR_MOD. The public constructor puts argument1
 * first and argument2 second; the internal one takes a ready list.
 */
using System;
using System.Runtime.InteropServices;

namespace HAPI {
  [Guid("b93a4904-78cb-469c-ec6f-524de4e67928")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class ModExpression : CompositeExpression {
    internal ModExpression(ExpressionList al) : base(al) { }
    public ModExpression(Expression argument1, Expression argument2) : base(new ExpressionList(argument1, argument2)) { }
    public override Operator GetOperator() {
      return Operator.H_OPERATOR_MOD;
    }
  }
}
