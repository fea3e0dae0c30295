namespace SOLRIFEN
{
/// <summary>
/// Representation of the equality relation.  The value of an <code>EqualsExpression</code> is a
/// truth value indicating whether the two arguments are equal.
/// </summary>
public class EqualsExpression : CompositeExpression
{
  /// <summary>
  /// The two arguments become the operand list in order: argument1 first, then argument2.
  /// </summary>
  public EqualsExpression(Expression argument1, Expression argument2):
    base(new ExpressionList(argument1, argument2))
  {
  }

  internal EqualsExpression(ExpressionList arguments):
    base(arguments)
  {
  }

  /// <summary>
  /// The operator is fixed, so every instance reports equality whatever its arguments.
  /// </summary>
  public override Operator GetOperator()
  {
    Operator retval = Operator.H_OPERATOR_EQUALS;
    return retval;
  }
}

}
