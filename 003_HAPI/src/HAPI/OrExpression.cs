namespace HAPI
{
    ///
    /// <summary>
    /// <para>A <c>OrExpression</c> represents the disjunction (logical <c>or</c>) of some expressions.</para>
    /// </summary>
    ///
    /// <remarks>
    /// <para>The operator expression will be false if all its arguments are false.
    /// Otherwise the result will be true.</para>
    /// </remarks>
    ///
    [System.Runtime.InteropServices.GuidAttribute(@"1a961534-6031-1a33-f381-08e3974c236e"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class OrExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal OrExpression (ExpressionList arguments)
            : base (new ExpressionList (arguments))
        {
        }


        // Other methods

        public override Expression.Operator GetOperator ()
        {
            // The constructor copies the argument list, so later changes to the caller's list do
            // not reach this expression.
            return Expression.Operator.H_OPERATOR_OR;
        }
    }
}
