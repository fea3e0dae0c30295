namespace HAPI
{
    ///
    /// <summary>
    /// A <c>Subtractexpression</c> represents the subtraction of two expressions.
    /// </summary>
    ///
    [System.Runtime.InteropServices.GuidAttribute(@"e0485e2f-3a92-42ff-29db-cf21e4ad0b2a"),
    System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class SubtractExpression
        : CompositeExpression
    {
        // Internal constructors for an expression tree.
        
        internal SubtractExpression (Expression argument1, Expression argument2)
            : base (new ExpressionList (argument1, argument2))
        {
        }


        /// <summary>
        /// Used when the arguments already come as a list; the two-argument form builds the same
        /// kind of list.
        /// </summary>
        internal SubtractExpression (ExpressionList arguments)
            : base (arguments)
        {
        }


        // Other methods
        
        public override Expression.Operator GetOperator ()
        {
            // Argument order matters: the second argument is subtracted from the first.
            return Expression.Operator.H_OPERATOR_SUBTRACT;
        }
    }
}
