namespace HAPI
{
    /// <summary>
    /// The CEIL class extends the CompositeExpressions to implement the CEIL function.
    /// </summary>
    public class CeilExpression : CompositeExpression
    {
        /// <summary>
        /// Construct an CEIL object with the given arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        internal CeilExpression(ExpressionList arguments)
            : base(arguments)
        {
        }

        /// <summary>
        /// Construct a ceil expression from an argument.
        /// </summary>
        /// <param name="argument">The argument.</param>
        public CeilExpression(Expression argument)
            : this(new ExpressionList(argument))
        {
        }

        /// <summary>
        /// The operator identifies this composite as a ceiling; its single argument is kept in the
        /// base expression list.
        /// </summary>
        public override Operator GetOperator()
        {
            Operator result = Operator.H_OPERATOR_CEIL;
            return result;
        }
    }
}
